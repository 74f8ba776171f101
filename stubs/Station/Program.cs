// Stations stand-in: plays the ELNENEX+ remote I/O stations that ELNENEX+ Detect finds and
// configures, since no device is here. It is not the station firmware: it reads its stations from
// stations.json and answers the JSON protocol (new stations, multicast 239.255.98.2:9802), the
// plain-text protocol (old stations, UDP 9800, answers to port 9801) and each station's webserver
// on port 80 of its IP-SB address. Run it inside the network that stubs/network.sh makes.
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using static TaltaVo.Constants;

namespace TaltaVo.Stubs
{
    internal static class Program
    {
        private static string password = "";
        internal static readonly List<Station> stations = new();

        /// <summary>
        /// Arguments: the password that new stations accept, then the stations file.
        /// </summary>
        private static int Main(string[] args)
        {
            if (args.Length < 1 || args[0] == "")
            {
                Console.Error.WriteLine("usage: Station.exe PASSWORD [stations.json]");
                return 2;
            }
            password = args[0];
            string file = args.Length > 1 ? args[1] : "stations.json";
            foreach (JsonNode? node in JsonNode.Parse(File.ReadAllText(file))!.AsArray())
            {
                stations.Add(new Station(node!.AsObject()));
            }
            stations.ForEach(station => new Thread(() => station.serveWebserver()) { IsBackground = true }.Start());
            new Thread(listenJson) { IsBackground = true }.Start();
            new Thread(listenOld) { IsBackground = true }.Start();
            Console.WriteLine($"{stations.Count} stations ready");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        private static void listenJson()
        {
            List<Station> newStations = stations.FindAll(x => x.New);
            if (newStations.Count == 0) return;
            UdpClient socket = new();
            socket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            socket.Client.Bind(new IPEndPoint(IPAddress.Any, Is1MulticastEndpoint.Port));
            socket.JoinMulticastGroup(Is1MulticastAddress, IPAddress.Parse(newStations[0].IpSb));
            using AesCtr256 aes = new(hash);
            while (true)
            {
                IPEndPoint remote = new(IPAddress.Any, 0);
                byte[] packet = socket.Receive(ref remote);
                try
                {
                    aes.decrypt(out byte[] compressed, packet);
                    JsonObject request = JsonNode.Parse(Encoding.UTF8.GetString(compressed.decompress()))!.AsObject();
                    is1Cmds cmd = (is1Cmds)request["Cmd"]!.GetValue<int>();
                    string target = request["Target"]!.GetValue<string>();
                    JsonObject data = request["Data"] as JsonObject ?? new JsonObject();
                    foreach (Station station in newStations.FindAll(x => x.Serial == target || (target == "FFFF" && cmd == is1Cmds.Scan)))
                    {
                        JsonObject reply = new()
                        {
                            ["Cmd"] = (int)cmd,
                            ["Data"] = station.handle(cmd, (JsonObject)data.DeepClone(), password),
                            ["Target"] = station.Serial,
                        };
                        aes.encrypt(out byte[] cipher, Encoding.UTF8.GetBytes(reply.ToJsonString()).compress());
                        station.send(cipher, remote);
                    }
                }
                catch (Exception exception)
                {
                    Console.Error.WriteLine($"JSON packet from {remote} dropped: {exception.Message}");
                }
            }
        }

        /// <summary>
        /// The scan string gets every old station's telegram; a command gets an answer only from
        /// the station whose IP-SB address and RAND it names.
        /// </summary>
        private static void listenOld()
        {
            List<Station> oldStations = stations.FindAll(x => !x.New);
            UdpClient socket = new(new IPEndPoint(IPAddress.Any, Is1BroadcastEndpoint.Port)) { EnableBroadcast = true };
            const string header = "SynedorELNENEX\n";
            while (true)
            {
                IPEndPoint remote = new(IPAddress.Any, 0);
                string message = Encoding.ASCII.GetString(socket.Receive(ref remote));
                IPEndPoint answerTo = new(remote.Address, 9801);
                if (message == header)
                {
                    oldStations.ForEach(station => station.send(Encoding.ASCII.GetBytes(station.telegram()), answerTo));
                }
                else if (message.StartsWith(header + "\n"))
                {
                    string[] lines = message.Substring(header.Length + 1).Split(new[] { '\n' }, 3);
                    if (lines.Length < 3) continue;
                    Station? station = oldStations.Find(x => x.IpSb == lines[0] && "RAND: " + x.Rand == lines[1]);
                    string? answer = station?.handleOld(lines[2].TrimStart(' '));
                    if (answer != null) station!.send(Encoding.ASCII.GetBytes(answer), answerTo);
                }
            }
        }
    }

    /// <summary>
    /// One station: a new one keeps the fields it reports under Is1Station's JSON names, an old
    /// one the keys of its plain-text telegram.
    /// </summary>
    internal class Station
    {
        private readonly JsonObject entry;
        private readonly JsonObject factory;
        private JsonObject fields;
        private readonly List<(DateTime time, string text)> log = new();
        private TimeSpan clockOffset = TimeSpan.Zero;
        private UdpClient sender;
        private HttpListener? webserver;
        private static readonly Random random = new();

        public Station(JsonObject entry)
        {
            this.entry = entry;
            New = entry["Station"] != null;
            factory = (JsonObject)(New ? entry["Station"] : entry["Telegram"])!;
            fields = (JsonObject)factory.DeepClone();
            Rand = random.Next(100000, 999999).ToString();
            sender = new UdpClient(new IPEndPoint(IPAddress.Parse(IpSb), 0));
            addLog("Station started");
        }

        public bool New { get; }
        public string Rand { get; }
        public string Serial => New ? text("CPU serial number") : text("Serial No");
        public string IpSb => New ? text("IP-SB address") : text("IP-Addr Service");
        private string Name => New ? text("Device name") : text("Device Name");
        private string text(string key) => fields[key]?.ToString() ?? "";

        public void send(byte[] packet, IPEndPoint remote)
        {
            lock (this) sender.Send(packet, packet.Length, remote);
        }

        private void addLog(string text)
        {
            lock (log) log.Add((DateTime.Now, text));
            Console.WriteLine($"{Serial} ({IpSb}): {text}");
        }

        /// <summary>
        /// Answers one JSON command with the request's Data, its fields filled in, Result 0 on
        /// success and 1 with an Error text otherwise. Scan answers with the station's fields.
        /// </summary>
        public JsonObject handle(is1Cmds cmd, JsonObject data, string password)
        {
            string ipSb = IpSb;
            int result = 0;
            string error = "";
            switch (cmd)
            {
                case is1Cmds.Scan:
                    DateTime now = DateTime.Now + clockOffset;
                    fields["Hours"] = now.Hour;
                    fields["Minutes"] = now.Minute;
                    fields["Seconds"] = now.Second;
                    fields["Day"] = now.Day;
                    fields["Month"] = now.Month;
                    fields["Year"] = now.Year;
                    return (JsonObject)fields.DeepClone();
                case is1Cmds.SetDeviceName:
                case is1Cmds.SetIpSb:
                case is1Cmds.SetIpAs:
                case is1Cmds.SetTimeSettings:
                    foreach (KeyValuePair<string, JsonNode?> pair in data)
                    {
                        if (pair.Key != "Result" && pair.Key != "Error") fields[pair.Key] = pair.Value?.DeepClone();
                    }
                    addLog($"{cmd}: {data.ToJsonString()}");
                    break;
                case is1Cmds.TimeSync:
                    DateTime pcTime = new((int)data["Year"]!, (int)data["Month"]!, (int)data["Day"]!, (int)data["Hours"]!, (int)data["Minutes"]!, (int)data["Seconds"]!);
                    clockOffset = pcTime - DateTime.Now;
                    addLog($"Time set to {pcTime:yyyy-MM-dd HH:mm:ss}");
                    break;
                case is1Cmds.SetSwOptions:
                    // A stand-in grants no licence: every key is refused.
                    result = 1;
                    error = "License key not accepted by this station!";
                    addLog("License key refused");
                    break;
                case is1Cmds.Blink:
                    addLog((int)data["Blink time"]! > 0 ? $"LED blinking for {data["Blink time"]} s" : "LED blinking stopped");
                    break;
                case is1Cmds.Reboot:
                    addLog("Reboot");
                    break;
                case is1Cmds.FactoryReset:
                    fields = (JsonObject)factory.DeepClone();
                    clockOffset = TimeSpan.Zero;
                    addLog("Factory reset");
                    break;
                case is1Cmds.GetFwVer:
                    data["Firmware version"] = entry["Firmware"]?.ToString();
                    break;
                case is1Cmds.GetLogFile:
                    data["Port"] = sendLogFile();
                    break;
                case is1Cmds.Password:
                    if (data["Password"]?.ToString() != password)
                    {
                        result = 1;
                        error = "Wrong password!";
                    }
                    addLog(result == 0 ? "Password accepted" : "Wrong password");
                    break;
            }
            if (IpSb != ipSb) moveFrom(ipSb);
            data["Result"] = result;
            data["Error"] = error;
            return data;
        }

        /// <summary>
        /// Takes the new IP-SB address in the namespace in place of the old one, as a device does,
        /// and sends and serves its webserver from there.
        /// </summary>
        private void moveFrom(string ipSb)
        {
            string device = NetworkInterface.GetAllNetworkInterfaces().First(x => x.GetIPProperties().UnicastAddresses.Any(y => y.Address.ToString() == ipSb)).Name;
            ip($"addr add {IpSb}/24 dev {device}");
            if (!Program.stations.Exists(x => x != this && x.IpSb == ipSb)) ip($"addr del {ipSb}/24 dev {device}");
            UdpClient moved = new(new IPEndPoint(IPAddress.Parse(IpSb), 0));
            lock (this)
            {
                sender.Close();
                sender = moved;
            }
            webserver?.Stop();
            new Thread(serveWebserver) { IsBackground = true }.Start();
            addLog($"Moved from {ipSb} to {IpSb}");
        }

        private static void ip(string arguments)
        {
            Process.Start(new ProcessStartInfo("ip", arguments) { UseShellExecute = false })!.WaitForExit();
        }

        /// <summary>
        /// Waits on the group at a free port for "123456\0", then sends the log as a tar.gz to
        /// the sender once: packet 0 holds index 0 and the total length, packet i index i and up
        /// to 1024 bytes, all little-endian.
        /// </summary>
        private int sendLogFile()
        {
            UdpClient socket = new(new IPEndPoint(IPAddress.Any, 0));
            socket.JoinMulticastGroup(Is1MulticastAddress, IPAddress.Parse(IpSb));
            socket.Client.ReceiveTimeout = 20000;
            new Thread(() =>
            {
                try
                {
                    IPEndPoint remote = new(IPAddress.Any, 0);
                    while (Encoding.UTF8.GetString(socket.Receive(ref remote)) != "123456\0") { }
                    byte[] file = logTarGz();
                    socket.Send(BitConverter.GetBytes(0u).Concat(BitConverter.GetBytes((uint)file.Length)).ToArray(), 8, remote);
                    for (int i = 0; i * 1024 < file.Length; i++)
                    {
                        byte[] packet = BitConverter.GetBytes((uint)(i + 1)).Concat(file.Skip(i * 1024).Take(1024)).ToArray();
                        Thread.Sleep(2);
                        socket.Send(packet, packet.Length, remote);
                    }
                    addLog($"Log file sent to {remote}");
                }
                catch (Exception exception)
                {
                    Console.Error.WriteLine($"Log transfer failed: {exception.Message}");
                }
                socket.Close();
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)socket.Client.LocalEndPoint).Port;
        }

        private string logText()
        {
            lock (log) return string.Concat(log.Select(x => $"{x.time:yyyy-MM-dd HH:mm:ss} {x.text}\n"));
        }

        private byte[] logTarGz()
        {
            byte[] content = Encoding.UTF8.GetBytes(logText());
            MemoryStream output = new();
            using (GZipOutputStream gzip = new(output) { IsStreamOwner = false })
            using (TarOutputStream tar = new(gzip, Encoding.UTF8))
            {
                TarEntry tarEntry = TarEntry.CreateTarEntry("log.txt");
                tarEntry.Size = content.Length;
                tarEntry.ModTime = DateTime.Now;
                tar.PutNextEntry(tarEntry);
                tar.Write(content, 0, content.Length);
                tar.CloseEntry();
            }
            return output.ToArray();
        }

        public string telegram()
        {
            return string.Concat(fields.Select(pair => $"{pair.Key}: {pair.Value}\n")) + $"RAND: {Rand}\n";
        }

        /// <summary>
        /// Answers one plain-text command with the text that the program waits for; null for a
        /// command that it does not know.
        /// </summary>
        public string? handleOld(string command)
        {
            addLog(command.TrimEnd('\n').Replace('\n', ' ').Replace('\t', ' '));
            if (command.StartsWith("Reboot")) return "Rebooting\n";
            if (command.StartsWith("Get Process Versions")) return entry["Firmware"]?.ToString() + "\n";
            if (command.StartsWith("Check Data_Exchange")) return (bool?)entry["Data_Exchange"] == true ? "Data_Exchange: Enabled\n" : "Data_Exchange: Disabled\n";
            if (command.StartsWith("Reset Recovery Status"))
            {
                // The next telegram is the application's, with its version and protocol.
                foreach (KeyValuePair<string, JsonNode?> pair in (JsonObject?)entry["Application"] ?? new JsonObject()) fields[pair.Key] = pair.Value?.DeepClone();
                return "Boot to Application Linux\n";
            }
            if (command.StartsWith("Blink: "))
            {
                string time = command.Substring(7).TrimEnd('\n');
                return time == "0" ? "Blinking Disabled\n" : $"Blinking Enabled. Timeout: {time} ms\n";
            }
            if (command.StartsWith("Set Device Name: "))
            {
                fields["Device Name"] = command.Substring(17).TrimEnd('\n');
                return $"RAND: {Rand}\nDevice Name: {Name}\n";
            }
            if (command.StartsWith("Change_IP:"))
            {
                string ipSb = IpSb;
                foreach (string line in command.Split('\n').Skip(1).Where(x => x.Contains(":\t")))
                {
                    string[] pair = line.Split(new[] { ":\t" }, 2, StringSplitOptions.None);
                    if (fields.ContainsKey(pair[0])) fields[pair[0]] = pair[1];
                }
                if (IpSb != ipSb) moveFrom(ipSb);
                return $"RAND: {Rand}\nIP settings changed\n";
            }
            return null;
        }

        /// <summary>
        /// GET /, /log.tar.gz, /log0.txt to /log2.txt and POST /User_History.json on port 80 of
        /// the IP-SB address. log0.txt holds the log since the start; log1 and log2 are the
        /// older, rotated logs, which a fresh start does not have.
        /// </summary>
        public void serveWebserver()
        {
            HttpListener listener = new();
            listener.Prefixes.Add($"http://{IpSb}:80/");
            listener.Start();
            webserver = listener;
            while (listener.IsListening)
            {
                try
                {
                    HttpListenerContext context = listener.GetContext();
                    byte[] body;
                    string type = "text/plain";
                    switch (context.Request.Url.AbsolutePath)
                    {
                        case "/":
                            body = Encoding.UTF8.GetBytes($"<html><body><h1>ELNENEX+ {Name}</h1><p>CPU serial number {Serial}, IP-SB {IpSb}</p></body></html>");
                            type = "text/html";
                            break;
                        case "/log.tar.gz":
                            body = logTarGz();
                            type = "application/gzip";
                            break;
                        case "/log0.txt":
                            body = Encoding.UTF8.GetBytes(logText());
                            break;
                        case "/log1.txt":
                        case "/log2.txt":
                            body = new byte[0];
                            break;
                        case "/User_History.json" when context.Request.HttpMethod == "POST":
                            JsonArray events = new();
                            lock (log)
                            {
                                for (int i = 0; i < log.Count; i++)
                                {
                                    events.Add(new JsonObject
                                    {
                                        ["id"] = i + 1,
                                        ["date"] = log[i].time.ToString("yyyy-MM-dd"),
                                        ["time"] = log[i].time.ToString("HH:mm:ss"),
                                        ["severity"] = "Info",
                                        ["event"] = log[i].text,
                                    });
                                }
                            }
                            body = Encoding.UTF8.GetBytes(new JsonObject { ["data_set"] = events }.ToJsonString());
                            type = "application/json";
                            break;
                        default:
                            context.Response.StatusCode = 404;
                            body = Encoding.UTF8.GetBytes("Not found");
                            break;
                    }
                    context.Response.ContentType = type;
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
                catch (Exception exception)
                {
                    if (listener.IsListening) Console.Error.WriteLine($"Web request to {IpSb} failed: {exception.Message}");
                }
            }
        }
    }
}
