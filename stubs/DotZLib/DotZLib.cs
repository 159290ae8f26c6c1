// Stand-in for the DotZLib zlib wrapper: the one call the code makes, handed on to System.IO.Compression.
using System.IO;
using System.IO.Compression;

namespace DelSole.DotZLibCompressor
{
    public static class DotZLib
    {
        /// <summary>Inflates the zlib stream of a file as its callers hand it (4 bytes in front of the stream's 2-byte
        /// header, then deflate data and checksum) into another file.</summary>
        public static void Decompress(string sourceFile, string destinationFile)
        {
            using (FileStream input = File.OpenRead(sourceFile))
            using (FileStream output = File.Create(destinationFile))
            {
                input.Seek(6, SeekOrigin.Begin);
                using (DeflateStream inflater = new DeflateStream(input, CompressionMode.Decompress))
                {
                    inflater.CopyTo(output);
                }
            }
        }
    }
}
