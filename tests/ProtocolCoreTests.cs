/*
 * Checks the protocol building blocks one by one: AES-256 in counter mode, gzip compression,
 * subnet arithmetic, tar.gz extraction, and a station's command and log-file exchanges against a
 * local Responder. The assembly attribute turns off parallel test runs, because these tests and
 * the window tests bind the same UDP ports and share the clipboard. hex turns the test vectors
 * into bytes.
 */
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TaltaVo.Tests
{
    public class ProtocolCoreTests
    {
        /// <summary>
        /// Two hex digits per byte. An odd trailing digit is dropped.
        /// </summary>
        private static byte[] hex(string text) => Enumerable.Range(0, text.Length / 2).Select(i => Convert.ToByte(text.Substring(i * 2, 2), 16)).ToArray();

        [Fact]
        public void AesCtr256DecryptsTheNistVectorAndEncryptsWithAFreshCounter()
        {
            // NIST SP 800-38A F.5.5 CTR-AES256: the initial counter block, then the cipher text.
            using AesCtr256 aes = new(hex("603deb1015ca71be2b73aef0857d77811f352c073b6108d72d9810a30914dff4"));
            // Four 16-byte blocks of cipher text follow the counter block.
            aes.decrypt(out byte[] plain, hex("f0f1f2f3f4f5f6f7f8f9fafbfcfdfeff" +
                "601ec313775789a5b7a7f504bbf3d228f443e3ca4d62b59aca84e990cacaf5c52b0930daa23de94ce87017ba2d84988ddfc9c58db67aada613c2dd08457941a6"));
            Assert.Equal(hex("6bc1bee22e409f96e93d7e117393172aae2d8a571e03ac9c9eb76fac45af8e5130c81c46a35ce411e5fbc1191a0a52eff69f2445df4f9b17ad2b417be66c3710"), plain);

            // The text is 50 bytes long, that is three whole blocks and two bytes, so the partial
            // last block is covered.
            byte[] text = Encoding.UTF8.GetBytes("a text of more than one block, and not a whole one");
            aes.encrypt(out byte[] first, text);
            aes.encrypt(out byte[] second, text);
            // Each encrypt uses a fresh counter, so the same text gives different cipher texts.
            // Each output still decrypts, so it carries its counter in front, as decrypt expects.
            Assert.NotEqual(first, second);
            aes.decrypt(out byte[] back1, first);
            aes.decrypt(out byte[] back2, second);
            Assert.Equal(text, back1);
            Assert.Equal(text, back2);
            // 15 bytes are shorter than one counter block.
            Assert.Throws<ArgumentException>(() => aes.decrypt(out _, new byte[15]));
        }

        [Fact]
        public void CompressionIsGzipAndComesBack()
        {
            // 50 copies of a 9-byte command make 450 repetitive bytes, which must shrink when
            // compressed.
            byte[] data = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("{\"Cmd\":0}", 50)));
            byte[] compressed = data.compress();
            // 1F 8B is the gzip magic number.
            Assert.Equal(new byte[] { 0x1f, 0x8b }, compressed.Take(2).ToArray());
            Assert.True(compressed.Length < data.Length);
            Assert.Equal(data, Compression.decompress(compressed));
        }

        [Fact]
        public void SubnetRules()
        {
            Constants.IpAddressSubnet ipSubnet = new() { ipAddress = IPAddress.Parse("10.98.0.1"), subnetMask = IPAddress.Parse("255.255.255.0") };
            // With a /24 mask the host byte becomes 255.
            Assert.Equal(IPAddress.Parse("10.98.0.255"), ipSubnet.GetBroadcastAddress());
            Assert.Equal(IPAddress.Parse("172.31.255.255"), IPAddress.Parse("172.16.4.2").GetBroadcastAddress(IPAddress.Parse("255.240.0.0")));
            Assert.True(ipSubnet.IsInSameSubnet("10.98.0.200"));
            Assert.False(ipSubnet.IsInSameSubnet("10.98.1.30"));
            // Text that cannot be parsed, including an empty string, gives false instead of
            // throwing.
            Assert.False(ipSubnet.IsInSameSubnet("no address"));
            Assert.False(ipSubnet.IsInSameSubnet(""));
            // With a /16 mask, the third byte no longer separates the two addresses.
            Assert.True(IPAddress.Parse("10.98.0.1").IsInSameSubnet(IPAddress.Parse("10.98.1.30"), IPAddress.Parse("255.255.0.0")));

            List<IPAddress> ips = new() { IPAddress.Parse("10.98.0.10"), IPAddress.Parse("10.98.0.110") };
            // An address is available only if no entry in the list has it.
            Assert.False(ips.IsIpAvailable("10.98.0.110"));
            Assert.True(ips.IsIpAvailable("10.98.0.11"));
        }

        [Fact]
        public void TarExtractsATarGz()
        {
            byte[] content = Encoding.UTF8.GetBytes("2026-12-14 10:00:00 Station started\n");
            MemoryStream archive = new();
            // IsStreamOwner = false keeps archive open after the gzip stream is disposed, so it
            // can be rewound below.
            using (GZipOutputStream gzip = new(archive) { IsStreamOwner = false })
            using (TarOutputStream tar = new(gzip, Encoding.UTF8))
            {
                TarEntry entry = TarEntry.CreateTarEntry("log/messages.txt");
                // A tar entry needs its size before PutNextEntry.
                entry.Size = content.Length;
                tar.PutNextEntry(entry);
                tar.Write(content, 0, content.Length);
                tar.CloseEntry();
            }
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            archive.Position = 0;
            // The extraction must create the nested log folder itself.
            Tar.ExtractTarGz(archive, folder);
            Assert.Equal(content, File.ReadAllBytes(Path.Combine(folder, "log", "messages.txt")));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void SendCommandReturnsTheDataOfTheReplyForItsOwnTarget()
        {
            List<JsonObject> requests = new();
            using Responder responder = new(request =>
            {
                requests.Add(request);
                // The reply with the wrong target comes first, so sendCommand has to skip it and
                // not take the first packet.
                return new[]
                {
                    Responder.Reply(request, "00009999999", new JsonObject { ["Firmware version"] = "other station", ["Result"] = 0 }),
                    Responder.Reply(request, request["Target"]!.GetValue<string>(), new JsonObject { ["Firmware version"] = "V2.1.0", ["Result"] = 0 }),
                };
            });
            Is1Station station = Responder.Station();

            // The Result given here travels as the request's Data, as the last assertion checks.
            JsonElement data = station.sendCommand(Constants.is1Cmds.GetFwVer, JsonSerializer.SerializeToElement(new JsonObject { ["Result"] = 1 }));

            Assert.Equal("V2.1.0", data.GetProperty("Firmware version").GetString());
            Assert.Equal((int)Constants.is1Cmds.GetFwVer, requests[0]["Cmd"]!.GetValue<int>());
            Assert.Equal("00002580772", requests[0]["Target"]!.GetValue<string>());
            Assert.Equal(1, requests[0]["Data"]!["Result"]!.GetValue<int>());
        }

        [Fact]
        public void RequestLogFileReceivesTheWholeFile()
        {
            // 2500 bytes make packets of 1024, 1024 and 452 bytes after the length packet 0.
            byte[] file = Enumerable.Range(0, 2500).Select(i => (byte)(i * 7)).ToArray();
            // Binds port 9811 before the request is sent, so the request cannot arrive before the
            // socket exists.
            Task<string> request = Responder.LogFile(file, 9811);

            Responder.Station().requestLogFile(out List<byte> logfile, 9811);

            Assert.Equal("123456\0", request.Result);
            Assert.Equal(file, logfile.ToArray());
        }
    }
}
