using System.Linq;

namespace CynoMex
{
    /// <summary>
    /// class of configuration stored in each ARF50
    /// contains the list of sections
    /// </summary>
    public class Config
    {
        /******************************************* LIST **********************************************/
        public Section[] sectionList
        {
            get
            {
                // This order fixes the order used by Parse and Export. A new array is built on
                // each call, always with these six sections.
                Section[] list = new Section[6];
                list[0] = sectionMode;
                list[1] = sectionInputOutputParam;
                list[2] = sectionTermProtocol;
                list[3] = sectionRemoteProtocol;
                list[4] = sectionModbusProtocol;
                list[5] = sectionLocalProtocol;
                return list;
            }
        }

        /******************************** COMPOSITION OF SECTIONS **************************************/
        public SectionMode sectionMode = new SectionMode();
        /// <summary>
        /// Sections start with their default values, so a Config built with no text still exports a
        /// full configuration.
        /// </summary>
        public SectionInputOutputParam sectionInputOutputParam = new SectionInputOutputParam();
        public SectionTermProtocol sectionTermProtocol = new SectionTermProtocol();
        public SectionRemoteProtocol sectionRemoteProtocol = new SectionRemoteProtocol();
        public SectionModbusProtocol sectionModbusProtocol = new SectionModbusProtocol();
        public SectionLocalProtocol sectionLocalProtocol = new SectionLocalProtocol();

        /******************************** METHODS ******************************************************/

        //constructor of configuration from ARF50
        public Config() { }

        //constructor of configuration from string text
        public Config(string text) : this() { Parse(text); }

        //parsing text to get values in tables.
        public void Parse(string text) {
            // Every section gets the whole text and reads only its own parameters from it.
            foreach (Section nextsection in sectionList)
            {
                nextsection.Parse(text);
            }
        }

        //exporting tables as text inside a string
        public string Export() {
            // The output is the sections' exports joined in sectionList order, with no separator
            // added here.
            string txt = "";
            foreach (Section nextsection in sectionList)
            {
                txt += nextsection.Export();
            }
            return txt;
        }
        public override string ToString()
        {
            return Export();
        }
    }
}
