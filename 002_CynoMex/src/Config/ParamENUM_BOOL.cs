/*
 * Converts a named parameter between its text form and a bool array: Param deals with the
 * parameter text as a whole, while ValueENUM_BOOL turns each value string into a bool and back.
 */
using System.Collections.Generic;

namespace CynoMex
{
    public static class ParamENUM_BOOL
    {
       /// <summary>
       /// Works on plain bool rather than enumBool; each value string goes through
       /// ValueENUM_BOOL.parse in buffer order.
       /// </summary>
       public static bool[] parse(string paramName, string text)
       {
          string[] buffer = Param.parse(paramName, text);

          System.Collections.Generic.List<bool> retVal = new System.Collections.Generic.List<bool>();

          foreach (string valueString in buffer)
          {
             retVal.Add(ValueENUM_BOOL.parse(valueString));
          }

          return retVal.ToArray();
       }

        public static string export(string paramName, bool   value)
        {
            return export(paramName, new bool[] { value });
        }

        public static string export(string paramName, bool[] valueList)
        {
            System.Collections.Generic.List<string> listValueString = new System.Collections.Generic.List<string>();

            foreach (bool value in valueList)
            {
               listValueString.Add(ValueENUM_BOOL.export(value));
            }

            return Param.export(paramName, listValueString.ToArray());
        }
    }
}
