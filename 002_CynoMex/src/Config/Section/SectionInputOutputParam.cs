using System;

namespace CynoMex
{
    /// <summary>
    /// Parameters describing IO behavior common to all form factors
    /// </summary>
    public class SectionInputOutputParam : Section {

        /****************************************** CONSTANTS ******************************************/

        private const string paramNameTYPE_AI              = "TYPE_AI";
        /// <summary>
        /// These names are the keys in the text. Renaming one makes text that uses the old name
        /// fail in SubParse, because Param.parse throws on a missing name.
        /// </summary>
        private const string paramNameTYPE_AO              = "TYPE_AO";
        private const string paramNameINVERSION_AI         = "INVERSION_AI";
        private const string paramNameINVERSION_AO         = "INVERSION_AO";
        private const string paramNameINVERSION_DI         = "INVERSION_DI";
        private const string paramNameINVERSION_DO         = "INVERSION_DO";
        private const string paramNameMIN_TIME_HIGH_CPT    = "MIN_TIME_HIGH_CPT";
        private const string paramNameMIN_TIME_LOW_CPT     = "MIN_TIME_LOW_CPT";
        private const string paramNameEDGE_TYPE_CPT        = "EDGE_TYPE_CPT";

        /******************************************** TAB **********************************************/

        //Type for analog input 0-1. ENUM_ANA_TYPE
        private enumAnaType [] _TYPE_AI = new enumAnaType [] { enumAnaType.VOLTAGE0_10_V, enumAnaType.VOLTAGE0_10_V };
        /// <summary>
        /// The getters return the arrays themselves, so SubParse fills them in place and their
        /// lengths stay fixed: 2 for analog, 4 for digital and counters.
        /// </summary>
        public enumAnaType [] TYPE_AI { get { return _TYPE_AI; } }

        //Type for analog ouput 0-1. ENUM_ANA_TYPE
        private enumAnaType [] _TYPE_AO = new enumAnaType [] { enumAnaType.VOLTAGE0_10_V, enumAnaType.VOLTAGE0_10_V };
        public enumAnaType [] TYPE_AO { get { return _TYPE_AO; } }

        //Inversion for analog input 0-1.
        private bool [] _INVERSION_AI = new bool [2];
        /// <summary>
        /// Inversion flags default to false until parsed.
        /// </summary>
        public bool [] INVERSION_AI { get { return _INVERSION_AI; } }

        //Inversion for analog output 0-1.
        private bool [] _INVERSION_AO = new bool [2];
        public bool [] INVERSION_AO { get { return _INVERSION_AO; } }

        //Inversion for digital input 0-3.
        private bool [] _INVERSION_DI = new bool [4];
        public bool [] INVERSION_DI { get { return _INVERSION_DI; } }

        //Inversion for digital output 0-3.
        private bool [] _INVERSION_DO = new bool [4];
        public bool [] INVERSION_DO { get { return _INVERSION_DO; } }

        //Minimum hight state time for counter input 0-3. (in us)
        private uint [] _MIN_TIME_HIGH_CPT = new uint [4];
        /// <summary>
        /// Zero until parsed. Stored as UInt32 in the text, in us.
        /// </summary>
        public uint [] MIN_TIME_HIGH_CPT { get { return _MIN_TIME_HIGH_CPT; } }

        //Minimum low state time for counter input 0-3. (in us)
        private uint [] _MIN_TIME_LOW_CPT = new uint [4];
        public uint [] MIN_TIME_LOW_CPT { get { return _MIN_TIME_LOW_CPT; } }

        //Edge counting detection mode for counter input 0-3. ENUM_EDGE_TYPE
        private enumEdgeType [] _EDGE_TYPE_CPT = new enumEdgeType [4];
        public enumEdgeType [] EDGE_TYPE_CPT { get { return _EDGE_TYPE_CPT; } }

        /****************************************** METHODS ********************************************/

        public override string GetSectionName() { return "INPUT_OUTPUT_PARAM"; }

        /// <summary>
        /// Every parameter must be present or parsing throws. Each name is searched in the whole
        /// paramList, so the order of entries in the text does not matter here.
        /// </summary>
        protected override void SubParse(string paramList) {
            CopyParamArray(ParamENUM_ANA_TYPE.parse(paramNameTYPE_AI, paramList), TYPE_AI);
            CopyParamArray(ParamENUM_ANA_TYPE.parse(paramNameTYPE_AO, paramList), TYPE_AO);
            CopyParamArray(ParamENUM_BOOL.parse(paramNameINVERSION_AI, paramList), INVERSION_AI);
            CopyParamArray(ParamENUM_BOOL.parse(paramNameINVERSION_AO, paramList), INVERSION_AO);
            CopyParamArray(ParamENUM_BOOL.parse(paramNameINVERSION_DI, paramList), INVERSION_DI);
            CopyParamArray(ParamENUM_BOOL.parse(paramNameINVERSION_DO, paramList), INVERSION_DO);
            CopyParamArray(ParamU_LONG.parse(paramNameMIN_TIME_HIGH_CPT, paramList), MIN_TIME_HIGH_CPT);
            CopyParamArray(ParamU_LONG.parse(paramNameMIN_TIME_LOW_CPT, paramList), MIN_TIME_LOW_CPT);
            CopyParamArray(ParamENUM_EDGE_TYPE.parse(paramNameEDGE_TYPE_CPT, paramList), EDGE_TYPE_CPT);
        }
        /// <summary>
        /// Writes one line per parameter in a fixed order, each array in full. For example, the
        /// default MIN_TIME_HIGH_CPT gives "MIN_TIME_HIGH_CPT:===0,,,0,,,0,,,0;;;" plus CRLF.
        /// </summary>
        protected override string SubExport() {
            string result="";
            result += ParamENUM_ANA_TYPE.export(paramNameTYPE_AI, TYPE_AI);
            result += ParamENUM_ANA_TYPE.export(paramNameTYPE_AO, TYPE_AO);
            result += ParamENUM_BOOL.export(paramNameINVERSION_AI, INVERSION_AI);
            result += ParamENUM_BOOL.export(paramNameINVERSION_AO, INVERSION_AO);
            result += ParamENUM_BOOL.export(paramNameINVERSION_DI, INVERSION_DI);
            result += ParamENUM_BOOL.export(paramNameINVERSION_DO, INVERSION_DO);
            result += ParamU_LONG.export(paramNameMIN_TIME_HIGH_CPT, MIN_TIME_HIGH_CPT);
            result += ParamU_LONG.export(paramNameMIN_TIME_LOW_CPT, MIN_TIME_LOW_CPT);
            result += ParamENUM_EDGE_TYPE.export(paramNameEDGE_TYPE_CPT, EDGE_TYPE_CPT);

            return result;
        }

    }
}
