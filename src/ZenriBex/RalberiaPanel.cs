/*
 * Panel with default width 126 whose component container is disposed together with it.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ZenriBex
{
    class RalberiaPanel : Panel
    {
        private IContainer components;

        public RalberiaPanel()
        {
            InitializeComponent();
            Width = 126;
        }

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
            this.components = new System.ComponentModel.Container();
        }
    }
}
