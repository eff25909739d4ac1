/*
 * Turns a mouse move over the editor image into an action on one pixel of the edited character.
 * The pointer position is scaled from image size to character cells, with the y axis flipped.
 * Under the brush tool, the hit pixel is painted with the palette value for the pressed button.
 * Under the picker tool, the pixel's value is copied into that button's palette slot instead.
 * Either way, the hovered pixel's value then becomes the palette's hover value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Fg2FontEdit.Infrastructure.Commands;
using Fg2FontEdit.Model;
using Fg2FontEdit.ViewModel.Toolbox;



namespace Fg2FontEdit.ViewModel.Editor.Commands
{
    public class EditorMouseMoveCommand : CommandObject<EditorMouseMoveCommand>
    {

        #region Properties



        #endregion



        #region Navigation



        public EditorViewModel Parent
        {
            get { return (EditorViewModel)Parents[typeof(EditorViewModel)]; }
        }



        #endregion



        #region Construction



        #endregion



        #region Services



        public override void Execute(object parameter)
        {
            // Parameters of any other type are ignored.
            if (parameter is MouseEventArgs)
            {
                Execute((MouseEventArgs)parameter);
            }
        }

        public void Execute(MouseEventArgs e)
        {
            Image image = (Image)e.Source;

            Point p = e.GetPosition(image);
            byte x = (byte)(p.X * Parent.Character.Width / image.ActualWidth);
            // Flips y so row 0 is at the bottom: with Height 8 on a 160-high image, p.Y 10 gives 8
            // - 0.5 = 7.5, which is cast to 7.
            byte y = (byte)(Parent.Character.Height - (p.Y * Parent.Character.Height / image.ActualHeight));

            // Guards the edge where x or y equals the size; for example, p.Y 0 gives y = Height,
            // which has no pixel.
            if (Parent.Character.Width > x && Parent.Character.Height > y)
            {
                PixelCoordinates coordinates = new PixelCoordinates(x, y);
                Pixel pixel = Parent.Character.Pixels[coordinates];

                switch (Parent.Parent.Toolbox.SelectedToolType)
                {
                    case ToolTypes.Brush:
                        if (e.LeftButton == MouseButtonState.Pressed)
                        {
                            pixel.Value = Parent.Parent.Palette.LeftMouseValue;
                        }
                        else if (e.RightButton == MouseButtonState.Pressed)
                        {
                            pixel.Value = Parent.Parent.Palette.RightMouseValue;
                        }
                        break;
                    case ToolTypes.Picker:
                        if (e.LeftButton == MouseButtonState.Pressed)
                        {
                            Parent.Parent.Palette.LeftMouseValue = pixel.Value;
                        }
                        else if (e.RightButton == MouseButtonState.Pressed)
                        {
                            Parent.Parent.Palette.RightMouseValue = pixel.Value;
                        }
                        break;
                }

                Parent.Parent.Palette.HoverValue = pixel.Value;
            }
        }



        #endregion



    }
}
