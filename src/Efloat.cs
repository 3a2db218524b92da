using System;

/// <summary>
/// A protected float: its bits are kept masked in memory, never as the plain number.
/// </summary>
public class Efloat
{
    private static readonly Random mRandom = new Random();

    private int mKey;
    private int mMasked;

    private Efloat(float value)
    {
        mKey = mRandom.Next();
        mMasked = BitConverter.SingleToInt32Bits(value) ^ mKey;
    }

    public static implicit operator float(Efloat e)
    {
        return BitConverter.Int32BitsToSingle(e.mMasked ^ e.mKey);
    }

    public static implicit operator Efloat(float value)
    {
        return new Efloat(value);
    }
}
