using System;
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace Seed
{
    /// <summary>
    /// Unpacks the downloaded resource files, which are in the .lzma format: 5 bytes of coder
    /// properties (lc/lp/pb and the dictionary size), the unpacked size as 8 bytes little-endian
    /// (all ones when unknown, then an end marker closes the data), then the LZMA stream.
    /// </summary>
    static class LzmaHelper
    {
        public static byte[] Decompress(byte[] input)
        {
            byte[] properties = new byte[5];
            Array.Copy(input, properties, 5);
            long outSize = BitConverter.ToInt64(input, 5);
            using (LzmaStream lzma = new LzmaStream(properties, new MemoryStream(input, 13, input.Length - 13), input.Length - 13, outSize))
            using (MemoryStream output = new MemoryStream())
            {
                lzma.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}
