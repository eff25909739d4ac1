/*
 * Code-behind for the About window, which only loads its markup; ShowAboutDialogCommand supplies
 * its data context.
 */
using System.Windows;
using Fg2FontEdit.ViewModel.Main;
using Fg2FontEdit.Resources.Languages;

namespace Fg2FontEdit.View.Main
{
    public partial class About : Window
    {
        #region Constructors

        public About()
            : base()
        {
            InitializeComponent();
        }
        
        #endregion
    }
}
