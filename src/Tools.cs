/*
 * Encodes ints as four big-endian bytes and strings as a UTF-8 byte count followed by the bytes,
 * and decodes both back; every read goes through ReadFully.
 */
using System.IO;

namespace eSec
{
    class Tools
    {
        public static void SerializeInt(Stream myStream, int input)
        {
            byte[] toBytes = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                // Byte i counted from the low end goes to position 3 - i, so 258 is written as 00
                // 00 01 02.
                toBytes[3 - i] = (byte)((input >> (i * 8)) & 0xff);
            }
            myStream.Write(toBytes, 0, toBytes.Length);
        }

        public static int DeserializeInt(Stream myStream)
        {
            byte[] fromBytes = new byte[4];

            ReadFully(myStream, fromBytes);
            int decodedInt = 0;

            for (int i = 0; i < 4; i++)
            {
                decodedInt <<= 8;
                // Each addition only fills the eight bits the shift just cleared, so it never
                // carries. FF FF FF FF decodes back to -1, so negative values round-trip.
                decodedInt += fromBytes[i];
            }

            return decodedInt;
        }

        public static void SerializeString(Stream myStream, string input)
        {
            byte[] stringBytes = System.Text.Encoding.UTF8.GetBytes(input);
            // The prefix counts bytes, not characters, so é is written with length 2.
            SerializeInt(myStream, stringBytes.Length);
            myStream.Write(stringBytes, 0, stringBytes.Length);
        }

        public static string DeserializeString(Stream myStream)
        {
            int strLen = DeserializeInt(myStream);
            // A negative length, or on a seekable stream a length longer than the bytes left, is
            // rejected before the buffer is allocated.
            if (strLen < 0 || (myStream.CanSeek && strLen > myStream.Length - myStream.Position))
            {
                throw new EndOfStreamException();
            }
            byte[] fromBytes = new byte[strLen];
            ReadFully(myStream, fromBytes);

            return System.Text.Encoding.UTF8.GetString(fromBytes, 0, fromBytes.Length);
        }

        /// <summary>
        /// Fills the buffer, as a stream may hand over fewer bytes in one read; a stream that ends
        /// first throws.
        /// </summary>
        private static void ReadFully(Stream myStream, byte[] buffer)
        {
            int offset = 0;
            while (offset < buffer.Length)
            {
                int read = myStream.Read(buffer, offset, buffer.Length - offset);
                if (read == 0)
                {
                    throw new EndOfStreamException();
                }
                offset += read;
            }
        }
    }
}
