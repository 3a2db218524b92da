using System;
using System.IO;
using System.Text;

/// <summary>
/// How many bytes an array size takes on the wire.
/// </summary>
public enum IntSizeEnum
{
    Byte = 1,
    Short = 2,
    Int = 4,
}

/// <summary>
/// Reads and writes the server's framing: big-endian numbers, strings as a two-byte length and
/// UTF-8 bytes, as a server's writeUTF frames them.
/// </summary>
public static class NetUtils
{
    /// <summary>
    /// The cipher and key of the project's encrypted bytes are not part of this project, so no
    /// decoder is written here.
    /// </summary>
    public static byte[] DecryptBytesCSharpToCSharp(byte[] bytes)
    {
        throw new NotSupportedException("DecryptBytesCSharpToCSharp: the project's cipher and key are not part of this project.");
    }

    public static string ReadUTF(BinaryReader reader)
    {
        int length = ReadBigEndian(reader, 2);
        return Encoding.UTF8.GetString(reader.ReadBytes(length));
    }

    public static int ReadArraySizeByte(BinaryReader reader, IntSizeEnum size)
    {
        return ReadBigEndian(reader, (int)size);
    }

    public static void WriteUTF(string str, ref BinaryWriter writer)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(str);
        writer.Write((byte)(bytes.Length >> 8));
        writer.Write((byte)bytes.Length);
        writer.Write(bytes);
    }

    private static int ReadBigEndian(BinaryReader reader, int byteCount)
    {
        int value = 0;
        for (int i = 0; i < byteCount; i++)
        {
            value = (value << 8) | reader.ReadByte();
        }
        return value;
    }
}
