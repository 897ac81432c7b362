/*
 * Encrypts save text with AES in CBC mode, using a key made by SHA-256 from a fixed string.
 * Encrypt puts a new random 16-byte IV in front of the ciphertext and Base64-encodes both. Decrypt
 * splits that same layout apart, so the two methods must keep the same layout.
 */
using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 存档加密：AES-256-CBC，随机 IV 放在密文前面，整体 Base64
/// </summary>
public static class AESCrypt
{
    /// <summary>
    /// SHA-256 gives 32 bytes, so the key is AES-256. It is computed once, when the class is first
    /// used.
    /// </summary>
    private static readonly byte[] Key = SHA256.HashData(Encoding.UTF8.GetBytes("school-idle-save"));

    public static string Encrypt(string plain)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = Key;
            // A fresh IV on each call makes the same text encrypt differently every time. The IV
            // travels at the front of the output.
            aes.GenerateIV();
            byte[] data = aes.EncryptCbc(Encoding.UTF8.GetBytes(plain), aes.IV);
            byte[] all = new byte[aes.IV.Length + data.Length];
            aes.IV.CopyTo(all, 0);
            data.CopyTo(all, aes.IV.Length);
            return Convert.ToBase64String(all);
        }
    }

    public static string Decrypt(string cipher)
    {
        // Surrounding whitespace is trimmed off before Base64 decoding.
        byte[] all = Convert.FromBase64String(cipher.Trim());
        using (Aes aes = Aes.Create())
        {
            aes.Key = Key;
            // The first 16 bytes are the IV that Encrypt wrote; everything after them is
            // ciphertext.
            byte[] iv = new byte[16];
            Array.Copy(all, iv, 16);
            return Encoding.UTF8.GetString(aes.DecryptCbc(new ReadOnlySpan<byte>(all, 16, all.Length - 16), iv));
        }
    }
}
