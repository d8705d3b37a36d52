namespace DeviceRemover.Classes
{
    partial class DRDeviceObjectIdentifierStringsExplorerClass
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.drListViewExClassIdentifierStrings = new DeviceRemover.Classes.DRListViewExClass();
            this.columnHeaderIdentifierName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderIdentifierValue = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // drListViewExClassIdentifierStrings
            // 
            this.drListViewExClassIdentifierStrings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderIdentifierName,
            this.columnHeaderIdentifierValue});
            this.drListViewExClassIdentifierStrings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drListViewExClassIdentifierStrings.FullRowSelect = true;
            this.drListViewExClassIdentifierStrings.HideSelection = false;
            this.drListViewExClassIdentifierStrings.Location = new System.Drawing.Point(0, 0);
            this.drListViewExClassIdentifierStrings.MultiSelect = false;
            this.drListViewExClassIdentifierStrings.Name = "drListViewExClassIdentifierStrings";
            this.drListViewExClassIdentifierStrings.ShowItemToolTips = true;
            this.drListViewExClassIdentifierStrings.Size = new System.Drawing.Size(547, 322);
            this.drListViewExClassIdentifierStrings.TabIndex = 0;
            this.drListViewExClassIdentifierStrings.TagEx = null;
            this.drListViewExClassIdentifierStrings.UseCompatibleStateImageBehavior = false;
            this.drListViewExClassIdentifierStrings.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderIdentifierName
            // 
            this.columnHeaderIdentifierName.Text = "Identifier";
            this.columnHeaderIdentifierName.Width = 180;
            // 
            // columnHeaderIdentifierValue
            // 
            this.columnHeaderIdentifierValue.Text = "Value";
            this.columnHeaderIdentifierValue.Width = 340;
            // 
            // DRDeviceObjectIdentifierStringsExplorerClass
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.drListViewExClassIdentifierStrings);
            this.Name = "DRDeviceObjectIdentifierStringsExplorerClass";
            this.Size = new System.Drawing.Size(547, 322);
            this.ResumeLayout(false);
        }

        #endregion

        private DeviceRemover.Classes.DRListViewExClass drListViewExClassIdentifierStrings;
        private System.Windows.Forms.ColumnHeader columnHeaderIdentifierName;
        private System.Windows.Forms.ColumnHeader columnHeaderIdentifierValue;
    }
}
