/*
 * Turns text into its UTF-16 bytes and replaces each byte with its table char, so the result has
 * two chars for every UTF-16 code unit.
 */
using System.Text;

public class Encrypter
{
    public static string fEncrypt(string text)
    {
        StringBuilder builder = new StringBuilder();
        byte[] data = Encoding.Unicode.GetBytes(text);
        for (int i = 0; i < data.Length; i++)
        {
            builder.Append(EncryptData.gate.fGetEncryptedByte(data[i]));
        }
        return builder.ToString();
    }
}
