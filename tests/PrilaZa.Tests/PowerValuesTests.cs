using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using TelleVia;
using Xunit;

/// <summary>The power-supply readings (command 49) as TelleVia decodes them from a panel answering in Comm's frame.</summary>
public class PowerValuesTests
{
    [Fact]
    public void ReducedOutputVoltageIsReadFromItsOwnBit()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int asked = 0;
        _ = Task.Run(() =>
        {
            while (true)
                using (var client = listener.AcceptTcpClient())
                {
                    var s = client.GetStream();
                    s.ReadExactly(new byte[44]);
                    Send(s, 0, new byte[0]);
                    var head = new byte[20];
                    while (s.Read(head, 0, 1) == 1)
                    {
                        s.ReadExactly(head, 1, 19);
                        s.ReadExactly(new byte[BitConverter.ToInt32(head, 16) + 1]);
                        ulong command = BitConverter.ToUInt64(head, 4);
                        var answer = new byte[BitConverter.ToInt32(head, 12)];
                        if (command == 23) Encoding.ASCII.GetBytes("PR060A00000123453.20 PR060      ").CopyTo(answer, 0);
                        if (command == 49) { asked = answer.Length; answer[25] = 0x40; } // status register bit 14 only
                        Send(s, command, answer);
                    }
                }
        });
        var sdk = new TalmenexPrime("pass", ConnectionType.ONBOARD, "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        var pw = sdk.Get_Power_Values(true);
        listener.Stop();
        Assert.Equal(Result.OK, pw.outcome.result);
        Assert.Equal(48, asked); // 28-byte supplier answer, then the fault word at 28 and the readings from 32
        Assert.Equal(2, pw.supplier_answer.StatusRegister.VOUT_Reduced_by_THT);
        Assert.Equal(1, pw.supplier_answer.StatusRegister.BATT_disconnect_rt);
    }

    static void Send(NetworkStream s, ulong command, byte[] payload)
    {
        var f = new byte[21 + payload.Length];
        BitConverter.GetBytes((ushort)0x5050).CopyTo(f, 0);
        f[2] = 2;
        BitConverter.GetBytes(command).CopyTo(f, 4);
        BitConverter.GetBytes(payload.Length).CopyTo(f, 16);
        payload.CopyTo(f, 20);
        for (int i = 0; i < f.Length - 1; i++) f[^1] += f[i];
        s.Write(f);
    }
}
