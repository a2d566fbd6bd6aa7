/*
 * Declares the option sets for ARF50 configuration; each member takes an underlying value counting
 * up from 0 in declaration order, so enumBool.TRUE is 0 and FALSE is 1.
 */
using System.IO.Ports;

namespace CynoMex
{
    public enum ARF50Type
    {
        MASTER_TRIGGER,
        MASTER_POLLING_MIRROR,
        MASTER_POLLING_CROSS,
        MASTER_POLLING_MODBUS,
        SLAVE
    }

    public enum enumBool
    {
        TRUE,
        FALSE
    }

    public enum enumAnaType
    {
        CURRENT4_20_mA,
        VOLTAGE0_10_V
    }

    public enum enumEdgeType
    {
        LOW_TO_HIGH,
        HIGH_TO_LOW,
        BOTH
    }

    public enum enumMode
    {
        SLAVE,
        POLLING,
        TRIGGER
    }

    public enum enumIOAssignement
    {
        MIRROR,
        CROSS,
        MODBUS
    }

}
