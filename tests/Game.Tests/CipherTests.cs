/*
 * Round-trip checks for the two ciphers: text through Aes256 under a passphrase, and bytes through
 * two Arc4 instances built from one key.
 */
using System.Text;
using TalnoLia;
using Xunit;

namespace Game.Tests
{
    public class CipherTests
    {
        [Fact]
        public void Aes256_RoundTripsAndDependsOnThePassphrase()
        {
            string secret = Aes256.Encrypt("nickname:token", "passphrase-1");
            Assert.NotEqual("nickname:token", secret);
            Assert.Equal("nickname:token", Aes256.Decrypt(secret, "passphrase-1"));
            // Another passphrase gives a different ciphertext for the same text, so the passphrase
            // feeds into the output.
            Assert.NotEqual(secret, Aes256.Encrypt("nickname:token", "passphrase-2"));
        }

        [Fact]
        public void Arc4_StreamsOfTheSameKeyDecryptEachOther()
        {
            byte[] plain = Encoding.UTF8.GetBytes("0123456789abcdef");
            byte[] cipher = new byte[plain.Length];
            new Arc4("key").Encrypt(plain, cipher, 0, plain.Length);
            Assert.NotEqual(plain, cipher);

            byte[] back = new byte[plain.Length];
            // A new instance from the same key decrypts, so both instances read the keystream from
            // its start.
            new Arc4("key").Decrypt(cipher, back, 0, plain.Length);
            Assert.Equal(plain, back);
        }
    }
}
