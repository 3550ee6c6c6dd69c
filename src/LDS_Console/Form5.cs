/*
 * English overwrite prompt laid out like Form4. Overwrite or Enter gives DialogResult.Yes, and
 * Cancel or Esc gives DialogResult.Cancel. The scan tests expect it to appear when a capture's
 * target file already exists.
 */
using System;
using System.Windows.Forms;

namespace LDS_Console
{
    //Asks whether to overwrite the existing capture file (English)
    public class Form5 : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_prompt;
        private System.Windows.Forms.Button button_yes;
        private System.Windows.Forms.Button button_cancel;

        public Form5()
        {
            InitializeComponent();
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
            this.label_prompt = new System.Windows.Forms.Label();
            this.button_yes = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_prompt
            // 
            this.label_prompt.Location = new System.Drawing.Point(12, 16);
            this.label_prompt.Name = "label_prompt";
            this.label_prompt.Size = new System.Drawing.Size(280, 40);
            this.label_prompt.TabIndex = 2;
            this.label_prompt.Text = "The file already exists. Overwrite it?";
            // 
            // button_yes
            // 
            this.button_yes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.button_yes.Location = new System.Drawing.Point(56, 64);
            this.button_yes.Name = "button_yes";
            this.button_yes.Size = new System.Drawing.Size(90, 28);
            this.button_yes.TabIndex = 0;
            this.button_yes.Text = "Overwrite";
            this.button_yes.UseVisualStyleBackColor = true;
            // 
            // button_cancel
            // 
            this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_cancel.Location = new System.Drawing.Point(160, 64);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(90, 28);
            this.button_cancel.TabIndex = 1;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            // 
            // Form5
            // 
            this.AcceptButton = this.button_yes;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new System.Drawing.Size(304, 106);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_yes);
            this.Controls.Add(this.label_prompt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form5";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Prompt";
            this.ResumeLayout(false);
        }
    }
}
