/*
 * Frames a TCP message as a 14-byte header (total length, code, ClientID, Parameter2) followed by
 * a body held in a MemoryStream. Writers append to the body, and ToArray puts the header in front.
 * Read rebuilds a packet from a stream by reading exactly the header and then exactly length minus
 * 14 body bytes. After that, the Read methods consume the body from its start through a cursor.
 */
using System;
using System.IO;
using System.Text;

namespace ServerLibrary
{
    /// <summary>
    /// 一帧：总长度(int32，含包头) 协议码(int16) ClientID(int32) Parameter2(int32) 包体；小端
    /// </summary>
    public class Packet
    {
        /// <summary>
        /// The header is 4 + 2 + 4 + 4 bytes.
        /// </summary>
        public const int HeaderSize = 14;

        public short Code;
        public int ClientID;
        public int Parameter2;

        private MemoryStream m_body = new MemoryStream();
        /// <summary>
        /// The read cursor into the body. Writes never move it, so a packet filled by Read starts
        /// reading at 0.
        /// </summary>
        private int m_readPos;

        public Packet(short code)
        {
            Code = code;
        }

        public void WriteByte(byte value)
        {
            m_body.WriteByte(value);
        }

        public void Write(byte[] bytes)
        {
            m_body.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// UTF-8，前缀为字节数(int16)
        /// </summary>
        public void WriteString(string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            // The prefix is the byte count, not the character count, so "é" counts as 2. A string
            // over 32767 bytes overflows the signed prefix.
            m_body.Write(BitConverter.GetBytes((short)bytes.Length), 0, 2);
            Write(bytes);
        }

        private byte[] Take(int count)
        {
            // GetBuffer returns the backing array, which can be longer than Length, so the bound
            // below checks Length.
            byte[] body = m_body.GetBuffer();
            if (m_readPos + count > m_body.Length)
            {
                // Reading past the end throws and leaves the cursor where it was.
                throw new EndOfStreamException("packet " + Code + " has no more data");
            }
            byte[] bytes = new byte[count];
            Array.Copy(body, m_readPos, bytes, 0, count);
            m_readPos += count;
            return bytes;
        }

        public byte ReadByte()
        {
            return Take(1)[0];
        }

        public string ReadString()
        {
            short length = BitConverter.ToInt16(Take(2), 0);
            return Encoding.UTF8.GetString(Take(length));
        }

        /// <summary>
        /// 包体中还没读的全部字节
        /// </summary>
        public byte[] ReadBytes()
        {
            return Take((int)m_body.Length - m_readPos);
        }

        public byte[] ToArray()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            // The total length includes the header, so a 5-byte body gives 19.
            writer.Write(HeaderSize + (int)m_body.Length);
            writer.Write(Code);
            writer.Write(ClientID);
            writer.Write(Parameter2);
            writer.Write(m_body.GetBuffer(), 0, (int)m_body.Length);
            writer.Flush();
            return ms.ToArray();
        }

        /// <summary>
        /// 从流中读一整帧，流结束时返回null
        /// </summary>
        public static Packet Read(Stream stream)
        {
            byte[] header = ReadFully(stream, HeaderSize);
            if (header == null)
            {
                return null;
            }
            int length = BitConverter.ToInt32(header, 0);
            // A length smaller than the header is bad framing; the exception ends BaseClient's
            // receive loop.
            if (length < HeaderSize)
            {
                throw new InvalidDataException("bad packet length " + length);
            }
            Packet packet = new Packet(BitConverter.ToInt16(header, 4));
            packet.ClientID = BitConverter.ToInt32(header, 6);
            packet.Parameter2 = BitConverter.ToInt32(header, 10);
            // A length of exactly 14 reads zero bytes and leaves an empty body.
            byte[] body = ReadFully(stream, length - HeaderSize);
            if (body == null)
            {
                return null;
            }
            packet.Write(body);
            return packet;
        }

        private static byte[] ReadFully(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                // Read returning 0 means end of stream, so a partial frame is treated like a
                // close.
                if (n <= 0)
                {
                    return null;
                }
                read += n;
            }
            return buffer;
        }
    }
}
