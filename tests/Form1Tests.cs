/*
 * Runs Form1 on a shown form and drives it through its named controls, while loopback UDP
 * datagrams and a one-connection TCP peer serve the streams; what the receiver hands on is checked
 * by polling the wave-out control's Text. xUnit builds a new instance for each test, so each test
 * gets its own form, whose controls are looked up once in the constructor. Until pumps the message
 * loop while it waits, because Text updates posted from other threads run only when the UI thread
 * processes messages.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AxVCProX;
using ipReceiver;
using Xunit;

// Mono's Windows Forms wants one UI thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ipReceiver.Tests
{
    public class Form1Tests : IDisposable
    {
        readonly Form1 form = new Form1();
        readonly AxvcproIPReceiverX rec;
        readonly Control wout;

        public Form1Tests()
        {
            form.Show();
            rec = Get<AxvcproIPReceiverX>("rec");
            wout = Get<Control>("wout");
        }

        /// <summary>
        /// The receiver is set inactive before the form goes, so that a later test can open the
        /// same fixed ports again.
        /// </summary>
        public void Dispose()
        {
            rec.Active = false;
            form.Dispose();
        }

        T Get<T>(string name) where T : Control
        {
            // Passing false searches only the form's direct children, and indexing [0] throws when
            // no control has that name.
            return (T)form.Controls.Find(name, false)[0];
        }

        /// <summary>
        /// The format index follows the format list: for example, 0 is PCMU/8000 and 18 is
        /// MP2T/90000.
        /// </summary>
        void Open(string uri, int format)
        {
            Get<ComboBox>("c_cb_SDP").SelectedIndex = format;
            Get<ComboBox>("c_cb_URI").Text = uri;
            Get<Button>("c_button_open").PerformClick();
        }

        static void Until(Func<bool> done)
        {
            // Polls every 10 ms for up to 5 seconds, running DoEvents on each round. The final
            // assert checks once more, so a success that comes just in time still passes and a
            // timeout fails the test.
            for (Stopwatch watch = Stopwatch.StartNew(); !done() && watch.ElapsedMilliseconds < 5000; Thread.Sleep(10))
                Application.DoEvents();
            Assert.True(done());
        }

        static void Send(int port, params byte[][] datagrams)
        {
            using (UdpClient sender = new UdpClient())
                foreach (byte[] datagram in datagrams)
                    sender.Send(datagram, datagram.Length, "127.0.0.1", port);
        }

        // An RTP packet: first byte (version, extension, CSRC count), payload type, payload size.
        static byte[] Rtp(int first, int payloadType, int size)
        {
            int header = 12 + 4 * (first & 0x0F);
            // Example: first byte 0x91 means version 2, the extension bit 0x10 and one CSRC. The
            // header is therefore 12 + 4 = 16 bytes, followed by an 8-byte extension, so Rtp(0x91,
            // 0, 50) is 74 bytes long and carries 50 payload bytes.
            byte[] packet = new byte[header + ((first & 0x10) != 0 ? 8 : 0) + size];
            packet[0] = (byte)first;
            packet[1] = (byte)payloadType;
            // Sets the extension's length word to one 32-bit word. Without the extension bit, this
            // byte simply lands in the payload.
            packet[header + 3] = 1;
            return packet;
        }

        // One TCP peer on loopback, talking to the receiver; gives its port.
        static int Serve(Action<StreamReader, Stream> talk)
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint after
            // Start. The peer accepts one client only and then stops listening.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(delegate()
            {
                using (TcpClient client = listener.AcceptTcpClient())
                    talk(new StreamReader(client.GetStream()), client.GetStream());
                listener.Stop();
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        static string Request(StreamReader reader)
        {
            string request = "";
            // Collects header lines up to the blank line and joins them with \n. ReadLine drops
            // the \r, which is why the expected requests below use \n.
            for (string line; (line = reader.ReadLine()) != ""; )
                request += line + "\n";
            return request;
        }

        static void Write(Stream stream, string text)
        {
            byte[] data = Encoding.ASCII.GetBytes(text);
            stream.Write(data, 0, data.Length);
        }

        [Fact]
        public void StartShowsFormatsWithMp2tSdpAndRtspUri()
        {
            ComboBox formats = Get<ComboBox>("c_cb_SDP"), uris = Get<ComboBox>("c_cb_URI");
            Assert.Equal(19, formats.Items.Count);
            Assert.Equal("PCMU/8000", formats.Items[0]);
            Assert.Equal("MP2T/90000", formats.SelectedItem);
            Assert.Equal("v=0\r\no=- 0 0 IN IP4 0.0.0.0\r\ns=ipReceiver\r\nc=IN IP4 0.0.0.0\r\nt=0 0\r\nm=audio 0 RTP/AVP 33\r\na=rtpmap:33 MP2T/90000",
                Get<TextBox>("c_text_SDP").Text);
            Assert.Equal(uris.Items[13], uris.Text);
        }

        [Fact]
        public void PickingAFormatShowsItsSdp()
        {
            Get<ComboBox>("c_cb_SDP").SelectedIndex = 9;
            // Index 9 is L16/44100/1, whose static payload type is 11.
            Assert.EndsWith("\r\nm=audio 0 RTP/AVP 11\r\na=rtpmap:11 L16/44100/1", Get<TextBox>("c_text_SDP").Text);
        }

        [Fact]
        public void RtpStreamReachesWaveOutWhileInputsAreLocked()
        {
            Open("rtp://127.0.0.1:45004", 0);
            Until(() => !Get<Button>("c_button_open").Enabled);
            Assert.False(Get<TextBox>("c_text_SDP").Enabled);
            // Another payload type is dropped; CSRCs and the header extension are taken off.
            Send(45004, Rtp(0x80, 8, 70), Rtp(0x80, 0, 100), Rtp(0x91, 0, 50));
            // Format 0 selects payload type 0, so the 70-byte packet of type 8 is dropped. The
            // other two packets give 100 + 50 = 150 bytes.
            Until(() => wout.Text == "wave-out: 150 bytes");

            Get<Button>("c_button_close").PerformClick();
            Until(() => Get<TextBox>("c_text_SDP").Enabled && Get<Button>("c_button_open").Enabled);
            Assert.False(rec.Active);
            // Reopening straight after the close must make the receiver active again on the same
            // port.
            Get<Button>("c_button_open").PerformClick();
            Assert.True(rec.Active);
        }

        [Fact]
        public void SetChangesTheMpegTsPidMidStream()
        {
            // Builds two 188-byte packets. The first has PID 1552 and payload only (0x10), so its
            // 184 bytes after the 4-byte header go on. The second has PID 100, an adaptation field
            // plus payload (0x30), and a 10-byte adaptation field, so it yields 188 - 4 - 1 - 10 =
            // 173 bytes.
            byte[] ts = new byte[2 * 188];
            ts[0] = ts[188] = 0x47;
            ts[1] = 1552 >> 8;
            ts[2] = 1552 & 0xFF;
            ts[3] = 0x10;
            ts[190] = 100;
            ts[191] = 0x30;
            ts[192] = 10;
            Open("udp://127.0.0.1:45006", 18);
            Send(45006, ts);
            Until(() => wout.Text == "wave-out: 184 bytes");

            Get<TextBox>("c_text_pid").Text = "100";
            Get<Button>("c_button_setPID").PerformClick();
            Send(45006, ts);
            // After the switch to PID 100, only the second packet passes, giving 184 + 173 = 357.
            Until(() => wout.Text == "wave-out: 357 bytes");
        }

        [Fact]
        public void OpenThatFailsLeavesTheReceiverClosed()
        {
            // The open UdpClient holds port 45008, so the third URI cannot bind. The first is not
            // a URI at all, and ftp is not a supported scheme.
            using (new UdpClient(new IPEndPoint(IPAddress.Any, 45008)))
                foreach (string uri in new[] { "-- RAW streaming ---", "ftp://127.0.0.1/", "udp://127.0.0.1:45008" })
                {
                    Open(uri, 0);
                    // Each failure must show right after the click, without waiting for the
                    // message loop.
                    Assert.False(rec.Active);
                    Assert.StartsWith("closed: ", rec.Text);
                }
            Application.DoEvents();
            Assert.True(Get<Button>("c_button_open").Enabled);
        }

        [Fact]
        public void ShoutcastBodyReachesWaveOutAndAnotherStatusCloses()
        {
            int port = Serve((reader, stream) =>
            {
                Request(reader);
                // A 404 must close the receiver with the status line as its message.
                Write(stream, "HTTP/1.0 404 Not Found\r\n\r\n");
            });
            Open("http://127.0.0.1:" + port + "/stream", 0);
            Until(() => rec.Text == "closed: HTTP/1.0 404 Not Found");
            Assert.False(rec.Active);

            string request = null;
            port = Serve((reader, stream) =>
            {
                request = Request(reader);
                // The ICY status line counts as success, and the 1000 bytes after the blank line
                // are the body passed to the wave-out.
                Write(stream, "ICY 200 OK\r\nicy-name: test\r\n\r\n" + new string('x', 1000));
            });
            Open("http://127.0.0.1:" + port + "/stream", 0);
            Until(() => wout.Text == "wave-out: 1000 bytes");
            Assert.Equal("GET /stream HTTP/1.0\nHost: 127.0.0.1:" + port + "\nIcy-MetaData: 0\n", request);
        }

        [Fact]
        public void RtspInterleavedRtpReachesWaveOut()
        {
            List<string> requests = new List<string>();
            // The SDP declares dynamic type 96 and control track1, so SETUP must go to the URI
            // plus /track1.
            string sdp = "v=0\r\nm=audio 0 RTP/AVP 96\r\na=rtpmap:96 L16/8000\r\na=control:track1\r\n";
            int port = Serve((reader, stream) =>
            {
                requests.Add(Request(reader));
                Write(stream, "RTSP/1.0 200 OK\r\nCSeq: 1\r\nContent-Length: " + sdp.Length + "\r\n\r\n" + sdp);
                requests.Add(Request(reader));
                Write(stream, "RTSP/1.0 200 OK\r\nCSeq: 2\r\nSession: 42;timeout=60\r\n\r\n");
                requests.Add(Request(reader));
                Write(stream, "RTSP/1.0 200 OK\r\nCSeq: 3\r\n\r\n");
                // Channel 1 is skipped; channel 0 carries RTP of the DESCRIBEd payload type.
                List<byte> frames = new List<byte> { (byte)'$', 1, 0, 4, 1, 2, 3, 4, (byte)'$', 0, 0, 112 };
                frames.AddRange(Rtp(0x80, 96, 100));
                stream.Write(frames.ToArray(), 0, frames.Count);
            });
            string uri = "rtsp://127.0.0.1:" + port + "/live";
            Open(uri, 0);
            Until(() => wout.Text == "wave-out: 100 bytes");
            Assert.Equal("DESCRIBE " + uri + " RTSP/1.0\nCSeq: 1\nAccept: application/sdp\n", requests[0]);
            Assert.Equal("SETUP " + uri + "/track1 RTSP/1.0\nCSeq: 2\nTransport: RTP/AVP/TCP;unicast;interleaved=0-1\n", requests[1]);
            // PLAY sends the Session value only up to the first ';', so "42;timeout=60" becomes
            // "42".
            Assert.Equal("PLAY " + uri + " RTSP/1.0\nCSeq: 3\nSession: 42\n", requests[2]);
        }
    }
}
