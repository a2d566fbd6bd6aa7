/*
 * Converts a named parameter between its text and an array of enumEdgeType; Param.parse and
 * Param.export handle the parameter text, and ValueENUM_EDGE_TYPE converts each single edge value.
 */
using System.Collections.Generic;

namespace CynoMex
{
    public static class ParamENUM_EDGE_TYPE
    {
       public static enumEdgeType[] parse(string paramName, string text)
       {
          string[] buffer = Param.parse(paramName, text);

          List<enumEdgeType> retVal = new List<enumEdgeType>();

          foreach (string valueString in buffer)
             retVal.Add(ValueENUM_EDGE_TYPE.parse(valueString));

          return retVal.ToArray();
        }

        /// <summary>
        /// Wraps the value in a one-element array so a single value is written in the same form as
        /// a list.
        /// </summary>
        public static string export(string paramName, enumEdgeType   value)
        {
            return export(paramName, new enumEdgeType[] { value });
        }

        public static string export(string paramName, enumEdgeType[] valueList)
        {
            List<string> listValueString = new List<string>();


            foreach (enumEdgeType value in valueList)
                listValueString.Add(ValueENUM_EDGE_TYPE.export(value));


            return Param.export(paramName, listValueString.ToArray());
        }
    }
}
