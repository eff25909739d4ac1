/*
 * Code-behind for the palette control; the constructor only loads the markup content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Fg2FontEdit.View.Palette
{
    public partial class Palette : UserControl
    {
        #region Constructors

        public Palette()
            : base()
        {
            InitializeComponent();
        }

        #endregion
        
    }
}
