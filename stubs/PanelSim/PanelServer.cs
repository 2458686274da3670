// Stand-in for the alarm panel device: the panel side of TelleVia's Comm frame (described at the top of
// TelleVia/src/Comm.cs): the open with password, then READ / WRITE / COMMAND frames until the client leaves.
using System.Net.Sockets;
using System.Text;

namespace PanelSim;

/// <summary>
/// Serves each connection: a 44-byte open frame is checked for the 0x5050 marker and for the
/// password, NUL-padded to 16 bytes at offset 28. Then each header, payload and checksum byte is
/// checked and handed to the Panel as a read, a write or a command. Every answer echoes the
/// function and address.
/// </summary>
public static class PanelServer
{
    const ushort Proto = 0x5050;

    /// <summary>Serves every client that connects, each on its own task, until the listener stops.</summary>
    public static async Task Listen(Panel panel, string password, TcpListener listener)
    {
        while (true)
        {
            var client = await listener.AcceptTcpClientAsync();
            _ = Task.Run(() => { using (client) Serve(panel, password, client.GetStream()); });
        }
    }

    public static void Serve(Panel panel, string password, Stream s)
    {
        var open = ReadExactly(s, 12 + 32);
        if (open == null) return;
        var pass = Encoding.ASCII.GetBytes(password.PadRight(16, '\0'));
        byte err = (byte)(BitConverter.ToUInt16(open, 0) != Proto ? 7 : open.Skip(28).Take(16).SequenceEqual(pass) ? 0 : 13);
        Send(s, 2, err, 0, Array.Empty<byte>());
        if (err != 0) return;
        while (true)
        {
            var head = ReadExactly(s, 20);
            if (head == null) return;
            var payload = ReadExactly(s, BitConverter.ToInt32(head, 16) + 1);
            if (payload == null) return;
            byte function = head[2];
            ulong address = BitConverter.ToUInt64(head, 4);
            int length = BitConverter.ToInt32(head, 12);
            var data = payload[..^1];
            byte[] answer = Array.Empty<byte>();
            err = 0;
            if (BitConverter.ToUInt16(head, 0) != Proto) err = 7;
            else if ((byte)(head.Sum(b => b) + data.Sum(b => b)) != payload[^1]) err = 10;
            else if (function == 0) answer = panel.Read(address, length);
            else if (function == 1) panel.Write(address, data);
            else if (function == 2) { answer = panel.Command((int)address, data, length); if (answer == null) { err = 15; answer = Array.Empty<byte>(); } }
            else err = 12;
            Send(s, function, err, address, answer);
        }
    }

    static void Send(Stream s, byte function, byte error, ulong address, byte[] payload)
    {
        var f = new byte[21 + payload.Length];
        BitConverter.GetBytes(Proto).CopyTo(f, 0);
        f[2] = function;
        f[3] = error;
        BitConverter.GetBytes(address).CopyTo(f, 4);
        BitConverter.GetBytes(payload.Length).CopyTo(f, 16);
        payload.CopyTo(f, 20);
        f[^1] = (byte)f[..^1].Sum(b => b);
        s.Write(f);
    }

    static byte[] ReadExactly(Stream s, int n)
    {
        var b = new byte[n];
        try { s.ReadExactly(b); } catch (EndOfStreamException) { return null; } catch (IOException) { return null; }
        return b;
    }
}
