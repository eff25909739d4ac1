/*
 * Code-behind for one browser item control; its constructor only loads the markup content.
 */
using System.Windows;
using System.Windows.Controls;
using Fg2FontEdit.ViewModel.Browser;
using Fg2FontEdit.Model;

namespace Fg2FontEdit.View.Browser
{
    public partial class BrowserItem : UserControl 
    {
        #region Constructors

        public BrowserItem()
            : base()
        {
            InitializeComponent();
        }

        #endregion
    }
}
