/*
 * Reads and writes named parameters in a text format where each entry is the name, ':===', the
 * values joined by ',,,', then ';;;' and a line break. Param works on raw strings, while
 * ParamU_LONG, ParamSTRING and ParamSERIAL_NUMBER convert each value through ValueU_LONG,
 * ValueSTRING or serialNumber before export or after parse.
 */
using System;
using System.Collections.Generic;

namespace CynoMex
{
    public static class Param
    {
        private const string paramAffectation = ":===";
        private const string valueSeparator = ",,,";
        private const string paramSeparator = ";;;";
        private const string endLine = "\r\n";
        private const bool addEndLine = true;
        
        /// <summary>
        /// Returns the text between the first 'name:===' and the next ';;;', split on ',,,'.
        /// Example: parse("A", "A:===1,,,2;;;") gives {"1","2"}, and "A:===;;;" gives an empty
        /// array. A missing name or terminator throws. The search is plain IndexOf, so 'B' also
        /// matches inside 'AB:===' if that comes first.
        /// </summary>
        public static string[] parse(string paramName, string text)
        {
            // construction de la chaine parametre
            string paramString = paramName + paramAffectation;

            // fin de la chaine
            string endStringFix = paramSeparator;

            // recherche de la chaines parametre
            int searchParamNameStrIndex = text.IndexOf(paramString);
            if (searchParamNameStrIndex < 0)
            {
                throw new Exception("Parsing Param : can't find '" + paramString + "'");
            }

            // recherche la fin de la chaine
            int endSearchString;
            int startSearchString = searchParamNameStrIndex + paramString.Length;
            endSearchString = text.IndexOf(endStringFix, startSearchString);
            if (endSearchString < 0)
            {
                throw new Exception("Parsing Param : can't find '" + endStringFix + "'");
            }

            // valeur du parametre
            string valueStr = text.Substring(startSearchString, endSearchString - startSearchString);

            // si la chaine est vide
            if (valueStr.Length == 0)
            {
                return new string[0];
            }

            // split les valeurs du parametre
            return valueStr.Split(new string[] { valueSeparator }, StringSplitOptions.None);
        }

        /// <summary>
        /// Inverse of parse: export("A", {"1","2"}) gives "A:===1,,,2;;;\r\n". An empty list and a
        /// list holding one empty string both give "A:===;;;\r\n", which parse reads back as an
        /// empty array.
        /// </summary>
        public static string export(string paramName, string[] valueList)
        {
            string res = "";

            // ajout du nom du paramètre
            res += paramName + paramAffectation;

            // ajout de la liste des valeurs
            for (int i = 0; i < valueList.Length; i++)
            {
                res += valueList[i];
                if (i < (valueList.Length - 1))
                {
                    res += valueSeparator;
                }
            }

            // ajout du separateur de paramètre
            res += paramSeparator;

            // ajout du retour a la ligne
            res += endLine;

            return res;
        }

    }

    /// <summary>
    /// Classe de gestion des parametres au format UInt32
    /// </summary>
    public static class ParamU_LONG
    {
        /// <summary>
        /// Each piece goes through ValueU_LONG.parse; an empty parameter gives an empty array.
        /// </summary>
        public static UInt32[] parse(string paramName, string text)
        {
            string[] parseResult = Param.parse(paramName, text);

            System.Collections.Generic.List<UInt32> res = new System.Collections.Generic.List<UInt32>();
            foreach (string str in parseResult)
            {
                res.Add(ValueU_LONG.parse(str));
            }
            return res.ToArray();
        }

        /// <summary>
        /// A single value is written as a one-element list, which parse returns as a one-element
        /// array.
        /// </summary>
        public static string export(string paramName, UInt32 value)
        {
            return export(paramName, new UInt32[] {value});
        }

        public static string export(string paramName, UInt32[] valueList)
        {
            List<string> tempValueList = new List<string>();

            foreach (UInt32 value in valueList)
            {
                tempValueList.Add(ValueU_LONG.export(value));
            }

            return Param.export(paramName, tempValueList.ToArray());
        }

    }


    public static class ParamSTRING
    {
        /// <summary>
        /// Each piece goes through ValueSTRING.parse, so text is stored in ValueSTRING's form
        /// rather than raw.
        /// </summary>
        public static string[] parse(string paramName, string text)
        {
            string[] parseResult = Param.parse(paramName, text);

            List<string> res = new List<string>();
            foreach (string str in parseResult)
            {
                res.Add(ValueSTRING.parse(str));
            }
            return res.ToArray();
        }

        public static string export(string paramName, string value)
        {
            return export(paramName, new string[] { value });
        }

        public static string export(string paramName, string[] valueList)
        {
            List<string> tempValueList = new List<string>();
            foreach (string value in valueList)
            {
                tempValueList.Add(ValueSTRING.export(value));
            }
            return Param.export(paramName, tempValueList.ToArray());
        }
    }

    public static class ParamSERIAL_NUMBER
    {
        /// <summary>
        /// Each piece becomes a serialNumber through its string constructor.
        /// </summary>
        public static serialNumber[] parse(string paramName, String text)
        {
            string[] parseResult = Param.parse(paramName, text);

            List<serialNumber> res = new List<serialNumber>();
            foreach (string str in parseResult)
            {
                res.Add(new serialNumber(str));
            }

            return res.ToArray();
        }

        public static string export(string paramName, serialNumber value)
        {
            return export(paramName, new serialNumber[] { value });
        }

        public static string export(string paramName, serialNumber[] valueList)
        {
            List<string> tempValueList = new List<string>();
            foreach (serialNumber value in valueList)
            {
                // Reading this back depends on serialNumber's string constructor accepting what
                // ToString writes.
                tempValueList.Add(value.ToString());
            }

            return Param.export(paramName, tempValueList.ToArray());
        }
    }
}
