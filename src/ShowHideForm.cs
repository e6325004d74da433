/*
 * Dialog whose four buttons each forward their click to the matching method on the AddinLogic
 * passed to the constructor; the form keeps no row state itself. OK and Cancel also carry dialog
 * results, so their logic calls run before the form closes.
 */
using System;
using System.Windows.Forms;

using System.ComponentModel;

namespace BelvoLin
{
    public partial class ShowHideForm : Form
    {
       AddinLogic alogic;
       public Button shFormCheckAll;
       public Button shFormClearAll;
       public Button shFormCancel;
       public Button shFormOK;

       /// <summary>
       /// Handlers are wired inside InitializeComponent before alogic is set, which works because
       /// they read alogic only when clicked.
       /// </summary>
       public ShowHideForm(AddinLogic alog)
        {
            InitializeComponent();
            alogic = alog;
        }
        private void shFormCheckAll_Click(object sender, EventArgs e)
        {
            alogic.FormCheckAll();
        }

        private void shFormClearAll_Click(object sender, EventArgs e)
        {
            alogic.FormClearAll();
        }

        /// <summary>
        /// The designer sets DialogResult.Cancel on this button, so the form closes after FormCancel returns.
        /// </summary>
        private void shFormCancel_Click(object sender, EventArgs e)
        {
            alogic.FormCancel();
        }

        private void shFormOK_Click(object sender, EventArgs e)
        {
            alogic.FormOK();
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Frees components only on explicit disposal, not finalization; base cleanup always
        /// follows.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code


        #endregion

    }
}
