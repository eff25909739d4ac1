using System;
using System.IO;

namespace Fg2FontEdit.Tests
{
    /// <summary>
    /// Writes small font files for the tests: a four-byte header, then each record as code, width,
    /// height and width * height pixel bytes, row by row.
    /// </summary>
    internal static class FontFile
    {
        /// <summary>
        /// Overlap 2, header bytes 7, 8, 9; 'A' is 2 x 3 with pixels 10..15, 'B' is 1 x 2 with
        /// pixels 20, 21.
        /// </summary>
        public static readonly byte[] TwoCharacters =
        {
            2, 7, 8, 9,
            (byte)'A', 2, 3, 10, 11, 12, 13, 14, 15,
            (byte)'B', 1, 2, 20, 21,
        };

        public static string Write(byte[] bytes)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".fg2");
            File.WriteAllBytes(path, bytes);
            return path;
        }
    }
}
