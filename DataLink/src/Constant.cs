/*
 * Keeps the codes, frame markers, mode selectors and size limits shared across DataLink in one
 * class. Members declared const are fixed at compile time and copied into each use. The plain
 * static fields can be reassigned at run time, and every later reader sees the change. Several
 * groups reuse the same numbers, so a value only has meaning within the group it came from.
 */
namespace DataLink
{
    class Constant
    {
        /// <summary>
        /// Logger name shared by the whole tool.
        /// </summary>
        public const string Name = "MyLogger";

        public const int myVID = 1155;
        public const int myPID = 22304;

        public static readonly string AES_KEY = "AES_KEY_16_BYTES";
        public static readonly string AES_VECTOR = "CHANGEME";

        /// <summary>
        /// Being const, these two are compiled into each caller, so only a rebuild changes them.
        /// </summary>
        public const int waitTime = 1000;
        public const int Retries = 5;
        /// <summary>
        /// From here the sizes, markers and action codes are plain static fields, so any code can
        /// change them for the whole process.
        /// </summary>
        public static int PACKET_SIZE = 16;
        public static int MAX_BLOCK_SIZ = 1024;
        public static int MAX_PACKET_SIZE = 32768;
        public static byte DATA_LEN = 12;
        /// <summary>
        /// Each end marker is its begin marker with the two hex digits swapped, as in 0xa5 and
        /// 0x5a; the DL_ and CAN_ pairs follow the same pattern.
        /// </summary>
        public static byte ESC_BEGIN = 0xa5;
        public static byte ESC_END = 0x5a;
        public static byte DL_BEGIN = 0xa8;
        public static byte DL_END = 0x8a;

        public static byte CAN_BEGIN = 0xa6;
        public static byte CAN_END = 0x6a;


        /// <summary>
        /// Codes run from 0x00 to 0x0e, with each IN code directly followed by its OUT code, and
        /// then continue in decimal from 17.
        /// </summary>
        public static byte ACTION_CONNECT = (byte)0x00;
        public static byte ACTION_RETURN = (byte)0x01;
        public static byte ACTION_FINISH = (byte)0x02;
        public static byte ACTION_FAIL = (byte)0x03;

        public static byte ACTION_PROGRAM_IN = (byte)0x04;
        public static byte ACTION_PROGRAM_OUT = (byte)0x05;
        public static byte ACTION_INFOMATION_IN = (byte)0x06;
        public static byte ACTION_INFOMATION_OUT = (byte)0x07;

        public static byte ACTION_PARAMETER_IN = (byte)0x08; 
        public static byte ACTION_PARAMETER_OUT = (byte)0x09;
        public static byte ACTION_DEFAULT_IN = (byte)0x0a;
        public static byte ACTION_DEFAULT_OUT = (byte)0x0b;

        public static byte ACTION_COMMUNICATE_IN = (byte)0x0c;
        public static byte ACTION_COMMUNICATE_OUT = (byte)0x0d;
        public static byte ACTION_DATA_OUT = (byte)0x0e;

        public static byte ACTION_GET_CHANNEL = (byte)17;
        public static byte ACTION_SET_CHANNEL = (byte)18;
        public static byte ACTION_GET_STATUS = (byte)19;
        public static byte ACTION_GET_INFO = (byte)20;
        public static byte ACTION_SET_STATUS = (byte)21;
        public static byte ACTION_SET_BAUD = (byte)22;
        public static byte ACTION_SET_SETTING = (byte)23;
        public static byte ACTION_SET_DATE = (byte)24;
        public static byte ACTION_GET_DATE = (byte)25;

        /// <summary>
        /// Has the same value as FRAME_HEADER_START, yet is a separate member, so changing one
        /// leaves the other unchanged.
        /// </summary>
        public static byte ACTION_CONNECT_NEW = (byte)0xF5;

        /// <summary>
        /// Values run from 0 to 12, with the two fast-upgrade entries listed out of numeric order.
        /// The group below reuses 1 to 7, so MODE_HW_UART equals MODE_SERIAL and values must not be
        /// compared across groups.
        /// </summary>
        public const int MODE_USB = 0;
        public const int MODE_SERIAL =1;
        public const int MODE_ADV = 2;
        public const int MODE_DATALINK = 3;
        public const int MODE_UART_ESC = 4;
        public const int MODE_CAN = 5;
        public const int MODE_CAN_ESC = 6;
        public const int MODE_UART_PARAMETER = 7;
        public const int MODE_CAN_PARAMETER = 8;
        public const int MODE_DEBUG_PARAMETER = 9;
        public const int MODE_CAN_FAST_UPGRADE = 11;
        public const int MODE_UART_FAST_UPGRADE = 10;
        public const int MODE_CAN_DATE_ONTIME = 12;

        public const int MODE_HW_UART = 1;
        public const int MODE_HW_CAN = 2;
        public const int MODE_SF_CAN = 3;
        public const int MODE_HARWAR = 4;
        public const int MODE_SK_CAN = 5;
        public const int MODE_HW_CAN_BRUSH = 6;
        public const int MODE_HW_BLE = 7;

        /// <summary>
        /// Load sources use 0 to 4, and the save target stands apart at 10.
        /// </summary>
        public const int LOAD_EXCEL = 0;
        public const int LOAD_UART = 1;
        public const int LOAD_CAN = 2;
        public const int LOAD_TEXT = 3;
        public const int LOAD_BLE = 4;
        public const int SAVE_EXCEL = 10;

        public const int TYPE_RPM = 0;
        public const int TYPE_INPUT = 1;
        public const int TYPE_OUTPUT = 2;
        public const int TYPE_VOLT = 3;
        public const int TYPE_GS = 4;

        /// <summary>
        /// A flag byte ORs one value from each pair: 0x80 marks a response, 0x40 an error and 0x20
        /// a long packet, and the low five bits hold the device type. A long DataLink response is
        /// therefore 0x80 | 0x20 | 0x03 = 0xA3.
        /// </summary>
        public const byte FRAME_HEADER_START = 0xF5;
        public const byte FRAME_FLAG_REQUEST = 0;
        public const byte FRAME_FLAG_RESPOND = 0x80;
        public const byte FRAME_FLAG_NO_ERROR = 0;
        public const byte FRAME_FLAG_ERROR = 0x40;
        public const byte FRAME_FLAG_SHORT_PACKET = 0;
        public const byte FRAME_FLAG_LONG_PACKET = 0x20;
        public const byte FRAME_DEVICE_TYPE_NONE = 0;
        public const byte FRAME_DEVICE_TYPE_ESC_DRV = 1;
        public const byte FRAME_DEVICE_TYPE_ESC_COM = 2;
        public const byte FRAME_DEVICE_TYPE_DATALINK = 3;
        /// <summary>
        /// Each mask isolates one field of that byte: 0xA3 &amp; 0x1F = 3, the DataLink type, and
        /// 0xA3 &amp; 0x40 = 0, meaning no error.
        /// </summary>
        public const byte FRAME_MASK_REQUEST_RESPOND = 0x80;
        public const byte FRAME_MASK_ERROR_FLAG = 0x40;
        public const byte FRAME_MASK_DATA_USE_FLAG = 0x20;
        public const byte FRAME_MASK_DEVICE_TYPE = 0x1F;

        public const byte FRAME_TYPE_REQ_UPGRADE = 0;			//请求升级，擦除应用程序区，然后设备
        public const byte FRAME_TYPE_LINK = 1;			//建立连接
        public const byte FRAME_TYPE_GET_DEVICE_INFO = 2;	//获取设备信息
        public const byte FRAME_TYPE_ERASE_FLASH_AERA = 3;	//擦除固定区域
        public const byte FRAME_TYPE_ERASE_FLASH_FULL = 4;	//擦除应用程序全区域
        public const byte FRAME_TYPE_FRAME_DATA_DEF = 5;	//指定下一帧数据的长度
        public const byte FRAME_TYPE_UPGRADE_DATA = 6;		//升级数据
        public const byte FRAME_TYPE_IMAGE_CHECK = 7;	    //校验升级的应用程序
        public const byte FRAME_TYPE_BOOT_JUMP = 8;		//跳转程序
        public const byte FRAME_TYPE_SET_PROTOCOL = 9;
        public const byte FRAME_ERR_NONE = 0;				//无错误
        public const byte FRAME_ERR_CHECK = 1;				//帧校验错误
        public const byte FRAME_ERR_DATA_LOST = 2;			//数据丢失
        public const byte FRAME_ERR_PACKET_LOST = 3;		//错失某个包
        public const byte FRAME_ERR_DEVICE_MISMATHING = 4;	//设备不匹配
        public const byte FRAME_ERR_MSGTYPE_NODEFINE = 5;	//消息类型未知
        public const byte FRAME_ERR_DATA_NO_ANIAN_16 = 6;	//数据长度非4字节对齐
        public const byte FRAME_ERR_FLASH_WRITE_OVR = 7;	//烧写数据越界
        public const byte FRAME_ERR_FLASH_APP_ERROR = 8;	//应用区域错误
        public const byte FRAME_ERR_UNKNOW = 0XFF;	//未知错误
        public const byte PACKET_NUMBER_GET_INFO = 0x00;
        public const byte PACKET_NUMBER_MAX = 0x01;        //数据更新时占用的最大包数
    }
}
