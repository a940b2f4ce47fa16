/*
 * Key that pairs a hatch pattern with an index. Equals, == and != all go through IsSameAs, which
 * needs matching indices and a matching pattern Style, so two different pattern objects of one
 * style at the same index compare equal.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using System.Globalization;
using Ixtador.Framework.Hatch;

struct PatternKey
{
    private readonly HatchPattern pattern;
    private readonly int index;

    public PatternKey(HatchPattern pattern, int indexToFind)
    {
        this.pattern = pattern;
        index = indexToFind;
    }

    public bool IsSameAs(PatternKey other)
    {
        if (this.index != other.index)
            return false;
        if (this.pattern.Style != other.GetPattern().Style)
            return false;
        return true;
    }

    public override int GetHashCode()
    {
        // The hash is the number of digits in the index, so 7 gives 1 and 42 gives 2; equal keys
        // share an index and therefore share a hash.
        return this.index.ToString(CultureInfo.InvariantCulture).Length;
    }

    public override bool Equals(object other)
    {
        if (!(other is PatternKey))
            return false;
        return IsSameAs((PatternKey)other);
    }

    public static bool operator ==(PatternKey first, PatternKey second)
    {
        return first.IsSameAs(second);
    }

    public static bool operator !=(PatternKey first, PatternKey second)
    {
        return !first.IsSameAs(second);
    }

    public HatchPattern GetPattern()
    {
        return pattern;
    }

    public int GetIndex()
    {
        return index;
    }
}
