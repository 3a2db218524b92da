/*
 * Stores a long XORed with a random per-instance key and unmasks it with the same XOR on every
 * read; converting from a long always makes a new instance with a new key. Equality and
 * GetHashCode use the unmasked value, so two instances made from one number are equal and hash
 * alike though their stored bits differ; two nulls are equal, and null never equals an instance.
 */
using System;

/// <summary>
/// A protected long: the value is kept masked in memory, never as the plain number.
/// </summary>
public class Elong
{
    private static readonly Random mRandom = new Random();

    private long mKey;
    private long mMasked;

    private Elong(long value)
    {
        mKey = mRandom.NextInt64();
        mMasked = value ^ mKey;
    }

    private long Value
    {
        get { return mMasked ^ mKey; }
    }

    public static implicit operator long(Elong e)
    {
        return e.Value;
    }

    public static implicit operator Elong(long value)
    {
        return new Elong(value);
    }

    public static bool operator ==(Elong a, Elong b)
    {
        if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
        {
            return ReferenceEquals(a, b);
        }
        return a.Value == b.Value;
    }

    public static bool operator !=(Elong a, Elong b)
    {
        return !(a == b);
    }

    public override bool Equals(object obj)
    {
        return obj is Elong && this == (Elong)obj;
    }

    public override int GetHashCode()
    {
        return Value.GetHashCode();
    }
}
