/*
 * Encrypts and decrypts byte ranges with a 16-round TEA block function in a chained mode, plus
 * hex-string wrappers that parse input and key with RSACode and return "" on any exception.
 * Encryption pads the range with a length byte, random filler and seven trailing zeros up to a
 * multiple of 8; decryption undoes the chaining, checks the zeros and strips the padding.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using RSAForDll;

namespace XydForHex
{
    /// <summary>
    /// TEA 加密解密（16 轮，随机填充），字节与十六进制两种形式
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("5814DA45-9D6A-4E9C-987C-633B2DADB2B9")]
    public class XydHex : iXydHex
    {
        /// <summary>
        /// Added to the round sum in each encryption round; after 16 rounds the sum is Delta
        /// &lt;&lt; 4, which is where decryption starts.
        /// </summary>
        private const uint Delta = 0x9E3779B9;

        public XydHex()
        {
        }

        public string Encrypt(string In, int offset, int len, string key)
        {
            try
            {
                // offset and len count bytes of the decoded input, not hex characters.
                return RSACode.byteToHexStr(Encrypt_byte(RSACode.strToToHexByte(In), offset, len, RSACode.strToToHexByte(key)));
            }
            catch
            {
                return "";
            }
        }

        public string Decrypt(string In, int offset, int len, string key)
        {
            try
            {
                return RSACode.byteToHexStr(Decrypt_byte(RSACode.strToToHexByte(In), offset, len, RSACode.strToToHexByte(key)));
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 加密：首字节记填充长度，随后 pad + 2 个随机字节、明文、7 个零字节
        /// </summary>
        public byte[] Encrypt_byte(byte[] In, int offset, int len, byte[] key)
        {
            // len + pad + 10 must be a multiple of 8: for len 5, 15 % 8 = 7 so pad = 1 and the
            // buffer is 16 bytes; for len 30, 40 % 8 = 0 so pad = 0.
            int pad = (len + 10) % 8;
            if (pad != 0)
                pad = 8 - pad;
            byte[] plain = new byte[len + pad + 10];
            new Random().NextBytes(plain);
            // Keeps five random high bits and stores pad, 0 to 7, in the low three, which
            // decryption reads back with & 7.
            plain[0] = (byte)((plain[0] & 0xF8) | pad);
            // Data starts after the header byte and pad + 2 random bytes and ends exactly where
            // the seven cleared bytes begin.
            Array.Copy(In, offset, plain, pad + 3, len);
            Array.Clear(plain, plain.Length - 7, 7);

            byte[] result = new byte[plain.Length];
            byte[] prePlain = new byte[8];
            byte[] preCrypt = new byte[8];
            // Each block is XORed with the previous cipher block, encrypted, then XORed with the
            // previous block's input; both start as zeros, so one changed byte alters every later
            // block.
            for (int i = 0; i < plain.Length; i += 8)
            {
                byte[] x = Xor(plain, i, preCrypt);
                preCrypt = Xor(Tea(x, key, true), 0, prePlain);
                Array.Copy(preCrypt, 0, result, i, 8);
                prePlain = x;
            }
            return result;
        }

        /// <summary>
        /// 解密：长度须为 8 的倍数且不小于 16，末 7 字节须为零，否则返回 null
        /// </summary>
        public byte[] Decrypt_byte(byte[] In, int offset, int len, byte[] key)
        {
            // Encryption yields multiples of 8 and at least 16 bytes (len 0 gives pad 6, so 16
            // bytes), so any other length is rejected.
            if (len % 8 != 0 || len < 16)
                return null;
            byte[] plain = new byte[len];
            byte[] prePlain = new byte[8];
            byte[] preCrypt = new byte[8];
            for (int i = 0; i < len; i += 8)
            {
                // Reverses the chain: XOR with the previous decrypted block, decrypt, then XOR
                // with the previous cipher block, which is copied from the input before the next
                // step.
                byte[] x = Tea(Xor(In, offset + i, prePlain), key, false);
                Array.Copy(Xor(x, 0, preCrypt), 0, plain, i, 8);
                Array.Copy(In, offset + i, preCrypt, 0, 8);
                prePlain = x;
            }

            int pad = plain[0] & 7;
            // A wrong key or damaged data normally leaves nonzero trailing bytes, so the result is
            // null.
            if (len < pad + 10 || plain.Skip(len - 7).Any(b => b != 0))
                return null;
            byte[] result = new byte[len - pad - 10];
            Array.Copy(plain, pad + 3, result, 0, result.Length);
            return result;
        }

        private static byte[] Xor(byte[] a, int index, byte[] b)
        {
            byte[] result = new byte[8];
            for (int i = 0; i < 8; i++)
                result[i] = (byte)(a[index + i] ^ b[i]);
            return result;
        }

        //TEA 分组：两个大端 32 位字，密钥为前 16 字节的四个大端字
        private static byte[] Tea(byte[] block, byte[] key, bool encrypt)
        {
            // Reading the key needs bytes 0 to 15, so a shorter key throws
            // IndexOutOfRangeException and any later bytes are ignored.
            uint y = ReadUInt(block, 0), z = ReadUInt(block, 4);
            uint a = ReadUInt(key, 0), b = ReadUInt(key, 4), c = ReadUInt(key, 8), d = ReadUInt(key, 12);
            // Decryption runs the rounds backwards from the final encryption sum, undoing z before
            // y each round.
            uint sum = encrypt ? 0 : Delta << 4;
            for (int i = 0; i < 16; i++)
            {
                if (encrypt)
                {
                    sum += Delta;
                    y += ((z << 4) + a) ^ (z + sum) ^ ((z >> 5) + b);
                    z += ((y << 4) + c) ^ (y + sum) ^ ((y >> 5) + d);
                }
                else
                {
                    z -= ((y << 4) + c) ^ (y + sum) ^ ((y >> 5) + d);
                    y -= ((z << 4) + a) ^ (z + sum) ^ ((z >> 5) + b);
                    sum -= Delta;
                }
            }
            byte[] result = new byte[8];
            WriteUInt(result, 0, y);
            WriteUInt(result, 4, z);
            return result;
        }

        private static uint ReadUInt(byte[] buffer, int index)
        {
            return (uint)(buffer[index] << 24 | buffer[index + 1] << 16 | buffer[index + 2] << 8 | buffer[index + 3]);
        }

        private static void WriteUInt(byte[] buffer, int index, uint value)
        {
            for (int i = 0; i < 4; i++)
                buffer[index + i] = (byte)(value >> (24 - 8 * i));
        }
    }
}
