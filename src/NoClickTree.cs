using System.Windows.Forms;

namespace DraveTra.RenriMex
{
    /// <summary>
    /// TreeView, bei dem ein Doppelklick das Häkchen eines Knotens nicht umschaltet
    /// </summary>
    public class NoClickTree : TreeView
    {
        protected override void WndProc(ref Message m)
        {
            // WM_LBUTTONDBLCLK
            if (m.Msg == 0x0203)
            {
                // The double click is dropped before the native tree sees it, so no node toggle
                // happens on it.
                m.Result = System.IntPtr.Zero;
                return;
            }
            base.WndProc(ref m);
        }
    }
}
