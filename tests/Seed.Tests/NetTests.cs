/*
 * Unit tests of the client network layer, run without a City fixture. The first test checks that
 * NetMsgMgr queues messages and runs their handlers on Update. The second puts StreamSock against
 * a TcpListener on the loopback address that acts as the server. Frame and Des rebuild the wire
 * format separately: the test uses them to decode what the socket sent and to encode the replies
 * it must read back. DES keys and IVs are the 8 ASCII characters of the key string, so every key
 * in the test data has exactly 8 characters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using Xunit;

namespace Seed.Tests
{
    public class NetTests
    {
        // A queued message runs the handler of its id on the next Update, once; an id without a
        // handler is dropped; a second handler for an id does not replace the first.
        [Fact]
        public void NetMsgMgrRunsTheHandlerOfAnIdAndDropsAnUnknownOne()
        {
            NetMsgMgr mgr = new NetMsgMgr();
            List<NetMsg> handled = new List<NetMsg>();
            int id = SysUtil.MsgIdSplice(Packages.Shared, Messages.SharedOnStartResponse);
            // handled.Add serves as the first handler. The throwing handler registered second
            // would make Update throw if it replaced or joined the first.
            mgr.RegisterMsgHandleCallback(id, handled.Add);
            mgr.RegisterMsgHandleCallback(id, msg => { throw new InvalidOperationException(); });
            NetMsg known = new NetMsg(id, new byte[] { 1 });

            // RecvMsg only queues, so nothing may be handled before Update runs.
            mgr.RecvMsg(known);
            // No handler is registered for id + 1, and its null body is never read.
            mgr.RecvMsg(new NetMsg(id + 1, null));
            Assert.Empty(handled);
            mgr.Update();
            // The second Update must not run the known message again, so handled must hold exactly
            // one entry.
            mgr.Update();

            Assert.Equal(new[] { known }, handled);
        }

        // Client to server: varint length, then DES-CBC (key and IV the private key, else the public
        // one, else none) of the big-endian id, the body and a 2-byte CRC. Server to client the same
        // without the CRC: two frames in one write and one split over two come out whole, in order.
        [Theory]
        [InlineData("obsidian", null, "obsidian")]
        [InlineData("obsidian", "k3yk3yk3", "k3yk3yk3")]
        [InlineData(null, null, null)]
        public void StreamSockFrameIsReadBackByTheReceivePath(string publicKey, string privateKey, string key)
        {
            byte[] body = new shared.OnStartResponse { server_time = 1700000000123L, private_key = "k3y" }.GetByteFromProtoBuf();
            int id = SysUtil.MsgIdSplice(Packages.Shared, Messages.SharedOnStartResponse);
            // Port 0 lets the system choose a free port, which is then read back from
            // LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            StreamSock sock = new StreamSock();
            try
            {
                // A null public key is never passed to SetPublicKey. SetPrivateKey is always
                // called, null included, and the key column of the test data says which key should
                // then encrypt.
                if (publicKey != null)
                {
                    sock.SetPublicKey(publicKey);
                }
                sock.SetPrivateKey(privateKey);
                sock.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
                using (TcpClient server = listener.AcceptTcpClient())
                {
                    NetworkStream stream = server.GetStream();
                    // The timeout makes a missing frame fail the read instead of blocking the
                    // test.
                    stream.ReadTimeout = 5000;
                    sock.Send(new NetMsg(id, body));

                    byte[] head = new byte[5];
                    int n = 0;
                    // Reads the length one byte at a time until a byte without the high bit ends
                    // it. A short length takes a single byte, and 5 bytes cover any 32-bit length.
                    do { stream.ReadExactly(head, n, 1); } while ((head[n++] & 0x80) != 0);
                    byte[] frame = new byte[SysUtil.ReadBodyLength(head, 0, n)];
                    stream.ReadExactly(frame, 0, frame.Length);
                    // Decryption also strips the padding, so plain holds the 4-byte id, the body
                    // and the 2-byte CRC, whose value is not checked.
                    byte[] plain = Des(key, frame, false);
                    // The id is sent big-endian, so it is turned back to host order before the
                    // comparison.
                    Assert.Equal(id, IPAddress.NetworkToHostOrder(BitConverter.ToInt32(plain, 0)));
                    Assert.Equal(body, plain[4..^2]);

                    // The reply is the same id and body without the CRC, because server-to-client
                    // frames carry none.
                    byte[] reply = Frame(key, plain[..^2]);
                    byte[] wire = new byte[reply.Length * 3];
                    for (int i = 0; i < 3; i++)
                    {
                        reply.CopyTo(wire, i * reply.Length);
                    }
                    // With three copies, a cut at 2.5 frames sends two whole frames and half of
                    // the third in the first write. For example, 40-byte frames give a 120-byte
                    // wire cut at 100. The pause lets the two writes arrive apart.
                    int cut = reply.Length * 5 / 2;
                    stream.Write(wire, 0, cut);
                    Sleep(100);
                    stream.Write(wire, cut, wire.Length - cut);

                    for (int i = 0; i < 3; i++)
                    {
                        NetMsg got = null;
                        Stopwatch clock = Stopwatch.StartNew();
                        // GetMsg gives null until a whole message is ready, so each of the three
                        // is polled every 5 ms for up to 5 seconds.
                        while ((got = sock.GetMsg()) == null && clock.ElapsedMilliseconds < 5000)
                        {
                            Sleep(5);
                        }
                        Assert.NotNull(got);
                        Assert.Equal(id, got.ID);
                        Assert.Equal(body, got.Value);
                    }
                    sock.Close();
                }
            }
            finally
            {
                // Runs even when an assertion fails, so the socket and the listener are always
                // released.
                sock.Close();
                listener.Stop();
            }
        }

        /// <summary>
        /// The length header counts the encrypted bytes. With DES's 8-byte blocks, a 4-byte id plus
        /// a 20-byte body (24 bytes) pads to 32.
        /// </summary>
        static byte[] Frame(string key, byte[] idAndBody)
        {
            byte[] data = Des(key, idAndBody, true);
            byte[] head = SysUtil.WriteBodyLen((uint)data.Length);
            byte[] frame = new byte[head.Length + data.Length];
            head.CopyTo(frame, 0);
            data.CopyTo(frame, head.Length);
            return frame;
        }

        /// <summary>
        /// A null key passes the data through unchanged, matching the unencrypted case. Otherwise
        /// DES.Create's default CBC mode and PKCS7 padding apply, with the key doubling as the IV.
        /// </summary>
        static byte[] Des(string key, byte[] data, bool encrypt)
        {
            if (key == null)
            {
                return data;
            }
            using (DES des = DES.Create())
            {
                byte[] k = System.Text.Encoding.ASCII.GetBytes(key);
                ICryptoTransform transform = encrypt ? des.CreateEncryptor(k, k) : des.CreateDecryptor(k, k);
                return transform.TransformFinalBlock(data, 0, data.Length);
            }
        }

        static void Sleep(int ms)
        {
            System.Threading.Thread.Sleep(ms);
        }
    }
}
