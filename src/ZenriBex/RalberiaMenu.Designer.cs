using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace ZenriBex
{
    partial class RalberiaMenu
    {
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RalberiaMenu
            // 
            this.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.Size = new System.Drawing.Size(267, 480);
            this.ResumeLayout(false);

        }
    }
}
