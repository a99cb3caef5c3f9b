/*
 * Implements the RC4 stream cipher, keyed with the UTF-16 (Encoding.Unicode) bytes of a string.
 * The constructor runs the key schedule once. Each call to Byte then advances the shared m_x, m_y
 * and m_state, so Encrypt and Decrypt draw from one continuous keystream. Decrypting therefore
 * needs a fresh instance with the same key, fed the same bytes in the same order as they were
 * encrypted.
 */
using System.Text;

namespace TalnoLia
{
    /// <summary>
    /// 대칭형 암호화 모듈 ARC4입니다.
    /// </summary>
    public class Arc4
    {
        private uint m_x;
        private uint m_y;
        private byte[] m_state = new byte[256];

        public Arc4(string key)
        {
            m_x = 0;
            m_y = 0;
            byte[] keyBytes = Encoding.Unicode.GetBytes(key);
            Init(keyBytes, keyBytes.Length);
        }

        public void Encrypt(byte[] plaintext, byte[] ciphertext, int startIndex, int textLen)
        {
            for (int i = startIndex; i < startIndex + textLen; i++)
            {
                ciphertext[i] = (byte)(plaintext[i] ^ Byte());
            }
        }

        public void Decrypt(byte[] ciphertext, byte[] plaintext, int startIndex, int textLen)
        {
            for (int i = startIndex; i < startIndex + textLen; i++)
            {
                plaintext[i] = (byte)(ciphertext[i] ^ Byte());
            }
        }

        private void Init(byte[] key, int keyLen)
        {
            uint t;
            uint u = 0;
            uint keyIndex = 0;
            uint stateIndex = 0;

            stateIndex = 0;
            while (stateIndex < 256)
            {
                m_state[stateIndex] = (byte)stateIndex;
                stateIndex++;
            }

            stateIndex = 0;
            while (stateIndex < 256)
            {
                t = m_state[stateIndex];
                // In the key schedule, u adds key bytes in a cycle plus the current entry, all mod
                // 256. Each state entry is then swapped with m_state[u].
                u = (uint)(u + key[keyIndex] + t) & 0xff;
                m_state[stateIndex] = m_state[u];
                m_state[u] = (byte)t;

                if (++keyIndex >= (uint)keyLen)
                {
                    keyIndex = 0;
                }

                stateIndex++;
            }
        }

        private uint Byte()
        {
            uint x = ((m_x + 1) & 0xff);
            uint y = (m_state[x] + m_y) & 0xff;

            uint sx, sy;
            sx = m_state[x];
            sy = m_state[y];

            m_x = x;
            m_y = y;

            m_state[y] = (byte)sx;
            m_state[x] = (byte)sy;

            // The output byte is the state entry at (S[x] + S[y]) mod 256. It uses the two values
            // read before the swap.
            return m_state[(uint)(sx + sy) & 0xff];
        }
    }
}
