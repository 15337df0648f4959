// Stand-in for the game server: one client's connection. Frames as the client's StreamSock has them: a varint
// body length (SysUtil's), then DES-CBC with key = IV (the public key "obsidian" until the OnStart answer has
// given the session's private key) of a big-endian int32 id (SysUtil.MsgIdSplice), the protobuf body and, from
// the client only, a CRC16 of the body. Requests get answers built from the game's own message classes
// (GameReplies); the others are logged and ignored.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Seed;

class GameSession
{
	const string PublicKey = "obsidian";

	static readonly List<GameSession> open = new List<GameSession>();

	readonly NetworkStream stream;
	byte[] privateKey;
	public int accountId;
	public Role role;

	GameSession(TcpClient client)
	{
		stream = client.GetStream();
	}

	public static void Listen(string host, int port)
	{
		TcpListener listener = new TcpListener(IPAddress.Parse(host), port);
		listener.Start();
		new Thread(() =>
		{
			while (true)
			{
				GameSession session = new GameSession(listener.AcceptTcpClient());
				lock (open)
					open.Add(session);
				new Thread(session.Run) { IsBackground = true }.Start();
			}
		}) { IsBackground = true }.Start();
	}

	void Run()
	{
		try
		{
			while (true)
			{
				byte[] plain = Des(ReadFrame(), false);
				int id = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(plain, 0));
				byte[] body = plain.Skip(4).Take(plain.Length - 6).ToArray();
				if (Crc16(body) != BitConverter.ToUInt16(plain, plain.Length - 2))
					Console.WriteLine("game: bad CRC on " + Name(id));
				Console.WriteLine("game <- " + Name(id));
				if (!GameReplies.Answer(this, id, body))
					Console.WriteLine("  not answered");
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("game: client left (" + e.Message + ")");
		}
		lock (open)
			open.Remove(this);
	}

	// Closes every client's connection, as a server that goes away does.
	public static void DropAll()
	{
		lock (open)
			foreach (GameSession session in open)
				session.stream.Close();
	}

	byte[] ReadFrame()
	{
		byte[] head = new byte[5];
		int size = 0;
		do
		{
			head[size] = ReadExactly(1)[0];
		}
		while ((head[size++] & 0x80) != 0 && size < head.Length);
		return ReadExactly((int)SysUtil.ReadBodyLength(head, 0, size));
	}

	byte[] ReadExactly(int count)
	{
		byte[] data = new byte[count];
		stream.ReadExactly(data, 0, count);
		return data;
	}

	public void Send(int package, int index, object message)
	{
		int id = SysUtil.MsgIdSplice(package, index);
		byte[] body = SysUtil.GetByteFromProtoBuf(message);
		byte[] plain = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(id)).Concat(body).ToArray();
		byte[] cipher = Des(plain, true);
		byte[] frame = SysUtil.WriteBodyLen((uint)cipher.Length).Concat(cipher).ToArray();
		lock (stream)
		{
			stream.Write(frame, 0, frame.Length);
		}
		Console.WriteLine("game -> " + Name(id) + " " + message.GetType().Name);
	}

	// The refusal the client's NetMsgHandlerFact.ErrorMsgHandlers reads: shared.LogicError with a lib.LogicError id.
	public void Refuse(lib.LogicError error)
	{
		Send(Packages.Shared, Messages.SharedLogicError, new shared.LogicError { id = (int)error });
		Console.WriteLine("  refused: " + error);
	}

	// From here on both sides use the session's own key.
	public void SetPrivateKey(string key)
	{
		privateKey = Encoding.UTF8.GetBytes(key);
	}

	byte[] Des(byte[] data, bool encrypt)
	{
		byte[] key = privateKey ?? Encoding.UTF8.GetBytes(PublicKey);
		using (DES des = DES.Create())
		using (ICryptoTransform transform = encrypt ? des.CreateEncryptor(key, key) : des.CreateDecryptor(key, key))
		{
			return transform.TransformFinalBlock(data, 0, data.Length);
		}
	}

	// The client's CRC16: MODBUS-like, but each byte is taken signed.
	static ushort Crc16(byte[] data)
	{
		int crc = 0xffff;
		foreach (byte b in data)
		{
			crc ^= (sbyte)b;
			for (int i = 0; i < 8; i++)
				crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xa001 : crc >> 1;
		}
		return (ushort)crc;
	}

	// The id with its name from Packages and Messages, e.g. "2004 RoleEnterGame".
	static string Name(int id)
	{
		foreach (FieldInfo pkg in typeof(Packages).GetFields())
			foreach (FieldInfo msg in typeof(Messages).GetFields())
				if (msg.Name.StartsWith(pkg.Name) && SysUtil.MsgIdSplice((int)pkg.GetValue(null), (int)msg.GetValue(null)) == id)
					return id + " " + msg.Name;
		return id.ToString();
	}
}
