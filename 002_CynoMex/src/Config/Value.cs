/*
 * Converts single configuration values between their text form and their typed value, with one
 * static class per type and each class holding a matching parse and export. Numbers are plain
 * decimal text, strings are quoted with backslash escapes, and enums are written by member name.
 * The bool and enum wrappers all go through the generic ValueENUM helper. Parse methods throw on
 * text they cannot read.
 */
using System;
using System.Text;

namespace CynoMex
{
    /// <summary>
    /// Format of one UInt32 value in the configuration text
    /// </summary>
    public static class ValueU_LONG
    {
        /// <summary>
        /// UInt32.Parse throws FormatException or OverflowException on text that is not a whole
        /// number from 0 to 4294967295; spaces around the digits are accepted.
        /// </summary>
        public static UInt32 parse(string text)
        {
            return UInt32.Parse(text);
        }

        /// <summary>
        /// Gives plain digits, for example 42 gives "42", which parse reads back.
        /// </summary>
        public static string export(UInt32 value)
        {
            return value.ToString();
        }
    }

    /// <summary>
    /// Format of one string value in the configuration text : between quotes, with the characters
    /// of the Param separators escaped, so that an empty string is still a value
    /// </summary>
    public static class ValueSTRING
    {
        private const char quote = '"';
        private const char escape = '\\';
        /// <summary>
        /// These characters get the escape in front of them on export: the escape itself and the
        /// three separators. The quote is not among them, because parse only checks the two outer
        /// quotes.
        /// </summary>
        private const string escaped = "\\,;:";

        public static string parse(string text)
        {
            // The two quotes are the minimum, so a text of just two quotes gives the empty string,
            // while an empty text or a lone quote throws.
            if (text.Length < 2 || text[0] != quote || text[text.Length - 1] != quote)
            {
                throw new Exception("Parsing Value : string not between quotes : " + text);
            }

            StringBuilder res = new StringBuilder();
            for (int i = 1; i < text.Length - 1; i++)
            {
                // A backslash makes the next character literal. The i < Length - 2 test keeps a
                // backslash that sits just before the closing quote as itself, so the closing
                // quote is never taken as data. For example, "a\,b" in quotes gives a,b, and "a\"
                // in quotes gives a\.
                if (text[i] == escape && i < text.Length - 2)
                {
                    i++;
                }
                res.Append(text[i]);
            }
            return res.ToString();
        }

        public static string export(string value)
        {
            StringBuilder res = new StringBuilder();
            res.Append(quote);
            foreach (char c in value)
            {
                // For example, export("a:b") gives a\:b between quotes, which parse turns back
                // into a:b.
                if (escaped.IndexOf(c) >= 0)
                {
                    res.Append(escape);
                }
                res.Append(c);
            }
            res.Append(quote);
            return res.ToString();
        }
    }

    /// <summary>
    /// Format of one enum value in the configuration text : the name of the value
    /// </summary>
    static class ValueENUM<T> where T : struct
    {
        public static T parse(string text)
        {
            T value;
            // TryParse is case-sensitive here and also accepts numeric text. IsDefined then turns
            // away a number that has no named member, such as "99", so only values with a name get
            // through.
            if (!Enum.TryParse(text, out value) || !Enum.IsDefined(typeof(T), value))
            {
                throw new Exception("Parsing Value : '" + text + "' is not a " + typeof(T).Name);
            }
            return value;
        }

        /// <summary>
        /// Gives the member name, which parse accepts.
        /// </summary>
        public static string export(T value)
        {
            return value.ToString();
        }
    }

    public static class ValueENUM_BOOL
    {
        /// <summary>
        /// Only enumBool.TRUE gives true; any other defined member parses as false.
        /// </summary>
        public static bool parse(string text) { return ValueENUM<enumBool>.parse(text) == enumBool.TRUE; }
        public static string export(bool value) { return ValueENUM<enumBool>.export(value ? enumBool.TRUE : enumBool.FALSE); }
    }

    /// <summary>
    /// These wrappers fix the generic type for each configuration enum, so callers pass no type
    /// argument.
    /// </summary>
    public static class ValueENUM_ANA_TYPE
    {
        public static enumAnaType parse(string text) { return ValueENUM<enumAnaType>.parse(text); }
        public static string export(enumAnaType value) { return ValueENUM<enumAnaType>.export(value); }
    }

    public static class ValueENUM_EDGE_TYPE
    {
        public static enumEdgeType parse(string text) { return ValueENUM<enumEdgeType>.parse(text); }
        public static string export(enumEdgeType value) { return ValueENUM<enumEdgeType>.export(value); }
    }

    public static class ValueENUM_MODE
    {
        public static enumMode parse(string text) { return ValueENUM<enumMode>.parse(text); }
        public static string export(enumMode value) { return ValueENUM<enumMode>.export(value); }
    }

    public static class ValueENUM_IO_ASSIGNEMENT
    {
        public static enumIOAssignement parse(string text) { return ValueENUM<enumIOAssignement>.parse(text); }
        public static string export(enumIOAssignement value) { return ValueENUM<enumIOAssignement>.export(value); }
    }
}
