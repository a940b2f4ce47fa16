/*
 * Holds one address word as a letter and a float value; setting Label also sets Letter, and
 * Matches compares Letter and Value.
 */
using System;

/// <summary>
/// 地址字(字母加数值)
/// </summary>
internal struct Address
{
    private char mLabel;
    public float Value;
    public string StringValue;
    public clsProcessor.letters Letter;

    public char Label
    {
        get
        {
            return mLabel;
        }
        set
        {
            mLabel = value;
            // Enum.Parse throws ArgumentException if the character names no clsProcessor.letters
            // member.
            Letter = (clsProcessor.letters)Enum.Parse(typeof(clsProcessor.letters), mLabel.ToString());
        }
    }

    public bool Matches(Address other)
    {
        return other.Letter == Letter & other.Value == Value;
    }
}
