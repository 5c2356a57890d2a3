// Stand-in for the maker's own message-box library (not served by any registry here):
// the one call that frmMaster makes, handed on to MessageBox.Show.
using System.Windows.Forms;

namespace CaldanixMessageBox
{
    public static class CaldanixMsgBox
    {
        public enum CYButtons { YesNo = MessageBoxButtons.YesNo }

        public enum CYIcon { Question = MessageBoxIcon.Question }

        public static DialogResult Show(string text, string caption, CYButtons buttons, CYIcon icon)
        {
            return MessageBox.Show(text, caption, (MessageBoxButtons)buttons, (MessageBoxIcon)icon);
        }
    }
}
