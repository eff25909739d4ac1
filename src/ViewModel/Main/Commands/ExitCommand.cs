/*
 * Command that shuts the application down through Application.Current.Shutdown; it ignores its
 * parameter and does not override CanExecute.
 */
using System.Windows;
using Fg2FontEdit.Infrastructure.Commands;

namespace Fg2FontEdit.ViewModel.Main.Commands
{
    public class ExitCommand : CommandObject<ExitCommand>
    {
        #region Methods

        #region Overrides

        public override void Execute(object parameter)
        {
            Application.Current.Shutdown();
        }

        #endregion

        #endregion
    }
}
