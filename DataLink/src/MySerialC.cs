/*
 * Puts two stacked buttons on a fixed 180×150 white panel and turns a click on either into one of
 * the panel's own events. The panel keeps no state, so whatever load or reset does is up to the
 * subscriber.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DataLink
{
    /// <summary>
    /// Button panel of the file-only pages: load and reset. The host acts on the This_* events.
    /// </summary>
    public class MySerialC : UserControl
    {
        private Button BtnLoad;
        private Button BtnReset;

        public MySerialC()
        {
            // Both buttons are 156 pixels wide at x 13 and 42 pixels apart, so they fit inside the
            // 180 pixel panel.
            BtnLoad = new Button { Location = new Point(13, 20), Size = new Size(156, 30), Name = "BtnLoad", Text = "载入", UseVisualStyleBackColor = true };
            BtnReset = new Button { Location = new Point(13, 62), Size = new Size(156, 30), Name = "BtnReset", Text = "重置", UseVisualStyleBackColor = true };
            // Handlers receive this panel as sender, not the clicked button, and a click with no
            // subscriber does nothing.
            BtnLoad.Click += (s, e) => This_Load?.Invoke(this, new EventArgs());
            BtnReset.Click += (s, e) => This_Reset?.Invoke(this, new EventArgs());
            Controls.Add(BtnLoad);
            Controls.Add(BtnReset);
            // With scaling off, the pixel positions and sizes above stay as written.
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            Name = "MySerialC";
            Size = new Size(180, 150);
        }

        public delegate void Load_Handle(object sender, EventArgs e);
        public delegate void Reset_Handle(object sender, EventArgs e);

        [Description("当点击控件时发生，调用选中当前控件逻辑"), Category("自定义事件")]
        public event Load_Handle This_Load;
        [Description("当点击控件时发生，调用选中当前控件逻辑"), Category("自定义事件")]
        public event Reset_Handle This_Reset;
    }
}
