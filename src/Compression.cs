using System.IO.Compression;

namespace TaltaVo
{
    /// <summary>
    /// GZip, as every JSON packet is compressed before it is encrypted.
    /// </summary>
    internal static class Compression
    {
        public static byte[] compress(this byte[] data)
        {
            using MemoryStream output = new();
            using (GZipStream gzip = new(output, CompressionMode.Compress))
            {
                gzip.Write(data, 0, data.Length);
            }
            return output.ToArray();
        }

        public static byte[] decompress(this byte[] data)
        {
            using GZipStream gzip = new(new MemoryStream(data), CompressionMode.Decompress);
            using MemoryStream output = new();
            gzip.CopyTo(output);
            return output.ToArray();
        }
    }
}
