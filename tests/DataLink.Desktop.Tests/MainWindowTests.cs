using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DataLink.Desktop.Tests
{
    /// <summary>
    /// The main window as the start command brings it up.
    /// </summary>
    [Collection("SerialLink")]
    public class MainWindowTests
    {
        private readonly SerialLinkFixture app;

        public MainWindowTests(SerialLinkFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void AMessageClosedFromItsTitleBarReleasesTheMainWindow()
        {
            app.Ui(() => MsgBox2.Show2(app.Main, "已存在数据", "温馨提示"));
            Assert.False(app.Ui(() => app.Main.Enabled));
            // Close, as the title bar's close button does: no button of the box is clicked.
            app.CloseMessages();
            Assert.True(app.Ui(() => app.Main.Enabled));
        }

        [Fact]
        public void EveryPageOpensFromItsMenuEntry()
        {
            FrmSerial serial = SerialLinkFixture.Field<FrmSerial>(app.Main, "frmSerial");
            // Whatever another test left locked is released first.
            app.CloseMessages();
            app.Ui(() => app.Main.SetMenuEnabled(null, true));
            ToolStripMenuItem[] items = app.Ui(() => app.Main.Controls.OfType<MenuStrip>().Single().Items.OfType<ToolStripMenuItem>().ToArray());
            Assert.Equal(8, items.Length);
            foreach (ToolStripMenuItem item in items)
            {
                app.Ui(() => item.PerformClick());
                Form page = (Form)item.Tag;
                Assert.True(app.Ui(() => page.Visible && serial.CurrentForm == page.Name && page.Parent != null && page.Parent.Parent != null), page.Name + " not shown");
                // The page's port picker sits in the left column.
                Assert.True(app.Ui(() => serial.Controls.Find("LeftTopPanel", true).Single().Controls.Count == 1), page.Name + " has no picker");
            }
            Assert.Equal(typeof(MySerialA), app.Ui(() =>
            {
                app.Main.ShowPage(SerialLinkFixture.Field<FrmBleChart>(app.Main, "frmBleChart"));
                return serial.Controls.Find("LeftTopPanel", true).Single().Controls[0].GetType();
            }));
        }
    }
}
