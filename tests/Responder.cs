using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;

namespace TaltaVo.Tests
{
    /// <summary>
    /// A station on 127.0.0.1 for the tests: it joins the group, decrypts each request and sends
    /// back, encrypted, the replies that answer gives for it.
    /// </summary>
    internal sealed class Responder : IDisposable
    {
        private readonly UdpClient socket;
        private readonly Thread thread;

        public Responder(Func<JsonObject, IEnumerable<JsonObject>> answer, int port = 9802)
        {
            socket = new UdpClient();
            socket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            socket.Client.Bind(new IPEndPoint(IPAddress.Any, port));
            socket.JoinMulticastGroup(Constants.Is1MulticastAddress, IPAddress.Loopback);
            thread = new Thread(() =>
            {
                using AesCtr256 aes = new(Constants.hash);
                try
                {
                    while (true)
                    {
                        IPEndPoint remote = new(IPAddress.Any, 0);
                        byte[] packet = socket.Receive(ref remote);
                        aes.decrypt(out byte[] compressed, packet);
                        JsonObject request = JsonNode.Parse(Encoding.UTF8.GetString(compressed.decompress()))!.AsObject();
                        foreach (JsonObject reply in answer(request))
                        {
                            aes.encrypt(out byte[] cipher, Encoding.UTF8.GetBytes(reply.ToJsonString()).compress());
                            socket.Send(cipher, cipher.Length, remote);
                        }
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true };
            thread.Start();
        }

        public static JsonObject Reply(JsonObject request, string target, JsonNode data)
        {
            return new JsonObject { ["Cmd"] = request["Cmd"]!.GetValue<int>(), ["Data"] = data, ["Target"] = target };
        }

        public static Is1Station Station()
        {
            return new Is1Station { New = true, CpuSerialNumber = "00002580772", IpAddrSb = "127.0.0.1", LocalIp = IPAddress.Loopback };
        }

        public void Dispose()
        {
            socket.Close();
            thread.Join(1000);
        }
    }

    internal static class MessageBoxes
    {
        /// <summary>
        /// Runs action on this thread and closes every message box that it opens, giving back the
        /// texts that they showed.
        /// </summary>
        public static List<string> Closing(Action action)
        {
            List<string> texts = new();
            using System.Windows.Forms.Timer timer = new() { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToList())
                {
                    texts.Add(string.Join("\n", form.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(form))));
                    form.Close();
                }
            };
            timer.Start();
            action();
            timer.Stop();
            return texts;
        }
    }
}
