/*
 * Opens the About window modally over the application's main window. The main view model is set as
 * its data context so the window can bind to it.
 */
using Fg2FontEdit.View.Main;
using Fg2FontEdit.Infrastructure.Commands;
using System.Windows;

namespace Fg2FontEdit.ViewModel.Main.Commands
{
    public class ShowAboutDialogCommand : CommandObject<ShowAboutDialogCommand>
    {
        #region Properties

        public MainViewModel Parent
        {
            get { return (MainViewModel)Parents[typeof(MainViewModel)]; }
        }

        #endregion

        #region Methods

        #region Overrides

        public override void Execute(object parameter)
        {
            var dialog = new About
            {
                DataContext = Parent,
                Owner = Application.Current.MainWindow,
            };

            // ShowDialog blocks until the window is closed.
            dialog.ShowDialog();
        }

        #endregion

        #endregion
    }
}
