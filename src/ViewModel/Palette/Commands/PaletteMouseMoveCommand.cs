/*
 * While the pointer moves over the palette, shows the shade beneath it as the hover value and,
 * when a button is held, sets that button's shade; the left button wins when both are held.
 */
using System.Windows.Controls;
using System.Windows.Input;

using Fg2FontEdit.Infrastructure.Commands;

namespace Fg2FontEdit.ViewModel.Palette.Commands
{
    public class PaletteMouseMoveCommand : CommandObject<PaletteMouseMoveCommand>
    {
        public PaletteViewModel Parent => (PaletteViewModel)Parents[typeof(PaletteViewModel)];

        public override void Execute(object parameter)
        {
            if (parameter is MouseEventArgs)
            {
                Execute((MouseEventArgs)parameter);
            }
        }
        public void Execute(MouseEventArgs e)
        {
            Image pal = (Image)e.Source;

            var position = e.GetPosition(pal);

            // This uses the same banding as a press: the band index times the step 255/(Shades-1)
            // is subtracted from 255, so the top band is 255 and the bottom band is 0.
            var shade = (byte)(255 - ((int)(Parent.Shades * (position.Y / pal.ActualHeight)) * (255.0 / (Parent.Shades - 1))));

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Parent.LeftMouseValue = shade;
            }
            else if (e.RightButton == MouseButtonState.Pressed)
            {
                Parent.RightMouseValue = shade;
            }
            Parent.HoverValue = shade;
        }
    }
}
