using System.Windows.Forms;

namespace DataLink
{
    /// <summary>
    /// Result of a message box: the button pressed and the "do not show again" tick.
    /// </summary>
    public class DialogResultNew
    {
        public DialogResult Result { get; set; }
        public bool DoNotDisplayMessageAgain { get; set; }
    }

    /// <summary>
    /// The message box the pages call; it shows an MsgBox2 dialog.
    /// </summary>
    public static class MsgBox
    {
        public static DialogResultNew Show(IWin32Window owner, string text, string caption)
        {
            return MsgBox2.Show(owner, text, caption);
        }

        public static DialogResultNew Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return MsgBox2.Show(owner, text, caption, buttons);
        }
    }
}
