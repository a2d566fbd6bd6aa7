/*
 * Converts a named parameter between its text and an array of enumMode, using Param for the
 * parameter text and ValueENUM_MODE for each single value.
 */
using System.Collections.Generic;

namespace CynoMex
{
    public static class ParamENUM_MODE
    {
       /// <summary>
       /// Exceptions from Param.parse or ValueENUM_MODE.parse are not caught here, so one bad value
       /// fails the whole parse and no partial array is returned.
       /// </summary>
       public static enumMode[] parse(string paramName, string text)
       {
          string[] buffer = Param.parse(paramName, text);

          List<enumMode> retVal = new List<enumMode>();

          foreach (string valueString in buffer)
             retVal.Add(ValueENUM_MODE.parse(valueString));

          return retVal.ToArray();
        }

        public static string export(string paramName, enumMode   value)
        {
            return export(paramName, new enumMode[] { value });
        }

        public static string export(string paramName, enumMode[] valueList)
        {
            List<string> listValueString = new List<string>();


            foreach (enumMode value in valueList)
                listValueString.Add(ValueENUM_MODE.export(value));


            return Param.export(paramName, listValueString.ToArray());
        }
    }
}
