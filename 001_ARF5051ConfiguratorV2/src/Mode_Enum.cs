/*
 * Lists the four modes a System_Structure can record in its System_Type field.
 */
namespace VallaZa
{
    public enum Mode_Enum
    {
        TRIGGER, MIRROR, PEER_TO_PEER, MODBUS
    }
}
