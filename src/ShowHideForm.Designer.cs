using System.Windows.Forms;
namespace BelvoLin
{
    partial class ShowHideForm
    {
        private void InitializeComponent()
        {
                this.shFormCheckAll = new System.Windows.Forms.Button();
                this.shFormClearAll = new System.Windows.Forms.Button();
                this.shFormCancel = new System.Windows.Forms.Button();
                this.shFormOK = new System.Windows.Forms.Button();
                this.SuspendLayout();

                this.shFormCheckAll.Location = new System.Drawing.Point(19, 455);
                this.shFormCheckAll.Name = "shFormCheckAll";
                this.shFormCheckAll.Size = new System.Drawing.Size(64, 40);
                this.shFormCheckAll.TabIndex = 0;
                this.shFormCheckAll.Text = "Check All";
                this.shFormCheckAll.UseVisualStyleBackColor = true;
                this.shFormCheckAll.Click += new System.EventHandler(this.shFormCheckAll_Click);

                this.shFormClearAll.Location = new System.Drawing.Point(89, 455);
                this.shFormClearAll.Name = "shFormClearAll";
                this.shFormClearAll.Size = new System.Drawing.Size(64, 40);
                this.shFormClearAll.TabIndex = 1;
                this.shFormClearAll.Text = "Clear All";
                this.shFormClearAll.UseVisualStyleBackColor = true;
                this.shFormClearAll.Click += new System.EventHandler(this.shFormClearAll_Click);

                this.shFormCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.shFormCancel.Location = new System.Drawing.Point(159, 455);
                this.shFormCancel.Name = "shFormCancel";
                this.shFormCancel.Size = new System.Drawing.Size(64, 40);
                this.shFormCancel.TabIndex = 2;
                this.shFormCancel.Text = "Cancel";
                this.shFormCancel.UseVisualStyleBackColor = true;
                this.shFormCancel.Click += new System.EventHandler(this.shFormCancel_Click);

                this.shFormOK.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.shFormOK.Location = new System.Drawing.Point(229, 455);
                this.shFormOK.Name = "shFormOK";
                this.shFormOK.Size = new System.Drawing.Size(64, 40);
                this.shFormOK.TabIndex = 3;
                this.shFormOK.Text = "OK";
                this.shFormOK.UseVisualStyleBackColor = true;
                this.shFormOK.Click += new System.EventHandler(this.shFormOK_Click);


            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                
            this.ClientSize = new System.Drawing.Size(312, 510);

            this.Controls.Add(shFormOK);
            this.Controls.Add(shFormCancel);
            this.Controls.Add(shFormClearAll);
            this.Controls.Add(shFormCheckAll);

            this.Name = "ShowHideForm";
            this.Text = "Show / Hide Rows";
            this.ResumeLayout(false);
           }

    }
}
