/*
 * Converts a named parameter between its text form and an array of enumAnaType, with Param
 * handling the named-parameter text and ValueENUM_ANA_TYPE converting each single value.
 */
using System.Collections.Generic;

namespace CynoMex
{
    public static class ParamENUM_ANA_TYPE
    {
       /// <summary>
       /// Element order of the result follows the value strings returned by Param.parse; an empty
       /// buffer yields an empty array.
       /// </summary>
       public static enumAnaType[] parse(string paramName, string text)
       {
          string[] buffer = Param.parse(paramName, text);

          List<enumAnaType> retVal = new List<enumAnaType>();

          foreach (string valueString in buffer)
             retVal.Add(ValueENUM_ANA_TYPE.parse(valueString));

          return retVal.ToArray();
        }

        public static string export(string paramName, enumAnaType   value)
        {
            return export(paramName, new enumAnaType[] { value });
        }

        public static string export(string paramName, enumAnaType[] valueList)
        {
            List<string> listValueString = new List<string>();


            foreach (enumAnaType value in valueList)
                listValueString.Add(ValueENUM_ANA_TYPE.export(value));


            return Param.export(paramName, listValueString.ToArray());
        }
    }
}
