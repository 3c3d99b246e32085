using System.Windows.Forms;

namespace GarteLor.CustomControls
{
    public class MyMenuStrip : MenuStrip
    {
        protected override void WndProc(ref Message m)
        {
            // Check if a left mouse button click is the reason for
            // activating the MenuStrip (WM_MOUSEACTIVATE = 0x21)
            const int WM_MOUSEACTIVATE = 0x21;
            // Taking focus before the base handler sees the activation, then pumping pending
            // messages, lets the focus change settle first.
            if (m.Msg == WM_MOUSEACTIVATE && CanFocus && !Focused)
            {
                // Activate the MenuStrip
                Focus();
                Application.DoEvents();
            }

            base.WndProc(ref m);
        }
    }
}
