/*
 * Code-behind for the browser user control; its constructor only loads the content defined in
 * markup.
 */
using System.Windows;
using System.Windows.Controls;
using Fg2FontEdit.ViewModel.Editor;
using Fg2FontEdit.Model;
using Fg2FontEdit.ViewModel.Main;
using Fg2FontEdit.ViewModel.Browser;

namespace Fg2FontEdit.View.Browser
{
    public partial class Browser : UserControl 
    {
        #region Constructors

        public Browser()
            : base()
        {
            InitializeComponent();
        }

        #endregion
    }
}
