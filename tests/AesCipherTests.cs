/*
 * Pins AesCipher's key derivation and encryption to fixed outputs for one password and salt, and
 * checks that decryption round-trips with the same inputs while a wrong password throws
 * CryptographicException.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using Xunit;

namespace AesEncryption.Tests {
    public class AesCipherTests {
        // Expected values computed apart with Python's hashlib and cryptography.
        [Fact]
        public void DeriveKeyIsPbkdf2Sha1With1000Rounds() {
            Assert.Equal("8B1345DE7F04C6F1EBAB278B1B1EECDA", Convert.ToHexString(AesCipher.DeriveKey("secret", "saltsalt")));
        }

        [Fact]
        public void EncryptIsAes128CbcWithKeyAsIv() {
            // Encryption must give the same bytes for a given password, salt and plaintext, so one
            // fixed Base64 string can be asserted.
            byte[] data = new AesCipher("secret", "saltsalt").Encrypt(Encoding.UTF8.GetBytes("hello world"));
            Assert.Equal("mn315RZuDTGATfWLw/mgNw==", Convert.ToBase64String(data));
        }

        [Fact]
        public void DecryptNeedsTheSamePasswordAndSalt() {
            byte[] data = new AesCipher("secret", "saltsalt").Encrypt(Encoding.UTF8.GetBytes("hello world"));
            Assert.Equal("hello world", Encoding.UTF8.GetString(new AesCipher("secret", "saltsalt").Decrypt(data)));
            // A different password must throw rather than return altered bytes.
            Assert.Throws<CryptographicException>(() => new AesCipher("wrong", "saltsalt").Decrypt(data));
        }
    }
}
