/*
 * Shows the executing assembly's name and, on a second line, its version in a fixed dialog whose
 * OK button Enter also presses.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace LDS_Console
{
    //The program's name and version (English)
    public class Form3 : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_version;
        private System.Windows.Forms.Button button_ok;

        public Form3()
        {
            InitializeComponent();
            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            // Must follow InitializeComponent, which creates label_version. The tests expect this
            // version to equal Lidar_Console's assembly version.
            this.label_version.Text = name.Name + "\r\nVersion: " + name.Version;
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
            this.label_version = new System.Windows.Forms.Label();
            this.button_ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_version
            // 
            this.label_version.Location = new System.Drawing.Point(12, 16);
            this.label_version.Name = "label_version";
            this.label_version.Size = new System.Drawing.Size(240, 40);
            this.label_version.TabIndex = 1;
            // 
            // button_ok
            // 
            this.button_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_ok.Location = new System.Drawing.Point(87, 64);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(90, 28);
            this.button_ok.TabIndex = 0;
            this.button_ok.Text = "OK";
            this.button_ok.UseVisualStyleBackColor = true;
            // 
            // Form3
            // 
            this.AcceptButton = this.button_ok;
            this.ClientSize = new System.Drawing.Size(264, 106);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.label_version);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form3";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Version";
            this.ResumeLayout(false);
        }
    }
}
