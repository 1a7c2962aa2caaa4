using System.Windows.Forms;

namespace ZenriBex
{
    /// <summary>
    /// Przezroczysta kontrolka przykrywająca (nic nie rysuje), jak RalberiaButton.TransparentControl
    /// </summary>
    class TransparentLabel : Control
    {
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
        }
    }
}
