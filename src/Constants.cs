using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace TaltaVo
{
    /// <summary>
    /// Protocol constants, shared types and the message boxes that every window uses.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// One IPv4 address of a local adapter together with its own subnet mask.
        /// </summary>
        public class IpAddressSubnet
        {
            public IPAddress ipAddress = IPAddress.None;
            public IPAddress subnetMask = IPAddress.None;

            public IPAddress GetBroadcastAddress()
            {
                return IPAddressExtensions.GetBroadcastAddress(ipAddress, subnetMask);
            }

            public bool IsInSameSubnet(string address)
            {
                return IPAddressExtensions.IsInSameSubnet(ipAddress, address, subnetMask);
            }
        }

        /// <summary>
        /// JSON commands; each goes on the wire as its number in "Cmd".
        /// </summary>
        public enum is1Cmds
        {
            Scan,
            Reboot,
            GetLogFile,
            GetFwVer,
            SetIpSb,
            SetIpAs,
            SetDeviceName,
            Blink,
            TimeSync,
            SetTimeSettings,
            SetSwOptions,
            FactoryReset,
            Password,
        }

        /// <summary>
        /// The envelope of every JSON packet, request and reply alike. Target is a CPU serial
        /// number, or "FFFF" for every station.
        /// </summary>
        public struct cmdStruct
        {
            [JsonPropertyName("Cmd")]
            public is1Cmds cmd;
            [JsonPropertyName("Data")]
            public JsonElement data;
            [JsonPropertyName("Target")]
            public string target;
        }

        /// <summary>
        /// The 32-byte AES-256 key of the JSON protocol.
        /// </summary>
        public static readonly byte[] hash = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("ELNENEX+ Detect"));

        public static readonly IPAddress Is1MulticastAddress = IPAddress.Parse("239.255.98.2");
        public static readonly IPEndPoint Is1MulticastEndpoint = new(Is1MulticastAddress, 9802);
        public static readonly IPEndPoint Is1BroadcastEndpoint = new(IPAddress.Broadcast, 9800);

        /// <summary>
        /// Both stay false: either one would pass the password dialog.
        /// </summary>
        public static readonly bool DeveloperMode = false;
        public static readonly bool ServiceMode = false;

        public static DialogResult Error(string text)
        {
            return MessageBox.Show(text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult Message(string text)
        {
            return MessageBox.Show(text, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult Warning(string text)
        {
            return MessageBox.Show(text, "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        }
    }
}
