/*
 * Enumerates seven device roles numbered 0 to 6: four master modes, RF slave, I/O expansion and
 * UNKNOWN.
 */
namespace VallaZa {
    
    public enum ARF50Type_IHM { 
        
        MASTER_TRIGGER = 0,
        
        MASTER_POLLING_CROSS = 1,
        
        MASTER_POLLING_MIRROR = 2,
        
        MASTER_POLLING_MODBUS = 3,
        
        RF_SLAVE = 4,
        
        IO_EXPANSION = 5,
        
        UNKNOWN = 6,
    }
}
