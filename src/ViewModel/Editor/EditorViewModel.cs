/*
 * Backs the character editor, holding as entity properties the character being edited, a rendered
 * bitmap of it, an enabled flag, two mouse commands and an overlap toggle. Assigning Character
 * drives the rest through OnPropertyChanged: null disables the editor and clears the image, while
 * any other character enables it and renders it. During editing, a change to a child Pixel's value
 * arrives through OnChildPropertyChanged and triggers a full re-render of that pixel's parent
 * character. The editor starts disabled, and ShowOverlap starts true.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Fg2FontEdit.ViewModel.Main;
using Fg2FontEdit.ViewModel.Editor.Commands;
using Fg2FontEdit.Model;
using Fg2FontEdit.Infrastructure.Entity;

namespace Fg2FontEdit.ViewModel.Editor
{
    public class EditorViewModel : EntityObject<EditorViewModel>
    {
        #region Properties

        public MainViewModel Parent
        {
            // Resolves the owning main view model by its type key; the cast assumes the entry
            // stored under that key is a MainViewModel.
            get { return (MainViewModel)Parents[typeof(MainViewModel)]; }
        }

        public static readonly EntityProperty<Character> CharacterProperty = RegisterProperty<Character>(new EntityProperty<Character>("Character"));
        public static readonly EntityProperty<BitmapSource> ImageProperty = RegisterProperty<BitmapSource>(new EntityProperty<BitmapSource>("Image"));
        /// <summary>
        /// Defaults to false, so the editor stays disabled until a non-null Character is assigned.
        /// </summary>
        public static readonly EntityProperty<bool> IsEnabledProperty = RegisterProperty<bool>(new EntityProperty<bool>("IsEnabled", false));

        public static readonly EntityProperty<EditorMouseDownCommand> MouseDownProperty = RegisterProperty<EditorMouseDownCommand>(new EntityProperty<EditorMouseDownCommand>("MouseDown"));
        public static readonly EntityProperty<EditorMouseMoveCommand> MouseMoveProperty = RegisterProperty<EditorMouseMoveCommand>(new EntityProperty<EditorMouseMoveCommand>("MouseMove"));
        public static readonly EntityProperty<bool> ShowOverlapProperty = RegisterProperty<bool>(new EntityProperty<bool>("ShowOverlap", true));

        /// <summary>
        /// The mouse commands are created once per editor and have only getters, so the same
        /// instances stay in place for the editor's whole life.
        /// </summary>
        public EditorViewModel()
        {
            LoadProperty<EditorMouseDownCommand>(MouseDownProperty, new EditorMouseDownCommand());
            LoadProperty<EditorMouseMoveCommand>(MouseMoveProperty, new EditorMouseMoveCommand());
        }
        /// <summary>
        /// Changes made through this setter are handled in OnPropertyChanged, which updates
        /// IsEnabled and Image to match.
        /// </summary>
        public Character Character
        {
            get { return GetProperty<Character>(CharacterProperty); }

            set { SetProperty<Character>(CharacterProperty, value); }
        }

        /// <summary>
        /// Set only from inside this class, when the character or one of its pixels changes.
        /// </summary>
        public BitmapSource Image
        {
            get { return GetProperty<BitmapSource>(ImageProperty); }
            private set { SetProperty<BitmapSource>(ImageProperty, value); }
        }

        public bool IsEnabled
        {
            get { return GetProperty<bool>(IsEnabledProperty); }
            private set { SetProperty<bool>(IsEnabledProperty, value); }
        }

        public EditorMouseDownCommand MouseDown
        {
            get { return GetProperty<EditorMouseDownCommand>(MouseDownProperty); }
        }

        public EditorMouseMoveCommand MouseMove
        {
            get { return GetProperty<EditorMouseMoveCommand>(MouseMoveProperty); }
        }

        public bool ShowOverlap
        {
            get { return GetProperty<bool>(ShowOverlapProperty); }
            set { SetProperty<bool>(ShowOverlapProperty, value); }
        }

        #endregion

        #region Members

        /// <summary>
        /// Four bytes per pixel, matching the Bgra32 format used below.
        /// </summary>
        private const int _bytesPerPixel = 4;

        /// <summary>
        /// Renders the same way as BrowserItemViewModel: each pixel is black with its value as
        /// alpha, and rows are flipped so that Y=0 is the bottom row. Coordinates outside Width or
        /// Height would index past the row or the array.
        /// </summary>
        private BitmapSource GenerateCharacterImage(Character character)
        {
            //initialize the pixels array to the size of the character
            var pixels = new byte[character.Height * (character.Width * _bytesPerPixel)];

            foreach (var pixel in character.Pixels)
            {
                //calculate the correct offset for the character proportional to the image
                var offset = (character.Height - pixel.Coordinates.Y - 1) * (character.Width * _bytesPerPixel) + (pixel.Coordinates.X * _bytesPerPixel);

                //update pixel channel values accordingly
                pixels[offset + (_bytesPerPixel - 1)] = pixel.Value;
            }

            //return the bitmap image
            return BitmapSource.Create(character.Width, character.Height, Constants.Dpi, Constants.Dpi, PixelFormats.Bgra32, null, pixels, character.Width * _bytesPerPixel);
        }

        #endregion

        #region Methods

        #region Overrides

         /// <summary>
         /// Only Character changes are acted on; changes to any other property pass through with no
         /// effect here.
         /// </summary>
         protected override void OnPropertyChanged(IEntityProperty entityProperty, object oldValue, object newValue)
        {
            //if the character was updated
            if (entityProperty.Equals(CharacterProperty))
            {
                // The values arrive boxed. The casts hold because CharacterProperty carries
                // Character values, and a null box casts to a null Character.
                OnCharacterPropertyChanged((EntityProperty<Character>)entityProperty, (Character)oldValue, (Character)newValue);
            }
        }

        protected override void OnChildPropertyChanged(IEntityObject entityObject, IEntityProperty entityProperty, object oldValue, object newValue)
        {
            if (entityObject is Pixel)
            {
                OnChildPixelPropertyChanged((Pixel)entityObject, entityProperty, oldValue, newValue);
            }
        }

        #endregion

        private void OnCharacterPropertyChanged(EntityProperty<Character> entityProperty, Character oldValue, Character newValue)
        {
            // Null means nothing is being edited, so the editor is disabled and the image cleared.
            // The early return skips rendering, which would dereference the null character.
            if (newValue == null)
            {
                IsEnabled = false;
                Image = null;
                return;
            }

            IsEnabled = true;

            //construct the image
            Image = GenerateCharacterImage(newValue);
        }

        private void OnChildPixelPropertyChanged(Pixel pixel, IEntityProperty entityProperty, object oldValue, object newValue)
        {
            //if the pixel color has been updated
            if (entityProperty.Equals(Pixel.ValueProperty))
            {
                // The casts assume Pixel.ValueProperty is an EntityProperty<byte> whose values
                // arrive boxed as byte.
                OnChildPixelValuePropertyChanged(pixel, (EntityProperty<byte>)entityProperty, (byte)oldValue, (byte)newValue);
            }
        }

        private void OnChildPixelValuePropertyChanged(Pixel pixel, EntityProperty<byte> entityProperty, byte oldValue, byte newValue)
        {
            //update the image with the new pixel color
            Image = GenerateCharacterImage(pixel.Parent);
        }

        /// <summary>
        /// Writes a single black pixel with alpha equal to the pixel's value, flipping the row as
        /// GenerateCharacterImage does. With Height 16, Y=0 maps to row 15.
        /// </summary>
        private void SetPixel(WriteableBitmap image, Pixel pixel)
        {
            //set the single pixel coordinates
            var rect = new Int32Rect(pixel.Coordinates.X, pixel.Parent.Height - pixel.Coordinates.Y - 1, 1, 1);

            //set the single pixel pixels
            var pixels = new byte[] { 0, 0, 0, pixel.Value };

            //update the pixel in the image (the image stride is the image width as the pallete is set to the image width)
            image.WritePixels(rect, pixels, pixel.Parent.Width, 0);
        }

        #endregion
    }
}
