/*
 * Lists eight states numbered 0 to 7, running from locked and configurable through waiting for a
 * serial number to writing the configuration.
 */
namespace VallaZa {
    
    public enum Actualization_State { 
        
        IS_LOCKED = 0,
        
        IS_CONFIGURABLE = 1,
        
        WAIT_SERIAL_NUMBER = 2,
        
        CREATED = 3,
        
        ACTUALIZE_SLAVE_LISTS = 4,
        
        ACTUALIZE_MODEM_PARAMETERS = 5,
        
        CHECK_LOADED_CONFIGURATION = 6,
        
        WRITE_CONFIGURATION = 7,
    }
}
