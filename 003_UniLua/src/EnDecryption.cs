using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// DES (CBC, PKCS7, the key as its own IV) of the values the client saves, as base-64 text.
/// </summary>
public static class EnDecryption
{
    /// <summary>The key of the saved login values: eight ASCII characters.</summary>
    public const string EncryptKey = "LgnData1";

    public static string EncryptDESString(string text, string key)
    {
        using (DES des = Create(key))
        using (ICryptoTransform encryptor = des.CreateEncryptor())
        {
            byte[] plain = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
        }
    }

    public static string DecryptDESString(string text, string key)
    {
        using (DES des = Create(key))
        using (ICryptoTransform decryptor = des.CreateDecryptor())
        {
            byte[] cipher = Convert.FromBase64String(text);
            return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
        }
    }

    private static DES Create(string key)
    {
        DES des = DES.Create();
        des.Key = Encoding.ASCII.GetBytes(key.Substring(0, 8));
        des.IV = des.Key;
        des.Mode = CipherMode.CBC;
        des.Padding = PaddingMode.PKCS7;
        return des;
    }
}
