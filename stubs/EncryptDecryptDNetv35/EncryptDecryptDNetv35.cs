// Replacement for EncryptDecryptDNetv35, the unmanaged 3DES encryption library that the service library
// calls for the "3DES" password algorithm and that can't be had here. It does the same work with the
// framework's managed classes: the password is hashed with MD5 and the Triple DES key derived from the
// hash (as the Windows CryptDeriveKey does for a key longer than the hash), a zero IV, PKCS7 padding;
// the cipher text is carried as Base64.
using System;
using System.Security.Cryptography;
using System.Text;

public class EncryptDecryptDNetv35
{
    private byte[] _Key;

    public string Password { get; set; }

    public string InBuffer { get; set; }

    public string OutBuffer { get; private set; }

    public bool GeneratePasswordKey()
    {
        if (string.IsNullOrEmpty(Password))
        {
            return false;
        }
        using (MD5 md5 = MD5.Create())
        {
            byte[] hash = md5.ComputeHash(Encoding.Unicode.GetBytes(Password));
            byte[] inner = new byte[64];
            byte[] outer = new byte[64];
            for (int i = 0; i < 64; i++)
            {
                byte h = i < hash.Length ? hash[i] : (byte)0;
                inner[i] = (byte)(0x36 ^ h);
                outer[i] = (byte)(0x5C ^ h);
            }
            byte[] first = md5.ComputeHash(inner);
            byte[] second = md5.ComputeHash(outer);
            _Key = new byte[24];
            Array.Copy(first, 0, _Key, 0, 16);
            Array.Copy(second, 0, _Key, 16, 8);
        }
        return true;
    }

    public bool EncryptData()
    {
        return Transform(true);
    }

    public bool DecryptData()
    {
        return Transform(false);
    }

    public void DestroyEncryptionKey()
    {
        if (_Key != null)
        {
            Array.Clear(_Key, 0, _Key.Length);
        }
        _Key = null;
    }

    private bool Transform(bool encrypt)
    {
        if (_Key == null || InBuffer == null)
        {
            return false;
        }
        try
        {
            using (TripleDES tdes = TripleDES.Create())
            {
                tdes.Key = _Key;
                tdes.IV = new byte[8];
                tdes.Mode = CipherMode.CBC;
                tdes.Padding = PaddingMode.PKCS7;
                if (encrypt)
                {
                    byte[] plain = Encoding.Unicode.GetBytes(InBuffer);
                    OutBuffer = Convert.ToBase64String(tdes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
                }
                else
                {
                    byte[] cipher = Convert.FromBase64String(InBuffer);
                    OutBuffer = Encoding.Unicode.GetString(tdes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
                }
            }
            return true;
        }
        catch (CryptographicException)
        {
            return false;
        }
        catch (FormatException)
        {
            return false;
        }
    }
}
