using System.Windows;
using System.Windows.Controls;

namespace Fg2FontEdit.View.Editor
{
    /// <summary>
    /// Interaction logic for Editor.xaml
    /// </summary>
    public partial class Editor : UserControl
    {
        public Editor()
        {
            InitializeComponent();
        }
    }
}
