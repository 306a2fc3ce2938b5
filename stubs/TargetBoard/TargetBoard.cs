// STAND-IN for the target board (a device, not rebuilt): a small program that holds 64 KiB of
// real memory from address 0 and speaks a text memory protocol over UDP or TCP on 127.0.0.1.
//   read   "R AAAAAAAA SS\r"           -> "AAAAAAAA: DD DD ...\r\n" (SS bytes, hex)
//   write  "W AAAAAAAA SS VVVVVVVV\r"  -> stores the low SS bytes of V, most significant first
// The 32-bit word at 0x1000 counts up by itself, and "PING\r\n" is sent every few seconds, so
// that monitoring and the auto reply can be seen. Every other line received is printed.
// target.mem beside it is a monitor file that describes this protocol.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TargetBoard
{
    public class Board
    {
        public const uint COUNTER_ADDRESS = 0x1000;
        public readonly byte[] Memory = new byte[0x10000];
        private readonly object memLock = new object();
        private string pending = "";

        public Board()
        {
            for (int i = 0; i < Memory.Length; i++)
            {
                Memory[i] = (byte)i;
            }
        }

        // Takes received text, answers every complete line; returns the answers
        public string Receive(string text)
        {
            var answer = new StringBuilder();
            pending += text;
            int end;
            while ((end = pending.IndexOfAny(new[] { '\r', '\n' })) >= 0)
            {
                string line = pending.Substring(0, end).Trim();
                pending = pending.Substring(end + 1);
                if (line.Length > 0)
                {
                    answer.Append(Command(line));
                }
            }
            return answer.ToString();
        }

        private string Command(string line)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (words[0] == "R" && words.Length == 3)
                {
                    uint addr = Convert.ToUInt32(words[1], 16);
                    int size = Convert.ToInt32(words[2], 16);
                    var reply = new StringBuilder(addr.ToString("X8") + ":");
                    lock (memLock)
                    {
                        for (int i = 0; i < size; i++)
                        {
                            reply.Append(" " + Memory[(addr + i) & 0xFFFF].ToString("X2"));
                        }
                    }
                    return reply + "\r\n";
                }
                if (words[0] == "W" && words.Length == 4)
                {
                    uint addr = Convert.ToUInt32(words[1], 16);
                    int size = Convert.ToInt32(words[2], 16);
                    uint value = Convert.ToUInt32(words[3], 16);
                    lock (memLock)
                    {
                        for (int i = 0; i < size; i++)
                        {
                            Memory[(addr + i) & 0xFFFF] = (byte)(value >> (8 * (size - 1 - i)));
                        }
                    }
                    Console.WriteLine("write " + line);
                    return "";
                }
            }
            catch (Exception)
            {
            }
            Console.WriteLine("received: " + line);
            return "";
        }

        // The running program's variable: the big-endian word at COUNTER_ADDRESS
        public void Tick()
        {
            lock (memLock)
            {
                for (int i = 3; i >= 0 && ++Memory[COUNTER_ADDRESS + i] == 0; i--)
                {
                }
            }
        }
    }

    public static class Program
    {
        static readonly byte[] Ping = Encoding.ASCII.GetBytes("PING\r\n");

        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: TargetBoard udp <own port> <MemMoni's port> | tcp-server <port> | tcp-client <MemMoni's port>");
                return;
            }
            var board = new Board();
            new Thread(() => { while (true) { Thread.Sleep(100); board.Tick(); } }) { IsBackground = true }.Start();
            int port = int.Parse(args[1]);
            if (args[0] == "udp")
            {
                RunUdp(board, port, int.Parse(args[2]));
            }
            else
            {
                while (true)
                {
                    RunTcp(board, port, args[0] == "tcp-server");
                }
            }
        }

        public static void RunUdp(Board board, int port, int peerPort)
        {
            var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
            var peer = new IPEndPoint(IPAddress.Loopback, peerPort);
            new Thread(() => { while (true) { Thread.Sleep(5000); udp.Send(Ping, Ping.Length, peer); } }) { IsBackground = true }.Start();
            Console.WriteLine("target board: UDP 127.0.0.1:" + port + ", MemMoni at 127.0.0.1:" + peerPort);
            while (true)
            {
                IPEndPoint from = null;
                byte[] data = udp.Receive(ref from);
                byte[] answer = Encoding.ASCII.GetBytes(board.Receive(Encoding.ASCII.GetString(data)));
                if (answer.Length > 0)
                {
                    udp.Send(answer, answer.Length, from);
                }
            }
        }

        public static void RunTcp(Board board, int port, bool server)
        {
            TcpClient client;
            if (server)
            {
                var listener = new TcpListener(IPAddress.Loopback, port);
                listener.Start();
                Console.WriteLine("target board: TCP server 127.0.0.1:" + port);
                client = listener.AcceptTcpClient();
                listener.Stop();
            }
            else
            {
                client = new TcpClient();
                while (!client.Connected)
                {
                    try { client.Connect(IPAddress.Loopback, port); } catch (SocketException) { Thread.Sleep(1000); }
                }
                Console.WriteLine("target board: connected to MemMoni at 127.0.0.1:" + port);
            }
            using (client)
            {
                NetworkStream stream = client.GetStream();
                var pinger = new Timer(_ => { try { stream.Write(Ping, 0, Ping.Length); } catch (Exception) { } }, null, 5000, 5000);
                var buf = new byte[4096];
                int len;
                try
                {
                    while ((len = stream.Read(buf, 0, buf.Length)) > 0)
                    {
                        byte[] answer = Encoding.ASCII.GetBytes(board.Receive(Encoding.ASCII.GetString(buf, 0, len)));
                        stream.Write(answer, 0, answer.Length);
                    }
                }
                catch (Exception)
                {
                }
                pinger.Dispose();
            }
        }
    }
}
