/*
 * Turns a mouse press on the editor's character image into a pixel edit or a palette pick. The
 * press position is scaled from image units to character cells, dropped if it falls outside the
 * character, and the matching pixel is looked up. The toolbox's selected tool then decides: Brush
 * writes the pressed button's palette value into the pixel, and Picker copies the pixel value into
 * that button's palette slot. The palette's hover value is updated afterwards.
 */
using System.Windows.Controls;
using System.Windows.Input;
using Fg2FontEdit.Infrastructure.Commands;
using Fg2FontEdit.Model;
using Fg2FontEdit.ViewModel.Palette;
using Fg2FontEdit.ViewModel.Toolbox;

namespace Fg2FontEdit.ViewModel.Editor.Commands
{
    public class EditorMouseDownCommand : CommandObject<EditorMouseDownCommand>
    {
        #region Entities

        public EditorViewModel Parent
        {
            get { return (EditorViewModel) Parents[typeof (EditorViewModel)]; }
        }

        #endregion

        #region Methods

        public override void Execute(object parameter)
        {
            // Parameters of any other type are ignored.
            if (parameter is MouseButtonEventArgs)
            {
                Execute((MouseButtonEventArgs) parameter);
            }
        }

        public void Execute(MouseButtonEventArgs e)
        {
            var image = (Image) e.Source;
            var position = e.GetPosition(image);
            // For example, X 150 on a 300-wide image of a 6-wide character gives 150*6/300 = 3,
            // and the byte cast drops any fraction.
            var x = (byte) ((position.X*Parent.Character.Width)/image.ActualWidth);
            // Row 0 is at the bottom, so Y is flipped. For example, Y 0 on a 300-high image of an
            // 8-high character gives 8, one past the top row, so such a press is passed over.
            var y = (byte) (Parent.Character.Height - ((position.Y*Parent.Character.Height)/image.ActualHeight));
            // A press exactly on the right edge scales to Width, so it is dropped here as well.
            if (x >= Parent.Character.Width || y >= Parent.Character.Height)
            {
                return;
            }
            var coordinates = new PixelCoordinates(x, y);
            var pixel = Parent.Character.Pixels[coordinates];

            switch (Parent.Parent.Toolbox.SelectedToolType)
            {
                case ToolTypes.Brush:
                    // Buttons other than left and right leave the pixel unchanged.
                    switch (e.ChangedButton)
                    {
                        case MouseButton.Left:
                            pixel.Value = Parent.Parent.Palette.LeftMouseValue;
                            break;
                        case MouseButton.Right:
                            pixel.Value = Parent.Parent.Palette.RightMouseValue;
                            break;
                    }
                    break;
                case ToolTypes.Picker:
                    switch (e.ChangedButton)
                    {
                        case MouseButton.Left:
                            Parent.Parent.Palette.LeftMouseValue = pixel.Value;
                            break;
                        case MouseButton.Right:
                            Parent.Parent.Palette.RightMouseValue = pixel.Value;
                            break;
                    }
                    break;
            }
            // This runs for every tool and button, so the hover readout shows the pixel's value
            // after any edit.
            Parent.Parent.Palette.HoverValue = pixel.Value;
        }

        #endregion
    }
}
