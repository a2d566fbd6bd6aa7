/*
 * Wraps a parsed Config in ARF50Config and exposes groups of its settings through small view
 * classes. Each ARF50Config_parameters subclass keeps the Config it was built with, and its
 * properties read or write straight into that Config's sections, so a change made through a view
 * appears in the next Export. ARF50Config builds its Config from text with Import or starts from
 * an empty one, maps the pair MODE and IO_ASSIGNEMENT to one ARF50Type, and lists the views that
 * apply to the current mode. Array settings have only getters; scalar settings also have setters.
 */
namespace CynoMex
{
    /// <summary>
    /// Base of all views; it stores the Config passed in and subclasses reach the sections through
    /// it.
    /// </summary>
    public abstract class ARF50Config_parameters
    {
        protected Config config;
        public ARF50Config_parameters(Config config)
        {
            this.config = config;
        }
    }

    /// <summary>
    /// ARF50Config_parameters_tab adds this view for any POLLING mode, whatever IO_ASSIGNEMENT
    /// holds.
    /// </summary>
    public class ARF50Config_pollingMirrorParameters : ARF50Config_parameters
    {
        public ARF50Config_pollingMirrorParameters(Config config) : base(config) { }
        public serialNumber[] serialNumberRemote
        {
            get { return this.config.sectionMode.SERIAL_NUMBER_REMOTE; }
        }

        public serialNumber[] serialNumberLocal
        {
            get { return this.config.sectionMode.SERIAL_NUMBER_LOCAL; }
        }
    }

    /// <summary>
    /// View added by ARF50Config_parameters_tab when MODE is TRIGGER; its properties read
    /// sectionMode.
    /// </summary>
    public class ARF50Config_triggerParameters : ARF50Config_parameters
    {
        public ARF50Config_triggerParameters(Config config) : base(config) { }
        public serialNumber[] serialNumberRemote
        {
            get { return this.config.sectionMode.SERIAL_NUMBER_REMOTE; }
        }

        public bool[] activityAna
        {
            get { return this.config.sectionMode.ACTIVITY_ANA; }
        }

        public uint[] levelOnAna
        {
            get { return this.config.sectionMode.LEVEL_ON_ANA; }
        }

        public uint[] levelOffAna
        {
            get { return this.config.sectionMode.LEVEL_OFF_ANA; }
        }

        public bool[] activityDigit
        {
            get { return this.config.sectionMode.ACTIVITY_DIGIT; }
        }

        /// <summary>
        /// The only scalar in this view, and so the only one with a setter.
        /// </summary>
        public uint retry
        {
            get { return this.config.sectionMode.RETRY; }
            set { this.config.sectionMode.RETRY = value; }
        }
    }

    /// <summary>
    /// View over sectionInputOutputParam, always part of ARF50Config_parameters_tab.
    /// </summary>
    public class ARF50Config_inputOutputParameters : ARF50Config_parameters
    {
        public ARF50Config_inputOutputParameters(Config config) : base(config) { }
        public enumAnaType[] typeAI
        {
            get { return this.config.sectionInputOutputParam.TYPE_AI; }
        }

        public enumAnaType[] typeAO
        {
            get { return this.config.sectionInputOutputParam.TYPE_AO; }
        }

        public bool[] inversionAI
        {
            get { return this.config.sectionInputOutputParam.INVERSION_AI; }
        }

        public bool[] inversionAO
        {
            get { return this.config.sectionInputOutputParam.INVERSION_AO; }
        }

        public bool[] inversionDI
        {
            get { return this.config.sectionInputOutputParam.INVERSION_DI; }
        }

        public bool[] inversionDO
        {
            get { return this.config.sectionInputOutputParam.INVERSION_DO; }
        }

        /// <summary>
        /// Maps to MIN_TIME_HIGH_CPT despite the property's spelling.
        /// </summary>
        public uint[] minTimeHightCpt
        {
            get { return this.config.sectionInputOutputParam.MIN_TIME_HIGH_CPT; }
        }

        public uint[] minTimeLowCpt
        {
            get { return this.config.sectionInputOutputParam.MIN_TIME_LOW_CPT; }
        }

        public enumEdgeType[] edgeTypeCpt
        {
            get { return this.config.sectionInputOutputParam.EDGE_TYPE_CPT; }
        }

    }


    /// <summary>
    /// View over sectionRemoteProtocol, always part of ARF50Config_parameters_tab.
    /// </summary>
    public class ARF50Config_remoteParameters : ARF50Config_parameters
    {
        public ARF50Config_remoteParameters(Config config) : base(config) { }
        public uint baudRate
        {
            get { return this.config.sectionRemoteProtocol.BAUD_RATE; }
            set { this.config.sectionRemoteProtocol.BAUD_RATE = value; }
        }

        public uint baudRateRF
        {
            get { return this.config.sectionRemoteProtocol.BAUD_RATE_RF; }
            set { this.config.sectionRemoteProtocol.BAUD_RATE_RF = value; }
        }

        public uint maxOccupationRate
        {
            get { return this.config.sectionRemoteProtocol.MAX_OCCUPATION_RATE; }
            set { this.config.sectionRemoteProtocol.MAX_OCCUPATION_RATE = value; }
        }

        public uint preambuleTimeMs
        {
            get { return this.config.sectionRemoteProtocol.PREAMBULE_TIME_MS; }
            set { this.config.sectionRemoteProtocol.PREAMBULE_TIME_MS = value; }
        }

        public bool configModem
        {
            get { return this.config.sectionRemoteProtocol.CONFIG_MODEM; }
            set { this.config.sectionRemoteProtocol.CONFIG_MODEM = value; }
        }

        public string modemVersion
        {
            get { return this.config.sectionRemoteProtocol.MODEM_VERSION; }
            set { this.config.sectionRemoteProtocol.MODEM_VERSION = value; }
        }

        public uint[] baudRateAT
        {
            get { return this.config.sectionRemoteProtocol.BAUD_RATE_AT; }
        }

        public string[] atCommandeChangeBaudRate
        {
            get { return this.config.sectionRemoteProtocol.AT_COMMANDE_CHANGE_BAUD_RATE; }
        }

        public string[] atCommandeConfigAndSave
        {
            get { return this.config.sectionRemoteProtocol.AT_COMMANDE_CONFIG_AND_SAVE; }
        }

        /// <summary>
        /// Reads true only when UART is exactly 3, so any other value reads false; setting false
        /// writes 1. Example: UART 2 reads false, and setting isInternal to false turns it into 1.
        /// </summary>
        public bool isInternal
        {
            get { return (this.config.sectionRemoteProtocol.UART == 3); /*UART_INTERNAL = 3*/ }
            set { this.config.sectionRemoteProtocol.UART = (value ? 3u : 1u); /*UART_EXTERNAL = 1*/}
        }


    }

    /// <summary>
    /// View over sectionModbusProtocol, always last in ARF50Config_parameters_tab.
    /// </summary>
    public class ARF50Config_modbusParameters : ARF50Config_parameters
    {
        public ARF50Config_modbusParameters(Config config) : base(config) { }
        public uint baudRate
        {
            get { return this.config.sectionModbusProtocol.BAUD_RATE; }
            set { this.config.sectionModbusProtocol.BAUD_RATE = value; }
        }

        public uint slaveId
        {
            get { return this.config.sectionModbusProtocol.SLAVE_ID; }
            set { this.config.sectionModbusProtocol.SLAVE_ID = value; }
        }
    }

    /// <summary>
    /// Owns one Config that views and GetConfig share; Import swaps in a new one.
    /// </summary>
    public class ARF50Config
    {
        // *****************************************************************************************
        // constructor
        // *****************************************************************************************
        private Config config;
        public ARF50Config()
        {
            config = new Config();
        }

        /// <summary>
        /// The Config is built by Import from the given text.
        /// </summary>
        public ARF50Config(string text)
        {
            this.Import(text);
        }

        // *****************************************************************************************
        // export/import
        // *****************************************************************************************
        public string Export()
        {
            return this.config.Export();
        }

        public void Import(string text)
        {
            // Replaces the Config object, so views and GetConfig results taken before this call
            // keep the old Config; fetch them again after importing.
            config = new Config(text);
        }

        public void Import(ARF50Config arf50Config)
        {
            // Copies through text: exporting and reparsing gives this object a new Config that
            // shares nothing with the source.
            this.Import(arf50Config.Export());
        }

        public Config GetConfig()
        {
            // Returns the live Config, not a copy, so edits through it change this object.
            return config;
        }

        // *****************************************************************************************
        // type
        // *****************************************************************************************
        public ARF50Type type
        {
            get
            {
                // SLAVE is the default, so MODE POLLING with an IO_ASSIGNEMENT other than MIRROR,
                // CROSS or MODBUS, or any MODE outside the three tested values, also reads as
                // SLAVE. Example: MODE TRIGGER gives MASTER_TRIGGER whatever IO_ASSIGNEMENT holds.
                ARF50Type        ret = ARF50Type.SLAVE;
                if (this.config.sectionMode.MODE == enumMode.TRIGGER)
                {
                    ret = ARF50Type.MASTER_TRIGGER;
                }
                else if (this.config.sectionMode.MODE == enumMode.POLLING)
                {
                    if (this.config.sectionMode.IO_ASSIGNEMENT == enumIOAssignement.MIRROR)
                    {
                        ret = ARF50Type.MASTER_POLLING_MIRROR;
                    }
                    if (this.config.sectionMode.IO_ASSIGNEMENT == enumIOAssignement.CROSS)
                    {
                        ret = ARF50Type.MASTER_POLLING_CROSS;
                    }
                    if (this.config.sectionMode.IO_ASSIGNEMENT == enumIOAssignement.MODBUS)
                    {
                        ret = ARF50Type.MASTER_POLLING_MODBUS;
                    }
                }
                else if (this.config.sectionMode.MODE == enumMode.SLAVE)
                {
                    ret = ARF50Type.SLAVE;
                }
                return ret;
            }
            set
            {
                // MASTER_TRIGGER also forces IO_ASSIGNEMENT to MIRROR, each polling type sets the
                // matching IO_ASSIGNEMENT, and SLAVE leaves IO_ASSIGNEMENT as it was; any other
                // value changes nothing.
                if (value == ARF50Type.MASTER_TRIGGER)
                {
                    this.config.sectionMode.MODE = enumMode.TRIGGER;
                    this.config.sectionMode.IO_ASSIGNEMENT = enumIOAssignement.MIRROR;
                }
                else if (value == ARF50Type.MASTER_POLLING_MIRROR)
                {
                    this.config.sectionMode.MODE = enumMode.POLLING;
                    this.config.sectionMode.IO_ASSIGNEMENT = enumIOAssignement.MIRROR;
                }
                else if (value == ARF50Type.MASTER_POLLING_CROSS)
                {
                    this.config.sectionMode.MODE = enumMode.POLLING;
                    this.config.sectionMode.IO_ASSIGNEMENT = enumIOAssignement.CROSS;
                }
                else if (value == ARF50Type.MASTER_POLLING_MODBUS)
                {
                    this.config.sectionMode.MODE = enumMode.POLLING;
                    this.config.sectionMode.IO_ASSIGNEMENT = enumIOAssignement.MODBUS;
                }
                else if (value == ARF50Type.SLAVE)
                {
                    this.config.sectionMode.MODE = enumMode.SLAVE;
                }
            }
        }

        // *****************************************************************************************
        // ARF50Config_parameters
        // *****************************************************************************************
        public ARF50Config_parameters[] ARF50Config_parameters_tab
        {
            get
            {
                // New views are built on each read: POLLING adds the polling view and TRIGGER the
                // trigger view, then remote, input/output and modbus follow in that order.
                // Example: TRIGGER gives 4 entries, SLAVE gives 3.
                System.Collections.Generic.List<ARF50Config_parameters> ret = new System.Collections.Generic.List<ARF50Config_parameters>();
                if (this.config.sectionMode.MODE == enumMode.POLLING)
                {
                    ret.Add(new ARF50Config_pollingMirrorParameters(this.config));
                }
                if (this.config.sectionMode.MODE == enumMode.TRIGGER)
                {
                    ret.Add(new ARF50Config_triggerParameters(this.config));
                }

                ret.Add(new ARF50Config_remoteParameters(this.config));
                ret.Add(new ARF50Config_inputOutputParameters(this.config));
                ret.Add(new ARF50Config_modbusParameters(this.config));

                return ret.ToArray();
            }
        }

        public ARF50Config_inputOutputParameters inputOutputParameters
        {
            get
            {
                // Each read creates a new view over the Config held at that moment.
                return new ARF50Config_inputOutputParameters(this.config);
            }
        }

        public ARF50Config_modbusParameters modbusParameters
        {
            get
            {
                return new ARF50Config_modbusParameters(this.config);
            }
        }

        public ARF50Config_remoteParameters remoteParameters
        {
            get
            {
                return new ARF50Config_remoteParameters(this.config);
            }
        }
    }
}
