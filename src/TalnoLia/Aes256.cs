using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.IO;

namespace TalnoLia
{
    /// <summary>
    /// 대칭형 암호화 AES256입니다.
    /// </summary>
    public static class Aes256
    {
        /// <summary>
        /// 문자열 암호화
        /// </summary>
        public static string Encrypt(string input, string passphrase = null)
        { // input --> UTF8 --> Encrypt --> Base64 String    
            byte[] Key;
            byte[] IV;

            // A null passphrase becomes empty bytes. There is no salt and only one hash round, so
            // Encrypt and Decrypt must be called with the same passphrase for the derived key and
            // IV to match.
            DeriveKeyAndIV(RawBytesFromString(passphrase), null, 1, out Key, out IV);

            // Null or empty input throws ArgumentNullException. The output is Base64 of the
            // ciphertext alone, with no IV stored, because the IV is derived again from the
            // passphrase.
            string output = Convert.ToBase64String(EncryptStringToBytes(input, Key, IV));
            return output;
        }

        /// <summary>
        /// 문자열 복호화
        /// </summary>
        public static string Decrypt(string inputBase64, string passphrase = null) // inputBase64 --> Base64 Decode --> Decrypt --> UTF8
        {
            byte[] Key;
            byte[] IV;

            DeriveKeyAndIV(RawBytesFromString(passphrase), null, 1, out Key, out IV);

            // Bad Base64 throws FormatException here, before decryption starts.
            string output = DecryptStringFromBytes(Convert.FromBase64String(inputBase64), Key, IV);
            return output;
        }

        /// <summary>
        /// bytes from 문자열.
        /// </summary>
        private static byte[] RawBytesFromString(string input)
        {
            var byteList = new List<byte>();

            foreach (var chr in input ?? string.Empty)
            {
                // Each char keeps only its low 8 bits. For example U+0141 and U+0041 both become
                // 0x41.
                byte bte = (byte)((chr) & (byte)0xFF);
                byteList.Add(bte);
            }

            return byteList.ToArray();
        }

        /// <summary>
        /// Key, IV 획득 함수
        /// </summary>
        private static void DeriveKeyAndIV(byte[] data, byte[] salt, int count, out byte[] key, out byte[] iv)
        { // from iOS AES Tool
            // Generate key and iv
            var concatenatedHashes = new List<byte>();

            byte[] currentHash = new byte[0];
            // A null salt counts as empty.
            int preHashLength = data.Length + (salt != null ? salt.Length : 0);
            byte[] preHash = new byte[preHashLength];

            Buffer.BlockCopy(data, 0, preHash, 0, data.Length);

            if (salt != null)
                Buffer.BlockCopy(salt, 0, preHash, data.Length, salt.Length);

            MD5 md5 = MD5.Create();
            currentHash = md5.ComputeHash(preHash);

            // Extra rounds for count > 1. With count 1 each block is a single MD5.
            for (int i = 1; i < count; i++)
                currentHash = md5.ComputeHash(currentHash);

            concatenatedHashes.AddRange(currentHash);

            // 48 bytes is a 32-byte key plus a 16-byte IV. Each MD5 adds 16 bytes, so three blocks
            // are needed. Every block after the first hashes the previous block, then data, then
            // salt.
            while (concatenatedHashes.Count < 48)
            {
                preHashLength = currentHash.Length + data.Length + (salt != null ? salt.Length : 0);

                preHash = new byte[preHashLength];

                Buffer.BlockCopy(currentHash, 0, preHash, 0, currentHash.Length);
                Buffer.BlockCopy(data, 0, preHash, (currentHash.Length), data.Length);

                if (salt != null)
                    Buffer.BlockCopy(salt, 0, preHash, (currentHash.Length + data.Length), salt.Length);

                currentHash = md5.ComputeHash(preHash);

                for (int i = 1; i < count; i++)
                    currentHash = md5.ComputeHash(currentHash);

                concatenatedHashes.AddRange(currentHash);
            }

            md5.Clear();

            key = new byte[32];
            iv = new byte[16];

            // Bytes 0-31 become the key and bytes 32-47 the IV.
            concatenatedHashes.CopyTo(0, key, 0, 32);
            concatenatedHashes.CopyTo(32, iv, 0, 16);
        }

        /// <summary>
        /// 바이트 배열 암호화
        /// </summary>
        private static byte[] EncryptStringToBytes(string plainText, byte[] Key, byte[] IV)
        {
            // Check arguments.
            if (plainText == null || plainText.Length <= 0)
                throw new ArgumentNullException("plainText");

            if (Key == null || Key.Length <= 0)
                throw new ArgumentNullException("Key");

            if (IV == null || IV.Length <= 0)
                throw new ArgumentNullException("Key");

            byte[] encrypted;

            // Create an RijndaelManaged object
            // with the specified key and IV.
            using (RijndaelManaged rijAlg = new RijndaelManaged())
            {
                // A 32-byte key selects AES-256. RijndaelManaged defaults to a 128-bit block, CBC
                // and PKCS7 padding, which fits the 16-byte IV.
                rijAlg.Key = Key;
                rijAlg.IV = IV;

                // Create an encryptor to perform the stream transform.
                ICryptoTransform encryptor = rijAlg.CreateEncryptor(rijAlg.Key, rijAlg.IV);

                // Create the streams used for encryption.
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        // StreamWriter encodes as UTF-8.
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            //Write all data to the stream.
                            swEncrypt.Write(plainText);
                        }

                        // This must run after the writer is disposed. Disposing it closes
                        // csEncrypt, which writes the final padded block. MemoryStream.ToArray
                        // still works on a closed stream.
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }

            // Return the encrypted bytes from the memory stream.
            return encrypted;
        }

        /// <summary>
        /// 바이트 배열 복호화
        /// </summary>
        private static string DecryptStringFromBytes(byte[] cipherText, byte[] Key, byte[] IV)
        {
            // Check arguments.
            if (cipherText == null || cipherText.Length <= 0)
                throw new ArgumentNullException("cipherText");
            if (Key == null || Key.Length <= 0)
                throw new ArgumentNullException("Key");
            if (IV == null || IV.Length <= 0)
                throw new ArgumentNullException("Key");

            // Declare the string used to hold
            // the decrypted text.
            string plaintext = null;

            // A wrong passphrase usually fails the padding check. That failure and any other
            // failure are rethrown as ArgumentException("Invalid Key").
            try
            {
                // Create an RijndaelManaged object
                // with the specified key and IV.
                using (RijndaelManaged rijAlg = new RijndaelManaged())
                {
                    rijAlg.Key = Key;
                    rijAlg.IV = IV;

                    // Create a decrytor to perform the stream transform.
                    ICryptoTransform decryptor = rijAlg.CreateDecryptor(rijAlg.Key, rijAlg.IV);
                    // Create the streams used for decryption.
                    using (MemoryStream msDecrypt = new MemoryStream(cipherText))
                    {
                        using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                        {
                            using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                            {
                                // Read the decrypted bytes from the decrypting stream and place them in a string.
                                plaintext = srDecrypt.ReadToEnd();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Key Error Ex!!!
                throw new ArgumentException("Invalid Key");
            }

            return plaintext;
        }
    }
}
