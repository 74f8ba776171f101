using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;

namespace TaltaVo
{
    internal static class Tar
    {
        public static void ExtractTarGz(Stream stream, string outputDirectory)
        {
            using GZipInputStream gzip = new(stream);
            using TarArchive archive = TarArchive.CreateInputTarArchive(gzip, System.Text.Encoding.UTF8);
            archive.ExtractContents(outputDirectory);
        }
    }
}
