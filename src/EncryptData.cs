/*
 * Builds one fixed table of 256 chars, one per byte value, shared by Encrypter and Decrypter.
 * Lookup is direct for encryption and a linear search for decryption.
 */
using System;
using UnityEngine;

public class EncryptData
{
    public static readonly EncryptData gate = new EncryptData();
    private char[] encryptBytes;

    private EncryptData()
    {
        encryptBytes = new char[256];
        for (int i = 0; i < encryptBytes.Length; i++)
        {
            encryptBytes[i] = (char)(13376 + i);
        }
    }

    public char fGetEncryptedByte(byte b)
    {
        return encryptBytes[b];
    }

    public byte fGetDecryptedByte(char c)
    {
        for (byte i = 0; i < encryptBytes.Length; i++)
        {
            if (encryptBytes[i] == c)
            {
                return i;
            }
        }
        // A char that is not in the table logs an error and decodes as 0.
        Debug.LogError("Encrypted Byte not found!");
        return 0;
    }
}
