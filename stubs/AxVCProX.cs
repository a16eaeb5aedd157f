// Stand-ins for AxVCProX, the ActiveX wrappers of a Windows COM library that can't be had here.
// Mono's AxHost can't make its window, so each is a plain Control with only the members Form1
// calls, showing its state as its Text. The receiver does the real work on the network (raw UDP,
// RTP, RTSP and SHOUTcast over HTTP, MPEG-TS by PID); the wave-out is a device, so it only
// counts the bytes handed to it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace AxVCProX
{
    public class AxvcproControl : Control, ISupportInitialize
    {
        /// <summary>
        /// Only stores the value it is given, unlike AxHost.OcxState, which holds the persisted
        /// state of the ActiveX control and loads it into the control when set.
        /// </summary>
        public AxHost.State OcxState { get; set; }

        public void BeginInit() { }

        public void EndInit() { }

        // The network thread hands the state on to the UI thread.
        protected void SetState(string state)
        {
            if (InvokeRequired)
                BeginInvoke(new Action<string>(SetState), state);
            else
            {
                Text = state;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, Width - 1, Height - 1);
            e.Graphics.DrawString(Text, Font, Brushes.Black, ClientRectangle);
        }
    }

    public class AxvcproWaveOutDeviceX : AxvcproControl
    {
        long bytes;

        public AxvcproWaveOutDeviceX()
        {
            Text = "wave-out: 0 bytes";
        }

        public Action<byte[], int, int> asConsumer()
        {
            return delegate(byte[] data, int offset, int count)
            {
                SetState("wave-out: " + Interlocked.Add(ref bytes, count) + " bytes");
            };
        }
    }

    public class AxvcproIPReceiverX : AxvcproControl
    {
        // RFC 3551 static audio payload types, a dynamic one, then MPEG-TS.
        static readonly int[] payloadTypes = { 0, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 96, 33 };
        static readonly string[] encodings = { "PCMU/8000", "GSM/8000", "G723/8000", "DVI4/8000", "DVI4/16000",
            "LPC/8000", "PCMA/8000", "G722/8000", "L16/44100/2", "L16/44100/1", "QCELP/8000", "CN/8000",
            "MPA/90000", "G728/8000", "DVI4/11025", "DVI4/22050", "G729/8000", "L16/8000", "MP2T/90000" };
        static readonly string[] schemes = { "udp", "rtp", "rtsp", "http" };
        static readonly int[] defaultPorts = { -1, 5004, 554, 80 };

        readonly List<Action<byte[], int, int>> consumers = new List<Action<byte[], int, int>>();
        Socket socket;
        volatile int pid;
        int payloadType;
        bool mp2t;

        public AxvcproIPReceiverX()
        {
            Text = "closed";
        }

        public string SDP { get; set; }
        public string bind2ip { get; set; }
        public string bind2port { get; set; }
        public string URI { get; set; }

        public int MPEGTS_PID
        {
            get { return pid; }
            set { pid = value; }
        }

        public string FormatList
        {
            get { return string.Join("\n", encodings); }
        }

        public string getFormatSDP(int index, int port, string ip, int payloadType, out int payloadTypeUsed, out int samplingRate, out int numChannels)
        {
            payloadTypeUsed = samplingRate = numChannels = 0;
            if (index < 0 || index >= encodings.Length)
                return "";
            string[] encoding = encodings[index].Split('/');
            payloadTypeUsed = payloadType == -1 ? payloadTypes[index] : payloadType;
            samplingRate = int.Parse(encoding[1]);
            numChannels = encoding.Length > 2 ? int.Parse(encoding[2]) : 1;
            if (ip == "")
                ip = "0.0.0.0";
            return string.Join("\r\n", "v=0", "o=- 0 0 IN IP4 " + ip, "s=ipReceiver", "c=IN IP4 " + ip, "t=0 0",
                "m=audio " + (port == -1 ? 0 : port) + " RTP/AVP " + payloadTypeUsed,
                "a=rtpmap:" + payloadTypeUsed + " " + encodings[index]);
        }

        public void addConsumer2(Action<byte[], int, int> consumer)
        {
            consumers.Add(consumer);
        }

        public bool Active
        {
            get { return socket != null; }
            set
            {
                if (!value)
                {
                    Socket s = Interlocked.Exchange(ref socket, null);
                    if (s != null)
                        s.Close();
                    SetState("closed");
                }
                else if (socket == null)
                {
                    try
                    {
                        Open();
                        SetState("active: " + URI);
                    }
                    catch (Exception e)
                    {
                        SetState("closed: " + e.Message);
                    }
                }
            }
        }

        void Open()
        {
            Uri uri = new Uri(URI);
            int scheme = Array.IndexOf(schemes, uri.Scheme);
            if (scheme < 0)
                throw new NotSupportedException("unknown scheme " + uri.Scheme);
            int port = uri.Port > 0 ? uri.Port : defaultPorts[scheme];
            IPEndPoint local = new IPEndPoint(IPAddress.Parse(bind2ip), int.Parse(bind2port));
            UseSdp(SDP);
            Socket s = scheme < 2 ? new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp)
                : new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                if (scheme < 2)
                {
                    s.ExclusiveAddressUse = true;
                    s.Bind(new IPEndPoint(local.Address, local.Port != 0 ? local.Port : port));
                    IPAddress group;
                    if (IPAddress.TryParse(uri.Host, out group) && group.GetAddressBytes()[0] >> 4 == 14)
                        s.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(group));
                }
                else if (!local.Equals(new IPEndPoint(IPAddress.Any, 0)))
                    s.Bind(local);
            }
            catch
            {
                s.Close();
                throw;
            }
            socket = s;
            Thread session = new Thread(delegate() { Run(s, uri, scheme, port); });
            session.IsBackground = true;
            session.Start();
        }

        void Run(Socket s, Uri uri, int scheme, int port)
        {
            string why = "ended";
            try
            {
                byte[] buffer = new byte[65536];
                if (scheme < 2)
                {
                    for (;;)
                    {
                        int n = s.Receive(buffer);
                        if (scheme == 1)
                            Rtp(buffer, n);
                        else
                            Payload(buffer, 0, n);
                    }
                }
                s.Connect(uri.DnsSafeHost, port);
                Stream stream = new NetworkStream(s);
                if (scheme == 3)
                {
                    Send(stream, "GET " + uri.PathAndQuery + " HTTP/1.0\r\nHost: " + uri.Authority + "\r\nIcy-MetaData: 0\r\n\r\n");
                    Reply(stream);
                    int n;
                    while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                        Hand(buffer, 0, n);
                }
                else
                    Rtsp(stream, uri.OriginalString, buffer);
            }
            catch (Exception e)
            {
                why = e.Message;
            }
            if (Interlocked.CompareExchange(ref socket, null, s) == s)
            {
                s.Close();
                SetState("closed: " + why);
            }
        }

        void Rtsp(Stream stream, string uri, byte[] buffer)
        {
            string session;
            string sdp = Request(stream, "DESCRIBE " + uri, 1, "Accept: application/sdp", out session);
            UseSdp(sdp);
            string control = uri;
            foreach (string line in sdp.Split('\n'))
                if (line.StartsWith("a=control:"))
                    control = line.Substring(10).Trim();
            if (control == "*")
                control = uri;
            else if (!control.Contains("://"))
                control = uri.TrimEnd('/') + "/" + control;
            Request(stream, "SETUP " + control, 2, "Transport: RTP/AVP/TCP;unicast;interleaved=0-1", out session);
            Request(stream, "PLAY " + uri, 3, "Session: " + session.Split(';')[0], out session);
            for (;;)
            {
                // Interleaved frames: '$', channel, 16-bit length; channel 0 is RTP.
                Read(stream, buffer, 1);
                if (buffer[0] != '$')
                    continue;
                Read(stream, buffer, 3);
                int channel = buffer[0], length = buffer[1] << 8 | buffer[2];
                Read(stream, buffer, length);
                if (channel == 0)
                    Rtp(buffer, length);
            }
        }

        // Sends an RTSP request and reads its reply; gives the reply's body and Session header.
        static string Request(Stream stream, string request, int cseq, string header, out string session)
        {
            Send(stream, request + " RTSP/1.0\r\nCSeq: " + cseq + "\r\n" + header + "\r\n\r\n");
            session = "";
            int length = 0;
            foreach (string line in Reply(stream))
            {
                string[] field = line.Split(new[] { ':' }, 2);
                string name = field[0].Trim().ToLowerInvariant();
                if (name == "session")
                    session = field[1].Trim();
                else if (name == "content-length")
                    length = int.Parse(field[1]);
            }
            byte[] body = new byte[length];
            Read(stream, body, length);
            return Encoding.ASCII.GetString(body);
        }

        // Reads a reply's status line and headers; a status other than 200 ends the session with it shown.
        static List<string> Reply(Stream stream)
        {
            string status = ReadLine(stream);
            string[] fields = status.Split(' ');
            if (fields.Length < 2 || fields[1] != "200")
                throw new IOException(status);
            List<string> headers = new List<string>();
            for (string line; (line = ReadLine(stream)) != ""; )
                headers.Add(line);
            return headers;
        }

        static void Send(Stream stream, string text)
        {
            byte[] data = Encoding.ASCII.GetBytes(text);
            stream.Write(data, 0, data.Length);
        }

        static void Read(Stream stream, byte[] buffer, int count)
        {
            for (int done = 0, n; done < count; done += n)
                if ((n = stream.Read(buffer, done, count - done)) <= 0)
                    throw new EndOfStreamException("ended");
        }

        static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            for (int c; (c = stream.ReadByte()) != '\n'; line.Append((char)c))
                if (c < 0)
                    throw new EndOfStreamException("ended");
            return line.ToString().TrimEnd('\r');
        }

        // Takes the payload type from the m= line and the encoding from its a=rtpmap, else the table.
        void UseSdp(string sdp)
        {
            int type = -1;
            string encoding = null;
            foreach (string line in (sdp ?? "").Split('\n'))
            {
                string[] fields = line.Trim().Split(' ');
                if (fields[0].StartsWith("m=") && type < 0 && fields.Length > 3)
                    type = int.Parse(fields[3]);
                else if (fields[0] == "a=rtpmap:" + type && fields.Length > 1)
                    encoding = fields[1];
            }
            int index = Array.IndexOf(payloadTypes, type);
            if (encoding == null && index >= 0)
                encoding = encodings[index];
            payloadType = type;
            mp2t = encoding != null && encoding.ToUpperInvariant().StartsWith("MP2T");
        }

        void Rtp(byte[] packet, int length)
        {
            if (length < 12 || (packet[1] & 0x7F) != payloadType)
                return;
            int start = 12 + 4 * (packet[0] & 0x0F);
            if ((packet[0] & 0x10) != 0 && start + 4 <= length)
                start += 4 + 4 * (packet[start + 2] << 8 | packet[start + 3]);
            if (start <= length)
                Payload(packet, start, length - start);
        }

        void Payload(byte[] data, int offset, int count)
        {
            if (!mp2t)
            {
                Hand(data, offset, count);
                return;
            }
            // MPEG-TS: only the chosen PID's packets go on, without header and adaptation field.
            for (int p = offset; p + 188 <= offset + count; p += 188)
            {
                if (data[p] != 0x47 || ((data[p + 1] & 0x1F) << 8 | data[p + 2]) != pid || (data[p + 3] & 0x10) == 0)
                    continue;
                int start = p + 4 + ((data[p + 3] & 0x20) != 0 ? 1 + data[p + 4] : 0);
                if (start < p + 188)
                    Hand(data, start, p + 188 - start);
            }
        }

        void Hand(byte[] data, int offset, int count)
        {
            foreach (Action<byte[], int, int> consumer in consumers)
                consumer(data, offset, count);
        }
    }
}
