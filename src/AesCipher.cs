/*
 * Encrypts and decrypts byte arrays with AES, using a key derived once from a password and salt in
 * the constructor. Encrypt and Decrypt each stream data through a fresh transform from the shared
 * AesManaged instance, so output decrypts only under the same password and salt.
 */
using System.Linq;
using System.Text;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Runtime.CompilerServices;

namespace AesEncryption {
          internal class AesCipher {
            byte[] key;
            AesManaged aes;
            [MethodImpl(MethodImplOptions.NoInlining)]
                        internal AesCipher(string password, string salt) {
                          // The 16 derived bytes become both the 128-bit key and the IV.
                          key = DeriveKey(password, salt); aes = new AesManaged(); aes.Key = key; aes.IV = key; }
            [MethodImpl(MethodImplOptions.NoInlining)]
                internal static byte[] DeriveKey(string password, string salt) {
            UTF8Encoding encoding = new UTF8Encoding();
byte[] saltBytes = encoding.GetBytes(salt);
Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes(password, saltBytes);
// PBKDF2 runs over the salt's UTF-8 bytes.
return deriveBytes.GetBytes(16); }
            [MethodImpl(MethodImplOptions.NoInlining)]
                internal byte[] Encrypt(byte[] data) {
                    byte[] result = null; MemoryStream stream = new
                                MemoryStream((int)(data.Length * 1.5));
                      using (CryptoStream cryptoStream =
                                            new CryptoStream(stream, aes.CreateEncryptor(),CryptoStreamMode.Write)) {
                        // FlushFinalBlock writes the padded last block before ToArray reads the
                        // stream; with the default PKCS7 padding, 10 bytes give 16 and 16 give 32.
                        cryptoStream.Write(data, 0, data.Length); cryptoStream.FlushFinalBlock();
result = stream.ToArray(); cryptoStream.
                                                    Close();
                                                    } return result; }
                                            [MethodImpl(MethodImplOptions.NoInlining)]
                                    internal byte[]Decrypt(byte[] data) {
byte[] result = null; MemoryStream stream = new MemoryStream((int)(data.Length * 1.5));
using (CryptoStream cryptoStream = new CryptoStream(stream, aes.CreateDecryptor(), CryptoStreamMode.Write)) {
                                // FlushFinalBlock here checks and strips the padding, so a
                                // truncated buffer, or usually a wrong key, throws.
                                cryptoStream.Write(data,0, data.Length);    cryptoStream.FlushFinalBlock(); result = stream.ToArray(); cryptoStream.Close(); } return result; } } }
