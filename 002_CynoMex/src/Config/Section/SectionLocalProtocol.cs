/*
 * Holds the LOCAL_PROTOCOL settings, a CAN number defaulting to 1 and a baud rate defaulting to
 * 250000, and converts them to and from configuration text through the U_LONG parameter helpers.
 * Config parses and exports it as the last of its six sections.
 */
namespace CynoMex
{
    /// <summary>
    /// Communication settings for Local protocol (CAN.Open protocol for future versions)
    /// </summary>
    public class SectionLocalProtocol : Section {

        /****************************************** CONSTANTS ******************************************/

        private const string paramNameCAN                  = "CAN";
        private const string paramNameBAUD_RATE            = "BAUD_RATE";

        /******************************************** TAB **********************************************/

        //CAN number
        private uint _CAN = 1;
        public uint CAN { get { return _CAN; } set { _CAN = value; } }

        //Port speed
        private uint _BAUD_RATE = 250000;
        public uint BAUD_RATE { get { return _BAUD_RATE; } set { _BAUD_RATE = value; } }

        /****************************************** METHODS ********************************************/

        public override string GetSectionName() { return "LOCAL_PROTOCOL"; }
        /// <summary>
        /// Each property takes element 0 of the array the helper returns for its name, so a
        /// parameter given with several values keeps only its first.
        /// </summary>
        protected override void SubParse(string paramList) {
            CAN = ParamU_LONG.parse(paramNameCAN, paramList)[0];
            BAUD_RATE = ParamU_LONG.parse(paramNameBAUD_RATE, paramList)[0];
        }
        /// <summary>
        /// Parameters are written in the same order SubParse reads them.
        /// </summary>
        protected override string SubExport() {
            string result = "";
            result += ParamU_LONG.export(paramNameCAN, CAN);
            result += ParamU_LONG.export(paramNameBAUD_RATE, BAUD_RATE);

            return result;
        }

    }
}
