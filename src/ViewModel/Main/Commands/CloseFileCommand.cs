/*
 * Closes the open font by clearing the main view model's Font; it can run only while a font is
 * open.
 */
using System.Windows.Controls;

using Fg2FontEdit.Infrastructure.Commands;

namespace Fg2FontEdit.ViewModel.Main.Commands
{
    public class CloseFileCommand : CommandObject<CloseFileCommand>
    {
        public MainViewModel Parent => (MainViewModel)Parents[typeof(MainViewModel)];

        public override bool CanExecute(object parameter)
        {
            return Parent.Font != null;
        }
        public override void Execute(object parameter)
        {
            Parent.Font = null;
        }
    }
}
