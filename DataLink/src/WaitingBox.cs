/*
 * Shows a borderless box that fades in, shows elapsed seconds and spins an icon while a
 * BackgroundWorker runs. It closes with OK when the worker completes, or with Abort after max
 * seconds, in which case it also asks the worker to cancel. Three timers share the work: timer1
 * adds TimeSpan milliseconds per tick and checks the limit, timer2 rotates the icon, and _Timer
 * steps Opacity in tenths. The box subscribes to the worker's completion in its constructor, so it
 * must be built before the worker can finish.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DataLink
{
    public partial class WaitingBox : Form
    {
        /// <summary>
        /// 设定消息窗口处理的时间长度（指定该窗口过几秒后自动关闭）
        /// </summary>
        public int TimeSpan { set; get; }
        /// <summary>
        /// 窗口淡出淡出的效果
        /// </summary>
        public bool FormEffectEnable { get; set; }

        /// <summary>
        /// Held in milliseconds: the max argument is given in seconds and multiplied by 1000.
        /// </summary>
        int _MaxWaitTime;// 最长时间，如果软件超出这个时间，就自动关闭该窗口
        /// <summary>
        /// Milliseconds elapsed, increased by TimeSpan on each timer1 tick.
        /// </summary>
        int _WaitTime;
        Timer _Timer;//淡入淡出

        BackgroundWorker _worker;

        public string Message { get; private set; }
        DialogResult Result { get; set; }


        public WaitingBox(BackgroundWorker worker, int max) : this(worker, max, null)
        {
        }

        public WaitingBox(BackgroundWorker worker, int max,string filename)
        {
            InitializeComponent();

            _worker = worker;
            _worker.RunWorkerCompleted += Worker_RunWorkerCompleted;

            _MaxWaitTime = max * 1000;

            // Field initializers run before the constructor body, so this is 500/10 = 50 ms per
            // opacity step.
            _Timer = new Timer()
            {
                Interval = _EffectTime / _EffectCount,
            };
            _Timer.Tick += _Timer_Tick;

            // Starts fully transparent; the Shown handler then either fades the box in or shows it
            // at once.
            this.Opacity = 0;//初始不透明度
            this.FormEffectEnable = true;
            this.TimeSpan = 500;
            if ((filename != null) && (!filename.Equals("")))
            {
                Message = filename;
            }
            else
            {
                Message = string.Empty;
            }
            // The interval is copied once. Changing TimeSpan later alters the amount added per
            // tick but not how often timer1 ticks.
            this.timer1.Interval = this.TimeSpan;
            this.timer1.Start();
            this.timer2.Start();
        }

        private bool _IsShown = true;
        private readonly int _EffectCount = 10;//不透明度变换的次数
        private readonly int _EffectTime = 500;//不透明度变换的总共时间

        public void CancelWorker()
        {
            this._worker.CancelAsync();
        }

        public void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // All three timers are disabled before closing so none can tick during close. Result
            // keeps the outcome for the fade-out branch to reapply.
            this.timer1.Enabled = false;
            this.timer2.Enabled = false;
            this._Timer.Enabled = false;
            this.DialogResult = DialogResult.OK;
            this.Result = this.DialogResult;
            this.Close();
        }

        private void Timer1_Tick(object sender, EventArgs e)
        {
            // Example: with max 10 the limit is 10000 ms, and each tick adds 500. The label shows
            // whole seconds. The comparison is strict, so the 21st tick, at 10500 ms, is the first
            // to abort.
            this._WaitTime += this.TimeSpan;
            this.labTimer.Text = string.Format("{0}秒", this._WaitTime / 1000);
            if (this._WaitTime > this._MaxWaitTime)
            {
                this._worker.CancelAsync();
                this.Message = string.Format("处理数据超时{0}秒，结束当前操作！", this._MaxWaitTime / 1000);
                this.DialogResult = DialogResult.Abort;
                this.Result = this.DialogResult;
                this.Close();
            }
        }

        private void WaitingBox_Shown(object sender, EventArgs e)
        {
            if (this.FormEffectEnable)
            {
                this._Timer.Start();
            }
            else
            {
                this.Opacity = 1;
            }
        }

        private void WaitingBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.FormEffectEnable)
            {
                this._Timer.Start();
            }
        }

        private void _Timer_Tick(object sender, EventArgs e)
        {
            // While fading in, each tick adds 0.1, so full opacity takes 10 ticks, about 500 ms.
            // Reaching 1 stops the timer and switches to fade-out for its next start.
            if (_IsShown)
            {
                if (this.Opacity >= 1)
                {
                    _Timer.Stop();
                    _IsShown = false;
                }
                else
                {
                    this.Opacity += 1.0 / _EffectCount;
                }
            }
            else
            {
                // Fade-out mirrors fade-in. At zero opacity it stops, resets the flag and closes
                // with the stored Result.
                if (this.Opacity <= 0)
                {
                    _Timer.Stop();
                    _IsShown = true;
                    this.DialogResult = Result;
                    this.Close();
                }
                this.Opacity -= 1.0 / _EffectCount;
            }
        }

        private delegate void Dele_RotateFormCenter(PictureBox pb, float angle);



        /// <summary>
        /// Draws pb.Image rotated by angle about the box centre. It translates to the centre,
        /// rotates, then translates back before drawing. Example: a 130×130 image in a 130×130 box
        /// has its top-left corner at 65-65 = 0. The drawing goes straight to CreateGraphics, so
        /// the next repaint of the box replaces it.
        /// </summary>
        private void RotateFormCenter(PictureBox pb, float angle)
        {
            Graphics g = pb.CreateGraphics();
            g.Clear(pb.BackColor);//用画布的底色清除
            Bitmap SaveBitmap = new Bitmap(pb.Image);
            Rectangle rect = new Rectangle(0, 0, pb.Width, pb.Height);
            //旋转中心 ,在中心
            PointF RotationPoint = new PointF(rect.Width / 2, rect.Height / 2);

            float topLeft_x = 0;
            float topLeft_y = 0;

            topLeft_x = RotationPoint.X - SaveBitmap.Width / 2;
            topLeft_y = RotationPoint.Y - SaveBitmap.Height / 2;

            System.Drawing.RectangleF efg = new System.Drawing.RectangleF(topLeft_x, topLeft_y,
                SaveBitmap.Width, SaveBitmap.Height);
            //原始图像区域的中心点
            PointF RoBitmapCenter = new PointF(efg.X + efg.Width / 2.0f,
                                             efg.Y + efg.Height / 2.0f);
            g.TranslateTransform(RoBitmapCenter.X, RoBitmapCenter.Y);
            g.RotateTransform(angle);
            g.TranslateTransform(-RoBitmapCenter.X, -RoBitmapCenter.Y);
            g.DrawImage(SaveBitmap, efg);
        }

        /// <summary>
        /// Stops all three timers so none fires after the form is gone.
        /// </summary>
        private void WaitingBox_FormClosed(object sender, FormClosedEventArgs e)
        {
            this._Timer.Stop();
            this.timer1.Stop();
            this.timer2.Stop();
        }

        /// <summary>
        /// Turns the icon 10 degrees every 80 ms, the same pace as the progress box spinner.
        /// </summary>
        private void Timer2_Tick(object sender, EventArgs e)
        {
            this.Invoke(new Action(()=> {
                PicBox.Rotation = PicBox.Rotation +10;
            }));
        }
    }
}
