/*
 * Turns a press on the vertical palette image into a shade for the pressed button. Left sets the
 * left value, right sets the right value, and other buttons or parameter types are ignored.
 */
using System.Windows.Controls;
using System.Windows.Input;

using Fg2FontEdit.Infrastructure.Commands;

namespace Fg2FontEdit.ViewModel.Palette.Commands
{
    public class PaletteMouseDownCommand : CommandObject<PaletteMouseDownCommand>
    {
        public PaletteViewModel Parent => (PaletteViewModel)Parents[typeof(PaletteViewModel)];

        public override void Execute(object parameter)
        {
            if (parameter is MouseButtonEventArgs)
            {
                Execute((MouseButtonEventArgs)parameter);
            }
        }
        public void Execute(MouseButtonEventArgs e)
        {
            Image pal = (Image)e.Source;

            var position = e.GetPosition(pal);

            // The click height picks one of Shades bands, lightest at the top; with 8 shades, y=50
            // in a 100-high image is band 4, giving 255 - 4*255/7 ≈ 109.3, stored as 109.
            var shade = (byte)(255 - ((int)(Parent.Shades * (position.Y / pal.ActualHeight)) * (255.0 / (Parent.Shades - 1))));

            switch (e.ChangedButton)
            {
                case MouseButton.Left:
                    Parent.LeftMouseValue = shade;
                    break;

                case MouseButton.Right:
                    Parent.RightMouseValue = shade;
                    break;
            }
        }
    }
}
