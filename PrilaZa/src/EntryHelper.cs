using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace PrilaZa
{
    /// <summary>
    /// Checks and conversions for the text typed in the wizard's entries (SIA-IP and Contact-ID
    /// receivers).
    /// </summary>
    public static class EntryHelper
    {
        /// <summary>
        /// True when every character is a decimal digit; false for an empty or null text.
        /// </summary>
        public static bool IsNumber(string text)
        {
            return !string.IsNullOrEmpty(text) && text.All(c => c >= '0' && c <= '9');
        }

        /// <summary>
        /// True when every character is a hex digit; an empty or null text is valid.
        /// </summary>
        public static bool IsHEX(string text)
        {
            return string.IsNullOrEmpty(text) || text.All(Uri.IsHexDigit);
        }

        /// <summary>
        /// False for an IPv4 address, true for a host name, null for anything else.
        /// </summary>
        public static bool? IsHostOrIP(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;
            if (text.Split('.').Length == 4 && IPAddress.TryParse(text, out IPAddress ip) && ip.AddressFamily == AddressFamily.InterNetwork)
                return false;
            if (Uri.CheckHostName(text) == UriHostNameType.Dns)
                return true;
            return null;
        }

        /// <summary>
        /// Each character becomes two upper-case hex digits: "AB" gives "4142".
        /// </summary>
        public static string AsciiToHex(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text ?? string.Empty)
                sb.Append(((int)c).ToString("X2"));
            return sb.ToString();
        }

        /// <summary>
        /// Each pair of hex digits becomes one character, as ProgrammazionePanel.HexToAscii reads them.
        /// </summary>
        public static string HexToAscii(string hex) => ProgrammazionePanel.HexToAscii(hex ?? string.Empty);

        /// <summary>
        /// The panel's receiver number for an address and port: twelve digits for the four parts
        /// of the IPv4 address and five for the port, "192.168.1.10" and "5000" give
        /// "19216800101005000". A host name (kept apart as URL) gives zeros for the address.
        /// </summary>
        public static string FormToIp(string ip, string port)
        {
            string[] parts = (ip ?? string.Empty).Trim().Split('.');
            string address = IsHostOrIP(ip?.Trim()) == false ? string.Concat(parts.Select(p => int.Parse(p).ToString("D3"))) : new string('0', 12);
            return address + (IsNumber(port) ? int.Parse(port) : 0).ToString("D5");
        }

        /// <summary>
        /// The address and port of a receiver number written by FormToIp.
        /// </summary>
        public static (string ip, string port) IpToForm(string numero)
        {
            numero = (numero ?? string.Empty).Trim();
            if (numero.Length < 12 || !IsNumber(numero))
                return (string.Empty, string.Empty);
            string ip = string.Join(".", Enumerable.Range(0, 4).Select(i => int.Parse(numero.Substring(i * 3, 3)).ToString()));
            string port = numero.Length > 12 ? int.Parse(numero.Substring(12)).ToString() : string.Empty;
            return (ip, port);
        }
    }
}
