using System;

/// <summary>
/// A protected double: its bits are kept masked in memory, never as the plain number.
/// </summary>
public class Edouble
{
    private static readonly Random mRandom = new Random();

    private long mKey;
    private long mMasked;

    private Edouble(double value)
    {
        mKey = mRandom.NextInt64();
        mMasked = BitConverter.DoubleToInt64Bits(value) ^ mKey;
    }

    public static implicit operator double(Edouble e)
    {
        return BitConverter.Int64BitsToDouble(e.mMasked ^ e.mKey);
    }

    public static implicit operator Edouble(double value)
    {
        return new Edouble(value);
    }
}
