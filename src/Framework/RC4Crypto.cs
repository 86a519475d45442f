/*
 * RC4 stream cipher; the key is the UTF-8 bytes of the key string. Encrypting and decrypting are
 * the same operation.
 */
using System.Text;

namespace Framework
{
    /// <summary>
    /// Each call rebuilds the state from the key, so every buffer is processed from the start of
    /// the keystream; the key must be non-empty because its length is a divisor.
    /// </summary>
    public class RC4Crypto
    {
        public byte[] EncryptEx(byte[] data, string key)
        {
            byte[] k = Encoding.UTF8.GetBytes(key);
            byte[] s = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                s[i] = (byte)i;
            }
            // Key bytes repeat cyclically: a 3-byte key feeds k[0], k[1], k[2], k[0] and so on
            // across all 256 steps.
            for (int i = 0, j = 0; i < 256; i++)
            {
                j = (j + s[i] + k[i % k.Length]) & 255;
                Swap(s, i, j);
            }

            byte[] result = new byte[data.Length];
            // i and j restart at zero on every call, so the same key and data always give the same
            // bytes.
            for (int n = 0, i = 0, j = 0; n < data.Length; n++)
            {
                i = (i + 1) & 255;
                j = (j + s[i]) & 255;
                Swap(s, i, j);
                result[n] = (byte)(data[n] ^ s[(s[i] + s[j]) & 255]);
            }
            return result;
        }

        public byte[] DecryptEx(byte[] data, string key)
        {
            // XOR with the same keystream twice restores the input.
            return EncryptEx(data, key);
        }

        private static void Swap(byte[] s, int i, int j)
        {
            byte t = s[i];
            s[i] = s[j];
            s[j] = t;
        }
    }
}
