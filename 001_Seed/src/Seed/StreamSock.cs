/*
 * Runs a TCP client connection on two background threads that each pass about every 20 ms. One
 * thread reads bytes into a reassembly buffer and splits them into framed messages; the other
 * batches queued outgoing messages into one buffer and writes it. Callers on another thread hand
 * messages in with Send and drain received ones with GetMsg, and both queues are guarded by their
 * SyncRoot locks. Each outgoing message is an opcode plus payload, followed by a two-byte
 * checksum, optionally encrypted, then prefixed with a length header produced by SysUtil; incoming
 * frames are decrypted and split back into opcode and payload. Socket exceptions are stored rather
 * than thrown and are read once through GetSockExcept, and Close sets the flag that ends both
 * thread loops before the socket is torn down.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Text;

using System.IO;
using System.Security.Cryptography;
namespace Seed
{
	// Sock Client Implementation
	internal class StreamSock
	{
		/// <summary>
		/// Set by Close and cleared by a successful Connect; both thread loops exit when it is
		/// true, and Send, GetMsg and the error getters return early while it is set.
		/// </summary>
		private bool	close		= false;
		private Thread	recvThread	= null;
		private Thread	sendThread	= null;

		private string	ip			= string.Empty;
		private int		port		= 0;

		private Socket	sock		= null;

		/// <summary>
		/// Reassembly buffer: received bytes are appended at recvSize and each complete frame is
		/// removed from the front, so a frame split across reads waits here until the rest arrives.
		/// </summary>
		private byte[]	recvBuffer	= new byte[32*1024];
		private int		recvSize	= 0;
		/// <summary>
		/// Holds one batch of framed outgoing messages per OnSend pass; a batch never exceeds its
		/// 32 KB size.
		/// </summary>
		private byte[]	sendBuffer	= new byte[32*1024];

		private Queue<NetMsg>	sendQueue	= new Queue<NetMsg>();
		private Queue<NetMsg>	recvQueue	= new Queue<NetMsg>();

		/// <summary>
		/// Last error and exception recorded by Connect or the socket threads; each getter returns
		/// the stored value once and resets it.
		/// </summary>
		private SocketError			sockError;
		private SocketException		sockExcept;

		public StreamSock()
		{
		}
		
		#region Encryption
		/// <summary>
		/// Used as the cipher key only when no private key is set.
		/// </summary>
		private byte[] publickey = null;    
		private byte[] GetPublicKey()
		{
			return publickey;
		}
		
		public void SetPublicKey(string key)
		{
			publickey = Encoding.Default.GetBytes(key);
		}
		
		private byte[] privatekey = null;
		private byte[] GetPrivateKey()
		{
			return privatekey;
		}
		
		/// <summary>
		/// A null or empty key clears the private key, so Encrypt and Decrypt fall back to the
		/// public key.
		/// </summary>
		public void SetPrivateKey(string key)
		{
			if(key == null || key.Length <= 0){
				privatekey = null;
				return;
			}
			privatekey = Encoding.Default.GetBytes(key);
		}
		
		/// <summary>
		/// Returns the input unchanged when neither key is set; otherwise it runs DES in CBC mode,
		/// and DES accepts only an 8-byte key, so the key string must encode to 8 bytes.
		/// </summary>
		private byte[] Encrypt(byte[] Value)
		{
			byte[] key = GetPrivateKey();
			if(key == null)
			{
				key = GetPublicKey();
			}
			if (key == null)
			{
				return Value;
			}
			
			byte[] iv = key;
			
			MemoryStream outputStream = new MemoryStream();
			DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
			
			ICryptoTransform transform = DES.CreateEncryptor(key, iv);
			DES.Mode = CipherMode.CBC;               
			CryptoStream encrypted = new CryptoStream(outputStream, transform, CryptoStreamMode.Write);
			
			encrypted.Write(Value, 0, Value.Length);
			// FlushFinalBlock writes the last padded block, so the output grows to the next
			// multiple of 8 bytes, with a whole extra block when the input is already aligned.
			encrypted.FlushFinalBlock();
			encrypted.Close();
			
			return outputStream.ToArray();
		}
		
		/// <summary>
		/// Uses the same key choice as Encrypt and also passes bytes through when no key is set, so
		/// both ends must agree on whether encryption is on.
		/// </summary>
		private byte[] Decrypt(byte[] Value)
		{
			byte[] key = GetPrivateKey();
			if(key == null)
			{
				key = GetPublicKey();
			}
			if (key == null)
			{ 
				return Value;
			}
			
			byte[] iv = key;
			
			DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
			MemoryStream outputStream = new MemoryStream();
			CryptoStream encrypted = new CryptoStream(outputStream, DES.CreateDecryptor(key, iv), CryptoStreamMode.Write);
			
			encrypted.Write(Value, 0, Value.Length);
			encrypted.FlushFinalBlock();
			encrypted.Close();
			
			return outputStream.ToArray();
		}
		#endregion	 	
		// read and write members
		public Socket NativeSock
		{
			get
			{
				return sock;
			}
		}
		
		public string IP
		{
			get
			{
				return ip;
			}
		}
		
		public int Port
		{
			get
			{
				return port;
			}
		}
		
		public bool Closed
		{
			get
			{
				return close;
			}
		}
		
		/// <summary>
		/// True only when a socket exists and reports itself connected; Socket.Connected reflects
		/// the last operation, so it can stay true after the peer goes away until a read or write
		/// notices.
		/// </summary>
		public bool Connected
		{
			get
			{
				if (sock == null)
					return false;
				if (sock.Connected == false)
					return false;
				return true;
			}
		}

		/// <summary>
		/// Appends a 16-bit checksum to data. Starting from 0xFFFF, each byte from index 4 on is
		/// XORed in and shifted out bit by bit with the polynomial 0xA001, so the 4-byte opcode is
		/// not covered. The checksum is written low byte first; for example, a 4-byte opcode with a
		/// 10-byte payload comes back as 16 bytes, with the checksum in the last two.
		/// </summary>
		private byte[] CRC16(byte[] data)
		{
			byte[] remsg = new byte[data.Length + 2];
			
			int CRC = 0x0000ffff;
			int POLYNOMIAL = 0x0000a001;
			
			for (int m = 4; m < data.Length; m++) 
			{
				CRC ^= (sbyte)data[m];				
				for (int i = 0; i < 8; i++) 
				{					
					int j = (CRC & 1);					
					CRC >>= 1;					
					if (j == 1) 
					{
						CRC ^= POLYNOMIAL;
					}	
				}
			}
			
			Array.Copy(data, 0, remsg, 0, data.Length);
			remsg[remsg.Length - 2] = (byte)(CRC & 0xff);
			remsg[remsg.Length - 1] = (byte)(CRC >> 8);
			return remsg;
		}

		// interface members
		public void Connect( string ip, int port ) 
		{
			// Only SocketException is caught and stored for GetSockExcept; a malformed address
			// makes IPAddress.Parse throw FormatException, which reaches the caller.
			try
			{
				Debuger.Log("input ip and port:" + ip + Convert.ToString(port));
				IPAddress ipaddr = null;

				string serverIp = string.Empty;
				string newServerIp = string.Empty;
				AddressFamily iptype = AddressFamily.InterNetwork;
				// getIPType may return a replacement address and reports the address family to
				// use; when it returns no address, ip is parsed as given but the reported family
				// is still used for the socket.
				PlatformHelper.getIPType(ip, Convert.ToString(port), out newServerIp, out iptype);
				if (!string.IsNullOrEmpty(newServerIp))
				{
					Debuger.Log("newServerIp--------newServerIp");
					serverIp = newServerIp;
					ipaddr = IPAddress.Parse(serverIp);
				}
				else
				{
					Debuger.Log("newServerIp--------no newServerIp");
					serverIp = ip;
					ipaddr = IPAddress.Parse(ip);
				}

				Debuger.Log("serverIp----------" + serverIp);
				Debuger.Log("port----------" + port);
				IPEndPoint endpoint = new IPEndPoint(ipaddr, port);
				// Connect
				this.ip = serverIp;
				this.port = port;

				// Clears any error left from an earlier connection before the new socket is made.
				sockError = SocketError.Success;
				sockExcept = null;
				// create sock
				sock = new Socket(iptype, SocketType.Stream, ProtocolType.Tcp);

				sock.SetSocketOption(
					SocketOptionLevel.Socket,
					SocketOptionName.KeepAlive,
					true );
				
				// NoDelay sends small frames at once instead of holding them to coalesce; the
				// blocking mode and the 10-second send timeout govern sock.Send in OnSend.
				sock.NoDelay = true;
				
				sock.SendBufferSize = 32*1024;
				sock.SendTimeout = 10000;
				sock.Blocking = true;


				// Blocking connect: the two threads start only after it succeeds, so a failed
				// connect starts no threads and leaves its error in sockExcept.
				sock.Connect(endpoint);
				
				// Reset so the loops of the new threads run, which lets a socket closed with Close
				// be connected again.
				close = false;
				recvThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.Recv));
				recvThread.Start();
				sendThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.Send));
				sendThread.Start();
			}
			catch ( SocketException  ex )
			{
				HandleException( ex );
			}
		}
		
		/// <summary>
		/// The flag is set before the socket is torn down so the threads stop polling and Send and
		/// GetMsg stop touching the queues; the threads are not joined and exit at their next loop
		/// check.
		/// </summary>
		public void Close()
		{
			close = true;
			
			DoCloseSock();
		}
		
		/// <summary>
		/// Only enqueues the message; the send thread frames and writes it on a later pass, and
		/// messages sent after Close are dropped.
		/// </summary>
		public void Send( NetMsg msg )
		{
			if( close ) return;
			
			lock (((ICollection)sendQueue).SyncRoot)
			{
				sendQueue.Enqueue( msg );
			}
		}
		
		/// <summary>
		/// Returns one message per call, or null when none is waiting or the connection is closed,
		/// so callers poll it repeatedly to drain the queue.
		/// </summary>
		public NetMsg GetMsg()
		{
			if( close ) return null;
			
			lock (((ICollection)recvQueue).SyncRoot) 
			{
				if( recvQueue.Count <= 0 ) return null;
				return recvQueue.Dequeue();
			}
		}
		
		/// <summary>
		/// Returns the stored error and resets it to Success, so each error is reported only once.
		/// </summary>
		public SocketError GetSockErrorCode()
		{
			if( close ) return SocketError.Success;
			SocketError err = sockError;
			sockError = SocketError.Success;
			return err;
		}
		
		public SocketException GetSockExcept()
		{
			if( close ) return null;
			SocketException ex = sockExcept;
			sockExcept = null;
			return ex;
		}
		// private members	
		private void Clear()
		{
			// Discards stored errors, pending and received messages and any partial frame, taking
			// the same locks the threads use.
			sockError = SocketError.Success;
			sockExcept = null;
			
			lock (((ICollection)sendQueue).SyncRoot) 
			{
				sendQueue.Clear();
			}
			
			lock (((ICollection)recvQueue).SyncRoot) 
			{
				recvQueue.Clear();
			}
			
			lock (recvBuffer.SyncRoot) 
			{
				recvSize = 0;
				Array.Clear( recvBuffer, 0, recvBuffer.Length );
			}

			lock (sendBuffer.SyncRoot)
			{
				Array.Clear( sendBuffer, 0, sendBuffer.Length );
			}
		}
		
		/// <summary>
		/// Queues and buffers are cleared first even when there is no socket; if Shutdown throws,
		/// the socket reference, ip and port are kept and only the error is logged.
		/// </summary>
		private void DoCloseSock()
		{
			Clear();
			
			if( sock == null ) return;
			try
			{
				sock.Shutdown( SocketShutdown.Both );
				sock.Close( );
				sock = null;
				ip = string.Empty;
				port = 0;

				sockError = SocketError.Success;
				sockExcept = null;
			}
			catch( SocketException ex )
			{
				if( ex.ErrorCode == 10058 )	/* close sock which is not connected */
				{
					Debuger.LogError( "close sock which is not connected");
				}
				else
				{
					Debuger.LogError( "close error: " + ex.ErrorCode );
				}
			}
			
			sockError = SocketError.Success;
			sockExcept = null;
		}
		
		private void HandleException( SocketException ex )
		{
			sockExcept = ex;
		}
		
		private void HandleError( SocketError err )
		{
			sockError = err;
			
			Debuger.LogError( "sock error: " + err );
		}
		
		/// <summary>
		/// Loop of the receive thread. Each pass runs OnRecv when connected, then sleeps whatever
		/// is left of 20 ms: a pass that took 5 ms sleeps 15 ms, and a pass over 20 ms does not
		/// sleep. Exceptions are logged and the loop continues until close is set.
		/// </summary>
		private void Recv()
		{ 
			while( !close )
			{	
				try
				{
                    long tm = System.DateTime.Now.Ticks;
					if( sock == null ) Debuger.Log( "sock is null by not close" );
					else if( !Connected ) Debuger.LogWarning( "sock disconnected by not close" );
					else
					{
						OnRecv();
					}
                    tm = System.DateTime.Now.Ticks - tm;
                    int sleepTm = 20 - (int)SysUtil.TickToMilliSec(tm);
                    if(sleepTm > 0)
                        System.Threading.Thread.Sleep(sleepTm);						
				}
				catch ( System.Exception ex )
				{					
					if( ex is System.Threading.ThreadAbortException )
					{
						Debuger.Log( "recv thread abort" );
					}
					else
					{
						Debuger.LogError( ex );
					}
				}
			}
			
			Debuger.Log( "sock recv thread end normally" );
		}
		
		/// <summary>
		/// Same 20 ms loop as Recv, driving OnSend instead.
		/// </summary>
		private void Send()
		{
			while( !close )
			{
				try
				{
                    long tm = System.DateTime.Now.Ticks;
					if( sock == null ) Debuger.Log( "sock is null by not close" );
					else if( !Connected ) Debuger.LogWarning( "sock disconnected by not close" );
					else
					{
						OnSend();
					}
                    tm = System.DateTime.Now.Ticks - tm;
                    int sleepTm = 20 - (int)SysUtil.TickToMilliSec(tm);
                    if (sleepTm > 0)
                        System.Threading.Thread.Sleep(sleepTm);						
				}
				catch ( System.Exception ex )
				{					
					if( ex is System.Threading.ThreadAbortException )
					{
						Debuger.Log( "send thread abort" );
					}
					else
					{
						Debuger.LogError( ex );
					}
				}
			}
			
			Debuger.Log( "sock send thread end normally" );
		}

		/// <summary>
		/// Reads whatever is available into recvBuffer after the bytes already held, then peels
		/// every complete frame off the front and queues it as a NetMsg.
		/// </summary>
		public virtual void OnRecv()
		{					
			try
			{
				// A 10-microsecond poll keeps the thread from blocking in Receive when nothing is
				// readable.
				if( sock.Poll(10, SelectMode.SelectRead) == false )
					return;
				
				int len = 0;
				lock (recvBuffer.SyncRoot) 
				{
					len = sock.Receive( recvBuffer, recvSize, recvBuffer.Length - recvSize, SocketFlags.None );
				}

				// A readable socket that yields zero bytes means the peer closed the connection;
				// this is reported to netMgr rather than stored in sockError.
				if( len == 0 )
				{
					// closed by remote, but not get SocketException
					Debuger.LogWarning( "read in disconnected sock" );
					App.game.netMgr.HandlerSockError(SocketError.Disconnecting);
					return ;
				}
				
				recvSize += len;
			}
			catch( SocketException ex )
			{
				// Errors after Close come from the socket being torn down under the thread and are
				// only logged.
				if(close)
				{
					// read in closed sock, or ICMP received
					if( ex.ErrorCode == 10004 )/* recv data interrupted */
					{
						Debuger.Log("recv data interrupted");
					}
					else if( ex.ErrorCode == 10038 )
					{
						Debuger.Log( "recv data in closed sock" );
					}
					else
					{
						Debuger.LogError( "recv error: " + ex.ErrorCode );
					}
					// others, such as ICMP
				}
				else
				{
					HandleException( ex );
				}
			}

			
			// At least 5 bytes must be buffered before ReadBodyLength is asked for the body
			// length; ReadHeadLength of that body length then gives the offset where the body
			// starts.
			while( recvSize >= 5)
			{
				uint len = 0;
				lock (recvBuffer.SyncRoot) 
				{
					len = SysUtil.ReadBodyLength( recvBuffer, 0, 5 );
				}

				//包头
				uint headlen = (uint)SysUtil.ReadHeadLength(len);
				//总长：包头+包体
				uint totallen = len + headlen; 
				//防止接到废数据包，有效数据最大不超过32*1024
				SysUtil.Assert( totallen > 0 && totallen <= 32*1024, "invalid len in recv pack" );
				//数据不够，继续下次接收
				if( recvSize < totallen ) break;	
				
				// Body bytes sit right after the header. After decryption, the first 4 bytes are
				// the opcode in network byte order and the rest is the payload given to NetMsg.
				byte[] data = new byte[len];
				lock (recvBuffer.SyncRoot) 
				{
					Array.Copy(recvBuffer, headlen, data, 0, len);
				}
				data = this.Decrypt(data);	
				
				byte[] opcodebyte = new byte[4];
				byte[] rightdata = new byte[data.Length-4];
				Array.Copy(data, 0, opcodebyte, 0, 4);
				Array.Copy(data, 4, rightdata, 0, data.Length-4);
				
				// For example, opcode bytes 00 00 01 02 become 258 after NetworkToHostOrder on a
				// little-endian machine.
				int opcode= BitConverter.ToInt32(opcodebyte, 0);
				opcode = IPAddress.NetworkToHostOrder(opcode);
				
				NetMsg msg = new NetMsg(opcode, rightdata);
				lock (((ICollection)recvQueue).SyncRoot) 
				{
					recvQueue.Enqueue(msg);
				}
				lock (recvBuffer.SyncRoot) 
				{
					// Drops the consumed frame and moves the remainder to the front; for example,
					// 300 buffered bytes with a 120-byte frame leave 180 bytes, copied from offset
					// 120 to 0.
					recvSize-=(int)totallen;
					if(recvSize > 0)
					{
						Array.Copy(recvBuffer, totallen, recvBuffer, 0, recvSize);
					}
				}
			}
		}

		/// <summary>
		/// Packs as many queued messages as fit in the 32 KB sendBuffer, then writes them in one
		/// go.
		/// </summary>
		private void OnSend()
		{
			try
			{
				// Returns without sending when the socket is not writable within 10 microseconds;
				// queued messages wait for the next pass.
				if( sock.Poll(10, SelectMode.SelectWrite ) == false )
					return;
			}
			catch( SocketException ex )
			{
				if( close )
				{
					// read in closed sock
					Debuger.LogError( "send poll error: " + ex.ErrorCode );
				}
				else
				{
					HandleException( ex );
				}
			}

			int		msgCount	= 0;
			int		bufferSize	= 0;
			while( true )
			{
				NetMsg msg = null;
				int msgSize = 0;
				int headSize = 0;
				// process send queue
				lock (((ICollection)sendQueue).SyncRoot) 
				{
					if( sendQueue.Count <= 0 ) break;
					// Peek rather than Dequeue, so a message that would overflow the batch stays
					// at the head and goes out on the next pass.
					msg = sendQueue.Peek();
					int opcode= IPAddress.HostToNetworkOrder(msg.ID);
					byte[] tmpbuffer = new byte[4+msg.Value.Length];
					Array.Copy(BitConverter.GetBytes(opcode),0,tmpbuffer,0,4);
					Array.Copy(msg.Value,0,tmpbuffer,4,msg.Value.Length);
					// The order is checksum over the plain bytes, then encryption, then a length
					// header computed on the encrypted size.
					tmpbuffer =  CRC16(tmpbuffer);
					tmpbuffer = Encrypt(tmpbuffer);				
					
					headSize = SysUtil.ReadHeadLength((uint)tmpbuffer.Length);
					msgSize = headSize + tmpbuffer.Length;
					
					// For example, with 32,000 bytes already batched, a message needing 1,000
					// bytes including its header ends the batch here, since 33,000 exceeds 32,768.
					if (bufferSize + msgSize > 32*1024) break;
				
					byte[] byte_5=new byte[5];
					byte_5 = SysUtil.WriteBodyLen((uint)tmpbuffer.Length);
					
					// Only the first headSize bytes of the header from WriteBodyLen are copied.
					Array.Copy(byte_5,0, sendBuffer, bufferSize, headSize);
					Array.Copy(tmpbuffer, 0, sendBuffer, bufferSize+headSize, tmpbuffer.Length);
					bufferSize+=msgSize;
					msgCount++;
					msg = sendQueue.Dequeue();
				}
				if (msg == null) break;
			}
			if (bufferSize > 0)
			{
				try
				{
					int len = sock.Send(sendBuffer, 0 , bufferSize, SocketFlags.None );
					// A blocking Send may write fewer bytes than asked, so the loop resends from
					// the first unsent offset until the whole batch is out.
					if (len < bufferSize)
					{
						int tmpLen = len;
						while (tmpLen < bufferSize)
						{
							len = sock.Send(sendBuffer, tmpLen , bufferSize-tmpLen, SocketFlags.None);
							tmpLen = tmpLen + len;
						}
					}
				}
				catch( SocketException ex )
				{
					if( close )
					{
						// send in closed sock
						Debuger.LogError( "send error: " + ex.ErrorCode );
					}
					else
					{
						HandleException( ex );
					}
				}
			}
		}
	}
}
