/*
 * Writes fonts to temp files through FontFile and opens them with Font. The tests check header and
 * record parsing, the exceptions for truncated data and for duplicate codes, and that a pixel edit
 * bubbles up to the font with old and new values. They also check that Save rewrites the file byte
 * for byte with edits in place, or writes to a new FileName and leaves the old file untouched.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fg2FontEdit.Infrastructure.Entity;
using Fg2FontEdit.Model;
using Xunit;

namespace Fg2FontEdit.Tests
{
    public class FontTests
    {
        [Fact]
        public void OpenReadsHeaderAndRecordsChainedBySize()
        {
            var font = new Font(FontFile.Write(FontFile.TwoCharacters));

            Assert.Equal(new byte[] { 2, 7, 8, 9 }, new[] { font.Overlap, font.ByteOne, font.ByteTwo, font.ByteThree });
            Assert.Equal(new byte[] { (byte)'A', (byte)'B' }, font.Characters.Cast<Character>().Select(c => c.Code));
            Character a = font.Characters[(byte)'A'];
            // Size 9 is the three bytes for code, width and height plus the 2 * 3 pixel bytes.
            Assert.Equal(9, a.Size);
            // Offset x + width * y: row 2 of 'A' holds 14, 15.
            Assert.Equal(15, a.Pixels[new PixelCoordinates(1, 2)].Value);
            Assert.Equal(21, font.Characters[(byte)'B'].Pixels[new PixelCoordinates(0, 1)].Value);
            // Two Parent steps from a pixel lead back to the font that loaded it.
            Assert.Same(font, a.Pixels[new PixelCoordinates(0, 0)].Parent.Parent);
        }

        [Fact]
        public void OpenFailsOnARecordPastTheEnd()
        {
            // Dropping the last byte leaves 'B' declaring two pixel bytes with only one present,
            // so reading runs past the array.
            byte[] truncated = FontFile.TwoCharacters.Take(FontFile.TwoCharacters.Length - 1).ToArray();

            Assert.Throws<IndexOutOfRangeException>(() => new Font(FontFile.Write(truncated)));
        }

        [Fact]
        public void EditingAPixelReachesTheFont()
        {
            var font = new Font(FontFile.Write(FontFile.TwoCharacters));
            Pixel pixel = font.Characters[(byte)'B'].Pixels[new PixelCoordinates(0, 1)];
            var heard = new List<EntityPropertyChangedEventArgs>();
            font.EntityChildPropertyChanged += (sender, e) => heard.Add(e);

            pixel.Value = 99;

            EntityPropertyChangedEventArgs change = Assert.Single(heard);
            Assert.Same(pixel, change.EntityObject);
            Assert.Same(Pixel.ValueProperty, change.EntityProperty);
            // The old value 21 is the byte at (0,1) of 'B' as read from the file.
            Assert.Equal((byte)21, change.OldValue);
            Assert.Equal((byte)99, change.NewValue);
        }

        [Fact]
        public void SaveWritesTheSameBytesWithTheEditInPlace()
        {
            string path = FontFile.Write(FontFile.TwoCharacters);
            var font = new Font(path);
            font.Characters[(byte)'A'].Pixels[new PixelCoordinates(0, 1)].Value = 200;

            font.Save();

            byte[] expected = (byte[])FontFile.TwoCharacters.Clone();
            // The index is 4 header bytes, plus 3 bytes for A's code, width and height, plus the
            // offset 0 + 2 * 1 = 2. That gives byte 9, which held 12.
            expected[4 + 3 + 2] = 200;
            Assert.Equal(expected, File.ReadAllBytes(path));
        }

        [Fact]
        public void SaveAsWritesTheNewFileAndLeavesTheOld()
        {
            string path = FontFile.Write(FontFile.TwoCharacters);
            string newPath = Path.ChangeExtension(path, ".copy.fg2");
            var font = new Font(path);
            font.Overlap = 5;

            // Save writes wherever FileName points, so changing it turns Save into a save-as.
            font.FileName = newPath;
            font.Save();

            Assert.Equal(FontFile.TwoCharacters, File.ReadAllBytes(path));
            // Only the first byte, the overlap, differs from the source file.
            Assert.Equal(new byte[] { 5 }.Concat(FontFile.TwoCharacters.Skip(1)), File.ReadAllBytes(newPath));
        }

        [Fact]
        public void ADuplicateCodeIsRefused()
        {
            // This appends a second 'A' record of 1 x 1 with pixel 0, and the repeated code makes
            // the constructor throw ArgumentException.
            byte[] twice = FontFile.TwoCharacters.Concat(new byte[] { (byte)'A', 1, 1, 0 }).ToArray();

            Assert.Throws<ArgumentException>(() => new Font(FontFile.Write(twice)));
        }
    }
}
