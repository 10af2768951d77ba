/*
 * A custom message box for WinForms. It lays out a read-only text area, an optional system icon
 * and up to three buttons, and sizes the window to fit the text. The static Show overloads open it
 * modally and return the shared result once it closes. The Show2 overloads open it without
 * blocking, and the overload that takes a time closes it after that delay. All overloads share the
 * static result, owner form, current box and timer, so each new box replaces the state left by the
 * one before it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace DataLink {

    public class MsgBox2 : Form {
        /// <summary>
        /// Shared by every box. The constructor resets it and BtnButton_Click fills it in, so the
        /// value returned by Show belongs to the most recently built box.
        /// </summary>
        private static DialogResultNew result;
        /// <summary>
        /// The owner of the latest box. It is disabled while the box is up and re-enabled by a
        /// button click, a timer tick or FormClosed.
        /// </summary>
        private static Form form;
        /// <summary>
        /// The latest box shown, kept so that Timer_Tick can close it.
        /// </summary>
        private static MsgBox2 box;
        /// <summary>
        /// The timer behind the timed Show2 overload. Every other entry point and a button click
        /// stop it and clear it, so a pending close cannot reach a newer box.
        /// </summary>
        private static Timer timer;

        #region ControlsDefinitions
        private Panel pnlButtons;
        private CheckBox chkDoNotDisplayAgain;
        private TextBox txtText;
        private PictureBox picIcon;
        private Panel pnlIcon;
        private Panel pnlMain;
        #endregion

        /// <summary>
        /// The owner must be a non-null Form: it is cast and disabled here, and re-enabled when
        /// the box closes.
        /// </summary>
        private MsgBox2(IWin32Window owner,
            string text = "", string caption = "",
            MessageBoxButtons buttons = MessageBoxButtons.OK,
            MessageBoxIcon icon = MessageBoxIcon.None,
            bool displayDoNotDisplayMessageAgain = true,
            Font messageFont = null, Color? messageForeColor = null) {
            InitializeComponent();
            
            ShowInTaskbar = false;
            // Cancel is the default, so a box closed without a button click reports Cancel.
            result = new DialogResultNew() {
                Result = DialogResult.Cancel,
                DoNotDisplayMessageAgain = false
            };
            // Runs before the text is set, so the height limits are already in place when
            // TxtText_TextChanged measures the text.
            SetWindowDefaults();
            Text = caption;
            txtText.Font = messageFont ?? SystemFonts.DialogFont;
            txtText.ForeColor = messageForeColor ?? SystemColors.WindowText;
            // Assigning Text raises TxtText_TextChanged, which resizes the form. SetButtons must
            // come after it because it places the buttons from the resulting Width.
            txtText.Text = text;
            chkDoNotDisplayAgain.Visible = false;
            SetIcons(icon);
            SetButtons(buttons);
            StartPosition = FormStartPosition.CenterScreen;
            form = (Form)owner;
            // The owner is disabled even for the non-modal Show2 path, so the user cannot use it
            // while the box is open.
            form.Enabled = false;
            // A box closed from its title bar (or Alt+F4) clicks no button; its owner is released
            // all the same.
            FormClosed += (sender, e) => ((Form)owner).Enabled = true;
        }

        #region SetupWindowMembers
        private void SetWindowDefaults() {
            // Keeps the form's width limit and caps its height at the primary screen's height.
            MaximumSize = new Size(MaximumSize.Width, Screen.PrimaryScreen.Bounds.Height);
            // Leaves 300 px of the form height for the buttons, icon and borders. For example, on
            // a 1080 px screen the text area may grow to 780 px.
            txtText.MaximumSize = new Size(txtText.MaximumSize.Width, MaximumSize.Height - 300);
        }

        /// <summary>
        /// Sets both the picture and the title-bar icon from the requested icon. A value with no
        /// branch hides the icon panel, and the docked text panel then takes its width.
        /// </summary>
        private void SetIcons(MessageBoxIcon icon) {
            if (icon == MessageBoxIcon.Asterisk) {
                picIcon.Image = SystemIcons.Asterisk.ToBitmap();
                Icon = SystemIcons.Asterisk;
            }else if (icon == MessageBoxIcon.Hand) {
                picIcon.Image = SystemIcons.Error.ToBitmap();
                Icon = SystemIcons.Error;
            }else if (icon == MessageBoxIcon.Exclamation) {
                picIcon.Image = SystemIcons.Exclamation.ToBitmap();
                Icon = SystemIcons.Exclamation;
            }else if (icon == MessageBoxIcon.Hand) {
                picIcon.Image = SystemIcons.Hand.ToBitmap();
                Icon = SystemIcons.Hand;
            }else if (icon == MessageBoxIcon.Asterisk) {
                picIcon.Image = SystemIcons.Information.ToBitmap();
                Icon = SystemIcons.Information;
            }else if (icon == MessageBoxIcon.Question) {
                picIcon.Image = SystemIcons.Question.ToBitmap();
                Icon = SystemIcons.Question;
            }else if (icon == MessageBoxIcon.Hand) {
                picIcon.Image = SystemIcons.Error.ToBitmap();
                Icon = SystemIcons.Error;
            }else if (icon == MessageBoxIcon.Exclamation) {
                picIcon.Image = SystemIcons.Warning.ToBitmap();
                Icon = SystemIcons.Warning;
            }else pnlIcon.Hide();
        }

        private void SetButtons(MessageBoxButtons buttons) {
            // Three-button sets need room for three 86 px buttons with 10 px gaps, so the form is
            // widened to 349 px when it is narrower.
            if ((buttons == MessageBoxButtons.AbortRetryIgnore ||
                buttons == MessageBoxButtons.YesNoCancel) && Width < 349)
                Width = 349;

            // Buttons are placed from right to left. With Width 349, the three buttons land at X =
            // 235, 139 and 43. With Width 278, the first two land at X = 164 and 68.
            Point location = new Point(Width - 114, 13);
            Size size = new Size(86, 24);
            List<Button> buttonList = new List<Button>();
            for (int i = 0; i < 3; i++) {
                Button button = new Button() {
                    Size = size,
                    Anchor = AnchorStyles.Bottom | AnchorStyles.Right,
                    Location = location,
                };
                // Each step moves the next slot one button width plus a 10 px gap to the left,
                // which is 96 px.
                location.X -= 10 + button.Width;
                button.Click += new EventHandler(BtnButton_Click);
                button.TabIndex = i;
                // All three buttons are created hidden, and only the slots used by the chosen set
                // are shown.
                button.Visible = false;
                pnlButtons.Controls.Add(button);
                buttonList.Add(button);
            }

            // Index 0 is the rightmost slot and takes TabIndex 0. The caption strings set here are
            // exactly what BtnButton_Click compares, so a caption changed in one place must be
            // changed in the other.
            if (buttons == MessageBoxButtons.OK) {
                buttonList[0].Text = "确定";
                buttonList[0].Visible = true;
            }else if (buttons == MessageBoxButtons.OKCancel) {
                buttonList[0].Text = "取消";
                buttonList[0].Visible = true;
                buttonList[1].Text = "确定";
                buttonList[1].Visible = true;
            }else if (buttons == MessageBoxButtons.YesNo) {
                buttonList[0].Text = "否";
                buttonList[0].Visible = true;
                buttonList[1].Text = "是";
                buttonList[1].Visible = true;
            }else if (buttons == MessageBoxButtons.RetryCancel) {
                buttonList[0].Text = "取消";
                buttonList[0].Visible = true;
                buttonList[0].Focus();
                buttonList[1].Text = "重试";
                buttonList[1].Visible = true;
            }else if (buttons == MessageBoxButtons.AbortRetryIgnore) {
                buttonList[0].Text = "忽略";
                buttonList[0].Visible = true;
                buttonList[1].Text = "重试";
                buttonList[1].Visible = true;
                buttonList[2].Text = "中止";
                buttonList[2].Visible = true;
            }else if (buttons == MessageBoxButtons.YesNoCancel) {
                buttonList[0].Text = "取消";
                buttonList[0].Visible = true;
                buttonList[1].Text = "否";
                buttonList[1].Visible = true;
                buttonList[2].Text = "是";
                buttonList[2].Visible = true;
            }
        }
        #endregion

        private void BtnButton_Click(object sender, EventArgs e) {
            // The result is worked out from the clicked button's caption alone. A caption that
            // matches none of the strings leaves the result at Cancel.
            Button button = sender as Button;
            if (button.Text == "确定") result.Result = DialogResult.OK;
            if (button.Text == "是") result.Result = DialogResult.Yes;
            if (button.Text == "否") result.Result = DialogResult.No;
            if (button.Text == "取消") result.Result = DialogResult.Cancel;
            if (button.Text == "重试") result.Result = DialogResult.Retry;
            if (button.Text == "中止") result.Result = DialogResult.Abort;
            if (button.Text == "忽略") result.Result = DialogResult.Ignore;

            // Re-enables the owner and cancels any pending timed close before the box shuts.
            if (form != null) {
                form.Enabled = true;
            }
            if (timer != null) {
                timer.Enabled = false;
                timer = null;
            }
            // The checkbox state is read as the box closes and stored with the result.
            result.DoNotDisplayMessageAgain = chkDoNotDisplayAgain.Checked;
            Close();
        }

        #region ShowMethods
        /// <summary>
        /// Opens the box without blocking and returns at once, so the caller never receives the
        /// result.
        /// </summary>
        public static void Show2(IWin32Window owner, string text) {
            if (timer != null) {
                timer.Enabled = false;
                timer = null;
            }
            box = new MsgBox2(owner, text);
            box.Show(owner);
        }
        public static void Show2(IWin32Window owner, string text, string caption) {
            if (timer != null) {
                timer.Enabled = false;
                timer = null;
            }
            box = new MsgBox2(owner, text, caption);
            box.Show(owner);
        }


        /// <summary>
        /// The time is the Timer Interval in milliseconds. A value below 1 makes the Interval
        /// setter throw before any box is built.
        /// </summary>
        public static void Show2(IWin32Window owner, string text, string caption, int time) {
            // A timer left running here would tick on and close the boxes shown after this one.
            if (timer != null) {
                timer.Enabled = false;
            }
            // The new timer replaces the old one in the static field, so Timer_Tick acts only
            // through this timer and the box created next.
            timer = new Timer() {
                Interval = time
            };
            timer.Tick += Timer_Tick;
            timer.Enabled = true;
            timer.Start();
            box = new MsgBox2(owner, text, caption);
            box.Show(owner);
        }

        /// <summary>
        /// Works as a one-shot: the timer is stopped and cleared on its first tick, then the
        /// current box is closed if it is still open.
        /// </summary>
        private static void Timer_Tick(object sender, EventArgs e) {
            if (timer != null) {
                timer.Enabled = false;
                timer.Stop();
                timer = null;
            }
            // The box may already be gone, closed by a button or disposed, in which case the tick
            // does nothing more.
            if (box != null && !box.IsDisposed && box.Visible == true) {
                if (form!=null) {
                    form.Enabled = true;
                }
                box.Close();
            }
        }

        public static void Show2(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) {
            if (timer != null) {
                timer.Enabled = false;
                timer = null;
            }
            box = new MsgBox2(owner, text, caption, buttons);
            box.Show(owner);
        }
        public static void Show2(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) {
            if (timer != null) {
                timer.Enabled = false;
                timer = null;
            }
            box = new MsgBox2(owner, text, caption, buttons, icon);
            box.Show(owner);
        }
        public static void Show2(IWin32Window owner, string text, string caption, MessageBoxButtons buttons,
            MessageBoxIcon icon, bool displayDoNotDisplayMessageAgain = true) {
            if (timer != null) {
                timer.Enabled = false;
                timer = null;
            }
            box = new MsgBox2(owner, text, caption, buttons, icon, displayDoNotDisplayMessageAgain);
            box.Show(owner);
        }
        public static void Show2(IWin32Window owner, string text, string caption, MessageBoxButtons buttons,
            MessageBoxIcon icon, bool displayDoNotDisplayMessageAgain = true, Font messageFont = null) {
            if (timer != null) {
                timer.Enabled = false;
                timer = null;
            }
            box = new MsgBox2(owner, text, caption, buttons, icon, displayDoNotDisplayMessageAgain, messageFont);
            box.Show(owner);
        }
        public static void Show2(IWin32Window owner, string text, string caption, MessageBoxButtons buttons,
            MessageBoxIcon icon, bool displayDoNotDisplayMessageAgain = true, Font messageFont = null, Color? messageForeColor = null) {
            if (timer != null) {
                timer.Enabled = false;
                timer = null;
            }
            box = new MsgBox2(owner, text, caption, buttons, icon, displayDoNotDisplayMessageAgain, messageFont, messageForeColor);
            box.Show(owner);
        }

        /// <summary>
        /// ShowDialog blocks until the box closes, so the returned value holds the clicked button's
        /// result, or Cancel if the box was closed another way.
        /// </summary>
        public static DialogResultNew Show(IWin32Window owner, string text) {
            if (timer != null) {
                timer.Enabled = false;
                timer = null;
            }
            box = new MsgBox2(owner, text);
            box.ShowDialog(owner);
            return result;
        }
        public static DialogResultNew Show(IWin32Window owner, string text, string caption) {
            if (timer != null) {
                timer.Enabled = false;
                timer = null;
            }
            box = new MsgBox2(owner, text, caption);
            box.ShowDialog(owner);
            return result;
        }
        public static DialogResultNew Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) {
            if (timer != null) {
                timer.Enabled = false;
                timer = null;
            }
            box = new MsgBox2(owner, text, caption, buttons);
            box.ShowDialog(owner);
            return result;
        }
        public static DialogResultNew Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) {
            if (timer != null) {
                timer.Enabled = false;
                timer = null;
            }
            box = new MsgBox2(owner, text, caption, buttons, icon);
            box.ShowDialog(owner);
            return result;
        }
        public static DialogResultNew Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons,
            MessageBoxIcon icon, bool displayDoNotDisplayMessageAgain = true) {
            if (timer != null) {
                timer.Enabled = false;
                timer = null;
            }
            box = new MsgBox2(owner, text, caption, buttons, icon, displayDoNotDisplayMessageAgain);
            box.ShowDialog(owner);
            return result;
        }
        public static DialogResultNew Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons,
            MessageBoxIcon icon, bool displayDoNotDisplayMessageAgain = true, Font messageFont = null) {
            if (timer != null) {
                timer.Enabled = false;
                timer = null;
            }
            box = new MsgBox2(owner, text, caption, buttons, icon, displayDoNotDisplayMessageAgain, messageFont);
            box.ShowDialog(owner);
            return result;
        }
        public static DialogResultNew Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons,
            MessageBoxIcon icon, bool displayDoNotDisplayMessageAgain = true, Font messageFont = null, Color? messageForeColor = null) {
            if (timer != null) {
                timer.Enabled = false;
                timer = null;
            }
            box = new MsgBox2(owner, text, caption, buttons, icon, displayDoNotDisplayMessageAgain, messageFont, messageForeColor);
            box.ShowDialog(owner);
            return result;
        }
        #endregion

        /// <summary>
        /// Resizes the text box and then the form to fit the text, within both controls'
        /// MaximumSize limits.
        /// </summary>
        private void TxtText_TextChanged(object sender, EventArgs e) {
            // The border thickness of the text box, which is its outer width minus its client
            // width.
            int hPadding = txtText.Width - txtText.ClientSize.Width;
            // The horizontal space the form uses outside the text box. With the designer limits
            // this is 497 - 403 = 94 px.
            int wPadding = MaximumSize.Width - txtText.MaximumSize.Width;

            // MeasureText returns the size of the text on one line per explicit line break.
            Size size = TextRenderer.MeasureText(txtText.Text, txtText.Font);
            txtText.Width = size.Width + hPadding;
            // The form keeps the same 94 px around the text. The MaximumSize of both controls caps
            // these widths, so long lines wrap.
            Width = txtText.Width + wPadding;

            int hHeight = txtText.Height - txtText.ClientSize.Height;
            // The vertical space the form uses outside the text box, 175 - 20 = 155 px with the
            // designer minimums.
            int wHeight = MinimumSize.Height - txtText.MinimumSize.Height;
            // Counts lines after wrapping at the new width. The last character index gives the
            // last line, and adding 1 turns it into a count.
            int countLines = txtText.GetLineFromCharIndex(txtText.TextLength) + 1;
            // For example, 3 lines with a 13 px font and no border give a text height of 39 px and
            // a form height of 194 px.
            txtText.Height = txtText.Font.Height * countLines + hHeight;
            Height = txtText.Height + wHeight;
            // The height stops at MaximumSize, and at that point the text can only be reached by
            // scrolling, so a vertical scrollbar is added.
            if (txtText.Height == txtText.MaximumSize.Height)
                txtText.ScrollBars = ScrollBars.Vertical;
        }


        #region IDesignerCode
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            // Disposes the designer's component container when called from Dispose(true), then
            // lets Form release the controls and the handle.
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            pnlButtons = new Panel();
            chkDoNotDisplayAgain = new CheckBox();
            txtText = new TextBox();
            picIcon = new PictureBox();
            pnlIcon = new Panel();
            pnlMain = new Panel();
            ((ISupportInitialize)picIcon).BeginInit();
            pnlIcon.SuspendLayout();
            pnlMain.SuspendLayout();
            SuspendLayout();
            // 
            // pnlButtons
            // 
            pnlButtons.BackColor = SystemColors.Control;
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Location = new Point(0, 89);
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Size = new Size(262, 48);
            pnlButtons.TabIndex = 2;
            // 
            // chkDoNotDisplayAgain
            // 
            chkDoNotDisplayAgain.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            chkDoNotDisplayAgain.AutoSize = true;
            chkDoNotDisplayAgain.Location = new Point(9, 69);
            chkDoNotDisplayAgain.Name = "chkDoNotDisplayAgain";
            chkDoNotDisplayAgain.Size = new Size(186, 17);
            chkDoNotDisplayAgain.TabIndex = 3;
            chkDoNotDisplayAgain.Text = "Do not display this message again";
            chkDoNotDisplayAgain.UseVisualStyleBackColor = true;
            chkDoNotDisplayAgain.Visible = false;
            // 
            // txtText
            // 
            txtText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtText.BackColor = Color.White;
            txtText.BorderStyle = BorderStyle.None;
            txtText.Location = new Point(9, 24);
            txtText.MaximumSize = new Size(403, 645);
            txtText.MaxLength = 999999999;
            txtText.MinimumSize = new Size(100, 20);
            txtText.Multiline = true;
            txtText.Name = "txtText";
            txtText.ReadOnly = true;
            txtText.Size = new Size(184, 20);
            txtText.TabIndex = 4;
            txtText.TextChanged += TxtText_TextChanged;
            // 
            // picIcon
            // 
            picIcon.Location = new Point(21, 22);
            picIcon.Name = "picIcon";
            picIcon.Size = new Size(32, 32);
            picIcon.SizeMode = PictureBoxSizeMode.AutoSize;
            picIcon.TabIndex = 5;
            picIcon.TabStop = false;
            // 
            // pnlIcon
            // 
            pnlIcon.Controls.Add(picIcon);
            pnlIcon.Dock = DockStyle.Left;
            pnlIcon.Location = new Point(0, 0);
            pnlIcon.Name = "pnlIcon";
            pnlIcon.Size = new Size(57, 89);
            pnlIcon.TabIndex = 6;
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(txtText);
            pnlMain.Controls.Add(chkDoNotDisplayAgain);
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Location = new Point(57, 0);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new Size(205, 89);
            pnlMain.TabIndex = 7;
            // 
            // MsgBox
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(262, 137);
            Controls.Add(pnlMain);
            Controls.Add(pnlIcon);
            Controls.Add(pnlButtons);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MaximumSize = new Size(497, 800);
            MinimizeBox = false;
            MinimumSize = new Size(278, 175);
            Name = "MsgBox";
            StartPosition = FormStartPosition.CenterScreen;
            ((ISupportInitialize)picIcon).EndInit();
            pnlIcon.ResumeLayout(false);
            pnlIcon.PerformLayout();
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
