using System;
using System.Runtime.InteropServices;

namespace IxsaNor
{
    /// <summary>
    /// 程式庫tcpip通訊協定的設定
    /// </summary>
    public struct Tcp_t
    {
        // 內部ip設定
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] tcp_addr;
        // 內部mask設定
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] tcp_mask;
        // 內部gateway設定
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] tcp_gate;
    }

    /// <summary>
    /// Sequential layout by field order. The order and the array sizes set the native record, so
    /// reordering or resizing a field changes every later offset. Each byte array must be allocated
    /// with its SizeConst length before marshaling. Ibits and Obits count bits, not bytes.
    /// </summary>
    [Serializable]
    public struct ECAT_SOEM_Device
    {
        //廠商ID
        public UInt32 ManufacturerId;
        //設備CPUID
        public UInt32 DeviceId;
        //設備名稱
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
        public byte[] name;
        //數據類型 表示為設備或者特製品
        public byte Dtype;
        //取得設備輸入資料位元數
        public UInt16 Ibits;
        //取得設備輸出資料位元數
        public UInt16 Obits;
        //SM2位址
        public UInt16 Sm2Address;
        //SM2旗標
        public UInt32 Sm2Flags;
        //保留
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] Reserved1;
        //SM3位址
        public UInt16 Sm3Address;
        //SM3旗標
        public UInt32 Sm3Flags;
        //FMMU0存取
        public byte Fmmu0Access;
        //FMMU1存取
        public byte Fmmu1Access;
        //DC 同步要求
        public byte DcMode;
        //保留
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] Reserved2;
        //映射起始位址
        public UInt16 startNum;
        //IN的映射數量
        public UInt16 inMapNum;
        //OUT的映射數量
        public UInt16 outMapNum;
        //保留
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] Reserved3;
    }


    /// <summary>
    /// SM設定的接收傳送類型
    /// </summary>
    [Serializable]
    public enum ECAT_PDO_TYPE
    {
        /// <summary>
        /// RPDO is 0 and TPDO is 1 only by their order. Inserting or reordering members changes the
        /// values stored in serialized data or passed as integers.
        /// </summary>
        RPDO,  //接收 Receive PDO (主站到從站)
        TPDO,  //傳送 Transfer PDO (從站到主站)
    };

}
