/*
 * Shows a borderless modal box with a progress bar, a message and a spinning icon while a caller's
 * Action runs in the background. The box closes itself when that Action finishes. Show builds the
 * box on the owner's UI thread and blocks in ShowDialog. The Load event starts the Action
 * asynchronously, and OnComplete closes the box once the Action has ended. While it runs, the
 * Action reports progress through the static UpdateMax and UpdateProgress methods. These reach the
 * current box through the static win field and the static myMax and myIncrease delegates, all of
 * which point at the most recently built instance. Each call marshals onto the UI thread before it
 * touches the controls.
 */
using System;
using System.Windows.Forms;
using log4net;

namespace DataLink
{
    public partial class ProgressBox : Form
    {
        /// <summary>
        /// Used only to record the message of an exception thrown by the callback.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger("MyLogger");

        /// <summary>
        /// Reads and writes the label directly, so it must run on the UI thread; Show sets it
        /// inside form.Invoke.
        /// </summary>
        public string Msg
        {
            set { this.ActionMessage.Text = value; }
            get { return this.ActionMessage.Text; }
        }

        /// <summary>
        /// Assigned only in Show, so the static update methods do nothing until the first box has
        /// been created.
        /// </summary>
        private static ProgressBox win;
        private Action _Callback;

        public ProgressBox(Action callback)
        {
            InitializeComponent();
            this._Callback = callback;
            this.Load += new EventHandler(this.ProgressBox_Loaded);

            // Rebinding these static delegates makes every static update call go to whichever
            // ProgressBox was constructed last.
            ProgressBox.myIncrease = new IncreaseHandle(Increase);
            ProgressBox.myMax = new MaxHandle(SetMax);
            timer1.Start();
        }

        #region 窗体事件

        /// <summary>
        /// 窗体加载完成的时候异步调用处理方法
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ProgressBox_Loaded(object sender, EventArgs e)
        {
            // The callback runs on a thread-pool thread, and OnComplete is called on that same
            // thread when it finishes.
            _Callback.BeginInvoke(OnComplete, null);
        }

        /// <summary>
        /// EndInvoke rethrows any exception the callback raised. That exception is logged and not
        /// passed on, so the box closes whether the work succeeded or failed.
        /// </summary>
        private void OnComplete(IAsyncResult ar)
        {
            try
            {
                _Callback.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
            }
            // This runs on the worker thread, so Close is marshalled to the UI thread; closing
            // ends ShowDialog and lets Show return.
            this.Invoke(new Action(() =>
            {
                this.Close();
            }));
        }

        #endregion

        #region UI 事件和方法 更新处理进度

        /// <summary>
        /// 增量 更新前台进度条
        /// </summary>
        /// <param name="nValue">增量</param>
        /// <param name="nInfo">进度信息</param>
        /// <returns>成功更新了前台值</returns>
        public bool Increase(int nValue, string nInfo)
        {
            // From another thread the call re-enters itself on the UI thread. The bool that call
            // returns is dropped, so off-thread callers always get false.
            if (this.InvokeRequired)
            {
                Invoke(new Dele_Increase(Increase), nValue, nInfo);
            }
            else
            {
                // Zero or negative increments leave both the bar and the message unchanged and
                // return false.
                if (nValue > 0)
                {
                    // Example: with Value 90 and Maximum 100, an increment of 5 gives 95 and
                    // returns true. An increment of 10 makes 100, which is not below 100, so the
                    // bar is clamped to Maximum and the call returns false. False therefore
                    // signals that the bar is full.
                    if (progressBar.Value + nValue < progressBar.Maximum)
                    {
                        progressBar.Value += nValue;
                        ActionMessage.Text = nInfo;
                        return true;
                    }
                    else
                    {
                        progressBar.Value = progressBar.Maximum;
                        ActionMessage.Text = nInfo;
                        return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 设置ProgressBox当前进度条的最大值
        /// </summary>
        /// <param name="max">最大值</param>
        public void SetMax(int max)
        {
            // Resetting Value before changing Maximum makes every new range start empty.
            progressBar.Value = 0;
            progressBar.Maximum = max;
        }

        #endregion

        #region 静态方法

        /// <summary>
        /// 委托方式调用ProgressBox
        /// </summary>
        /// <param name="form">调用当前方法的窗体</param>
        /// <param name="callback">准备执行的处理方法</param>
        /// <param name="msg">msg</param>
        public static void Show(Form form, Action callback, string msg = "正在准备更新...")
        {
            // Invoke runs the lambda on the owner's UI thread, and ShowDialog blocks there until
            // OnComplete closes the box. A thread calling Show therefore waits until the callback
            // has finished.
            form.Invoke(new Action(() =>
            {
                win = new ProgressBox(callback);
                win.Owner = form;
                win.ShowInTaskbar = false;
                win.StartPosition = FormStartPosition.CenterParent;
                win.Msg = msg;
                win.ShowDialog(form);
            }));
        }

        /// <summary>
        /// 初始化和修改當前進度條的最大值
        /// </summary>
        /// <param name="max">
        /// The max.
        /// </param>
        public static void UpdateMax(int max)
        {
            // Before the first Show there is no box, and the call is ignored.
            if (win != null)
            {
                if (win.InvokeRequired)
                {
                    win.Invoke(new Dele_UpdateMax(UpdateMax), max);
                }
                else
                {
                    // Already on the UI thread; win and myMax refer to the same instance because
                    // Show both constructs the box and stores it.
                    win.Invoke(myMax, max);
                }
            }
        }

        //更新處理進度方法供外部調用
        public static void UpdateProgress(int nValue, string nInfo)
        {
            if (win != null)
            {
                if (win.InvokeRequired)
                {
                    win.Invoke(new Dele_UpdateProgress(UpdateProgress),
                        nValue, nInfo);
                }
                else
                {
                    // Same routing as UpdateMax; on the UI thread, Invoke runs Increase
                    // synchronously, and its result is not returned to the caller.
                    win.Invoke(myIncrease, nValue, nInfo);
                }
            }
        }


        #endregion

        #region 代理/委托 Delegate

        private delegate void Dele_Show(Action callback, string msg = "正在准备更新...");

        /// <summary>
        /// 增量更新进度条的数据
        /// </summary>
        /// <param name="nValue">当前值</param>
        /// <param name="nInfo">提示信息</param>
        /// <returns>返回增量是否成功</returns>
        private delegate bool Dele_Increase(int nValue, string nInfo);

        private delegate void Dele_UpdateProgress(int nValue, string nInfo);

        private delegate void Dele_UpdateMax(int max);

        private static IncreaseHandle myIncrease;
        private static MaxHandle myMax;

        private delegate bool IncreaseHandle(int nValue, string vinfo);

        private delegate void MaxHandle(int max);

        #endregion



        /// <summary>
        /// The WinForms timer ticks on the UI thread every 80 ms. At 10 degrees per tick, a full
        /// turn takes 36 ticks, about 2.9 seconds.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            this.Invoke(new Action(()=> {
                PicBox.Rotation = PicBox.Rotation + 10;
            }));
        }

        /// <summary>
        /// Stops the spinner so it does not tick against a closed form.
        /// </summary>
        private void ProgressBox_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.timer1.Stop();
        }


    }
}
