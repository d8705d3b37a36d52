/*
 * Handles the main window's device-removal commands and the interface around them. Checked devices
 * are gathered from the list view or the tree view into a dictionary keyed by device instance ID
 * and handed to the bulk removal dialog, but only after a privileged-operation dialog is not
 * cancelled. Other handlers keep tree check marks consistent across the machine, class and device
 * levels, fill the status bar and property grid on selection, and owner-draw list rows with
 * colours and overlay icons that reflect each device's problem state. The rest switch between
 * mutually exclusive device filters that rebuild the list, launch system tools, or delete the INF
 * cache file. Most handlers route exceptions to the debug output and an exception dialog, and many
 * also write them to the message log.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.ServiceProcess;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Microsoft.VisualBasic.Devices;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;

namespace DeviceRemover
{
	internal partial class DRMainForm:DeviceRemover.Classes.DRBaseForm
	{
		#region Event Handling Method for Button-Events
		/// <summary>
		/// Runs its steps in order: it returns if a bulk removal form is already open, then asks
		/// for privileges, and only if that dialog is not cancelled does it collect devices from
		/// the active tab and open the removal dialog modally. If no devices are checked, a warning
		/// is shown instead. Both dictionaries are keyed by DeviceInstanceID, so two checked items
		/// with the same ID make Add throw, and the catch block then shows the exception dialog.
		/// </summary>
		private void buttonRemoveAllChecked_Click(object sender,System.EventArgs e)
		{
		DeviceRemover.Forms.DRPrivilegedOperationSurfaceForm DRPrivOperationSurfaceForm = null;
		Dictionary<string,DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject> LocalCheckedListViewItems = null;
		DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject doCheckedInstance = null;
		
			try
			{
				if(CheckBulkRemovingFormIsOpen() == true)
				{
					return;
				}			
				
				// Requests both hardware and operating system environment privileges at once; the
				// user environment flag is passed straight through, and only a Cancel result stops
				// the removal.
				DRPrivOperationSurfaceForm = new DeviceRemover.Forms.DRPrivilegedOperationSurfaceForm(this,(DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.SystemHardwareEnvironment | DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.OperatingSystemEnvironment),null);
				DRPrivOperationSurfaceForm.ShowPrivilegedOperationDialog(DeviceRemover.Globals.DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
				
				if(DRPrivOperationSurfaceForm.DialogResult == DialogResult.Cancel)
				{
					return;
				}
				
				// The active tab is matched by tab page name; if neither page matches, the handler
				// does nothing.
				if(this.tabControlDRDevicesListAndTree.SelectedTab.Name == this.tabPageDevicesList.Name)
				{
					if(this.drListViewDRAvailableDevicesList.CheckedItems.Count > 0)
					{
						LocalCheckedListViewItems = new Dictionary<string,DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject>();
						// Every item is walked and only checked ones are kept, in list order; each
						// checked item's Tag must hold a DeviceInstanceObject or the cast throws.
						// DoEvents pumps pending window messages on each pass so the window stays
						// responsive on long lists.
						foreach(ListViewItem lvItem in this.drListViewDRAvailableDevicesList.Items)
						{
							if(lvItem.Checked == true)
							{
								doCheckedInstance = (DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject)lvItem.Tag;
								LocalCheckedListViewItems.Add(doCheckedInstance.DeviceInstanceID,doCheckedInstance);
							}
							    System.Windows.Forms.Application.DoEvents();
						}
						
						// The dialog goes into a form field rather than a local, so the instance
						// outlives this handler; ShowDialog blocks until it closes.
						DRDeleteCheckedDevicesUIForm = new DeviceRemover.Forms.DRBulkRemovalDevicesForm(this,LocalCheckedListViewItems,false);
						DRDeleteCheckedDevicesUIForm.ShowDialog();
					}
					else
					{
						MessageBox.Show("You must check some Devices to remove first!",this.Text,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					}
				}
				else if(this.tabControlDRDevicesListAndTree.SelectedTab.Name == this.tabPageDevicesTree.Name)
				{
					// LocalCheckedTreeNodes is a form field, so it is cleared first to drop nodes
					// left over from an earlier run.
					LocalCheckedTreeNodes.Clear();
					// Only two levels under the root are scanned: the root's children are class
					// nodes and their children are device nodes, and only checked device nodes are
					// collected, never the class nodes themselves. An empty tree makes Nodes[0]
					// throw, which ends in the catch block.
					foreach(TreeNode DevCatTreeNode in this.drTreeViewDRAvailableDevicesTree.Nodes[0].Nodes)
					{
						foreach(TreeNode tn in DevCatTreeNode.Nodes) // traverse Tag-Tree of checked Items
						{			
							if(tn.Checked)
							{
								LocalCheckedTreeNodes.Add(tn,(DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject)tn.Tag);
							}
							System.Windows.Forms.Application.DoEvents();
						}
						System.Windows.Forms.Application.DoEvents();
					}
					
					
					
					if(LocalCheckedTreeNodes.Count > 0)
					{
						Dictionary<string,DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject> LocalDevicesForDeletion = new Dictionary<string,DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject>();
						// Re-keys the node map by device instance ID. The key's Tag and the stored
						// value are the same object, because both came from tn.Tag.
						foreach(KeyValuePair<TreeNode,DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject> kvp in LocalCheckedTreeNodes)
						{
							LocalDevicesForDeletion.Add(kvp.Value.DeviceInstanceID,(DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject)kvp.Key.Tag);
							System.Windows.Forms.Application.DoEvents();
						}
	
						DRDeleteCheckedDevicesUIForm = new DeviceRemover.Forms.DRBulkRemovalDevicesForm(this,LocalDevicesForDeletion,false);
						DRDeleteCheckedDevicesUIForm.ShowDialog();
					}
					else
					{
						MessageBox.Show("You must check some Devices to remove first!",this.Text,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					}
				}
			}
			catch(Exception ex)
			{
				// Errors are written to the debugger output and the message log, then shown in a
				// modal exception dialog together with the current stack trace.
				DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n"+ex.ToString()+"\n");
				this.WriteMessageLog("Error:"+ex.ToString());
				DeviceRemover.Forms.DRExceptionForm DRExForm = new DeviceRemover.Forms.DRExceptionForm(this,ex,new System.Diagnostics.StackTrace(true));
				DRExForm.ShowDialog();
			}			
		}
		#endregion
		
		#region Event Handling Method for MenuItems-Events
		/// <summary>
		/// Flips the check mark and rebuilds the list; every filter change in this file passes true
		/// to BuildSystemHardwareDevicesList.
		/// </summary>
		private void showOnlyPresentDevicesToolStripMenuItem_Click(object sender,EventArgs e)
		{
			this.showOnlyPresentDevicesToolStripMenuItem.Checked = !this.showOnlyPresentDevicesToolStripMenuItem.Checked;
			
			this.BuildSystemHardwareDevicesList(true);
		}
		
		private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
		DeviceRemover.Forms.DRAboutBoxForm DRAboutForm = new DeviceRemover.Forms.DRAboutBoxForm(this);
			// Opens the About box on its first tab.
			DRAboutForm.SelectedTab = 0;
			DRAboutForm.ShowDialog();			
		}
		
		private void removeSelectedToolStripMenuItem_Click(object sender,EventArgs e)
		{
			// Delegates to the button handler, so the menu item and the button share one removal
			// path.
			this.buttonRemoveSelected_Click(removeSelectedToolStripMenuItem,new EventArgs());
		}
		#endregion
		
		/// <summary>
		/// Locks or unlocks only the remove, enable and disable commands: true disables them and
		/// false enables them.
		/// </summary>
		internal void LockDeletionControls(bool Lock)
		{			
			this.buttonRemoveAllChecked.Enabled = !Lock;
			this.buttonRemoveSelected.Enabled = !Lock;
			this.toolStripMenuItemRemoveDevice.Enabled = !Lock;
			this.removeAllCheckedToolStripMenuItem.Enabled = !Lock;
			this.removeSelectedToolStripMenuItem.Enabled = !Lock;
			this.removeAllCheckedToolStripMenuItemContext.Enabled = !Lock;
			this.enableDeviceToolStripMenuItem.Enabled = !Lock;
			this.disableDeviceToolStripMenuItem.Enabled = !Lock;					
		}
		
		/// <summary>
		/// A wider lock than LockDeletionControls: with true it also disables reload, export, exit
		/// and both device views, which keeps the selection and the exit commands out of reach
		/// while removal runs.
		/// </summary>
		internal void LockControlsWhileDeleting(bool Lock)
		{	
			this.reloadDevicesListToolStripMenuItem.Enabled = !Lock;
			this.exportDevicesListToolStripMenuItem.Enabled = !Lock;
			this.exitToolStripMenuItem.Enabled = !Lock;
			this.buttonExit.Enabled = !Lock;
			this.buttonReloadDevicesList.Enabled = !Lock;
			this.buttonRemoveAllChecked.Enabled = !Lock;
			this.buttonRemoveSelected.Enabled = !Lock;
			this.toolStripMenuItemRemoveDevice.Enabled = !Lock;
			this.removeAllCheckedToolStripMenuItem.Enabled = !Lock;
			this.removeSelectedToolStripMenuItem.Enabled = !Lock;
			this.drTreeViewDRAvailableDevicesTree.Enabled = !Lock;
			this.drListViewDRAvailableDevicesList.Enabled = !Lock;
			this.reloadDevicesListToolStripMenuItemContext.Enabled = !Lock;
			this.deviceDetailsToolStripMenuItem.Enabled = !Lock;
			this.devicePropertiesToolStripMenuItem.Enabled = !Lock;
			this.removeAllCheckedToolStripMenuItemContext.Enabled = !Lock;
			this.enableDeviceToolStripMenuItem.Enabled = !Lock;
			this.disableDeviceToolStripMenuItem.Enabled = !Lock;
		}
		
		
		private void updateDevicesListOnDeviceChangesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Only flips the menu check state; nothing else is done here.
			this.updateDevicesListOnDeviceChangesToolStripMenuItem.Checked = !this.updateDevicesListOnDeviceChangesToolStripMenuItem.Checked;			
		}
		
		#region Event Handling Method for TreeView-Events
		/// <summary>
		/// Propagates a check change through the three-level tree of machine root, class nodes and
		/// device nodes. Setting Checked on other nodes would raise BeforeCheck again, so the
		/// handler unsubscribes itself first and resubscribes on every exit path, the catch block
		/// included. Because BeforeCheck fires before the change, e.Node.Checked still holds the
		/// old state: false means the node is about to become checked.
		/// </summary>
		private void treeViewDRDeviceTree_BeforeCheck(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
		int ParentCatCheckedNodes = 0;
		DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject TaggedObj = null;
		
			try
			{
				this.drTreeViewDRAvailableDevicesTree.BeforeCheck -= new TreeViewCancelEventHandler(this.treeViewDRDeviceTree_BeforeCheck);
				
				// Every node, the root included, must carry a DeviceInstanceObject in Tag; a null
				// Tag throws at the IsClassNode access and ends in the catch block.
				TaggedObj = (DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject)e.Node.Tag;
				
				if(TaggedObj.IsClassNode == true)
				{
					// A class node with no children is refused by cancelling the check.
					if(e.Node.Nodes.Count == 0) // Abort if TreeNode not properly populated
					{
						e.Cancel = true;
						this.drTreeViewDRAvailableDevicesTree.BeforeCheck += new TreeViewCancelEventHandler(this.treeViewDRDeviceTree_BeforeCheck);
						return;
					}
				}
				
				// The root is recognised by its text matching the machine name.
				if(e.Node.Text == DeviceRemover.Globals.DRStaticData.WindowsEnvironment.MachineName)
				{
					if(e.Node.Checked == false)
					{
						foreach(TreeNode CatNode in e.Node.Nodes)
						{
							// A class node is checked only if it has devices, while every device
							// node under every class is checked.
							if(CatNode.Nodes.Count != 0)
							{
								CatNode.Checked = true;
							}
							
							foreach(TreeNode tnc in CatNode.Nodes)
							{
								tnc.Checked = true;
							}
							
							System.Windows.Forms.Application.DoEvents();
						}
						e.Node.Expand();
						
						this.drTreeViewDRAvailableDevicesTree.BeforeCheck += new TreeViewCancelEventHandler(this.treeViewDRDeviceTree_BeforeCheck);
						return;
					}
					else
					{
						// Unchecking the root clears every class and device node, with no
						// child-count condition.
						foreach(TreeNode CatNode in e.Node.Nodes)
						{
							CatNode.Checked = false;
							
							foreach(TreeNode tnc in CatNode.Nodes)
							{
								tnc.Checked = false;
							}
							System.Windows.Forms.Application.DoEvents();
						}						
						
						this.drTreeViewDRAvailableDevicesTree.BeforeCheck += new TreeViewCancelEventHandler(this.treeViewDRDeviceTree_BeforeCheck);
						return;
					}
				}
				
				// Checking a class checks all of its devices and expands it. Unchecking a class
				// clears its devices, collapses it and unchecks the root.
				if(TaggedObj.IsClassNode == true)
				{
					if(e.Node.Checked == false)
					{
						foreach(TreeNode tnc in e.Node.Nodes)
						{
							tnc.Checked = true;
							System.Windows.Forms.Application.DoEvents();
						}
						e.Node.Expand();
					}
					else
					{
						foreach(TreeNode tnc in e.Node.Nodes)
						{
							tnc.Checked = false;
							System.Windows.Forms.Application.DoEvents();
						}
						e.Node.Collapse();
						e.Node.Parent.Checked = false;
					}
					
					// Counts the checked class nodes under the root. The current node still reads
					// its old state, so when it is being checked it is not counted, and a count of
					// Count-1 means every other class is checked. For example, with 3 classes, 2
					// others checked and this one being checked, the count is 2, which equals 3-1,
					// so the root becomes checked.
					ParentCatCheckedNodes = 0;
					foreach(TreeNode tn in e.Node.Parent.Nodes)
					{
						if(tn.Checked == true)
						{
							ParentCatCheckedNodes = ParentCatCheckedNodes + 1;
						}
						System.Windows.Forms.Application.DoEvents();
					}
					if(ParentCatCheckedNodes == (e.Node.Parent.Nodes.Count-1))//check if all include nodes are checked
					{
						e.Node.Parent.Checked = true;
					}
					else
					{
						e.Node.Parent.Checked = false;
					}
					
					// When the class is being unchecked (old state true), the root is forced
					// unchecked whatever the count gave.
					if(e.Node.Checked == true)
					{
						e.Node.Parent.Checked = false;
					}
					
					this.drTreeViewDRAvailableDevicesTree.BeforeCheck += new TreeViewCancelEventHandler(this.treeViewDRDeviceTree_BeforeCheck);
					return;
				}
				else
				{
					// A device node with old state true is being unchecked, so its class and the
					// root are both unchecked.
					if(e.Node.Checked == true)
					{
						e.Node.Parent.Checked = false;
						
						e.Node.Parent.Parent.Checked = false;
						this.drTreeViewDRAvailableDevicesTree.BeforeCheck += new TreeViewCancelEventHandler(this.treeViewDRDeviceTree_BeforeCheck);
						return;
					}
					else
					{
						// The device is being checked but still reads unchecked. If the count
						// equals Count-1, every other device in the class is checked. For example,
						// with 4 devices, 3 checked and the 4th being clicked, the count is 3,
						// which equals 4-1, so the class becomes checked.
						ParentCatCheckedNodes = 0;
						foreach(TreeNode tn in e.Node.Parent.Nodes)
						{
							if(tn.Checked == true)
							{
								ParentCatCheckedNodes = ParentCatCheckedNodes + 1;
							}
							System.Windows.Forms.Application.DoEvents();
						}
						if(ParentCatCheckedNodes == (e.Node.Parent.Nodes.Count-1))//check if all include nodes are checked
						{
							e.Node.Parent.Checked = true;
						}
						else
						{
							e.Node.Parent.Checked = false;
						}
						
						// The class's new state is already set at this point, so the root is
						// compared against the full class count. With 5 classes, the root is
						// checked only when all 5 read checked.
						ParentCatCheckedNodes = 0;
						foreach(TreeNode tn in e.Node.Parent.Parent.Nodes)
						{
							if(tn.Checked == true)
							{
								ParentCatCheckedNodes = ParentCatCheckedNodes + 1;
							}
							System.Windows.Forms.Application.DoEvents();
						}
						if(ParentCatCheckedNodes == e.Node.Parent.Parent.Nodes.Count)// In General  System Devices Node!
						{
							e.Node.Parent.Parent.Checked = true;
						}
						else
						{
							e.Node.Parent.Parent.Checked = false;
						}
						
						this.drTreeViewDRAvailableDevicesTree.BeforeCheck += new TreeViewCancelEventHandler(this.treeViewDRDeviceTree_BeforeCheck);
						return;
					}					
				}	
			}
			catch(Exception ex)
			{
				DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n"+ex.ToString()+"\n");
				this.drTreeViewDRAvailableDevicesTree.BeforeCheck += new TreeViewCancelEventHandler(this.treeViewDRDeviceTree_BeforeCheck);
				DeviceRemover.Forms.DRExceptionForm DRExForm = new	DeviceRemover.Forms.DRExceptionForm(this,ex,new System.Diagnostics.StackTrace(true));
				DRExForm.ShowDialog();
			}			
		}
		
		/// <summary>
		/// Fills the status bar from the selected node's DeviceInstanceObject. A device node shows
		/// its text, its parent's text as the class, the instance ID and the status message; any
		/// other tagged node resets these labels to a dash. A node whose Tag is null changes
		/// nothing beyond the deletion control states.
		/// </summary>
		private void treeViewDRDeviceTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{			
			try
			{
				// change Delete-Buttons state here, for color-coded TreeNodes does not fire Checked-Event!!
				this.AdjustTreeViewDeletionControlStates();
				DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject doInstance = (DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject)e.Node.Tag;
				if(doInstance != null)
				{
					if(doInstance.IsDeviceNode == true)
					{
						this.toolStripStatusLabelDeviceNameInfo.Text = e.Node.Text;
						this.toolStripStatusLabelDeviceClassInfo.Text = e.Node.Parent.Text;
						this.toolStripStatusLabelDeviceInstanceInfo.Text = doInstance.DeviceInstanceID;
						this.toolStripStatusLabelDeviceStatusInfo.Text = doInstance.DeviceStatusMessage;
						
						// A node status other than CR_SUCCESS, or a problem number other than
						// CM_PROB_NONE, shows the status in bold red; otherwise it is shown in
						// regular dark green. A new Font is created on every selection.
						if(doInstance.DeviceNodeStatus != DeviceRemover.Globals.DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS)
						{
							this.toolStripStatusLabelDeviceStatusInfo.Font = new  System.Drawing.Font(this.Font,FontStyle.Bold);
							this.toolStripStatusLabelDeviceStatusInfo.ForeColor = Color.Red;
						}
						else if(doInstance.DeviceProblemNumber != DeviceRemover.Globals.DRWin32API.DeviceInstanceProblems.CM_PROB_NONE)
						{
							this.toolStripStatusLabelDeviceStatusInfo.Font = new  System.Drawing.Font(this.Font,FontStyle.Bold);
							this.toolStripStatusLabelDeviceStatusInfo.ForeColor = Color.Red;
						}
						else
						{
							this.toolStripStatusLabelDeviceStatusInfo.Font = new System.Drawing.Font(this.Font,FontStyle.Regular);
							this.toolStripStatusLabelDeviceStatusInfo.ForeColor = Color.DarkGreen;
						}					
					}
					else
					{
						this.toolStripStatusLabelDeviceNameInfo.Text = "-";
						this.toolStripStatusLabelDeviceClassInfo.Text = "-";
						this.toolStripStatusLabelDeviceInstanceInfo.Text = "-";
						this.toolStripStatusLabelDeviceStatusInfo.ForeColor = Color.DarkGreen;
						this.toolStripStatusLabelDeviceStatusInfo.Text = "-";
					}
						
					// The property grid and the hardware-keys form receive the object for any
					// tagged node, whether class or device.
					this.drPropertyGridClassSystemDevicesPropertyTree.SelectedObject = doInstance;
					
					this.TrackSelectedDeviceInPnPHardwareKeysForm(doInstance);
				}
			}
			catch(Exception ex)
			{
				// Focus goes back to the tree before the error dialog appears.
				this.drTreeViewDRAvailableDevicesTree.Focus();
				DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n"+ex.ToString()+"\n");
				this.WriteMessageLog("Error:"+ex.ToString());
				DeviceRemover.Forms.DRExceptionForm DRExForm = new DeviceRemover.Forms.DRExceptionForm(this,ex,new System.Diagnostics.StackTrace(true));
				DRExForm.ShowDialog();
			}
		}
		
		
		/// <summary>
		/// Forwards the selection only when the hardware-keys form exists; its errors are written
		/// to the debug output only, so a failure there never interrupts the selection.
		/// </summary>
		private void TrackSelectedDeviceInPnPHardwareKeysForm(DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject dioSelectedDevice)
		{
			try
			{
				if(this.DRPnPServicesManagerHardwareKeys != null)
				{
					this.DRPnPServicesManagerHardwareKeys.TrackSelectedDeviceItemInHardwareKey(dioSelectedDevice);
				}
			}
			catch(Exception ex)
			{
				DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n"+ex.ToString()+"\n");
			}
		}
		
		#endregion
		
		// for ListView
		private void listViewDRAvailableDevices_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			// Headers keep the default drawing; only the cells are drawn by hand.
			e.DrawDefault = true;			
		}
		
		/// <summary>
		/// Draws one cell. It picks the text brush, font and icon from the device's problem state,
		/// then paints either the selection highlight or the default background. Column 0 gets the
		/// check-state image, the class image 3 pixels to its right, and the text after both; other
		/// columns get the text only. Brushes, fonts and images created here are disposed at the
		/// end.
		/// </summary>
		private void listViewDRAvailableDevices_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{           
			DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject dioInstance = (DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject)e.Item.Tag;
			
			System.Drawing.SolidBrush brush = new SolidBrush(e.Item.ListView.ForeColor);
			System.Drawing.StringFormat MyStringFormat =  new System.Drawing.StringFormat();
			System.Drawing.Graphics MyGraphics = e.Graphics;
			System.Drawing.Font MyFont = e.Item.ListView.Font;
			// The class image is looked up by the item's ImageKey; MyClassImage keeps that
			// reference so it can be disposed separately when an overlay image replaces MyImage.
			System.Drawing.Image MyImage = this.imageListDRDeviceClassImages.Images[e.Item.ImageKey];
			System.Drawing.Image MyClassImage = MyImage;
			System.Drawing.Image MyCheckImage = null;
						
			MyStringFormat.Trimming = StringTrimming.EllipsisCharacter; 
			MyStringFormat.FormatFlags =  System.Drawing.StringFormatFlags.NoWrap;
			
			
				// Any one of the three problem indicators sends the row into the coloured
				// branches; rows without a problem keep the list's fore colour and the plain class
				// image.
				if((dioInstance.DeviceProblemStatus == DeviceRemover.Globals.DRWin32API.DeviceInstanceStatusFlags.DN_HAS_PROBLEM) || 
				   (dioInstance.DeviceNodeStatus  != DeviceRemover.Globals.DRWin32API.ConfigurationManagerStatusCodes.CR_SUCCESS) || 
				   (dioInstance.DeviceProblemNumber != DeviceRemover.Globals.DRWin32API.DeviceInstanceProblems.CM_PROB_NONE))
				{
					// Devices that are missing or not verified get grey text with an exclamation
					// overlay, and disabled devices get dark grey with the same overlay. Any other
					// problem gets bold red text with an error overlay.
					if((dioInstance.DeviceProblemNumber == DeviceRemover.Globals.DRWin32API.DeviceInstanceProblems.CM_PROB_DEVICE_NOT_THERE)      ||  
					   (dioInstance.DeviceProblemNumber == DeviceRemover.Globals.DRWin32API.DeviceInstanceProblems.CM_PROB_NOT_VERIFIED)           || 
					   (dioInstance.DeviceNodeStatus 	== DeviceRemover.Globals.DRWin32API.ConfigurationManagerStatusCodes.CR_DEVICE_NOT_THERE) ||  
					   (dioInstance.DeviceNodeStatus 	== DeviceRemover.Globals.DRWin32API.ConfigurationManagerStatusCodes.CR_NO_SUCH_DEVNODE))
					{
						brush.Dispose();
						brush = new SolidBrush(Color.Gray);
						
						MyImage	 = CreateOverlayImage((Bitmap)MyImage,SystemIcons.Exclamation);
					}
					else if(dioInstance.DeviceProblemNumber == DeviceRemover.Globals.DRWin32API.DeviceInstanceProblems.CM_PROB_DISABLED)
					{
						brush.Dispose();
						brush = new SolidBrush(Color.DarkGray);
						
						MyImage	 = CreateOverlayImage((Bitmap)MyImage,SystemIcons.Exclamation);
					}
					else
					{
						brush.Dispose();
						brush = new SolidBrush(Color.Red);
						MyFont = new System.Drawing.Font(e.Item.ListView.Font,FontStyle.Bold);
						
						MyImage	 = CreateOverlayImage((Bitmap)MyImage,SystemIcons.Error);
					}
				}
			
				// A selected or focused row gets the system highlight, a thin border one pixel
				// short of the bottom, and white text. This overrides the problem colour but keeps
				// the bold font and the overlay.
				if (e.Item.Selected || e.Item.Focused)
	            {
	                MyGraphics.FillRectangle(SystemBrushes.Highlight,e.Bounds);
	                MyGraphics.DrawRectangle(Pens.Gainsboro,new Rectangle(e.Bounds.X,e.Bounds.Y,e.Bounds.Width,e.Bounds.Height-1));
	                brush.Dispose();
	                brush = new SolidBrush(Color.White);
	            }
	            else
	            {
	                e.DrawBackground();
	            }
            

            	// State image 1 is drawn for checked rows and 0 for unchecked rows, taken from the
            	// tree view's state image list.
            	if(e.Item.Checked == true)
            	{
            		if(e.ColumnIndex == 0)
            		{
            			MyCheckImage = this.imageListDRTreeViewStateImages.Images[1];
            			MyGraphics.DrawImageUnscaled(MyCheckImage,e.Bounds.Location);
            			MyGraphics.DrawImageUnscaled(MyImage,e.Bounds.Location.X + 3 + MyCheckImage.Width,e.Bounds.Location.Y);
            		}
            	}
            	else
            	{
            		if(e.ColumnIndex == 0)
            		{
						MyCheckImage = this.imageListDRTreeViewStateImages.Images[0];
            			MyGraphics.DrawImageUnscaled(MyCheckImage,e.Bounds.Location);
            			MyGraphics.DrawImageUnscaled(MyImage,e.Bounds.Location.X + 3 + MyCheckImage.Width,e.Bounds.Location.Y);
            		}
            	}
                // use RectangleF instead of Rectangle to avoid Text being clipped   
                System.Drawing.RectangleF  MyTextBounds;
                if(e.ColumnIndex == 0)
                {
                	// The text starts after the check image, the class image and a 4-pixel gap.
                	// With 16-pixel images and Bounds.X at 0, for example, the text begins at 36
                	// and is 36 pixels narrower. Overlong text is cut with an ellipsis and never
                	// wraps.
                	MyTextBounds = new RectangleF(e.Bounds.X+MyCheckImage.Width+MyImage.Width+4,e.Bounds.Y,e.Bounds.Width-MyCheckImage.Width-MyImage.Width-4,e.Bounds.Height);
                	MyGraphics.DrawString(e.SubItem.Text,MyFont,brush,MyTextBounds,MyStringFormat);
                }
                else
                {
                	MyGraphics.DrawString(e.SubItem.Text,MyFont,brush,e.Bounds,MyStringFormat);
                }
                e.DrawFocusRectangle(e.Bounds);
                
                brush.Dispose();
                MyStringFormat.Dispose();
                // The font is disposed only when a bold copy was made, never the list's own font.
                if(MyFont != e.Item.ListView.Font)
                {
                	MyFont.Dispose();
                }
                if(MyClassImage != null && MyClassImage != MyImage)
                {
                	MyClassImage.Dispose();
                }
                if(MyImage != null)
                {
                	MyImage.Dispose();
                }
                if(MyCheckImage != null)
                {
                	MyCheckImage.Dispose();
                }
		}
		
		/// <summary>
		/// Converts the system icon to a bitmap, combines it with the base image through
		/// CreateOverlayIcon with 10 and 10, and returns a new bitmap made from the resulting icon.
		/// The using blocks dispose both intermediate objects, and the caller owns the returned
		/// image.
		/// </summary>
		private static System.Drawing.Image CreateOverlayImage(System.Drawing.Bitmap BaseImage,System.Drawing.Icon OverlaySource)
		{
			using(System.Drawing.Bitmap OverlayBitmap = OverlaySource.ToBitmap())
			using(System.Drawing.Icon OverlayedIcon = DeviceRemover.Globals.DRStaticMethods.GraphicsOperations.CreateOverlayIcon(BaseImage,OverlayBitmap,10,10))
			{
				return OverlayedIcon.ToBitmap();
			}
		}
		
		private void drRichTextBoxDRMessages_TextChanged(object sender, System.EventArgs e)
		{
			// When autoscroll is checked, every text change moves the caret to the end and scrolls
			// it into view.
			if(this.autoscrollMessagesWindowToolStripMenuItem.Checked == true)
			{
				drRichTextBoxDRMessages.SelectionStart = drRichTextBoxDRMessages.Text.Length;
				drRichTextBoxDRMessages.ScrollToCaret();
			}
		}
		
		/// <summary>
		/// Deletes INFCACHE.1 from the Windows inf folder only after three checks in order: the
		/// file exists, the privilege dialog is not cancelled, and the user answers Yes to a
		/// warning whose default button is No. Existence is checked again just before deleting,
		/// because the file can disappear while the dialogs are open; in that case a
		/// FileNotFoundException is raised and shown by the catch block.
		/// </summary>
		private void deleteINFCHACHE1FileToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				string local_windows_dir = DeviceRemover.Globals.DRStaticData.WindowsEnvironment.WindowsDirectory;
				// The path is the Windows directory, a separator, then inf\INFCACHE.1.
				string infcache1_file_path = local_windows_dir + System.IO.Path.DirectorySeparatorChar.ToString()+"inf\\INFCACHE.1";
				
				// first do some checks
				if(File.Exists(infcache1_file_path) == false)
				{
					MessageBox.Show("The \"INFCHACHE_1\" File does not exits and hence\ncant be deleted on this System.",this.Text,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return;
				}
				
				DeviceRemover.Forms.DRPrivilegedOperationSurfaceForm DRPrivOperationSurfaceForm = new DeviceRemover.Forms.DRPrivilegedOperationSurfaceForm(this,(DeviceRemover.Globals.DRDataStructures.PrivilegedCommandType.OperatingSystemFilesModification),null);
				DRPrivOperationSurfaceForm.ShowPrivilegedOperationDialog(DeviceRemover.Globals.DRDataInstances.UserEnvironment.ShowPrivilegedOperationDialog);
				
				if(DRPrivOperationSurfaceForm.DialogResult == DialogResult.Cancel)
				{
					return;
				}
				
				if(MessageBox.Show("Do you really want to delete the INFCHACHE.1 File?",this.Text,MessageBoxButtons.YesNo,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button2) == DialogResult.No)
				{
					return;
				}
				
				// An empty Windows directory raises FileNotFoundException, which the catch block
				// reports.
				if(string.IsNullOrEmpty(local_windows_dir))
				{
					throw new FileNotFoundException("Could not get the Systen Directory from \"WINDIR\" Environment Variable.");
				}
				
				if(File.Exists(infcache1_file_path))
				{
					this.WriteMessageLog("Deleting the \"INFCACHE.1\" File ...");
					File.Delete(infcache1_file_path);
					this.WriteMessageLog("Deleting the \"INFCACHE.1\" File ... success.");
				}
				else
				{
					throw new FileNotFoundException("Could not get the full Path to the \"INFCACHE.1\" File.");
				}
			}
			catch(Exception ex)
			{
				DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n"+ex.ToString()+"\n");
				this.WriteMessageLog("Error: "+ex.ToString());
				DeviceRemover.Forms.DRExceptionForm DRExForm = new DeviceRemover.Forms.DRExceptionForm(this,ex,new System.Diagnostics.StackTrace(true));
				DRExForm.ShowDialog();
			}
		}
		
		
		/// <summary>
		/// The filter items behave like radio buttons across several menus. Clicking the
		/// already-checked one does nothing; otherwise this handler checks its own item and the
		/// matching "all detected" item, clears the rest, and rebuilds the list.
		/// </summary>
		void showAllDevicesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			
			// The sender is cast to ToolStripMenuItem, so only menu items can raise this handler.
			if(((ToolStripMenuItem)sender).Checked == true)
			{
				return;
			}

			this.showOnlyHiddendetachedDevicesToolStripMenuItem.Checked = false;
			this.showOnlyPhysicallyPresentDevicesToolStripMenuItem.Checked = false;
			
			this.showAllOnSystemDetectedDevicesToolStripMenuItem.Checked = true;
			this.showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem.Checked = false;
			this.showAllDevicesAndDeviceClassesToolStripMenuItem.Checked = false;
			
			this.showAllDevicesToolStripMenuItem.Checked = true;
			this.showOnlyPresentDevicesToolStripMenuItem.Checked = false;
			this.showOnlyHiddendettachedDevicesToolStripMenuItem.Checked = false;
			
			this.BuildSystemHardwareDevicesList(true);
			
		}
		
		/// <summary>
		/// Selects the physically present filter in both menus, clears the others, and rebuilds the
		/// list.
		/// </summary>
		void showOnlyPresentDevicesToolStripMenuItem_Click_1(object sender, System.EventArgs e)
		{
			if(((ToolStripMenuItem)sender).Checked == true)
			{
				return;
			}
			
			this.showOnlyHiddendetachedDevicesToolStripMenuItem.Checked = false;
			this.showOnlyPhysicallyPresentDevicesToolStripMenuItem.Checked = true;
			
			this.showAllOnSystemDetectedDevicesToolStripMenuItem.Checked = false;
			this.showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem.Checked = false;
			this.showAllDevicesAndDeviceClassesToolStripMenuItem.Checked = false;
			
			this.showAllDevicesToolStripMenuItem.Checked = false;
			this.showOnlyPresentDevicesToolStripMenuItem.Checked = true;
			this.showOnlyHiddendettachedDevicesToolStripMenuItem.Checked = false;
			
			this.BuildSystemHardwareDevicesList(true);
		}
		
		/// <summary>
		/// Selects the hidden or detached filter in both menus, clears the others, and rebuilds the
		/// list.
		/// </summary>
		void showOnlyHiddendetachedDevicesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if(((ToolStripMenuItem)sender).Checked == true)
			{
				return;
			}
			
			this.showOnlyHiddendetachedDevicesToolStripMenuItem.Checked = true;
			this.showOnlyPhysicallyPresentDevicesToolStripMenuItem.Checked = false;
			
			this.showAllOnSystemDetectedDevicesToolStripMenuItem.Checked = false;
			this.showAllOnSystemDetectedDevicesClassesTreeViewToolStripMenuItem.Checked = false;
			this.showAllDevicesAndDeviceClassesToolStripMenuItem.Checked = false;
			
			this.showAllDevicesToolStripMenuItem.Checked = false;
			this.showOnlyPresentDevicesToolStripMenuItem.Checked = false;
			this.showOnlyHiddendettachedDevicesToolStripMenuItem.Checked = true;
			
			this.BuildSystemHardwareDevicesList(true);
		}	
		
		/// <summary>
		/// Starts verifier.exe from the system directory with no arguments through the elevated
		/// launcher; a launch failure is reported like any other error.
		/// </summary>
		void driverVerifierToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				DeviceRemover.Globals.DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException("Driver Verifier",(DeviceRemover.Globals.DRStaticData.WindowsEnvironment.SystemDirectory + System.IO.Path.DirectorySeparatorChar.ToString() + "verifier.exe"),string.Empty,null);
			}
			catch(Exception ex)
			{
				DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n"+ex.ToString()+"\n");
				this.WriteMessageLog("Error: "+ex.ToString());
				DeviceRemover.Forms.DRExceptionForm DRExForm= new DeviceRemover.Forms.DRExceptionForm(this,ex,new System.Diagnostics.StackTrace(true));
				DRExForm.ShowDialog();
			}		
		}
		
		
		/// <summary>
		/// Uses the same elevated launcher for devmgmt.msc from the system directory.
		/// </summary>
		void windowsDeviceManagerToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				DeviceRemover.Globals.DRStaticMethods.ShellProcessOperations.ExecuteApplication_Elevated_ThrowsException("Windows Device Manager",(DeviceRemover.Globals.DRStaticData.WindowsEnvironment.SystemDirectory + System.IO.Path.DirectorySeparatorChar.ToString() + "devmgmt.msc"),string.Empty,null);
			}
			catch(Exception ex)
			{
				DeviceRemover.Globals.DRStaticMethods.DebuggingOperations.OutputDebugStringError("\n"+ex.ToString()+"\n");
				this.WriteMessageLog("Error: "+ex.ToString());
				DeviceRemover.Forms.DRExceptionForm DRExForm= new DeviceRemover.Forms.DRExceptionForm(this,ex,new System.Diagnostics.StackTrace(true));
				DRExForm.ShowDialog();
			}
		}
		
		/// <summary>
		/// Shows the Windows properties dialog for the device returned by GetSelectedDevice on this
		/// machine. Unlike the other handlers here it has no catch block, so exceptions leave the
		/// handler.
		/// </summary>
		void devicePropertiesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DeviceRemover.Globals.DRDataStructures.DeviceInstanceObject SelectedDevice = this.GetSelectedDevice();
			DeviceRemover.Globals.DRStaticMethods.DeviceOperations.ShowWindowsDevicePropertiesDialog(DeviceRemover.Globals.DRStaticData.WindowsEnvironment.MachineName,SelectedDevice);
		}
	}
}
