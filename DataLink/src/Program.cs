/*
 * Starts the Windows Forms main window and sends caught failures to the "MyLogger" log4net logger
 * on three paths: exceptions escaping startup or the message loop, UI-thread exceptions raised
 * through Application.ThreadException, and unhandled exceptions from other threads. All three
 * format their text through one helper that stamps the local time and adds either the exception's
 * details or a fallback string.
 */
using log4net;
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;

// log4net reads its settings (the "MyLogger" log file) from the application configuration file.
[assembly: log4net.Config.XmlConfigurator(Watch = false)]

namespace DataLink
{
    static class Program
    {
        private static readonly ILog Log = LogManager.GetLogger("MyLogger");
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // These steps run before the first window exists, which SetUnhandledExceptionMode
            // requires; with CatchException, UI-thread exceptions reach the ThreadException
            // handler instead of the default error dialog.
            try
            {
                // 应用程序队列数量
                ThreadPool.SetMinThreads(16, 4);

                // 应用程序异常捕获
                //异常的处理模式
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                //UI线程异常事件
                Application.ThreadException += Application_ThreadException;
                //非UI线程异常事件
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new FrmMain());
            }
            catch (Exception ex)
            {
                if (ex!=null)
                {
                    string str = GetExceptionMsg(ex, string.Empty);
                    // 记录
                    Log.Error(str);
                }
            }
        }

        //捕获UI线程异常
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            if (e != null)
            {
                string str = GetExceptionMsg(e.Exception, e.ToString());
               // 记录
                Log.Error(str);
            }
        }

        //捕获非UI线程异常
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (e != null)
            {
                // ExceptionObject need not be an Exception; the as cast then yields null, so the
                // helper logs e.ToString() instead.
                string str = GetExceptionMsg(e.ExceptionObject as Exception, e.ToString()); 
                // 记录
                Log.Error(str);
            }
        }

        /// <summary>
        /// Builds a block framed by star lines; backStr is used only when ex is null, so callers
        /// pass their event text as the fallback.
        /// </summary>
        static string GetExceptionMsg(Exception ex, string backStr)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("****************************异常文本****************************");
            // Uses the local clock and the current culture's date format.
            sb.AppendLine("【出现时间】：" + DateTime.Now.ToString());
            if (ex != null)
            {
                sb.AppendLine("【异常类型】：" + ex.GetType().Name);
                sb.AppendLine("【异常信息】：" + ex.Message);
                sb.AppendLine("【堆栈调用】：" + ex.StackTrace);

            }
            else
            {
                sb.AppendLine("【未处理异常】：" + backStr);
            }
            sb.AppendLine("***************************************************************");
            return sb.ToString();
        }
    }
}
