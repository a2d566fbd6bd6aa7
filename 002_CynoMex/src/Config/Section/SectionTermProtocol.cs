/*
 * Holds the TERM_PROTOCOL settings, a UART number and a baud rate, and converts them to and from
 * configuration text through the U_LONG parameter helpers. Config handles it as the third of its
 * six sections.
 */
namespace CynoMex
{
    /// <summary>
    /// Communication settings for term protocol (Serial protocol of the usb to serial adapter embedded in the modem)
    /// </summary>
    public class SectionTermProtocol : Section {

        /****************************************** CONSTANTS ******************************************/

        private const string paramNameUART                 = "UART";
        private const string paramNameBAUD_RATE            = "BAUD_RATE";

        /******************************************** TAB **********************************************/

        //UART number
        private uint _UART;
        /// <summary>
        /// _UART has no initializer, so a new section starts with UART 0 until SubParse overwrites
        /// it.
        /// </summary>
        public uint UART { get { return _UART; } set { _UART = value; } }

        //Port speed
        private uint _BAUD_RATE = TermProtocol.termBaudrate;
        /// <summary>
        /// The default speed comes from TermProtocol.termBaudrate, so a fresh Config reports the
        /// same term baud rate that constant holds.
        /// </summary>
        public uint BAUD_RATE { get { return _BAUD_RATE; } set { _BAUD_RATE = value; } }

        /****************************************** METHODS ********************************************/

        public override string GetSectionName() { return "TERM_PROTOCOL"; }
        /// <summary>
        /// Only the first parsed value of each name is kept.
        /// </summary>
        protected override void SubParse(string paramList) {
            UART = ParamU_LONG.parse(paramNameUART, paramList)[0];
            BAUD_RATE = ParamU_LONG.parse(paramNameBAUD_RATE, paramList)[0];
        }
        protected override string SubExport() {
            string result = "";
            result += ParamU_LONG.export(paramNameUART, UART);
            result += ParamU_LONG.export(paramNameBAUD_RATE, BAUD_RATE);

            return result;
        }

    }
}
