using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json.Nodes;

namespace TaltaVo.Tests
{
    /// <summary>
    /// A station on this machine for the tests: it answers each request that reaches its port with
    /// the replies that answer gives for it, sent back to the request's source.
    /// </summary>
    internal sealed class Responder : IDisposable
    {
        private readonly UdpClient socket;
        private readonly Thread thread;

        /// <summary>
        /// A JSON station: it joins the group on loopback (and on adapter, where given), decrypts
        /// each request and encrypts its replies.
        /// </summary>
        public Responder(Func<JsonObject, IEnumerable<JsonObject>> answer, IPAddress? adapter = null) : this(Constants.Is1MulticastEndpoint.Port, packet =>
        {
            using AesCtr256 aes = new(Constants.hash);
            aes.decrypt(out byte[] compressed, packet);
            JsonObject request = JsonNode.Parse(Encoding.UTF8.GetString(compressed.decompress()))!.AsObject();
            return answer(request).Select(reply =>
            {
                aes.encrypt(out byte[] cipher, Encoding.UTF8.GetBytes(reply.ToJsonString()).compress());
                return cipher;
            }).ToList();
        })
        {
            socket.JoinMulticastGroup(Constants.Is1MulticastAddress, IPAddress.Loopback);
            if (adapter != null) socket.JoinMulticastGroup(Constants.Is1MulticastAddress, adapter);
        }

        /// <summary>
        /// A plain-text station on UDP 9800: answer gives the reply to each telegram, or null for
        /// none.
        /// </summary>
        public Responder(Func<string, string?> answer) : this(Constants.Is1BroadcastEndpoint.Port, packet =>
        {
            string? reply = answer(Encoding.ASCII.GetString(packet));
            return reply == null ? new List<byte[]>() : new List<byte[]> { Encoding.ASCII.GetBytes(reply) };
        })
        {
        }

        private Responder(int port, Func<byte[], List<byte[]>> answer)
        {
            socket = new UdpClient();
            socket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            socket.Client.Bind(new IPEndPoint(IPAddress.Any, port));
            thread = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        IPEndPoint remote = new(IPAddress.Any, 0);
                        byte[] packet = socket.Receive(ref remote);
                        foreach (byte[] reply in answer(packet)) socket.Send(reply, reply.Length, remote);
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

        /// <summary>
        /// Sends file once from the group at port, as a station does: it waits for the request,
        /// then sends packet 0 with the length and the numbered packets of up to 1024 bytes. Gives
        /// back the request's text.
        /// </summary>
        public static Task<string> LogFile(byte[] file, int port)
        {
            UdpClient station = new();
            station.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            station.Client.Bind(new IPEndPoint(IPAddress.Any, port));
            station.JoinMulticastGroup(Constants.Is1MulticastAddress, IPAddress.Loopback);
            return Task.Run(() =>
            {
                IPEndPoint remote = new(IPAddress.Any, 0);
                string request = Encoding.UTF8.GetString(station.Receive(ref remote));
                List<byte[]> packets = new() { BitConverter.GetBytes(0u).Concat(BitConverter.GetBytes((uint)file.Length)).ToArray() };
                for (int i = 0; i * 1024 < file.Length; i++) packets.Add(BitConverter.GetBytes((uint)i + 1).Concat(file.Skip(i * 1024).Take(1024)).ToArray());
                foreach (byte[] packet in packets)
                {
                    Thread.Sleep(5);
                    station.Send(packet, packet.Length, remote);
                }
                station.Close();
                return request;
            });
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
        /// Runs action on this thread and answers every message box that it opens with OK, giving
        /// back the texts that they showed. Every other dialog that it opens goes to dialog once.
        /// </summary>
        public static List<string> Closing(Action action, Action<Form>? dialog = null)
        {
            List<string> texts = new();
            Dictionary<Form, DateTime> answered = new();
            using System.Windows.Forms.Timer timer = new() { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList())
                {
                    if (answered.TryGetValue(form, out DateTime time))
                    {
                        // A dialog that its answer leaves open is closed after 10 s, so that the
                        // test goes on and fails instead of waiting for ever.
                        if (DateTime.Now - time > TimeSpan.FromSeconds(10)) form.Close();
                        continue;
                    }
                    answered[form] = DateTime.Now;
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        texts.Add(string.Join("\n", form.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                            .Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(form))));
                        form.DialogResult = DialogResult.OK;
                    }
                    else dialog?.Invoke(form);
                }
            };
            timer.Start();
            action();
            timer.Stop();
            return texts;
        }

        /// <summary>
        /// Answers Mono's open, save or folder dialog with path, as a user who picks it.
        /// </summary>
        public static void Choose(Form form, string path)
        {
            object dialog = form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(form)!;
            if (dialog is FolderBrowserDialog folderDialog)
            {
                folderDialog.SelectedPath = path;
                form.DialogResult = DialogResult.OK;
                return;
            }
            T field<T>(string name) => (T)typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(dialog)!;
            // The dialog goes to the path's folder first, as Open checks the folder that it shows, which may
            // be a remembered one that is gone. Open runs after this tick, so that Closing answers its boxes.
            object view = field<object>("mwfFileView");
            view.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string) })!.Invoke(view, new object?[] { null, Path.GetDirectoryName(path) });
            field<ComboBox>("fileNameComboBox").Text = path;
            form.BeginInvoke(new Action(field<Button>("openSaveButton").PerformClick));
        }

        /// <summary>
        /// Lets this thread's messages run until condition holds or the time is up.
        /// </summary>
        public static bool Until(Func<bool> condition, int seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }
    }
}
