/*
 * Holds the shade picker state: the palette image, the shades chosen for the left and right mouse
 * buttons, the shade under the pointer, and the commands the view binds to mouse events. The
 * palette image is a one-pixel-wide column with one row per shade and is rebuilt whenever Shades
 * changes. The mouse commands map pointer height to a band with the same formula used to draw each
 * row, so a clicked band yields the value drawn there. Setting Character turns IsEnabled on when a
 * character is selected and off when it is null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using Fg2FontEdit.Infrastructure.Entity;
using Fg2FontEdit.ViewModel.Main;
using Fg2FontEdit.ViewModel.Palette.Commands;
using Fg2FontEdit.Model;

namespace Fg2FontEdit.ViewModel.Palette
{
    public class PaletteViewModel : EntityObject<PaletteViewModel>
    {
        /// <summary>
        /// Bgra32 stores four bytes per pixel (blue, green, red, alpha), so this sizes the pixel
        /// buffer and each row's stride.
        /// </summary>
        public const int _bytesPerPixel = 4;

        public MainViewModel Parent => (MainViewModel)Parents[typeof(MainViewModel)];

        public static readonly EntityProperty<Character> CharacterProperty = RegisterProperty(new EntityProperty <Character> (nameof(Character)));
        public static readonly EntityProperty<bool> IsEnabledProperty = RegisterProperty(new EntityProperty<bool>(nameof(IsEnabled), true));
        public static readonly EntityProperty<BitmapSource> ImageProperty = RegisterProperty(new EntityProperty<BitmapSource>(nameof(Image)));
        /// <summary>
        /// The left button starts at the full shade 255 and the right button at 0.
        /// </summary>
        public static readonly EntityProperty<byte> LeftMouseValueProperty = RegisterProperty(new EntityProperty<byte>(nameof(LeftMouseValue), 255));
        public static readonly EntityProperty<byte> RightMouseValueProperty = RegisterProperty(new EntityProperty<byte>(nameof(RightMouseValue), 0));
        public static readonly EntityProperty<byte> HoverValueProperty = RegisterProperty(new EntityProperty<byte>(nameof(HoverValue), 0));
        /// <summary>
        /// With the default 8 shades, the step between neighbouring bands is 255/7, about 36.4.
        /// </summary>
        public static readonly EntityProperty<int> ShadesProperty = RegisterProperty(new EntityProperty<int>(nameof(Shades), 8));
        public static readonly EntityProperty<PaletteMouseDownCommand> PaletteMouseDownProperty = RegisterProperty(new EntityProperty<PaletteMouseDownCommand>(nameof(PaletteMouseDown)));
        public static readonly EntityProperty<PaletteMouseMoveCommand> PaletteMouseMoveProperty = RegisterProperty(new EntityProperty<PaletteMouseMoveCommand>(nameof(PaletteMouseMove)));
        public static readonly EntityProperty<LeftMouseMoveCommand> LeftMouseMoveProperty = RegisterProperty(new EntityProperty<LeftMouseMoveCommand>(nameof(LeftMouseMove)));
        public static readonly EntityProperty<LeftMouseDownCommand> LeftMouseDownProperty = RegisterProperty(new EntityProperty<LeftMouseDownCommand>(nameof(LeftMouseDown)));
        public static readonly EntityProperty<RightMouseMoveCommand> RightMouseMoveProperty = RegisterProperty(new EntityProperty<RightMouseMoveCommand>(nameof(RightMouseMove)));
        public static readonly EntityProperty<RightMouseDownCommand> RightMouseDownProperty = RegisterProperty(new EntityProperty<RightMouseDownCommand>(nameof(RightMouseDown)));

        public Character Character
        {
            get => GetProperty(CharacterProperty);
            set => SetProperty(CharacterProperty, value);
        }
        public bool IsEnabled
        {
            get => GetProperty(IsEnabledProperty);
            set => SetProperty(IsEnabledProperty, value);
        }
        public BitmapSource Image
        {
            get => GetProperty(ImageProperty);
            private set => SetProperty(ImageProperty, value);
        }
        public byte LeftMouseValue
        {
            get => GetProperty(LeftMouseValueProperty);
            set => SetProperty(LeftMouseValueProperty, value);
        }
        public byte RightMouseValue
        {
            get => GetProperty(RightMouseValueProperty);
            set => SetProperty(RightMouseValueProperty, value);
        }
        public byte HoverValue
        {
            get => GetProperty(HoverValueProperty);
            set => SetProperty(HoverValueProperty, value);
        }
        public int Shades
        {
            get => GetProperty(ShadesProperty);
            set => SetProperty(ShadesProperty, value);
        }
        public PaletteMouseDownCommand PaletteMouseDown => GetProperty(PaletteMouseDownProperty);
        public PaletteMouseMoveCommand PaletteMouseMove => GetProperty(PaletteMouseMoveProperty);
        public LeftMouseMoveCommand LeftMouseMove => GetProperty(LeftMouseMoveProperty);
        public LeftMouseDownCommand LeftMouseDown => GetProperty(LeftMouseDownProperty);
        public RightMouseMoveCommand RightMouseMove => GetProperty(RightMouseMoveProperty);
        public RightMouseDownCommand RightMouseDown => GetProperty(RightMouseDownProperty);


        /// <summary>
        /// Only Character and Shades changes have side effects here; changes to any other property
        /// need no extra work.
        /// </summary>
        protected override void OnPropertyChanged(IEntityProperty entityProperty, object oldValue, object newValue)
        {
            if (entityProperty.Equals(CharacterProperty))
            {
                OnCharacterPropertyChanged((EntityProperty<Character>)entityProperty, (Character)oldValue, (Character)newValue);
            }
            if (entityProperty.Equals(ShadesProperty))
            {
                OnShadesPropertyChanged((EntityProperty<int>)entityProperty, (int)oldValue, (int)newValue);
            }
        }
        /// <summary>
        /// A null character disables the palette, and any other value enables it.
        /// </summary>
        private void OnCharacterPropertyChanged(EntityProperty<Character> entityProperty, Character oldValue, Character newValue)
        {
            if(newValue == null)
            {
                IsEnabled = false;
            }
            else
            {
                IsEnabled = true;
            }
        }
        private void OnShadesPropertyChanged(EntityProperty<int> entityProperty, int oldValue, int newValue)
        {
            Image = GetPaletteImage();
        }

        /// <summary>
        /// Builds a column 1 pixel wide and Shades rows tall in which only each pixel's alpha byte
        /// is set. Blue, green and red stay 0, so the rows are black with opacity falling from top
        /// to bottom.
        /// </summary>
        private BitmapSource GetPaletteImage()
        {
            var width = 1;
            var height = Shades;

            byte[] bits = new byte[width * height * _bytesPerPixel];

            // Because the width is 1, the loop runs once per row.
            for (int row = 0; row < width * height; row++)
            {
                // Row r gets alpha 255 - r*255/(Shades-1), truncated; with 8 shades the rows are
                // 255, 218, 182, 145, 109, 72, 36 and 0.
                bits[(row * _bytesPerPixel) + (_bytesPerPixel - 1)] = (byte)(255 - (row * (255.0 / (Shades - 1))));
            }
            // The stride is the width times 4 bytes, and no colour palette is passed because
            // Bgra32 is not an indexed format.
            return BitmapSource.Create(width, height, Constants.Dpi, Constants.Dpi, PixelFormats.Bgra32, null, bits, width * _bytesPerPixel);
        }
        /// <summary>
        /// Loads the image for the default Shades and one instance of each command, so the bindings
        /// have values from the start.
        /// </summary>
        public PaletteViewModel()
        {
            LoadProperty(ImageProperty, GetPaletteImage());
            LoadProperty(PaletteMouseDownProperty, new PaletteMouseDownCommand());
            LoadProperty(PaletteMouseMoveProperty, new PaletteMouseMoveCommand());
            LoadProperty(LeftMouseMoveProperty, new LeftMouseMoveCommand());
            LoadProperty(LeftMouseDownProperty, new LeftMouseDownCommand());
            LoadProperty(RightMouseMoveProperty, new RightMouseMoveCommand());
            LoadProperty(RightMouseDownProperty, new RightMouseDownCommand());
        }
    }
}
