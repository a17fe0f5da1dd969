/*
 * Defines an empty Windows Forms window titled test1 whose constructor builds a component
 * container that Dispose later releases.
 */
using System.Windows.Forms;

namespace AlmeNix.Kalkulacije
{
    public class test1 : Form
    {
        private System.ComponentModel.IContainer components = null;

        public test1()
        {
            InitializeComponent();
        }

        // override Dispose so the objects are released
        protected override void Dispose(bool disposing)
        {
            // The container is skipped when Dispose is reached from the finalizer, because managed
            // components may already be finalized by then.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "test1";
        }
    }
}
