using System.Windows.Controls;
using System.Windows.Input;

using Fg2FontEdit.Infrastructure.Commands;

namespace Fg2FontEdit.ViewModel.Palette.Commands
{
    /// <summary>
    /// Maps a click on the vertical palette image to a shade and assigns it to the left or right
    /// drawing value, depending on which button changed.
    /// </summary>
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

            var max_shades = Parent.Shades;

            // The row index is scaled back to 0..255, top row brightest. With 8 shades and a click
            // at 40% height, row 3 gives 255 - 3*36.43, which is 145.
            var value_s = (byte)(255 - ((int)(max_shades * (position.Y / pal.ActualHeight)) * (255.0 / (max_shades - 1))));

            switch (e.ChangedButton)
            {
                case MouseButton.Left:
                    Parent.LeftMouseValue = value_s;
                    break;

                case MouseButton.Right:
                    Parent.RightMouseValue = value_s;
                    break;
            }
        }
    }
}
