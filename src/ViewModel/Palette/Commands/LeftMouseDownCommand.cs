/*
 * Handles a press on the left-button swatch: a right click copies the left button's shade to the
 * right button, and any other button does nothing.
 */
using System.Windows.Controls;
using System.Windows.Input;

using Fg2FontEdit.Infrastructure.Commands;

namespace Fg2FontEdit.ViewModel.Palette.Commands
{
    public class LeftMouseDownCommand : CommandObject<LeftMouseDownCommand>
    {
        public PaletteViewModel Parent => (PaletteViewModel)Parents[typeof(PaletteViewModel)];

        public override void Execute(object parameter)
        {
            Execute((MouseButtonEventArgs)parameter);
        }

        public void Execute(MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Right)
            {
                Parent.RightMouseValue = Parent.LeftMouseValue;
            }
        }
    }
}
