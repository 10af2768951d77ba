/*
 * Plain EventArgs subclasses that carry values from the code raising an event to its handlers.
 * They hold only public auto-properties, with no constructors, checks or logic. A sender fills in
 * the fields that apply and leaves the rest at their defaults: null for arrays, lists and strings,
 * zero or false for value types, and null for the nullable flags. The same names recur across
 * classes with different types, so check each class before reusing a value; for example, Baud and
 * Channel are byte in one class and int in others.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DataLink
{
    #region NANO

    /// <summary>
    /// 串口接收数据事件
    /// </summary>
    internal class ReceivedChangeEvent : EventArgs
    {
        /// <summary>
        /// The setter stores the array reference as given and makes no copy, so a handler that
        /// keeps it sees any later writes the sender makes to the same array.
        /// </summary>
        public byte[] Data { get; set; }
        /// <summary>
        /// Nothing here ties this count to Data.Length; the sender sets the two independently.
        /// </summary>
        public int RwCount { get; set; }
    }

    /// <summary>
    /// 显示实时数据事件
    /// </summary>
    internal class RealDataChangeEvent : EventArgs
    {
        public string Port { get; set; }
        public int Baud { get; set; }
        /// <summary>
        /// Nullable, so there are three states; handlers must treat null separately from false.
        /// </summary>
        public bool? IsRunning { get; set; }
        public byte[] Data { get; set; }
    }

    /// <summary>
    /// 连接状态发生改变事件
    /// </summary>
    internal class ConnectedChangeEvent : EventArgs
    {
        public string Port { get; set; }
        public int Baud { get; set; }
        /// <summary>
        /// Three-state like IsRunning in the class above: null is not the same as closed.
        /// </summary>
        public bool? IsOpen { get; set; }
        public byte[] Data { get; set; }
        public int Mode { get; set; }
        public bool IsError { get; set; }
        public string Msg { get; set; }
    }

    /// <summary>
    /// 参数改变事件
    /// </summary>
    internal class ParameterChangeEvent : EventArgs
    {
        public List<CanParameter> Lists { get; set; }
        public bool? IsSupport { get; set; }
        /// <summary>
        /// A byte here, while ChannelChangeEvent carries its channel as an int.
        /// </summary>
        public byte Channel { get; set; }
        public bool SingleBool { get; set; }
        public bool IsSuccess { get; set; }
        public byte Type { get; set; }
        public bool NeedBusy { get; set; }
        /// <summary>
        /// A single byte, unlike the int Baud carried by the connection and real-data events.
        /// </summary>
        public byte Baud { get; set; }
        public int Count { get; set; }
        public byte[] Bytes { get; set; }
        /// <summary>
        /// Unset arrays and lists stay null, so handlers must check them before indexing.
        /// </summary>
        public bool[] BoolList { get; set; }
    }

    /// <summary>
    /// can数据改变事件
    /// </summary>
    internal class CanChangeEvent : EventArgs
    {
        public bool IsSuccess { get; set; }
        public int Type { get; set; }
        public byte[] Bytes { get; set; }
        public List<byte[]> Lists { get; set; }

    }
    /// <summary>
    /// 运行状态改变事件
    /// </summary>
    internal class ModeChangeEvent : EventArgs
    {
        public int Mode { get; set; }//1 启动 2 停止
    }
    /// <summary>
    /// 信号类型改变事件
    /// </summary>
    internal class InfoChangeEvent : EventArgs
    {
        public EscInfo Info { get; set; }
        public bool IsBoot { get; set; }//是否来自主板的信号类型改变
        public int which_level { get; set; }
    }
    /// <summary>
    /// can通道改变事件
    /// </summary>
    internal class ChannelChangeEvent : EventArgs
    {
        public bool[] Channels { get; set; }
        public bool IsChecked { get; set; }
        public int Channel { get; set; }
        public bool level { get; set; }
        public int[] Channel_num { get; set; }
    }
    /// <summary>
    /// 设备连接状态改变事件
    /// </summary>
    internal class DeviceChangeEvent : EventArgs
    {
        public bool IsConnected { get; set; }
    }
    #endregion

    #region uart_nanoracer

    /// <summary>
    /// 检查下载器通讯和连接状态
    /// </summary>
    internal class UpdateMsgChangeEvent : EventArgs
    {
        public string Msg { get; set; }
        /// <summary>
        /// A System.Drawing.Color struct; if the sender never sets it, it stays at its default,
        /// Color.Empty.
        /// </summary>
        public Color color { get; set; }
    }

    /// <summary>
    /// scan按钮事件
    /// </summary>
    internal class ScanBtnEvent : EventArgs
    {
        public string text { get; set; }
        public int clear_info { get; set; }
    }

    /// <summary>
    /// 按键菜单生成文件名
    /// </summary>
    internal class filenameevent : EventArgs
    {
        public string[] filenames { get; set; }
        public int num { get; set; }
        public bool clear { get; set; }
    }

    /// <summary>
    /// 触发模式选择
    /// </summary>
    internal class modelockevent : EventArgs
    {
        public int now_mode { get; set; }
        public bool order { get; set; }
    }

    /// <summary>
    /// 快速设置按键触发模式
    /// </summary>
    class fast_buton_baulset_Event : EventArgs
    {
        /// <summary>
        /// Plain value holder; the two int fields default to 0 when a sender sets only the flag.
        /// </summary>
        public bool Is_bau_set { get; set; }
        public int t_TargetType { get; set; }
        public int C_Protocol { get; set; }
    }

    /// <summary>
    /// 发送can设置事件
    /// </summary>
    class sendcandivEvent : EventArgs
    {
        public byte[] bytes { get; set; }
        public int which_mode { get; set; }
        /// <summary>
        /// Single byte kept apart from the bytes array; the class itself never compares the two.
        /// </summary>
        public byte CompareByte { get; set; }
        /// <summary>
        /// 1车速  2转速
        /// </summary>
        public int mode { get; set; }//车速还是转速
    }

    /// <summary>
    /// 扫描动作
    /// </summary>
    internal class clearescinfoEvent : EventArgs
    {
        /// <summary>
        /// Both flags default to false when not assigned.
        /// </summary>
        public bool flag {  set;  get; }
        public bool enter_time { get; set; }

    }
    #endregion
}
