/*
 * A 32-round TEA block cipher whose delta and four-word key live in static fields, so
 * SetParameters changes them for every later call in the process. Each public overload packs its
 * input into pairs of 32-bit words, runs Encode or Decode on each pair, and writes the results
 * back in place. Bytes are taken eight at a time in big-endian order, UInt32 arrays are converted
 * to bytes and back, and strings are taken four UTF-16 chars at a time. The string form replaces
 * its text with decimal character codes separated by dashes.
 */
using System;
using System.Text;

namespace CatCommon.Encryption
{
    public class CEncryption
    {
        private static UInt32 mDelta = 0x9E3779B9;
        private static UInt32[] mKey = { 0, 0, 0, 0 };
        /// <summary>
        /// Copies the first four elements of u32Key into the shared key. A shorter array throws
        /// IndexOutOfRangeException after mDelta has already been changed.
        /// </summary>
        public static void SetParameters(UInt32 u32Delta, UInt32[] u32Key)
        {
            mDelta = u32Delta;
            mKey[0] = u32Key[0];
            mKey[1] = u32Key[1];
            mKey[2] = u32Key[2];
            mKey[3] = u32Key[3];
        }

        /// <summary>
        /// Spaces are appended until the length is a multiple of four, because each pass uses two
        /// 32-bit words built from four 16-bit chars. For example, "abcde" becomes "abcde" plus
        /// three spaces and is processed as two blocks. The chars are encrypted in place in the
        /// StringBuilder, then szText is replaced by the decimal code of each resulting char, each
        /// code followed by a dash.
        /// </summary>
        public static void DoEncryption(ref string szText)
        {
            // ensure a multiple of four chars
            while ((szText.Length % 4) != 0)
            {
                szText += " ";
            }
        
            StringBuilder stringBuilder = new StringBuilder(szText);
            string szResult = string.Empty;

            UInt32 y, z;
            for (int i = 0; i < stringBuilder.Length; i += 4)
            {
                // Char i fills the high 16 bits of y and char i+1 the low 16 bits; chars i+2 and
                // i+3 fill z the same way.
                y = (UInt32)((stringBuilder[i] << 16) & 0xffff0000) | (UInt32)(stringBuilder[i + 1] & 0x0000ffff);
                z = (UInt32)((stringBuilder[i+2] << 16) & 0xffff0000) | (UInt32)(stringBuilder[i+3] & 0x0000ffff);

                Encode(ref y, ref z);

                stringBuilder[i] = (char)((y >> 16) & 0x0ffff);
                stringBuilder[i + 1] = (char)(y & 0x0ffff);
                stringBuilder[i+2] = (char)((z >> 16) & 0x0ffff);
                stringBuilder[i+3] = (char)(z & 0x0ffff);
                // show the result
                string szConver = String.Format("{0}-{1}-{2}-{3}-",
                                                 Convert.ToInt32(stringBuilder[i]),
                                                 Convert.ToInt32(stringBuilder[i + 1]),
                                                 Convert.ToInt32(stringBuilder[i + 2]),
                                                 Convert.ToInt32(stringBuilder[i + 3]));
                szResult += szConver;
            }
            szResult.TrimEnd('-');
            szText = szResult;
        }

        /// <summary>
        /// usLength goes straight to the byte overload, so it counts bytes of the converted buffer,
        /// not UInt32 elements. ulBuffer is reassigned to the array the back-conversion returns.
        /// </summary>
        public static void DoEncryption(ref UInt32 [] ulBuffer, UInt16 usLength)
        {
            byte[] ucBuffer;
            
            ucBuffer = Utilities.Utilities.ConvertArrayU32toU8(ulBuffer);
            DoEncryption(ref ucBuffer, usLength);
            ulBuffer = Utilities.Utilities.ConvertArrayU8toU32(ucBuffer);

        }

        /// <summary>
        /// Decrypt array of U32's
        /// </summary>
        /// <param name="ulBuffer"></param>
        /// <param name="usLength"></param>
        public static void DoDecryption(ref UInt32[] ulBuffer, UInt16 usLength)
        {
            byte[] ucBuffer;

            ucBuffer = Utilities.Utilities.ConvertArrayU32toU8(ulBuffer);
            DoDecryption(ref ucBuffer, usLength);
            ulBuffer = Utilities.Utilities.ConvertArrayU8toU32(ucBuffer);
        }


        /// <summary>
        /// Array of Bytes, length must be multiple of 8,16,24
        /// </summary>
        /// <param name="ucBuffer"></param>
        /// <param name="usLength"></param>
        public static void DoEncryption(ref byte[] ucBuffer, UInt16 usLength)
        {
            // Each block is eight bytes, read big-endian into y (bytes 0-3) and z (bytes 4-7) and
            // written back the same way. usLength should be a multiple of 8. With 12, the second
            // block reads indices 8-15 and throws if the buffer is shorter than 16. A length of 0
            // leaves the buffer untouched.
            UInt32 y, z;

            for (int i = 0; i < usLength; i += 8)
            {
                y = (UInt32)((ucBuffer[i] & 0xff) << 24 | (ucBuffer[i + 1] & 0x0ff) << 16 |
                             (ucBuffer[i + 2] & 0xff) << 8 | (ucBuffer[i + 3] & 0xff));
                z = (UInt32)((ucBuffer[i + 4] & 0xff) << 24 | (ucBuffer[i + 5] & 0x0ff) << 16 |
                             (ucBuffer[i + 6] & 0xff) << 8 | (ucBuffer[i + 7] & 0xff));

                Encode(ref y, ref z);

                ucBuffer[i] = (byte)((y >>24 ) & 0xff);
                ucBuffer[i + 1] = (byte)((y >> 16) & 0xff);
                ucBuffer[i + 2] = (byte)((y >> 8) & 0xff);
                ucBuffer[i + 3] = (byte)(y & 0xff);

                ucBuffer[i + 4] = (byte)((z >> 24) & 0xff);
                ucBuffer[i + 5] = (byte)((z >> 16) & 0xff);
                ucBuffer[i + 6] = (byte)((z >> 8) & 0xff);
                ucBuffer[i + 7] = (byte)(z & 0xff);
            }
        }

        /// <summary>
        /// Decrypt array of Bytes, length must be multiple of 8,16,24
        /// </summary>
        /// <param name="ucBuffer"></param>
        /// <param name="usLength"></param>
        public static void DoDecryption(ref byte[] ucBuffer, UInt16 usLength)
        {
            // Mirrors the byte encryption step for step but calls Decode, so the same delta and
            // key must be set as when the data was encrypted.
            UInt32 y, z;

            for (int i = 0; i < usLength; i += 8)
            {
                y = (UInt32)((ucBuffer[i] & 0xff) << 24 | (ucBuffer[i + 1] & 0x0ff) << 16 |
                             (ucBuffer[i + 2] & 0xff) << 8 | (ucBuffer[i + 3] & 0xff));
                z = (UInt32)((ucBuffer[i + 4] & 0xff) << 24 | (ucBuffer[i + 5] & 0x0ff) << 16 |
                             (ucBuffer[i + 6] & 0xff) << 8 | (ucBuffer[i + 7] & 0xff));

                Decode(ref y, ref z);

                ucBuffer[i] = (byte)((y >> 24) & 0xff);
                ucBuffer[i + 1] = (byte)((y >> 16) & 0xff);
                ucBuffer[i + 2] = (byte)((y >> 8) & 0xff);
                ucBuffer[i + 3] = (byte)(y & 0xff);

                ucBuffer[i + 4] = (byte)((z >> 24) & 0xff);
                ucBuffer[i + 5] = (byte)((z >> 16) & 0xff);
                ucBuffer[i + 6] = (byte)((z >> 8) & 0xff);
                ucBuffer[i + 7] = (byte)(z & 0xff);
            }
        }

        /// <summary>
        /// Main encryption code. Takes 2 uints32 and encrypts using Tea algorithm
        /// </summary>
        /// <param name="_y"></param>
        /// <param name="_z"></param>
        private static void Encode(ref UInt32 _y, ref UInt32 _z)
        {
            // n-- > 0 gives exactly 32 rounds. Each round first adds delta to sum, then mixes z
            // into y, then mixes the new y into z, using all four key words.
            UInt32 sum = 0;
            UInt32 n = 32;

            while (n-- > 0)
            {
                sum += mDelta;
                _y += ((_z << 4) + mKey[0]) ^ (_z + sum) ^ ((_z >> 5) + mKey[1]);
                _z += ((_y << 4) + mKey[2]) ^ (_y + sum) ^ ((_y >> 5) + mKey[3]);
            }
        }

        /// <summary>
        /// Main decryption code. Takes 2 uints32 values and decrypts them using Tea Algorithm
        /// </summary>
        /// <param name="_y"></param>
        /// <param name="_z"></param>
        private static void Decode(ref UInt32 _y, ref UInt32 _z)
        {
            UInt32 n = 32;
            // Decoding starts from the value sum reaches after 32 encoding rounds, which is 32 ×
            // delta modulo 2^32; the shift by 5 computes that with the same wrap-around. Each
            // round then undoes z before y and subtracts delta afterwards, reversing Encode's
            // order.
            UInt32 sum = (mDelta << 5);

            while (n-- > 0)
            {
                _z -= ((_y << 4) + mKey[2]) ^ (_y + sum) ^ ((_y >> 5) + mKey[3]);
                _y -= ((_z << 4) + mKey[0]) ^ (_z + sum) ^ ((_z >> 5) + mKey[1]);
                sum -= mDelta;
            }
        }

    }
}
