/*
 * Declares fixed-size layouts for a configuration block, plus a one-byte enum of command codes.
 * ConfigParm holds four ConfigParm_One entries, each holding serial-style settings and a 64-entry
 * ConfigParm_ModCmd table, with array sizes fixed by MarshalAs so the whole block marshals to a
 * constant byte length.
 */
namespace IxsaNor
{
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public partial class PN_ECAT_MODBUS_4 : Form
    {
        public struct ConfigParm
        {
            /// <summary>
            /// SizeConst makes the four entries inline in the unmanaged layout rather than a
            /// pointer.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
            public ConfigParm_One[] list;
        }

        public struct ConfigParm_ModCmd
        {
            public byte SlaveId;
            public byte cmd;
            public ushort regAdd;
            public ushort regLen;
            public ushort datOffset;
        }

        public struct ConfigParm_One
        {
            public uint baud;
            public byte parity;
            public byte stop;
            public ushort idleTimMs;
            public ushort respTimoMs;
            public byte wrTryMax;
            public byte slvId;
            public byte disCmdMonitor;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=2)]
            public byte[] Reserved;
            /// <summary>
            /// Stored beside cmdList, whose unmanaged size stays 64 entries whatever this count
            /// holds.
            /// </summary>
            public byte cmdNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x40)]
            public ConfigParm_ModCmd[] cmdList;
        }

        public enum SG_CMD_XX : byte
        {
            REQ_FLAG = 0x42,
            RES_FLAG = 0x43,
            RESET = 5,
            RESTART = 4,
            SERACH = 1,
            WRITE_CFG = 3,
            READ_CFG = 2
        }
    }
}
