/*
 * Mouse-button command that copies the palette view model's RightMouseValue into LeftMouseValue,
 * but only when the changed button is the left one; other buttons do nothing.
 */
using System.Windows.Input;
using Fg2FontEdit.Infrastructure.Commands;

namespace Fg2FontEdit.ViewModel.Palette.Commands
{
    public class RightMouseDownCommand : CommandObject<RightMouseDownCommand>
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
            // Any parameter that is not MouseButtonEventArgs throws an invalid cast, and a null
            // parameter fails when ChangedButton is read.
            Execute((MouseButtonEventArgs)parameter);
        }
        
        #endregion

        /// <summary>
        /// Example: a right-button event leaves LeftMouseValue as it was.
        /// </summary>
        public void Execute(MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                Parent.LeftMouseValue = Parent.RightMouseValue;
            }
        }

        #endregion
    }
}
