/*
 * Encrypts the third argument with a cipher built from the first two, then prints key, ciphertext
 * and round-tripped text.
 */
#:project ../src
using System.Text;
using AesEncryption;

// Usage: dotnet run example/Example.cs -- PASSWORD SALT TEXT
AesCipher cipher = new AesCipher(args[0], args[1]);
byte[] data = cipher.Encrypt(Encoding.UTF8.GetBytes(args[2]));
Console.WriteLine(Convert.ToHexString(AesCipher.DeriveKey(args[0], args[1])));
Console.WriteLine(Convert.ToBase64String(data));
Console.WriteLine(Encoding.UTF8.GetString(cipher.Decrypt(data)));
