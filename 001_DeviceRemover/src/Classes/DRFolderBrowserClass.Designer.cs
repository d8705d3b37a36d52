#region IDE generated Imports Region

using System.Windows.Forms;

#endregion

#region IDE generated formDefInst Class Region

namespace DeviceRemover.Classes
{
#pragma warning disable 612, 618
	
	partial class DRFolderBrowserClass
	{
#pragma warning restore 612, 618

		#region "Windows Form Designer generated code "

		public DRFolderBrowserClass()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			InitializeStartupData();
		}
	
		//Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageListTreeStateImages;
        //NOTE: The following procedure Is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.
        //Do Not modify it using the code editor.
		private DRTreeViewExClass drTreeViewExClassFoldersAndDrives;
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRFolderBrowserClass));
			this.drTreeViewExClassFoldersAndDrives = new DRTreeViewExClass();
			this.drTreeViewExClassFoldersAndDrives.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.drTreeViewExClassFoldersAndDrives_BeforeExpand);
			this.drTreeViewExClassFoldersAndDrives.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.drTreeViewExClassFoldersAndDrives_BeforeCollapse);
			this.drTreeViewExClassFoldersAndDrives.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.drTreeViewExClassFoldersAndDrives_AfterSelect);
			this.imageListTreeStateImages = new System.Windows.Forms.ImageList(components);
			this.SuspendLayout();
			// 
			// drTreeViewExClassFoldersAndDrives
			// 
			this.drTreeViewExClassFoldersAndDrives.Cursor = System.Windows.Forms.Cursors.Hand;
			this.drTreeViewExClassFoldersAndDrives.Dock = System.Windows.Forms.DockStyle.Fill;
			this.drTreeViewExClassFoldersAndDrives.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.drTreeViewExClassFoldersAndDrives.FullRowSelect = true;
			this.drTreeViewExClassFoldersAndDrives.HideSelection = false;
			this.drTreeViewExClassFoldersAndDrives.Location = new System.Drawing.Point(0, 0);
			this.drTreeViewExClassFoldersAndDrives.Name = "drTreeViewExClassFoldersAndDrives";
			this.drTreeViewExClassFoldersAndDrives.ShowNodeToolTips = true;
			this.drTreeViewExClassFoldersAndDrives.Size = new System.Drawing.Size(253, 243);
			this.drTreeViewExClassFoldersAndDrives.TabIndex = 0;
			// 
			// imageListTreeStateImages
			// 
			this.imageListTreeStateImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTreeStateImages.ImageStream")));
			this.imageListTreeStateImages.TransparentColor = System.Drawing.Color.Magenta;
			this.imageListTreeStateImages.Images.SetKeyName(0, "DRComputer.ico");
			this.imageListTreeStateImages.Images.SetKeyName(1, "VSFolder_closed.bmp");
			this.imageListTreeStateImages.Images.SetKeyName(2, "VSFolder_open.bmp");
			// 
			// DRFolderBrowserClass
			// 
			this.Controls.Add(this.drTreeViewExClassFoldersAndDrives);
			this.Name = "DRFolderBrowserClass";
			this.Size = new System.Drawing.Size(253, 243);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
#endregion
