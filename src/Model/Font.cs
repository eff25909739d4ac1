/*
 * Loads a font file into an entity, exposes it for editing through bound properties and writes it
 * back. The constructor reads the whole file and takes four header bytes. It then cuts the rest
 * into Character objects, each consuming its own Size bytes from the current position until the
 * end is reached. Save rebuilds a buffer of the original file size in the same order and
 * overwrites the file at FileName. Loading uses LoadProperty, so no change events fire while the
 * entity is being built.
 */
using System.IO;
using Fg2FontEdit.Infrastructure.Entity;

namespace Fg2FontEdit.Model
{
    public class Font : EntityObject<Font>
    {
        #region Static Properties

        public static readonly EntityProperty<string> FileNameProperty =
            RegisterProperty(new EntityProperty<string>("FileName"));

        public static readonly EntityProperty<byte> OverlapProperty =
            RegisterProperty(new EntityProperty<byte>("Overlap"));

        public static readonly EntityProperty<byte> ByteOneProperty =
            RegisterProperty(new EntityProperty<byte>("ByteOne"));

        public static readonly EntityProperty<byte> ByteTwoProperty =
            RegisterProperty(new EntityProperty<byte>("ByteTwo"));

        public static readonly EntityProperty<byte> ByteThreeProperty =
            RegisterProperty(new EntityProperty<byte>("ByteThree"));

        public static readonly EntityProperty<CharacterCollection> CharactersProperty =
            RegisterProperty(new EntityProperty<CharacterCollection>("Characters"));

        /// <summary>
        /// Set only in the constructor, and Save allocates exactly this many bytes.
        /// </summary>
        public static readonly EntityProperty<int> FileSizeProperty =
            RegisterProperty(new EntityProperty<int>("FileSize"));

        #endregion Static Properties

        #region Instance Properties

        public string FileName
        {
            get { return GetProperty(FileNameProperty); }
            set { SetProperty(FileNameProperty, value); }
        }

        public int FileSize
        {
            get { return GetProperty(FileSizeProperty); }
        }

        public byte Overlap
        {
            get { return GetProperty(OverlapProperty); }
            set { SetProperty(OverlapProperty, value); }
        }

        /// <summary>
        /// Held as an entity property, so the Font becomes the collection's parent and character
        /// edits bubble up to it.
        /// </summary>
        public CharacterCollection Characters
        {
            get { return GetProperty(CharactersProperty); }
        }

        public byte ByteOne
        {
            get { return GetProperty(ByteOneProperty); }
        }

        public byte ByteTwo
        {
            get { return GetProperty(ByteTwoProperty); }
        }

        public byte ByteThree
        {
            get { return GetProperty(ByteThreeProperty); }
        }
        
        #endregion Instance Properties

        #region Behaviour Methods
        
        public void Save()
        {
            // The buffer length is the loaded file size, not a sum of the current character sizes.
            byte[] buffer = new byte[this.FileSize];
            int position = 0;
            // Header layout: byte 0 is Overlap, and bytes 1 to 3 are written back exactly as they
            // were loaded.
            buffer[position] = this.Overlap;
            buffer[position + 1] = this.ByteOne;
            buffer[position + 2] = this.ByteTwo;
            buffer[position + 3] = this.ByteThree;
            position += 4;
            // Characters are written back to back in collection order; e.g. with sizes 10 and 12
            // they fill bytes 4 to 13 and then 14 to 25.
            foreach (Character character in this.Characters)
            {
                character.Save(buffer, position);
                position += character.Size;
            }
            // FileMode.Create truncates an existing file, so the buffer replaces its whole
            // contents.
            using (FileStream fileStream = new FileStream(this.FileName, FileMode.Create, FileAccess.Write))
            {
                using (BinaryWriter writer = new BinaryWriter(fileStream))
                {
                    writer.Write(buffer);
                }
            }
        }

        #endregion Behaviour Methods

        #region Constructors

        public Font(string fileName)
        {
            int fileSize;
            byte[] buffer;
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    fileSize = (int)reader.BaseStream.Length;
                    // The full file is read into memory before parsing. A file shorter than four
                    // bytes makes the header reads below throw IndexOutOfRangeException.
                    buffer = reader.ReadBytes(fileSize);
                }
            }
            int position = 0;
            this.LoadProperty(FileNameProperty, fileName);
            this.LoadProperty(FileSizeProperty, fileSize);
            this.LoadProperty(OverlapProperty, buffer[position]);
            this.LoadProperty(ByteOneProperty, buffer[position + 1]);
            this.LoadProperty(ByteTwoProperty, buffer[position + 2]);
            this.LoadProperty(ByteThreeProperty, buffer[position + 3]);
            // The collection is loaded with setParent true, which makes this Font its parent.
            this.LoadProperty(CharactersProperty, new CharacterCollection());
            position += 4;
            // Notifications are off during the bulk add so that no Count or CollectionChanged
            // event fires per character. They are switched back on after the loop.
            this.Characters.RaiseChangeEvents = false;
            // Parsing stops once position reaches or passes the file size. Each Character reads
            // its own bytes starting at position.
            while (position < fileSize)
            {
                Character character = new Character(buffer, position);
                this.Characters.Add(character);
                position += character.Size;
            }
            this.Characters.RaiseChangeEvents = true;
        }

        #endregion Constructors
    }
}
