/*
 * Represents one character of a font as a code byte, a width, a height and a grid of pixel shade
 * bytes, read from and written back to a flat byte buffer. A record is three header bytes followed
 * by Width*Height pixel bytes in row-major order, which is why Size adds 3.
 */
using Fg2FontEdit.Infrastructure.Entity;

namespace Fg2FontEdit.Model
{
    public class Character : EntityObject<Character>
    {
        public static readonly EntityProperty<byte> CodeProperty = RegisterProperty(new EntityProperty<byte>(nameof(Code)));
        public static readonly EntityProperty<byte> WidthProperty = RegisterProperty(new EntityProperty<byte>(nameof(Width)));
        public static readonly EntityProperty<byte> HeightProperty = RegisterProperty(new EntityProperty<byte>(nameof(Height)));
        public static readonly EntityProperty<PixelCollection> PixelsProperty = RegisterProperty(new EntityProperty<PixelCollection>(nameof(Pixels)));

        /// <summary>
        /// Reaches the owning font through the character collection that holds this character.
        /// </summary>
        public Font Parent => ((CharacterCollection)Parents[typeof(CharacterCollection)]).Parent;

        public byte Code
        {
            get => GetProperty(CodeProperty);
            set => SetProperty(CodeProperty, value);
        }
        public byte Width => GetProperty(WidthProperty);
        public byte Height => GetProperty(HeightProperty);
        /// <summary>
        /// For an 8x12 character this is 96 pixel bytes plus 3 header bytes, so 99.
        /// </summary>
        public int Size => Width * Height + 3;
        public PixelCollection Pixels => GetProperty(PixelsProperty); 

        /// <summary>
        /// Writes the record starting at bufferIndex, so the buffer needs Size bytes free from
        /// there; each pixel is placed by its coordinates, not by its order in the collection.
        /// </summary>
        internal void Save(byte[] buffer, int bufferIndex)
        {
            buffer[bufferIndex] = Code;
            buffer[bufferIndex + 1] = Width;
            buffer[bufferIndex + 2] = Height;

            bufferIndex += 3;
            int index;
            foreach(var pixel in Pixels)
            {
                index = pixel.Coordinates.Y * Width + pixel.Coordinates.X;
                buffer[bufferIndex + index] = pixel.Value;
            }
        }

        public Character(byte[] buffer, int bufferIndex)
        {
            LoadProperty(CodeProperty, buffer[bufferIndex]);
            LoadProperty(WidthProperty, buffer[bufferIndex + 1]);
            LoadProperty(HeightProperty, buffer[bufferIndex + 2]);
            LoadProperty(PixelsProperty, new PixelCollection());
            bufferIndex += 3;

            // Change events stay off while the grid is filled and are turned back on once it is
            // complete.
            Pixels.RaiseChangeEvents = false;
            for (byte y = 0; y < Height; y++)
            {
                for (byte x = 0; x < Width; x++)
                {
                    // Pixels are read row by row, so the byte at offset x + Width*y becomes pixel
                    // (x, y).
                    Pixels.Add(new Pixel(new PixelCoordinates(x, y), buffer[bufferIndex + x + Width * y]));
                }
            }
            Pixels.RaiseChangeEvents = true;
        }
    }
}
