using System.Net;
using System.Net.Sockets;
using PanelSim;
using TelleVia;
using Xunit;

/// <summary>The power-supply readings (command 49) as TelleVia decodes them from a panel answering in Comm's frame.</summary>
public class PowerValuesTests
{
    /// <summary>The panel stand-in on firmware 3.20, answering command 49 with bit 14 of the status register set.</summary>
    class PowerPanel : Panel
    {
        public int Asked;
        public PowerPanel() : base("PR060A0000012345", "3.20", "PR060") { }
        public override byte[] Command(int code, byte[] query, int answerLength)
        {
            if (code != 49) return base.Command(code, query, answerLength);
            Asked = answerLength;
            var answer = new byte[answerLength];
            answer[25] = 0x40; // status register bit 14 only
            return answer;
        }
    }

    [Fact]
    public void ReducedOutputVoltageIsReadFromItsOwnBit()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var panel = new PowerPanel();
        _ = PanelServer.Listen(panel, "pass", listener);
        var sdk = new TalmenexPrime("pass", ConnectionType.ONBOARD, "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        var pw = sdk.Get_Power_Values(true);
        listener.Stop();
        Assert.Equal(Result.OK, pw.outcome.result);
        Assert.Equal(48, panel.Asked); // 28-byte supplier answer, then the fault word at 28 and the readings from 32
        Assert.Equal(2, pw.supplier_answer.StatusRegister.VOUT_Reduced_by_THT);
        Assert.Equal(1, pw.supplier_answer.StatusRegister.BATT_disconnect_rt);
    }
}
