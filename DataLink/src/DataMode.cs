namespace DataLink
{
    /// <summary>
    /// What a chart page's background job does with a file (the Constant.LOAD_* values; a UART
    /// .dat log also sets the chart mode to 1, the UART layout).
    /// </summary>
    public static class DataMode
    {
        public const int READ_CSV = Constant.LOAD_EXCEL;
        public const int READ_DAT = Constant.LOAD_UART;
        public const int READ_CDAT = Constant.LOAD_CAN;
        public const int WRITE_CSV = Constant.SAVE_EXCEL;
    }

    /// <summary>
    /// Frame layouts of the compared logs; the values are the chart modes (Constant.MODE_HW_*).
    /// </summary>
    public enum FrameLength
    {
        HW_STAND = 1,
        HW_CAN = 2,
        HARWAR_STAND = 4,
        HW_CAN_BRUSH = 6,
        HW_CAN_IN_OUT = 8,
        HW_M10V1 = 9
    }

    /// <summary>
    /// Command byte (byte 3) of the 0xF5 upgrade frames (Constant.FRAME_TYPE_*).
    /// </summary>
    public enum ResultTypes : byte
    {
        GetInfo = Constant.FRAME_TYPE_GET_DEVICE_INFO,
        ClearFlash = Constant.FRAME_TYPE_ERASE_FLASH_FULL,
        SetPackageFormat = Constant.FRAME_TYPE_FRAME_DATA_DEF,
        SendPacket = Constant.FRAME_TYPE_UPGRADE_DATA,
        Finish = Constant.FRAME_TYPE_IMAGE_CHECK
    }

    /// <summary>
    /// Level of an InfoChangeEvent that carries the device info to the fast-upgrade views.
    /// </summary>
    public enum INFO
    {
        GET = 3
    }
}
