/*
 * Shows a connected unit's controller type, hardware version and firmware version in read-only
 * boxes, and offers a list of available firmware versions with a button that passes the chosen one
 * to the main form. Unit info arrives through OnInfoChange, which moves onto the UI thread, keeps
 * level-2 info in escInfo and calls InitData to refill every control from it. change_mode_fun can
 * blank the text fields on request. The update button reads the current list selection and hands
 * it to FrmMain.DoUpdate.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using log4net;
using MetroFramework;

namespace DataLink.Custom
{
    /// <summary>
    /// The controls exist only after InitializeComponent runs, so the constructor calls it before
    /// anything else touches them.
    /// </summary>
    public class DataLinkUpgradeView : Form
    {
        /// <summary>
        /// Set once in the constructor from the second argument; receives the version picked in
        /// BtnUpdate_Click.
        /// </summary>
        private FrmMain parent;
        private static readonly ILog Log = LogManager.GetLogger("MyLogger");
        private bool isScan = true;
        /// <summary>
        /// Latest unit info received at level 2; when it is null, InitData clears the fields and
        /// disables the button.
        /// </summary>
        private EscInfo escInfo;
        private TableLayoutPanel tableLayoutPanel4;
        private TextBox TbFirmware;
        private TextBox TbHardware;
        private Label label2;
        private Label label4;
        private Label label3;
        private Label label5;
        private TextBox TbController;
        private ComboBox CbFirmware;
        private Button BtnUpdate;
        private IContainer components = null;

        public DataLinkUpgradeView(Form form, Form form2)
        {
            InitializeComponent();
            // form2 must be a FrmMain, or this cast throws InvalidCastException.
            parent = (FrmMain)form2;
        }
        private void BtnUpdate_Click(object sender, EventArgs e)
        {
            // With nothing selected the click does nothing.
            if (CbFirmware.SelectedIndex < 0)
            {
                return;
            }
            // Items mirrors the bound Versions list, so its entries must be strings or this cast
            // throws; e.g. with versions {"1.0","1.2"} and the default last pick, "1.2" is sent.
            string version = (string)CbFirmware.Items[CbFirmware.SelectedIndex];
            parent.DoUpdate(version);
        }

        private void tableLayoutPanel4_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Handler for info-change events; only InfoChangeEvent arguments are acted on, and any
        /// other argument type is ignored.
        /// </summary>
        public void OnInfoChange(object sender, EventArgs e)
        {
            // Events that arrive while the window is hidden or disposed are dropped, so shown data
            // changes only on a later event.
            if (Visible && !IsDisposed)
            {
                if (InvokeRequired)
                {
                    // Re-enters this method on the UI thread with the same arguments.
                    Invoke(new Dele_OnInfoChange(OnInfoChange), sender, e);
                }
                else
                {
                    InfoChangeEvent eventInfo = e as InfoChangeEvent;
                    if (eventInfo != null)
                    {
                        var temp = eventInfo.which_level;
                        switch (temp)
                        {
                            // Only level 2 changes carry unit info for this window; other levels
                            // are ignored.
                            case 2:
                                escInfo = eventInfo.Info;
                                InitData();
                                break;

                        }
                    }
                }
            }

        }
        /// <summary>
        /// Refills the controls from escInfo on the UI thread; a call from another thread blocks
        /// until the UI thread has run it.
        /// </summary>
        private void InitData()
        {
            if (InvokeRequired)
            {
                // 将操作切换到拥有控件句柄的线程上执行
                Invoke(new Dele_InitData(InitData));
                // Returns so the fill does not run a second time on the calling thread.
                return;
            }
            try
            {
                if (escInfo != null)
                {
                    // Each field reads element 0, so an empty or null array throws here; the catch
                    // below only logs it and leaves the fields set so far.
                    TbController.Text = escInfo.Controller[0];
                    TbHardware.Text = escInfo.Hardware[0];
                    // For an XR_FOC_ESC_V5 unit the Boot value is shown when it passes the check;
                    // otherwise Firmware is preferred, falling back to Boot even if Boot fails the
                    // check.
                    if (escInfo.Controller[0].Equals("XR_FOC_ESC_V5") && RegexUtils.IsNumAndEnCh(escInfo.Boot[0]))
                    {
                        TbFirmware.Text = escInfo.Boot[0];
                    }
                    else
                    {
                        if (RegexUtils.IsNumAndEnCh(escInfo.Firmware[0]))
                        {
                            TbFirmware.Text = escInfo.Firmware[0];
                        }
                        else
                        {
                            TbFirmware.Text = escInfo.Boot[0];
                        }
                    }

                    // The list is bound before the last entry is picked, because with DropDownList
                    // setting Text only selects an item already in the list.
                    CbFirmware.DataSource = escInfo.Versions;
                    Log.Debug($"FirmwareList    " +
                              $"Controller: {TbController.Text} " +
                              $"Hardware: {TbHardware.Text} " +
                              $"Firmware: {TbFirmware.Text}");
                    // The button is enabled here only when at least one version is on offer. A
                    // null info clears the fields and disables it.
                    if (escInfo.Versions != null && escInfo.Versions.Count > 0)
                    {
                        // The final entry of the list becomes the preselected version.
                        CbFirmware.Text = escInfo.Versions.Last();
                        BtnUpdate.Enabled = true;
                    }
                }
                else
                {
                    // The version list is unbound as well, so the combo has nothing left for the
                    // button to send.
                    TbController.Text = "";
                    TbHardware.Text = "";
                    TbFirmware.Text = "";
                    CbFirmware.Text = "";
                    CbFirmware.DataSource = null;
                    BtnUpdate.Enabled = false;
                }
            }
            catch (Exception e)
            {
                // Only the message is logged; the stack trace is dropped and the user sees no
                // error.
                Log.Error(e.Message);
            }
        }
        /// <summary>
        /// Blanks the displayed text only, unlike the null branch of InitData, which also unbinds
        /// the list and disables the button.
        /// </summary>
        private void clear_menu()
        {
            TbController.Text = "";
            TbHardware.Text = "";
            TbFirmware.Text = "";
            CbFirmware.Text = "";
        }
        /// <summary>
        /// Handler for clear events; unlike OnInfoChange it does not check whether the window is
        /// visible or disposed.
        /// </summary>
        public void change_mode_fun(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                // 将操作切换到拥有控件句柄的线程上执行
                Invoke(new change_mode(change_mode_fun), sender, e);
                // Returns so the handler body does not also run on the calling thread.
                return;
            }
            var eventInfo = e as clearescinfoEvent;
            if (eventInfo != null)
            {
                // Clears only when the flag is set; the version list and button state are left as
                // they were.
                if (eventInfo.flag)
                {
                    clear_menu();
                }
            }

        }

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose, not from a finalizer;
        /// Form then releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-column table (20%/80% width) of four label/value rows, and places the
        /// update button below it on the form itself.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel4 = new TableLayoutPanel();
            TbFirmware = new TextBox();
            TbHardware = new TextBox();
            label2 = new Label();
            label4 = new Label();
            label3 = new Label();
            label5 = new Label();
            TbController = new TextBox();
            CbFirmware = new ComboBox();
            BtnUpdate = new Button();
            tableLayoutPanel4.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.ColumnCount = 2;
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 80F));
            tableLayoutPanel4.Controls.Add(TbFirmware, 1, 2);
            tableLayoutPanel4.Controls.Add(TbHardware, 1, 1);
            tableLayoutPanel4.Controls.Add(label2, 0, 0);
            tableLayoutPanel4.Controls.Add(label4, 0, 2);
            tableLayoutPanel4.Controls.Add(label3, 0, 1);
            tableLayoutPanel4.Controls.Add(label5, 0, 3);
            tableLayoutPanel4.Controls.Add(TbController, 1, 0);
            tableLayoutPanel4.Controls.Add(CbFirmware, 1, 3);
            tableLayoutPanel4.Location = new Point(12, 12);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 4;
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel4.Size = new Size(427, 232);
            tableLayoutPanel4.TabIndex = 1;
            tableLayoutPanel4.Paint += new PaintEventHandler(tableLayoutPanel4_Paint);
            // 
            // TbFirmware
            // 
            TbFirmware.Anchor = AnchorStyles.None;
            TbFirmware.Location = new Point(106, 132);
            TbFirmware.Name = "TbFirmware";
            TbFirmware.ReadOnly = true;
            TbFirmware.Size = new Size(300, 25);
            TbFirmware.TabIndex = 7;
            // 
            // TbHardware
            // 
            TbHardware.Anchor = AnchorStyles.None;
            TbHardware.Location = new Point(106, 74);
            TbHardware.Name = "TbHardware";
            TbHardware.ReadOnly = true;
            TbHardware.Size = new Size(300, 25);
            TbHardware.TabIndex = 6;
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.None;
            label2.Location = new Point(3, 16);
            label2.Name = "label2";
            label2.Size = new Size(79, 25);
            label2.TabIndex = 0;
            label2.Text = "设备类型";
            label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            label4.Anchor = AnchorStyles.None;
            label4.Location = new Point(3, 132);
            label4.Name = "label4";
            label4.Size = new Size(79, 25);
            label4.TabIndex = 2;
            label4.Text = "固件版本";
            label4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            label3.Anchor = AnchorStyles.None;
            label3.Location = new Point(3, 74);
            label3.Name = "label3";
            label3.Size = new Size(79, 25);
            label3.TabIndex = 1;
            label3.Text = "硬件版本";
            label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            label5.Anchor = AnchorStyles.None;
            label5.Location = new Point(3, 190);
            label5.Name = "label5";
            label5.Size = new Size(79, 25);
            label5.TabIndex = 3;
            label5.Text = "可用版本";
            label5.TextAlign = ContentAlignment.MiddleRight;
            // 
            // TbController
            // 
            TbController.Anchor = AnchorStyles.None;
            TbController.Location = new Point(106, 16);
            TbController.Name = "TbController";
            TbController.ReadOnly = true;
            TbController.Size = new Size(300, 25);
            TbController.TabIndex = 4;
            // 
            // CbFirmware
            // 
            CbFirmware.Anchor = AnchorStyles.None;
            CbFirmware.DropDownStyle = ComboBoxStyle.DropDownList;
            CbFirmware.FormattingEnabled = true;
            CbFirmware.Location = new Point(106, 191);
            CbFirmware.Name = "CbFirmware";
            CbFirmware.Size = new Size(300, 23);
            CbFirmware.TabIndex = 8;
            // 
            // BtnUpdate
            // 
            BtnUpdate.Location = new Point(189, 250);
            BtnUpdate.Name = "BtnUpdate";
            BtnUpdate.Size = new Size(100, 30);
            BtnUpdate.TabIndex = 10;
            BtnUpdate.Text = "更新";
            BtnUpdate.UseVisualStyleBackColor = true;
            BtnUpdate.Click += new EventHandler(BtnUpdate_Click);
            // 
            // xianshi2
            // 
            AutoScaleDimensions = new SizeF(8F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(531, 321);
            Controls.Add(BtnUpdate);
            Controls.Add(tableLayoutPanel4);
            Name = "xianshi2";
            Text = "xianshi2";
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Delegate types matching the signatures of InitData, OnInfoChange and change_mode_fun, so
        /// that Invoke can call them again on the UI thread.
        /// </summary>
        private delegate void Dele_InitData();
        private delegate void Dele_OnInfoChange(object sender, EventArgs e);
        private delegate void change_mode(object sender, EventArgs e);
    }
    
}
