using System.Collections.Generic;

internal class Translation_Keys
{
    internal static Dictionary<string, int> Keys;
}
