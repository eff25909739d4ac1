using System.Windows.Input;
using Fg2FontEdit.Infrastructure.Commands;

namespace Fg2FontEdit.ViewModel.Palette.Commands
{
    /// <summary>
    /// Mouse-move command that copies the palette view model's RightMouseValue into HoverValue; the
    /// mouse arguments themselves are never read.
    /// </summary>
    public class RightMouseMoveCommand : CommandObject<RightMouseMoveCommand>
    {
        #region Properties

        public PaletteViewModel Parent
        {
            get { return (PaletteViewModel)Parents[typeof(PaletteViewModel)]; }
        }

        #endregion

        #region Methods

        #region Overrides

        public override void Execute(object parameter)
        {
            // The parameter must be MouseEventArgs or null; any other type throws an invalid cast
            // exception.
            Execute((MouseEventArgs)parameter);
        }
        
        #endregion

        public void Execute(MouseEventArgs e)
        {
            Parent.HoverValue = Parent.RightMouseValue;
        }

        #endregion
    }
}
