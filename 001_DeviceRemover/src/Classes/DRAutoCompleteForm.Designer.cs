using System;
using System.Drawing;
using System.Media;
using System.Data.SqlClient;
using System.ServiceProcess;
using System.Configuration.Install;
using System.Windows.Forms;
using System.ComponentModel;
using System.Timers;
using System.Diagnostics.CodeAnalysis;
using DeviceRemover;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRStaticMethods;

namespace DeviceRemover.Classes
{
    internal sealed partial class DRAutoCompleteForm : DRBaseForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.drListBoxClassAutoCompleteWords = new DeviceRemover.Classes.DRListBoxClass();
            this.SuspendLayout();
            // 
            // drListBoxClassAutoCompleteWords
            // 
            this.drListBoxClassAutoCompleteWords.BackColor = System.Drawing.SystemColors.Window;
            this.drListBoxClassAutoCompleteWords.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.drListBoxClassAutoCompleteWords.Cursor = System.Windows.Forms.Cursors.Hand;
            this.drListBoxClassAutoCompleteWords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListBoxClassAutoCompleteWords.FormattingEnabled = true;
            this.drListBoxClassAutoCompleteWords.HorizontalScrollbar = true;
            this.drListBoxClassAutoCompleteWords.Location = new System.Drawing.Point(0, 0);
            this.drListBoxClassAutoCompleteWords.Name = "drListBoxClassAutoCompleteWords";
            this.drListBoxClassAutoCompleteWords.Size = new System.Drawing.Size(284, 260);
            this.drListBoxClassAutoCompleteWords.TabIndex = 0;
            this.drListBoxClassAutoCompleteWords.TagEx = null;
            this.drListBoxClassAutoCompleteWords.Click += new System.EventHandler(this.drListBoxClassAutoCompleteWords_Click);
            // 
            // DRAutoCompleteForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(284, 264);
            this.ControlBox = false;
            this.Controls.Add(this.drListBoxClassAutoCompleteWords);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.DisableFormCenteringOnMissingParent = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DRAutoCompleteForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "";
            this.TransparencyKey = System.Drawing.Color.Magenta;
            this.Load += new System.EventHandler(this.DRAutoCompleteForm_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DRRTFClassAutoCompleteForm_KeyPress);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DRAutoCompleteForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DRRTFClassAutoCompleteForm_KeyDown);
            this.ResumeLayout(false);

        }

        #endregion

        private DRListBoxClass drListBoxClassAutoCompleteWords;
    }
}
