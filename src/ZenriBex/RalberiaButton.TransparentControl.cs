/*
 * Private nested control whose background and foreground painting overrides do nothing, so it
 * draws nothing of its own.
 */
using System.Windows.Forms;

namespace ZenriBex
{
    partial class RalberiaButton
    {
        private class TransparentControl : Control
        {
            protected override void OnPaintBackground(PaintEventArgs pevent)
            {
            }

            protected override void OnPaint(PaintEventArgs e)
            {
            }
            public TransparentControl()
            {
            }
        }
    }
}
