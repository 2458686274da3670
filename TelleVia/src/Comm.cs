// Comm: the TCP link to the panel. Its frame (all integers little-endian):
//
//   Open, once per connection, client -> panel: a smartlang_header_t of 12 bytes
//     proto u16 = 0x5050 (T_PROT_TYPE.PROTO_5050), type u16 = SMARTLANG_TYPE_LOCAL, net u32 = 0, serial u32 = 0,
//     then user[16] and password[16], ASCII padded with NUL. The panel answers with one frame (below) of function
//     PROT_COMMAND, address 0, no payload, error 0 when the password is its own, else ErrorCode_ComandoNegatoErrato,
//     and then closes.
//
//   Frame, both ways:
//     0  u16 proto = 0x5050
//     2  u8  function (T_PROT_FUNCTIONS: PROT_READ, PROT_WRITE, PROT_COMMAND)
//     3  u8  error: 0 in a request; in the answer 0 = done, else a T_ErrorCode (7 unknown protocol, 10 bad sum
//            received, 12 bad query, 15 command the panel does not know)
//     4  u64 address of the memory (READ, WRITE) or number of the command (COMMAND)
//     12 u32 bytes asked for: READ length, COMMAND answer size (0 in answers and writes)
//     16 u32 n = payload length: WRITE data or COMMAND query; READ data or COMMAND answer in the answer
//     20 n   payload
//     20+n u8 sum of all the frame's bytes before it, modulo 256
//
// read_d_d_command hands back its buffer as the answer frame's first COMMAND_SIZE (4) bytes followed by the
// answer payload; read_d_d puts the data read at the buffer's start. Each returns the answer's error byte
// (0 = done), or ErrorCode_CanaleNonDisponibile when no answer came.
using System;
using System.Net.Sockets;
using System.Text;

namespace TelleVia
{
    public class Comm
    {
        public TcpClient client;
        public int COMMAND_SIZE = 4;

        private readonly string user, password, ip;
        private readonly int port;
        private NetworkStream stream;

        public Comm(int connType, string user, string password, string ip, int port)
        {
            this.user = user;
            this.password = password;
            this.ip = ip;
            this.port = port <= 0 ? 6004 : port;
        }

        /// <summary>Connects and opens the session; 0 = open, 1 = failed after every attempt.</summary>
        public int ApriConnessione(int? attempts)
        {
            for (int i = 0; i < (attempts ?? 1); i++)
            {
                try
                {
                    ChiudiConnessione();
                    client = new TcpClient();
                    client.Connect(ip, port);
                    stream = client.GetStream();
                    byte[] open = new byte[44];
                    BitConverter.GetBytes((ushort)T_PROT_TYPE.PROTO_5050).CopyTo(open, 0);
                    BitConverter.GetBytes((ushort)smartlang_header_type_t.SMARTLANG_TYPE_LOCAL).CopyTo(open, 2);
                    Encoding.ASCII.GetBytes(user.PadRight(16, '\0'), 0, 16, open, 12);
                    Encoding.ASCII.GetBytes(password.Trim().PadRight(16, '\0'), 0, 16, open, 28);
                    stream.Write(open, 0, open.Length);
                    if (Receive(out byte[] none) == 0) return 0;
                }
                catch (Exception) { }
            }
            ChiudiConnessione();
            return 1;
        }

        public void ChiudiConnessione()
        {
            client?.Close();
            client = null;
            stream = null;
        }

        public byte read_d_d_command(ref byte[] buf, int querySize, int answerSize, ulong command, int a, int b, int c, int attempts)
        {
            byte[] query = new byte[querySize];
            Array.Copy(buf, query, querySize);
            byte err = Exchange(T_PROT_FUNCTIONS.PROT_COMMAND, command, answerSize, query, attempts, out byte[] answer);
            if (err == 0)
            {
                if (buf.Length < COMMAND_SIZE + answer.Length) Array.Resize(ref buf, COMMAND_SIZE + answer.Length);
                BitConverter.GetBytes((ushort)T_PROT_TYPE.PROTO_5050).CopyTo(buf, 0);
                buf[2] = (byte)T_PROT_FUNCTIONS.PROT_COMMAND;
                buf[3] = err;
                answer.CopyTo(buf, COMMAND_SIZE);
            }
            return err;
        }

        public byte read_d_d(ref byte[] buf, int len, int recvLen, ulong address, int a, int b, int c, int attempts)
        {
            byte err = Exchange(T_PROT_FUNCTIONS.PROT_READ, address, len, new byte[0], attempts, out byte[] data);
            if (err == 0) Array.Copy(data, buf, Math.Min(len, data.Length));
            return err;
        }

        public byte write_d_d(ref byte[] buf, int len, int recvLen, ulong address, int a, int b, int c, int attempts)
        {
            byte[] data = new byte[len];
            Array.Copy(buf, data, len);
            return Exchange(T_PROT_FUNCTIONS.PROT_WRITE, address, 0, data, attempts, out byte[] none);
        }

        private byte Exchange(T_PROT_FUNCTIONS function, ulong address, int asked, byte[] payload, int attempts, out byte[] answer)
        {
            answer = new byte[0];
            byte err = (byte)T_ErrorCode.ErrorCode_CanaleNonDisponibile;
            for (int i = 0; i < Math.Max(attempts, 1) && stream != null; i++)
            {
                byte[] f = new byte[21 + payload.Length];
                BitConverter.GetBytes((ushort)T_PROT_TYPE.PROTO_5050).CopyTo(f, 0);
                f[2] = (byte)function;
                BitConverter.GetBytes(address).CopyTo(f, 4);
                BitConverter.GetBytes(asked).CopyTo(f, 12);
                BitConverter.GetBytes(payload.Length).CopyTo(f, 16);
                payload.CopyTo(f, 20);
                f[f.Length - 1] = Sum(f, f.Length - 1);
                try
                {
                    stream.Write(f, 0, f.Length);
                    err = Receive(out answer);
                }
                catch (Exception) { ChiudiConnessione(); }
                if (err != (byte)T_ErrorCode.ErrorCode_CanaleNonDisponibile && err != (byte)T_ErrorCode.ErrorCode_RicevutoCRCErrato
                    && err != (byte)T_ErrorCode.ErrorCode_RispostaCRCErrato) break;
            }
            return err;
        }

        private byte Receive(out byte[] payload)
        {
            byte[] head = ReadExactly(20);
            payload = ReadExactly(BitConverter.ToInt32(head, 16));
            byte sum = ReadExactly(1)[0];
            if (BitConverter.ToUInt16(head, 0) != (ushort)T_PROT_TYPE.PROTO_5050) return (byte)T_ErrorCode.ErrorCode_RispostaPRErrato;
            if ((byte)(Sum(head, 20) + Sum(payload, payload.Length)) != sum) return (byte)T_ErrorCode.ErrorCode_RispostaCRCErrato;
            return head[3];
        }

        private byte[] ReadExactly(int n)
        {
            byte[] b = new byte[n];
            for (int got = 0, r; got < n; got += r)
                if ((r = stream.Read(b, got, n - got)) == 0) throw new SocketException((int)SocketError.ConnectionReset);
            return b;
        }

        private static byte Sum(byte[] b, int n)
        {
            byte s = 0;
            for (int i = 0; i < n; i++) s += b[i];
            return s;
        }
    }
}
