// Stand-in for the tool strip text box that Windows supplies, compiled into margui.exe as
// System.Windows.Forms.ToolStripTextBox when not building on Windows: Mono's measures itself
// 0 pixels wide, so the URL box and the boxes in the Tools menu could be neither seen nor typed
// in. This one keeps the width the window gives it. Mono's also disposes its hosted box when the
// finalizer reaches it at shutdown, after the X11 connection has closed, which ended the process
// with an unhandled exception; this one leaves the box alone then.
extern alias swf;

namespace System.Windows.Forms
{
    using System.Drawing;

    internal class ToolStripTextBox : swf::System.Windows.Forms.ToolStripTextBox
    {
        public override Size GetPreferredSize(Size constrainingSize)
        {
            return new Size(this.Width, base.GetPreferredSize(constrainingSize).Height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                base.Dispose(disposing);
        }
    }
}
