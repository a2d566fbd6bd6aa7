/*
 * Holds the MODBUS_PROTOCOL settings (UART 2, baud rate 115200 and slave ID 1 by default) and
 * converts them to and from configuration text through the U_LONG parameter helpers. Config
 * handles it as the fifth of its six sections, between the remote and local protocol sections.
 */
namespace CynoMex
{
    /// <summary>
    /// Communication settings for Modbus protocol (UART protocol linked to RS485)
    /// </summary>
    public class SectionModbusProtocol : Section {

        /****************************************** CONSTANTS ******************************************/

        private const string paramNameUART                 = "UART";
        private const string paramNameBAUD_RATE            = "BAUD_RATE";
        private const string paramNameSLAVE_ID             = "SLAVE_ID";

        /******************************************** TAB **********************************************/

        //UART number
        private uint _UART = 2;
        public uint UART { get { return _UART; } set { _UART = value; } }

        //Port speed
        private uint _BAUD_RATE = 115200;
        public uint BAUD_RATE { get { return _BAUD_RATE; } set { _BAUD_RATE = value; } }

        //Modbus slave ID
        private uint _SLAVE_ID = 1;
        public uint SLAVE_ID { get { return _SLAVE_ID; } set { _SLAVE_ID = value; } }

        /****************************************** METHODS ********************************************/

        public override string GetSectionName() { return "MODBUS_PROTOCOL"; }
        /// <summary>
        /// Only element 0 of each parsed array is kept, so extra values for a name are dropped. The
        /// three properties are overwritten in the order UART, BAUD_RATE, SLAVE_ID.
        /// </summary>
        protected override void SubParse(string paramList) {
            UART = ParamU_LONG.parse(paramNameUART, paramList)[0];
            BAUD_RATE = ParamU_LONG.parse(paramNameBAUD_RATE, paramList)[0];
            SLAVE_ID = ParamU_LONG.parse(paramNameSLAVE_ID, paramList)[0];
        }
        /// <summary>
        /// Concatenates one exported entry per parameter, in the same order SubParse reads them, so
        /// exported text parses back into the same three values.
        /// </summary>
        protected override string SubExport() {
            string result = "";
            result += ParamU_LONG.export(paramNameUART, UART);
            result += ParamU_LONG.export(paramNameBAUD_RATE, BAUD_RATE);
            result += ParamU_LONG.export(paramNameSLAVE_ID, SLAVE_ID);

            return result;
        }

    }
}
