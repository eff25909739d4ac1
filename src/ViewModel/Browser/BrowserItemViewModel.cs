/*
 * Presents one font character as an entry in the browser: the character itself, a text label built
 * from its code, and a bitmap rendered from its pixels. The bitmap is built once in the
 * constructor. It is rebuilt in full whenever a child Pixel's value changes, a change that arrives
 * through OnChildPropertyChanged. Each pixel is drawn black, with its value as the alpha channel,
 * so the value acts as coverage.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Fg2FontEdit.Model;
using Fg2FontEdit.Infrastructure.Entity;

namespace Fg2FontEdit.ViewModel.Browser
{
    public class BrowserItemViewModel : EntityObject<BrowserItemViewModel>
    {
        #region Properties
        
        public static readonly EntityProperty<Character> CharacterProperty = RegisterProperty<Character>(new EntityProperty<Character>("Character"));
        public static readonly EntityProperty<BitmapSource> ImageProperty = RegisterProperty<BitmapSource>(new EntityProperty<BitmapSource>("Image"));

        public Character Character
        {
            get { return GetProperty<Character>(CharacterProperty); }
        }
        
        public string Description
        {
            // The code byte is decoded as ASCII, so any code above 127 shows as the decoder's
            // replacement character '?'.
            get { return Encoding.ASCII.GetString(new byte[] { Character.Code }); }
        }

        public BitmapSource Image
        {
            get { return GetProperty<BitmapSource>(ImageProperty); }
            private set { SetProperty<BitmapSource>(ImageProperty, value); }
        }

        #endregion
                
        #region Constructors

        public BrowserItemViewModel(Character character)
        {
            LoadProperty<Character>(CharacterProperty, character);
            LoadProperty<BitmapSource>(ImageProperty, GenerateCharacterImage(character));
        }

        #endregion

        #region Members

        /// <summary>
        /// Bgra32 stores four bytes per pixel in blue, green, red, alpha order.
        /// </summary>
        private const int _bytesPerPixel = 4;

        /// <summary>
        /// Builds a Bgra32 bitmap with one row per character line and a stride of Width*4 bytes.
        /// The array starts zeroed, so every pixel is black and fully transparent until its alpha
        /// is set. Pixel coordinates must lie within Width and Height, or the offset lands in
        /// another row or outside the array.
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
        /// Only Pixel children are handled; changes from any other child type are ignored.
        /// </summary>
        protected override void OnChildPropertyChanged(IEntityObject entityObject, IEntityProperty entityProperty, object oldValue, object newValue)
        {
            if (entityObject is Pixel)
            {
                OnChildPixelChanged((Pixel)entityObject, entityProperty, oldValue, newValue);
            }
        }

        #endregion

        private void OnChildPixelChanged(Pixel pixel, IEntityProperty entityProperty, object oldValue, object newValue)
        {
            //if the pixel color has been updated
            if (entityProperty.Equals(Pixel.ValueProperty))
            {
                // The casts rely on Pixel.ValueProperty being an EntityProperty<byte> whose values
                // arrive boxed as byte.
                OnChildPixelValueChanged(pixel, (EntityProperty<byte>)entityProperty, (byte)oldValue, (byte)newValue);
            }
        }

        private void OnChildPixelValueChanged(Pixel pixel, EntityProperty<byte> entityProperty, byte oldValue, byte newValue)
        {
            // The whole image is rebuilt from the pixel's parent character rather than just the
            // one pixel. This matches the shown character only when the pixel belongs to it.
            Image = GenerateCharacterImage(pixel.Parent);
        }

        /// <summary>
        /// Writes one pixel into a writable bitmap as black with alpha equal to the pixel's value.
        /// It uses the same bottom-up row flip as GenerateCharacterImage.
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
