namespace Lorderia.Framework
{
    /// <summary>
    /// The code's hidden strings are asked for by number or by name. Their texts are not part of
    /// this library, so each number or name is handed back as its own text.
    /// </summary>
    internal static class CCulture
    {
        internal static string GetString(int index)
        {
            return index.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        internal static string GetString(string name)
        {
            return name;
        }

        internal static string GetString(string name, object[] args)
        {
            return name;
        }
    }
}
