namespace CynoMex
{
    /// <summary>
    /// Communication settings for remote protocol (Serial UART protocol linked to the RF radio channel)
    /// </summary>
    public class SectionRemoteProtocol : Section {

        /****************************************** CONSTANTS ******************************************/

        private const string paramNameUART                                 = "UART";
        /// <summary>
        /// Each key must match the name used in the configuration text, or that parameter is not
        /// read back.
        /// </summary>
        private const string paramNameBAUD_RATE                            = "BAUD_RATE";
        private const string paramNameBAUD_RATE_RF                         = "BAUD_RATE_RF";
        private const string paramNameMAX_OCCUPATION_RATE                  = "MAX_OCCUPATION_RATE";
        private const string paramNamePREAMBULE_TIME_MS                    = "PREAMBULE_TIME_MS";
        private const string paramNameCONFIG_MODEM                         = "CONFIG_MODEM";
        private const string paramNameMODEM_VERSION                        = "MODEM_VERSION";
        private const string paramNameBAUD_RATE_AT                         = "BAUD_RATE_AT";
        private const string paramNameAT_COMMANDE_CHANGE_BAUD_RATE         = "AT_COMMANDE_CHANGE_BAUD_RATE";
        private const string paramNameAT_COMMANDE_CONFIG_AND_SAVE          = "AT_COMMANDE_CONFIG_AND_SAVE";

        /******************************************** TAB **********************************************/

        //UART number
        private uint _UART = 1;
        public uint UART { get { return _UART; } set { _UART = value; } }

        //Port speed
        private uint _BAUD_RATE = 9600;
        public uint BAUD_RATE { get { return _BAUD_RATE; } set { _BAUD_RATE = value; } }

        //Port speed of serial RF modem
        private uint _BAUD_RATE_RF = 10000 ;
        public uint BAUD_RATE_RF { get { return _BAUD_RATE_RF; } set { _BAUD_RATE_RF = value; } }

        //Maximum occupation rate of the radio modem (%)
        private uint _MAX_OCCUPATION_RATE = 10;
        public uint MAX_OCCUPATION_RATE { get { return _MAX_OCCUPATION_RATE; } set { _MAX_OCCUPATION_RATE = value; } }

        //Preambule (ms) for calculating occupation rate (0..255)
        private uint _PREAMBULE_TIME_MS = 20;
        /// <summary>
        /// The 0..255 range is not enforced here; any uint is stored.
        /// </summary>
        public uint PREAMBULE_TIME_MS { get { return _PREAMBULE_TIME_MS; } set { _PREAMBULE_TIME_MS = value; } }

        //Configure modem boolean
        private bool _CONFIG_MODEM;
        /// <summary>
        /// Defaults to false when no text has been parsed.
        /// </summary>
        public bool CONFIG_MODEM { get { return _CONFIG_MODEM; } set { _CONFIG_MODEM = value; } }

        //ASCII modem firmware version
        private string _MODEM_VERSION = "";
        public string MODEM_VERSION { get { return _MODEM_VERSION; } set { _MODEM_VERSION = value; } }

        //List of UART speeds at which the modem is likely to communicate
        private uint [] _BAUD_RATE_AT = new uint [16];
        /// <summary>
        /// A fixed array of 16 with no setter. Parsing fills this same array instead of replacing
        /// it, so its length stays 16.
        /// </summary>
        public uint [] BAUD_RATE_AT { get { return _BAUD_RATE_AT; } }

        //Serial commands to change the working speed of the device (max 4 speeds,  "+++PPPP" will remplace PPPP with baud rates available : 1200 - 230400. ("+++" is not a valid speed, split to make only one command) )
        private string [] _AT_COMMANDE_CHANGE_BAUD_RATE = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        /// <summary>
        /// Same fixed 16-entry layout as BAUD_RATE_AT. Unused entries stay as empty strings.
        /// </summary>
        public string [] AT_COMMANDE_CHANGE_BAUD_RATE { get { return _AT_COMMANDE_CHANGE_BAUD_RATE; } }

        //Serial commands to modify the radio settings and save them permanently  (after "PP" also wait N ms.. in case to PP = ++ (reprogram the modem baud rate) ("+++PPW_A" is the command reset modem / backup )
        private string[] _AT_COMMANDE_CONFIG_AND_SAVE = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        /// <summary>
        /// Also 16 entries, empty by default. Callers can change entries in place through the
        /// returned array.
        /// </summary>
        public string [] AT_COMMANDE_CONFIG_AND_SAVE { get { return _AT_COMMANDE_CONFIG_AND_SAVE; } }

        /****************************************** METHODS ********************************************/

        public override string GetSectionName() { return "REMOTE_PROTOCOL"; }
        protected override void SubParse(string paramList) {
            UART = ParamU_LONG.parse(paramNameUART, paramList)[0];
            BAUD_RATE = ParamU_LONG.parse(paramNameBAUD_RATE, paramList)[0];
            BAUD_RATE_RF = ParamU_LONG.parse(paramNameBAUD_RATE_RF, paramList)[0];
            MAX_OCCUPATION_RATE = ParamU_LONG.parse(paramNameMAX_OCCUPATION_RATE, paramList)[0];
            PREAMBULE_TIME_MS = ParamU_LONG.parse(paramNamePREAMBULE_TIME_MS, paramList)[0];
            // Single-valued parameters take element 0 of the parsed result, whatever their type.
            CONFIG_MODEM = ParamENUM_BOOL.parse(paramNameCONFIG_MODEM, paramList)[0];
            MODEM_VERSION = ParamSTRING.parse(paramNameMODEM_VERSION, paramList)[0];
            // The arrays have no setter, so parsed values are passed into the existing arrays with
            // CopyParamArray.
            CopyParamArray(ParamU_LONG.parse(paramNameBAUD_RATE_AT, paramList), BAUD_RATE_AT);
            CopyParamArray(ParamSTRING.parse(paramNameAT_COMMANDE_CHANGE_BAUD_RATE, paramList), AT_COMMANDE_CHANGE_BAUD_RATE);
            CopyParamArray(ParamSTRING.parse(paramNameAT_COMMANDE_CONFIG_AND_SAVE, paramList), AT_COMMANDE_CONFIG_AND_SAVE);
        }
        protected override string SubExport() {
            string result = "";
            result += ParamU_LONG.export(paramNameUART, UART);
            result += ParamU_LONG.export(paramNameBAUD_RATE, BAUD_RATE);
            result += ParamU_LONG.export(paramNameBAUD_RATE_RF, BAUD_RATE_RF);
            result += ParamU_LONG.export(paramNameMAX_OCCUPATION_RATE, MAX_OCCUPATION_RATE);
            result += ParamU_LONG.export(paramNamePREAMBULE_TIME_MS, PREAMBULE_TIME_MS);
            result += ParamENUM_BOOL.export(paramNameCONFIG_MODEM, CONFIG_MODEM);
            result += ParamSTRING.export(paramNameMODEM_VERSION, MODEM_VERSION);
            // The whole array is passed, including entries still at 0 or empty.
            result += ParamU_LONG.export(paramNameBAUD_RATE_AT, BAUD_RATE_AT);
            result += ParamSTRING.export(paramNameAT_COMMANDE_CHANGE_BAUD_RATE, AT_COMMANDE_CHANGE_BAUD_RATE);
            result += ParamSTRING.export(paramNameAT_COMMANDE_CONFIG_AND_SAVE, AT_COMMANDE_CONFIG_AND_SAVE);

            return result;
        }
    }
}
