/*
 * Static helpers for a WPF desktop tool: byte-array comparison, joining and swapping, string
 * reversal and character checks, stream and file conversion, and UI helpers for localized strings,
 * dialog ownership and pumping the dispatcher. The IsSerial and IsRule methods sort a device into
 * a group by fixed prefix and substring tests on its controller and hardware strings. GetIniFile
 * and GetConnStr run the same scan of the working directory's .ini files with the same
 * section-prefix rule; GetConnStr then derives the SQLite data source from the matched file's
 * name. ShowDialog relies on GetTopWindow and GetWindowFromHwnd to find the window that will own
 * the dialog.
 */
using MetroFramework;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Windows.Controls;
using System.Security.Cryptography;
using System.Windows;
using DataLink.Util;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Text.RegularExpressions;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace DataLink
{
    class Tools
    {
        static readonly log4net.ILog Log = log4net.LogManager.GetLogger("MyLogger");

        /// <summary>
        /// Returns the handle of whatever window is in the foreground, which may belong to another
        /// process; GetWindowFromHwnd handles that case.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();
        // 温度数组
        public static int[] CL_Temperature = new int[]
        {
            1556,1477,1402,1332,1266,1203,1144,1089,1036,986,939,895,853,813,775,740,706,674,643,614,587,561,536,513,491,470,449,430,412,395,378,363,348,333,320,307,295,283,272,261,251,241,232,223,214,206,198,191,184,177,
            170,164,158,152,147,142,137,132,127,123,118,114,110,107,103,100,96,93,90,87,84,81,79,76,74,71,69,67,65,63,61,59,57,55,54,52,50,49,47,46,45,43,42,41,40,39,37,36,35,34,33,32,32,31,30,29,28,27,27,26,25,25,
            24,23,23,22,22,21,20,20,19,19,18,18,18,17,17,16,16,15
        };
        /// <summary>
        /// 两字节数组按位比较
        /// </summary>
        /// <param name="b1"></param>
        /// <param name="b2"></param>
        /// <returns></returns>
        public static bool ByteEquals(byte[] b1, byte[] b2)
        {
            // Any null input gives false, even when both are null.
            if (b1 == null || b2 == null)
                return false;
            // Arrays of different lengths are never equal, so the element loop can index both
            // safely.
            if (b1.Length != b2.Length)
                return false;
            // Returns false at the first differing byte, e.g. {1,2,3} against {1,9,3} stops at
            // index 1.
            for (int i = 0; i < b1.Length; i++)
                if (b1[i] != b2[i])
                    return false;
            return true;
        }
        /// <summary>
        /// 获取数组中最大的数
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        public static double GetMax(double[] array)
        {
            // Starting from 0 means an empty array returns 0 and negative entries never lower the
            // result.
            double max = 0;
            for (int i = 0; i < array.Length; i++)
            {
                max = max > array[i] ? max : array[i];
            }
            return max;
        }
        /// <summary>
        /// 无人机 转换字节顺序（后进前出）
        /// </summary>
        /// <param name="tmp"></param>
        /// <returns></returns>
        public static byte[] ExchangeBytes(byte[] tmp)
        {
            // A two-byte value is swapped, e.g. {0x12,0x34} becomes {0x34,0x12}.
            if (tmp.Length == 2)
            {
                tmp = new byte[] { tmp[1], tmp[0] };
            }
            else
            {
                // Any other length takes only the first four bytes and swaps each pair, e.g.
                // {1,2,3,4} becomes {2,1,4,3}; fewer than four bytes throws
                // IndexOutOfRangeException.
                tmp = new byte[] { tmp[1], tmp[0], tmp[3], tmp[2] };
            }
            return tmp;
        }
        /// <summary>
        /// 蛋壳复制(byte[])
        /// </summary>
        /// <param name="bBig"></param>
        /// <param name="bSmall"></param>
        /// <returns></returns>
        public static byte[] CopyToBig(byte[] bBig, byte[] bSmall)
        {
            // Returns a new array with bBig first and bSmall after it, e.g. {1,2} and {3} give
            // {1,2,3}; neither input is changed.
            byte[] newByte = new byte[bBig.Length + bSmall.Length];
            Buffer.BlockCopy(bBig, 0, newByte, 0, bBig.Length);
            Buffer.BlockCopy(bSmall, 0, newByte, bBig.Length, bSmall.Length);
            return newByte;
        }
        /// <summary>
        /// 翻转字符串
        /// </summary>
        public static string[] Reverse(string str)
        {
            // Null or empty input is rejected with ArgumentException, not returned as an empty
            // array.
            if (string.IsNullOrEmpty(str))
            {
                throw new ArgumentException("参数不合法");
            }

            StringBuilder sb = new StringBuilder(str.Length);

            for (int i = str.Length - 1; i >= 0; i--)
            {
                sb.Append(str[i]);
            }
            // Each element holds one character of the reversed text, e.g. "abc" gives
            // {"c","b","a"}.
            string[] StrArr = new string[str.Length];
            for (int i = 0; i < sb.Length; i++)
            {
                StrArr.SetValue(sb.ToString().Substring(i, 1), i);
            }
            return StrArr;
        }
        public static string ReverseString(string str)
        {
            // Same rejection as Reverse; the result is the reversed text as one string, e.g. "abc"
            // gives "cba".
            if (string.IsNullOrEmpty(str))
            {
                throw new ArgumentException("参数不合法");
            }

            StringBuilder sb = new StringBuilder(str.Length);

            for (int i = str.Length - 1; i >= 0; i--)
            {
                sb.Append(str[i]);
            }
            string strs = "";

            for (int i = 0; i < sb.Length; i++)
            {
                strs += sb.ToString().Substring(i, 1);
            }

            return strs;
        }
        /// <summary>
        /// 判断是否匹配散热片
        /// </summary>
        /// <param name="CONTROLLER"></param>
        /// <returns></returns>
        public static bool IsSerial(string CONTROLLER, string HARDWARE)
        {
            // True for any controller containing either Platinum V3 name, or for CAR_ESC hardware
            // starting HW46, HW47 or HW48 that contains "SL", or BOAT_ESC hardware starting HW80
            // that contains "YT". A null HARDWARE only throws once a CAR_ESC or BOAT_ESC test
            // reaches it.
            return CONTROLLER.Contains("Platinum_V3") || CONTROLLER.Contains("Platinum_HV_V3") || (CONTROLLER.Equals("CAR_ESC") && HARDWARE.StartsWith("HW46") && HARDWARE.Contains("SL")) || (CONTROLLER.Equals("CAR_ESC") && HARDWARE.StartsWith("HW47") && HARDWARE.Contains("SL"))
    || (CONTROLLER.Equals("CAR_ESC") && HARDWARE.StartsWith("HW48") && HARDWARE.Contains("SL")) || (CONTROLLER.Equals("BOAT_ESC") && HARDWARE.StartsWith("HW80") && HARDWARE.Contains("YT"));
        }
        public static bool IsSerialTwo(string CONTROLLER, string HARDWARE)
        {
            // True only for CAR_ESC with hardware starting HW45 to HW48 that contains "SD"; any
            // name containing "BSD" also contains "SD", so the BSD test adds no extra matches.
            return (CONTROLLER.Equals("CAR_ESC") && HARDWARE.StartsWith("HW45") && HARDWARE.Contains("SD"))||(CONTROLLER.Equals("CAR_ESC") && HARDWARE.StartsWith("HW46") && HARDWARE.Contains("BSD")) || (CONTROLLER.Equals("CAR_ESC") && HARDWARE.StartsWith("HW46") && HARDWARE.Contains("SD")) || (CONTROLLER.Equals("CAR_ESC") && HARDWARE.StartsWith("HW47") && HARDWARE.Contains("SD"))
    || (CONTROLLER.Equals("CAR_ESC") && HARDWARE.StartsWith("HW48") && HARDWARE.Contains("SD"));
        }
        /// <summary>
        /// 传入油电不同的Contrac是不同的，规则一
        /// </summary>
        /// <param name="CONTROLLER"></param>
        /// <returns></returns>
        public static bool IsRuleOne(string CONTROLLER, string HARDWARE)
        {
            // Exact match on the four airplane controller names; HARDWARE is not read.
            return CONTROLLER.Equals("AIRPLANE") || CONTROLLER.Equals("AIRPLANE_PID") || CONTROLLER.Equals("AIRPLANE_V2")
    || CONTROLLER.Equals("AIRPLANE_PID_V2");
        }
        /// <summary>
        /// 传入油电不同的Contrac是不同的，规则二
        /// </summary>
        /// <param name="CONTROLLER"></param>
        /// <returns></returns>
        public static bool IsRuleTwo(string CONTROLLER, string HARDWARE)
        {
            // CAR_ESC only: hardware starting "MELVATO_456_V", or starting HW45 to HW48 and
            // containing "SD".
            return (CONTROLLER.Equals("CAR_ESC") && (HARDWARE.StartsWith("MELVATO_456_V") || (HARDWARE.StartsWith("HW45") && HARDWARE.Contains("SD")) || (HARDWARE.StartsWith("HW45") && HARDWARE.Contains("BSD")) || (HARDWARE.StartsWith("HW46") && HARDWARE.Contains("SD")) || (HARDWARE.StartsWith("HW47") && HARDWARE.Contains("SD")) || (HARDWARE.StartsWith("HW48") && HARDWARE.Contains("SD"))));
        }
        /// <summary>
        /// 传入油电不同的Contrac是不同的，规则二,高压
        /// </summary>
        /// <param name="CONTROLLER"></param>
        /// <returns></returns>
        public static bool IsRuleThree(string CONTROLLER, string HARDWARE)
        {
            // Matches either V4 controller by substring, or CAR_ESC hardware starting HW489, which
            // is the whole of IsRuleFour, so every IsRuleFour match is also an IsRuleThree match.
            return CONTROLLER.Contains("Platinum_HV_V4") || CONTROLLER.Contains("Platinum_V4") ||
    (CONTROLLER.Equals("CAR_ESC") && HARDWARE.StartsWith("HW489"));
        }

        /// <summary>
        /// 传入油电不同的Contrac是不同的，规则四,HW489小车无刷
        /// </summary>
        /// <param name="CONTROLLER"></param>
        /// <returns></returns>
        public static bool IsRuleFour(string CONTROLLER, string HARDWARE)
        {
            return CONTROLLER.Equals("CAR_ESC") && HARDWARE.StartsWith("HW489");
        }
        /// <summary>
        /// 获取数据库源
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public static string GetConnStr(string controller)
        {
            string strConn = "data source=";
            // Only files directly in the current working directory are scanned; the first .ini
            // file, in GetFiles order, with a section name starting with controller wins.
            DirectoryInfo directionInfo = new DirectoryInfo(Environment.CurrentDirectory);
            FileInfo[] file = directionInfo.GetFiles();
            foreach (FileInfo fileInfo in file)
            {
                if (fileInfo.Extension == ".ini")
                {
                    string fileName = fileInfo.Name;
                    fileName.Replace("?", " ");
                    IniFile iniFile = new IniFile(fileName);
                    System.Collections.Specialized.StringCollection section = new System.Collections.Specialized.StringCollection();
                    iniFile.ReadSections(section);
                    foreach (string ste in section)
                    {
                        // StartsWith is a prefix test, so a shorter controller such as "CAR" also
                        // matches a "CAR_ESC" section, and an empty controller matches any
                        // section.
                        if (ste.StartsWith(controller))
                        {
                            int num = fileName.LastIndexOf(".");
                            // Drops the 15 characters before the last dot and appends
                            // "settings.db3": "AIRCRAFT_ESC_version_control.ini" has its dot at
                            // 28, 28-15=13, giving "AIRCRAFT_ESC_settings.db3". A name with fewer
                            // than 15 characters before the dot throws
                            // ArgumentOutOfRangeException.
                            string filter = fileName.Substring(0, num - 15) + "settings.db3";
                            return strConn + filter;
                        }
                    }
                }
            }
            // When no .ini section matches, the result is the same data source the worked example
            // above produces.
            return strConn + "AIRCRAFT_ESC_settings.db3";
        }
        public static string GetIniFile(string controller)
        {
            DirectoryInfo directionInfo = new DirectoryInfo(Environment.CurrentDirectory);
            FileInfo[] file = directionInfo.GetFiles();
            foreach (FileInfo fileInfo in file)
            {
                if (fileInfo.Extension == ".ini")
                {
                    string fileName = fileInfo.Name;
                    fileName.Replace("?", " ");
                    IniFile iniFile = new IniFile(fileName);
                    System.Collections.Specialized.StringCollection section = new System.Collections.Specialized.StringCollection();
                    iniFile.ReadSections(section);
                    foreach (string ste in section)
                    {
                        if (ste.StartsWith(controller))
                        {
                            // Returns just the file name, not a full path, of the first matching
                            // file.
                            return fileName;
                        }
                    }
                }
            }
            return "AIRCRAFT_ESC_version_control.ini";
        }

        //字符校验

        /// <summary>
        /// 判断字符中是否存在数字和26个英文字母和一些特殊符号（仅支持半角）
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool IsHaveIllegalChar(string s)
        {
            // Despite the name, returns true when every character is allowed and false at the
            // first one that is not; lowering case first lets uppercase letters pass the a-to-{
            // range.
            char[] strchar = s.ToLower().ToCharArray();

            foreach (char item in strchar)
            {
                if (item >= 'a' && item <= '{' || item >= '0' && item <= '9'
                 || item == '-' || item == '.' || item == '@' || item == '_' || item == '\0'
                 || Char.IsWhiteSpace(item))
                { }
                else
                    return false;
            }
            return true;
        }
        /// <summary>
        /// 判断是否为数字
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool IsNumber(string s)
        {
            // The * quantifier lets the empty string match, so "" gives true; "-1" and "1.5" give
            // false, and null throws ArgumentNullException.
            string pattern = @"^[0-9]*$";
            Regex reg = new Regex(pattern);
            return reg.IsMatch(s);
        }

        /// <summary>
        /// stream-->byte[]
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static byte[] StreamToBytes(Stream stream)
        {
            // The buffer is sized to the whole stream, so the stream must support Length and Seek.
            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, bytes.Length);

            // 设置当前流的位置为流的开始
            stream.Seek(0, SeekOrigin.Begin);
            return bytes;
        }
        /// <summary>
        /// byte[]-->bytes
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static Stream BytesToStream(byte[] bytes)
        {
            // The MemoryStream wraps the given array and starts at position 0.
            Stream stream = new MemoryStream(bytes);
            return stream;
        }
        /// <summary>
        /// stream-->File
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="fileName"></param>
        public static void StreamToFile(Stream stream, string fileName)
        {
            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, bytes.Length);
            // 设置当前流的位置为流的开始
            stream.Seek(0, SeekOrigin.Begin);
            // FileMode.Create replaces an existing file with the same name.
            FileStream fs = new FileStream(fileName, FileMode.Create);
            BinaryWriter bw = new BinaryWriter(fs);
            bw.Write(bytes);
            bw.Close();
            fs.Close();
        }
        /// <summary>
        /// File-->stream
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static Stream FileToStream(string fileName)
        {
            // 打开文件
            FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            // 读取文件的 byte[]
            byte[] bytes = new byte[fileStream.Length];
            // The whole file is read into memory and closed, so the returned stream holds no file
            // handle.
            fileStream.Read(bytes, 0, bytes.Length);
            fileStream.Close();
            // 把 byte[] 转换成 Stream
            Stream stream = new MemoryStream(bytes);
            return stream;
        }


        /// <summary>
        /// 防止WPF程序假死
        /// </summary>
        public static void DoEvent()
        {
            // 强制当前调度程序处理排队的 UI Fra- mework 操作。 [摘自Microsoft MSDN文档]
            System.Windows.Threading.DispatcherFrame frame = new System.Windows.Threading.DispatcherFrame();
            // Queues ExitFrame at Background priority, below input and rendering, so it runs only
            // after the pending higher-priority work has been handled.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Windows.Threading.DispatcherOperationCallback(ExitFrame), frame);
            // Runs a nested message loop on the current thread until ExitFrame clears Continue,
            // then returns to the caller.
            System.Windows.Threading.Dispatcher.PushFrame(frame);
        }
        public static object ExitFrame(object f)
        {
            ((System.Windows.Threading.DispatcherFrame)f).Continue = false;
            // Clearing Continue makes the PushFrame in DoEvent return.
            return null;
        }


        //多语言

        /// <summary>
        /// 根据指定的键关键词获取多语言字符串
        /// </summary>
        /// <param name="key">关键字</param>
        /// <returns></returns>
        public static string GetString(string key)
        {
            string tmp = key;
            try
            {
                // A missing key throws and is caught here, so the caller gets the key itself back,
                // e.g. GetString("Save") returns "Save" when no resource of that name exists.
                tmp = System.Windows.Application.Current.FindResource(key).ToString();
            }
            catch (Exception ex) { Log.Error(ex.Message); }
            return tmp;
        }
        ///<summary>
        ///根据窗口句炳取Window
        ///</summary>
        ///<param name="hwnd">Window句柄</param>
        ///<returns></returns>
        public static Window GetWindowFromHwnd(IntPtr hwnd)
        {
            // FromHwnd returns null for a handle that has no WPF HwndSource in this process, such
            // as a window of another program.
            HwndSource wnd = HwndSource.FromHwnd(hwnd);

            if (wnd == null)
            {
                // In that case the application's main window is used instead.
                return System.Windows.Application.Current.MainWindow;
            }
            // The cast throws InvalidCastException if the root visual is not a Window.
            return (Window)wnd.RootVisual;
        }

        /// <summary>
        /// 获取包含当前活动窗口的顶级窗口
        /// </summary>
        /// <returns></returns>
        public static Window GetTopWindow()
        {
            IntPtr topWindow = GetForegroundWindow();

            return GetWindowFromHwnd(topWindow);
        }
        /// <summary>
        /// 根据指定打窗口 设置开启父子窗口
        /// </summary>
        /// <param name="win"></param>
        public static void ShowDialog(Window win)
        {
            // The foreground window, or the main window if the foreground belongs to something
            // else, becomes the owner.
            Window pwin = GetTopWindow();
            win.Owner = pwin;
            // An owned dialog is kept off the taskbar so only the owner shows there.
            win.ShowInTaskbar = false;
            // Blocks until the dialog closes.
            win.ShowDialog();
        }

        //特殊字符处理

        public static string DelQuota(string str)
        {
            string result = str;
            // Each listed mark is removed wherever it appears, e.g. "a(b)c!" becomes "abc".
            string[] strQuota = { "~", "!", "@", "#", "$", "%", "^", "&", "*", "(", ")", "`", ";", "'", ",", "/", ":", "/,", "<", ">", "?" };
            for (int i = 0; i < strQuota.Length; i++)
            {
                // Replace alone would give the same result; IndexOf only skips it when the mark is
                // absent.
                if (result.IndexOf(strQuota[i]) > -1)
                    result = result.Replace(strQuota[i], "");
            }
            return result;
        }
    }
}
