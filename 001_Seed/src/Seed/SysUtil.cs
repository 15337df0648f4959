using System;
using System.Collections.Generic;
using System.IO;

namespace Seed
{
    /// <summary>
    /// Helpers of the network layer: message ids, protobuf bodies and the length header of a socket
    /// frame. The id and body helpers are also extension methods (1.MsgIdSplice(5),
    /// msg.GetByteFromProtoBuf(), bytes.DeserializeProtobuf&lt;T&gt;()).
    /// </summary>
    static class SysUtil
    {
        /// <summary>
        /// The message id of index within package, e.g. package 2 index 4 gives 2004. Indices stay
        /// below 1000, so every pair gets its own id.
        /// </summary>
        public static int MsgIdSplice(this int package, int index)
        {
            return package * 1000 + index;
        }

        public static byte[] GetByteFromProtoBuf<T>(this T msg)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                ProtoBuf.Serializer.NonGeneric.Serialize(stream, msg);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// A body that does not parse as T gives null, which the handlers check for.
        /// </summary>
        public static T DeserializeProtobuf<T>(this byte[] data)
        {
            try
            {
                using (MemoryStream stream = new MemoryStream(data))
                {
                    return ProtoBuf.Serializer.Deserialize<T>(stream);
                }
            }
            catch (Exception ex)
            {
                Debuger.LogError("DeserializeProtobuf " + typeof(T).Name + ": " + ex.Message);
                return default(T);
            }
        }

        /// <summary>
        /// An optional protobuf field that was not sent reads back as its default: null, "", 0 or
        /// false. Any other value counts as set.
        /// </summary>
        public static bool HasValue<T>(T value)
        {
            if (value == null)
            {
                return false;
            }
            string text = value as string;
            if (text != null)
            {
                return text.Length > 0;
            }
            return !EqualityComparer<T>.Default.Equals(value, default(T));
        }

        public static string Escape(string text)
        {
            return Uri.EscapeDataString(text);
        }

        /// <summary>
        /// Seconds since 1970-01-01 UTC.
        /// </summary>
        public static long NowTicks()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        public static long TickToMilliSec(long ticks)
        {
            return ticks / TimeSpan.TicksPerMillisecond;
        }

        /// <summary>
        /// The length header of a socket frame: the body length as a base-128 varint, low 7 bits
        /// first, the high bit set on every byte but the last (300 gives AC 02).
        /// </summary>
        public static byte[] WriteBodyLen(uint len)
        {
            byte[] head = new byte[ReadHeadLength(len)];
            for (int i = 0; i < head.Length; i++)
            {
                head[i] = (byte)((len & 0x7F) | (i < head.Length - 1 ? 0x80 : 0));
                len >>= 7;
            }
            return head;
        }

        /// <summary>
        /// Reads the varint length header at offset, using at most max bytes.
        /// </summary>
        public static uint ReadBodyLength(byte[] buffer, int offset, int max)
        {
            uint len = 0;
            for (int i = 0; i < max; i++)
            {
                byte b = buffer[offset + i];
                len |= (uint)(b & 0x7F) << (7 * i);
                if ((b & 0x80) == 0)
                {
                    break;
                }
            }
            return len;
        }

        /// <summary>
        /// The size of the header that carries len: 1 byte below 128, up to 5 bytes for a full uint.
        /// </summary>
        public static int ReadHeadLength(uint len)
        {
            int size = 1;
            while (len >= 0x80)
            {
                len >>= 7;
                size++;
            }
            return size;
        }

        public static void Assert(bool condition, string message)
        {
            if (!condition)
            {
                throw new InvalidOperationException(message);
            }
        }
    }
}
