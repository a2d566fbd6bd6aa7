/*
 * Converts a named parameter between its text and an array of enumIOAssignement, splitting the
 * work between Param for the parameter text and ValueENUM_IO_ASSIGNEMENT for each value.
 */
using System.Collections.Generic;

namespace CynoMex
{
    public static class ParamENUM_IO_ASSIGNEMENT
    {
       public static enumIOAssignement[] parse(string paramName, string text)
       {
          string[] buffer = Param.parse(paramName, text);

          List<enumIOAssignement> retVal = new List<enumIOAssignement>();

          foreach (string valueString in buffer)
             retVal.Add(ValueENUM_IO_ASSIGNEMENT.parse(valueString));

          return retVal.ToArray();
        }

        public static string export(string paramName, enumIOAssignement   value)
        {
            return export(paramName, new enumIOAssignement[] { value });
        }

        /// <summary>
        /// Each value is turned into a string in array order before the whole list goes to
        /// Param.export with paramName; an empty input still reaches Param.export, as an empty
        /// string array.
        /// </summary>
        public static string export(string paramName, enumIOAssignement[] valueList)
        {
            List<string> listValueString = new List<string>();


            foreach (enumIOAssignement value in valueList)
                listValueString.Add(ValueENUM_IO_ASSIGNEMENT.export(value));


            return Param.export(paramName, listValueString.ToArray());
        }
    }
}
