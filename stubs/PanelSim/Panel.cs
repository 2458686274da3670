// Stand-in for the alarm panel device (the hardware TelleVia and the cloud talk to): its memory as a
// sparse 64-bit address map and the protocol commands the app sends, each answered from that memory.
// The cloud stand-in (stubs/CloudServer) uses this class in-process, one Panel per device; Program.cs
// serves it over TelleVia's Comm frame on 127.0.0.1.
using System.Text;

namespace PanelSim;

public class Panel
{
    // Addresses of the Sol memory map (PrilaZa/src/Program/maps_sol.cs).
    public const ulong SerialNumber = 12256;          // eep_sl_serial_number_prod_16: 16 ASCII bytes
    public const ulong Revision = 0x1A002400;         // spring_k_software_data: "X.XX MMMMM" firmware and model
    public const ulong PinCodes = 0x14069818;         // spring_exf_pin_codici: 6 digit bytes per code, installer after the users
    public const ulong WifiSettings = 0x14090D8C;     // spring_exf_prg_wifi: ssid 100, password 50, ..., power u16 at +216
    public const ulong WlsKeys = 335761468;           // spring_exf_wls_keys: 33-byte key records, 100 per receiver address
    public const ulong WlsDeviceRecords = 335860468;  // spring_exf_wls_devices: 65-byte device records, 50 per receiver address
    public const ulong RadioReaders = 269000488;      // spring_lettori_via_radio: one bit per radio interface (11 = internal receiver)
    public const ulong Terminals = 335958832;         // spring_exf_prg_terminals: 12-byte records, type at +11 (4 = free)
    public const ulong PanelStatus = 269000580;       // spring_stato_centrale: the 54-byte answer of command 13
    public const int UserCodes = 50;                  // MAX_NUM_CODICI (Sol); the installer PIN is code 50
    // Panel state kept outside the programming map, at addresses of this stand-in.
    public const ulong Sec = 0x7F000000;              // 6 ASCII bytes: the code that unlocks the panel (command 33)
    public const ulong Enabled = Sec + 8;             // 1 = unlocked
    public const ulong Languages = Sec + 16;          // 5 language codes (0xFF empty) then the selected index
    public const ulong EnrollResult = Sec + 24;       // result of the last wireless enrolment (command 37)
    public const ulong WifiScan = Sec + 0x100;        // 800 ASCII bytes of "+CWLAP:(...)" records the radio sees
    public const ulong WlsDevices = Sec + 0x500;      // 1 byte per wireless device: 1 = enrolled
    public const ulong Keys = Sec + 0x600;            // key presence bitmap (126 bytes) then 4 bytes per key
    public const ulong Strings = Sec + 0x100000;      // the description tables, 64 KB each, that the firmware's
                                                      // pointers at Revision + 20, + 24, ... + 92 name (k_sw_str_*)
    const int Page = 4096;

    readonly Dictionary<ulong, byte[]> pages = new();

    public Panel(string serial, string firmware = "2.04", string model = "SO030", string installerPin = "9999", string sec = null)
    {
        Write(SerialNumber, Encoding.ASCII.GetBytes(serial.PadRight(16).Substring(0, 16)));
        Write(Revision, Encoding.ASCII.GetBytes($"{firmware} {model}  "));
        for (int i = 0; i < 6 * (UserCodes + 1); i++) Write(PinCodes + (ulong)i, new byte[] { 0xFF });
        Write(PinCodes + 6 * UserCodes, Digits(installerPin));
        Write(Sec, Encoding.ASCII.GetBytes(sec ?? System.Security.Cryptography.RandomNumberGenerator.GetInt32(1_000_000).ToString("000000")));
        Write(RadioReaders + 1, new byte[] { 0x08 });
        for (int t = 2; t < 240; t++) Write(Terminals + 12 * (ulong)t + 11, new byte[] { 4 }); // past the board's two inputs
        Write(WlsKeys, Enumerable.Repeat((byte)0xFF, 3300 * 16).ToArray()); // no key enrolled: erased records (serial FFFFFF)
        Write(WlsDeviceRecords, Enumerable.Repeat((byte)0xFF, 3250 * 16).ToArray()); // nor any device (progressive 255)
        for (int i = 0; i < 19; i++) Write(Revision + 20 + 4 * (ulong)i, BitConverter.GetBytes((uint)(Strings + 0x10000 * (ulong)i)));
        Write(Languages, new byte[] { 0, 1, 0xFF, 0xFF, 0xFF, 0 });
        Write(PanelStatus + 11, new byte[] { 0x08 });
        Write(WifiScan, Encoding.ASCII.GetBytes("+CWLAP:(3,\"Casa\",-58,\"a4:2b:b0:11:22:33\")+CWLAP:(4,\"Ufficio\",-71,\"c8:3a:35:44:55:66\")+CWLAP:(0,\"Ospiti\",-80,\"00:1d:7e:77:88:99\")"));
    }

    public byte[] Read(ulong address, int length)
    {
        lock (pages) return ReadLocked(address, length);
    }

    byte[] ReadLocked(ulong address, int length)
    {
        var data = new byte[length];
        for (int i = 0; i < length; i++)
            data[i] = pages.TryGetValue((address + (ulong)i) / Page, out var p) ? p[(address + (ulong)i) % Page] : (byte)0;
        return data;
    }

    public void Write(ulong address, byte[] data)
    {
        lock (pages) WriteLocked(address, data);
    }

    void WriteLocked(ulong address, byte[] data)
    {
        for (int i = 0; i < data.Length; i++)
        {
            ulong a = address + (ulong)i;
            if (!pages.TryGetValue(a / Page, out var p)) pages[a / Page] = p = new byte[Page];
            p[a % Page] = data[i];
        }
    }

    /// <summary>Runs a protocol command (T_PROT_COMMANDS number) and returns its answer, answerLength bytes;
    /// null for a command the panel does not know.</summary>
    public virtual byte[] Command(int code, byte[] query, int answerLength)
    {
        lock (pages) return Run(code, query, answerLength);
    }

    byte[] Run(int code, byte[] query, int answerLength)
    {
        var q = new byte[Math.Max(query.Length, 400)];
        query.CopyTo(q, 0);
        var a = new byte[answerLength];
        switch (code)
        {
            case 13: // GET_STATUS
                Put(a, 0, Read(PanelStatus, 54));
                break;
            case 19: // PROGRAMMING_SESSION (0 opens, 1 closes): the app reads the status only
                break;
            case 23: // INFO_CENTRALE: serial[16], "fw model" padded with spaces[16], brand u16 (0)
                Put(a, 0, Read(SerialNumber, 16));
                Put(a, 16, Encoding.ASCII.GetBytes(Encoding.ASCII.GetString(Read(Revision, 10)).PadRight(16)));
                break;
            case 33: // ENABLE_PANEL: the first 6 bytes must be the panel's SEC
                if (q.Take(6).SequenceEqual(Read(Sec, 6))) Write(Enabled, new byte[] { 1 });
                Put(a, 0, Read(Enabled, 1));
                break;
            case 34: // GET_ENABLE_STATUS
                Put(a, 0, Read(Enabled, 1));
                break;
            case 36: // ENROLL_DEVICE: [1] device number, 0xFF = the first free one; answer [0] 0 ok, 1 no result
                {
                    var devs = Read(WlsDevices, 256);
                    int dev = q[1] == 0xFF ? Array.IndexOf(devs, (byte)0, 1) : q[1];
                    byte r = (byte)(dev > 0 ? 0 : 1);
                    if (r == 0) Write(WlsDevices + (ulong)dev, new byte[] { 1 });
                    Write(EnrollResult, new byte[] { r });
                    a[0] = r;
                }
                break;
            case 37: // CHECK_DEVICE_ENROLLING: result of the last enrolment
                a[0] = Read(EnrollResult, 1)[0];
                break;
            case 38: // DELETE_WLS_DEVICE: [0] receiver address (0xFF any), [1] device number, [2] keypad, [3] siren: erases the
                     // record of a sensor whose zone, 10 + 5 * address + T1..T3 (+56), is that number, or of a keypad or siren
                     // (+58 marks 252..254) whose object (+57) is; answer 0 ok, 1 not enrolled
                a[0] = 1;
                for (int i = 0; i < 16 * 50 && a[0] == 1; i++)
                {
                    ulong at = WlsDeviceRecords + 3250 * (ulong)(i / 50) + 65 * (ulong)(i % 50);
                    var rec = Read(at, 65);
                    bool module = rec[58] >= 252 && rec[58] <= 254;
                    bool match = q[2] != 0 || q[3] != 0 ? module && rec[57] == q[1] : !module && rec.Skip(56).Take(3).Any(t => t != 0xFF && 10 + 5 * (i / 50) + t == q[1]);
                    if ((q[0] == 0xFF || q[0] == i / 50) && rec[64] != 0xFF && match) { Write(at, Enumerable.Repeat((byte)0xFF, 65).ToArray()); a[0] = 0; }
                }
                break;
            case 80: // KEY_ENROLL: [1] reader, [2..3] key index, [4..7] key serial; answer presence bitmap + key data at 126
                {
                    int key = q[2] | q[3] << 8;
                    var map = Read(Keys, 126);
                    if (key / 8 < 126)
                    {
                        map[key / 8] |= (byte)(1 << key % 8);
                        Write(Keys, map);
                        Write(Keys + 126 + 4 * (ulong)key, q.Skip(4).Take(4).ToArray());
                    }
                    Put(a, 0, map);
                    Put(a, 126, Read(Keys + 126 + 4 * (ulong)key, 4));
                }
                break;
            case 81: // WLS_CONFIRM_AUTO_ENROLL: the app reads the status only
                break;
            case 85: // change PIN: [0..1] index (0xFFFF any), [2..7] old, [8..13] new, [14] installer; answer [0..1] index, [2] 0 ok
                {
                    int first = q[14] != 0 ? UserCodes : 0, last = q[14] != 0 ? UserCodes : UserCodes - 1;
                    int index = q[0] | q[1] << 8;
                    if (q[14] == 0 && index != 0xFFFF) first = last = index;
                    int found = -1, taken = -1;
                    for (int i = 0; i <= UserCodes; i++)
                    {
                        var pin = Read(PinCodes + 6 * (ulong)i, 6);
                        if (i >= first && i <= last && found < 0 && pin.SequenceEqual(q.Skip(2).Take(6))) found = i;
                        else if (pin.SequenceEqual(q.Skip(8).Take(6)) && pin[0] != 0xFF) taken = i;
                    }
                    byte esito = (byte)(found < 0 ? 1 : taken >= 0 ? 2 : 0);
                    if (esito == 0) Write(PinCodes + 6 * (ulong)found, q.Skip(8).Take(6).ToArray());
                    Put(a, 0, BitConverter.GetBytes((ushort)Math.Max(found, 0)));
                    a[2] = esito;
                }
                break;
            case 90: // Wi-Fi scan: [u32 result][800 ASCII records]
                Put(a, 4, Read(WifiScan, 800));
                break;
            case 91: // Wi-Fi setup: [0] function, [2] power, [4] ssid 100, [104] password 50, [162] ip, subnet, gateway, dns, [178] DHCP flag
                Write(WifiSettings, q.Skip(4).Take(150).ToArray());
                Write(WifiSettings + 216, q.Skip(2).Take(2).ToArray());
                Write(WifiSettings + 220, q.Skip(162).Take(17).ToArray());
                break;
            case 92: // LANG_CODE_MANAGE: [12..13] 2 get, 3 set ([14] index)
                if (q[12] == 3) Write(Languages + 5, new[] { q[14] });
                Put(a, 15, Read(Languages, 6));
                break;
            default:
                return null;
        }
        return a;
    }

    static byte[] Digits(string pin) => Enumerable.Range(0, 6).Select(i => i < pin.Length ? (byte)(pin[i] - '0') : (byte)0xFF).ToArray();

    static void Put(byte[] answer, int at, byte[] data) => Array.Copy(data, 0, answer, at, Math.Max(0, Math.Min(data.Length, answer.Length - at)));
}
