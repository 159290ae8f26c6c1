// Stand-in for the DotZLib zlib wrapper: the one call the code makes, handed on to System.IO.Compression.
using System.IO;
using System.IO.Compression;

namespace DelSole.DotZLibCompressor
{
    public static class DotZLib
    {
        /// <summary>Inflates a zlib stream (2-byte header, deflate data, checksum) from one file into another.</summary>
        public static void Decompress(string sourceFile, string destinationFile)
        {
            using (FileStream input = File.OpenRead(sourceFile))
            using (FileStream output = File.Create(destinationFile))
            {
                input.Seek(2, SeekOrigin.Begin);
                using (DeflateStream inflater = new DeflateStream(input, CompressionMode.Decompress))
                {
                    inflater.CopyTo(output);
                }
            }
        }
    }
}
