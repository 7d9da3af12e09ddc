/*
 * Reverses Encrypter: each char is mapped back to one byte through EncryptData, and the bytes are
 * decoded as UTF-16 text.
 */
using System.Text;

public class Decrypter
{
    public static string fDecrypt(string text)
    {
        byte[] data = new byte[text.Length];
        for (int i = 0; i < text.Length; i++)
        {
            data[i] = EncryptData.gate.fGetDecryptedByte(text[i]);
        }
        return Encoding.Unicode.GetString(data);
    }
}
