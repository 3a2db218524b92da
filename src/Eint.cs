/*
 * Keeps an int as mMasked, the value XORed with a per-instance random key, and XORs it with the
 * same key on every read: 5 with key 3 is stored as 6 and read back as 6 ^ 3 = 5. Conversions from
 * int and ++ always build a new instance with a fresh key, while equality, ordering and hashing
 * use the unmasked value.
 */
using System;

/// <summary>
/// A protected int: the value is kept masked in memory, never as the plain number.
/// </summary>
public class Eint : IComparable
{
    private static readonly Random mRandom = new Random();

    private int mKey;
    private int mMasked;

    public Eint() : this(0)
    {
    }

    private Eint(int value)
    {
        mKey = mRandom.Next();
        mMasked = value ^ mKey;
    }

    private int Value
    {
        get { return mMasked ^ mKey; }
    }

    public static implicit operator int(Eint e)
    {
        return e.Value;
    }

    public static implicit operator Eint(int value)
    {
        return new Eint(value);
    }

    public static bool operator ==(Eint a, Eint b)
    {
        if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
        {
            return ReferenceEquals(a, b);
        }
        return a.Value == b.Value;
    }

    public static bool operator !=(Eint a, Eint b)
    {
        return !(a == b);
    }

    public static Eint operator ++(Eint e)
    {
        return new Eint(e.Value + 1);
    }

    public int CompareTo(object obj)
    {
        // obj must be a non-null Eint: a boxed int fails the cast to Eint, and null fails when it
        // is unmasked.
        return Value.CompareTo((int)(Eint)obj);
    }

    public override bool Equals(object obj)
    {
        return obj is Eint && this == (Eint)obj;
    }

    public override int GetHashCode()
    {
        return Value.GetHashCode();
    }
}
