/*
 * Produces random strings of uppercase hexadecimal digits from a cryptographic random source,
 * using one byte per character.
 */
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ES920LRx_SettingTool.Util
{
    class AesRandomKey
    {
        private static readonly string aesChars = "0123456789ABCDEF";
        public static string generateKey(int length)
        {
            StringBuilder builder = new StringBuilder(length);

            //aesCharsは16文字なので、1バイトの乱数の剰余で偏りなく選択できる
            using (RandomNumberGenerator r = RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[1];
                for (int i = 0; i < length; i++)
                {
                    r.GetBytes(buffer);
                    // For example, byte 0xA7 (167) % 16 = 7 yields '7'. A length of 0 returns an
                    // empty string.
                    builder.Append(aesChars[buffer[0] % aesChars.Length]);
                }
            }
            return builder.ToString();
        }
    }
}
