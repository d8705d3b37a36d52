/*
 * Holds shared helpers for the device tree view, its companion list view and tab controls. The
 * tree helpers walk node collections depth-first: they collect checked nodes, find nodes by text,
 * class GUID or instance id, free node tags, and save and later restore which devices were checked
 * or selected across a rebuild of the tree. Other helpers export the tree as an indented text
 * report or as XML. The list view helpers run their action directly on the UI thread, and from any
 * other thread they marshal the same call there through Invoke. Most loops call
 * Application.DoEvents after each item so the window keeps repainting during long walks, which
 * also lets other queued UI handlers run in the middle of a walk.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Xml;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Management;
using System.ServiceProcess;
using System.Data;
using Microsoft.VisualBasic;
using DeviceRemover.Classes;
using DeviceRemover.Forms;
using DRWin32API = DeviceRemover.Globals.DRWin32API;
using DRDataStructures = DeviceRemover.Globals.DRDataStructures;

namespace DeviceRemover.Globals
{
    #region DeviceRemover static methods ...
    internal sealed partial class DRStaticMethods
    {
        public sealed class TreeViewOperations
        {

            /// <summary>
            /// Shows a details dialog for the object stored in the Tag of the sender's selected
            /// node, plus any extra tab pages passed in. Nothing is shown when sender is null, no
            /// node is selected, or the tag's property text comes back null or empty. If sender is
            /// not a TreeView, the cast yields null and the resulting exception is swallowed by the
            /// outer catch, so that case also shows nothing.
            /// </summary>
            public static void TreeViewNodeDblClickMessageBox(object sender, IWin32Window owner, DRDataStructures.DRMessageBoxTabObject[] messageBoxTabObjects)
            {
                DRMessageBoxFormEx drmsg = null;
                try
                {
                    string theMessage = String.Empty;
                    if (sender != null)
                    {
                        TreeView drSenderTreeView = sender as TreeView;
                        if (drSenderTreeView.SelectedNode == null)
                            return;
                        object drSelectedObject = drSenderTreeView.SelectedNode.Tag;

                        // The text from GetObjectProperties decides whether a dialog is made at
                        // all, and it becomes the dialog body; the tag itself also goes on a
                        // read-only property-grid tab.
                        theMessage = RuntimeOperations.GetObjectProperties(drSelectedObject, true);
                        if (!string.IsNullOrEmpty(theMessage))
                        {
                            drmsg = new DRMessageBoxFormEx();
                            drmsg.AddTabPageWithReadOnlyPropertyGrid(drSelectedObject, SystemIcons.Information.ToBitmap(),
                                                                    "Object details:", null);
                        }

                        // drmsg is non-null only when the property text was non-empty, so the
                        // extra tabs below are never added without the details tab.
                        if (drmsg != null)
                        {
                            if (messageBoxTabObjects != null && messageBoxTabObjects.Length > 0)
                            {
                                foreach (DRDataStructures.DRMessageBoxTabObject messageBoxTabObject in messageBoxTabObjects)
                                {
                                    // Each extra tab is added in its own try, so one bad entry is
                                    // skipped and the rest still appear.
                                    try
                                    {
                                        drmsg.AddTabPage(messageBoxTabObject.ControlObject, messageBoxTabObject.TabPageBitmap,
                                                         messageBoxTabObject.TabPageText, messageBoxTabObject.PrivilegeObject);
                                    }
                                    catch { }
                                    Application.DoEvents();
                                }
                            }

                            drmsg.ShowMessageBox(theMessage, DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Item Details ...",
                                                    MessageBoxButtons.OK, SystemIcons.Information.ToBitmap(), DRWin32API.BeepType.OK, owner);
                        }
                    }
                }
                catch
                { }
                finally
                {
                    // The dialog is disposed in finally, so it is freed whether ShowMessageBox
                    // returns normally or any step above threw.
                    if (drmsg != null && !drmsg.IsDisposed)
                        drmsg.Dispose();
                }
            }
            /// <summary>
            /// Same dialog with no extra tab pages.
            /// </summary>
            public static void TreeViewNodeDblClickMessageBox(object sender, IWin32Window owner)
            {
                DeviceRemover.Globals.DRStaticMethods.TreeViewOperations.TreeViewNodeDblClickMessageBox(sender, owner, null);
            }


            /// <summary>
            /// Returns every checked node at any depth, in pre-order: each parent comes before its
            /// children and roots keep their order. An empty tree gives null rather than an empty
            /// list, so callers must handle both null and a list with no entries.
            /// </summary>
            public static List<TreeNode> GetAllCheckedTreeViewNodes(TreeView treeView)
            {
                if (treeView.Nodes.Count == 0)
				    return null;
				
                List<TreeNode> checkedNodes = new List<TreeNode>();
                foreach (TreeNode node in treeView.Nodes)
                {
                    GetAllCheckedNodeNodes(node, ref checkedNodes);
                    Application.DoEvents();
                }

                return checkedNodes;
            }
            /// <summary>
            /// Adds tnNode if it is checked, then recurses into each child, so the checked flag of
            /// a parent never hides or includes its children. The list is only appended to, so
            /// passing it by ref is not needed for the result.
            /// </summary>
            private static void GetAllCheckedNodeNodes(TreeNode tnNode, ref List<TreeNode> foundNodes)
            {
                if (tnNode.Checked)
                    foundNodes.Add(tnNode);

                foreach (TreeNode tnInnerNode in tnNode.Nodes)
                {
                    GetAllCheckedNodeNodes(tnInnerNode, ref foundNodes);
                    Application.DoEvents();
                }
            }


            /// <summary>
            /// Adds the node directly on the UI thread. From another thread, Invoke runs this same
            /// method synchronously on the control's thread, where InvokeRequired is false and the
            /// else branch adds the node. The caller therefore waits until the add is done.
            /// </summary>
            public static void AddNodeToTreeViewThreadSafe(TreeView targetTreeView, TreeNode treeNode)
            {
                if (targetTreeView.InvokeRequired)
                {
                    AddNodeToTreeViewThreadSafeDelegate methodAddNodeToTreeViewThreadSafeDelegate = new AddNodeToTreeViewThreadSafeDelegate(AddNodeToTreeViewThreadSafe);
                    targetTreeView.Invoke(methodAddNodeToTreeViewThreadSafeDelegate, new object[] { targetTreeView, treeNode });
                }
                else
                    targetTreeView.Nodes.Add(treeNode);
            }
            /// <summary>
            /// Signature for marshalling AddNodeToTreeViewThreadSafe through Control.Invoke; it
            /// must match that method's parameters exactly.
            /// </summary>
            public delegate void AddNodeToTreeViewThreadSafeDelegate(TreeView targetTreeView, TreeNode treeNode);


            /// <summary>
            /// Disposes every node tag in the collection and all its descendants first, then forces
            /// a full blocking garbage collection so finalizers of the released tags run before
            /// returning.
            /// </summary>
            public static void DisposeTreeViewTagObjects(TreeNodeCollection tnObjectsList)
            {
                // First call their disposal function ...
                DisposeTreeViewTagObjectsInternal(tnObjectsList);

                // Then perform Full/Forced Garbage Collection ...
                DRStaticMethods.DebuggingOperations.GarbageCollectAndWaitForPendingFinalizers(DRDataStructures.GarbageCollectionGeneration.FullCollect, GCCollectionMode.Forced);
            }
            /// <summary>
            /// Post-order walk: a node's children are handled before its own tag, so child tags are
            /// freed before their parent's. If the tag is null or not IDisposable, the Dispose call
            /// throws, the empty catch skips the node, and its Tag keeps its value. Only tags that
            /// disposed without error are set to null.
            /// </summary>
            private static void DisposeTreeViewTagObjectsInternal(TreeNodeCollection tnObjectsList)
            {
                for (int i = 0; i < tnObjectsList.Count; i++)
                {
                    if (tnObjectsList[i].Nodes.Count > 0)
                        DisposeTreeViewTagObjectsInternal(tnObjectsList[i].Nodes);

                    try
                    {
                        (tnObjectsList[i].Tag as IDisposable).Dispose();
                        tnObjectsList[i].Tag = null;
                    }
                    catch { }
                    Application.DoEvents();
                }
            }


            /// <summary>
            /// Looks exactly two levels below tnDeviceClasses: its children are treated as class
            /// nodes and their children as device nodes. The check state of the given node and of
            /// the class nodes is ignored, as is anything deeper. Returns on the first checked
            /// device node found.
            /// </summary>
            public static bool IsADeviceNodeChecked(TreeNode tnDeviceClasses)
            {
                foreach (TreeNode tsClassNode in tnDeviceClasses.Nodes)
                {
                    foreach (TreeNode tsDeviceNode in tsClassNode.Nodes)
                    {
                        if (tsDeviceNode.Checked)
                            return true;
                        Application.DoEvents();
                    }
                    Application.DoEvents();
                }
                // Nothing checked ...
                return false;
            }


            /// <summary>
            /// Matching ignores case under the invariant culture, and the search is pre-order
            /// depth-first, so with duplicate texts the first match met in that order wins. For
            /// example, "usb" matches a node titled "USB".
            /// </summary>
            public static TreeNode FindTreeNodeByText(TreeNodeCollection treeNodes, string nodeText)
            {
                // Finds a tree node with a Text member equal to a given string.
                // Checks this node and then checks all of its children.
                // Returns null if the string isn't found.
                foreach (TreeNode tnNode in treeNodes)
                {
                    if (String.Compare(tnNode.Text, nodeText, StringComparison.InvariantCultureIgnoreCase) == 0)
                        return tnNode;
                    else
                    {
                        TreeNode tnMatch = FindTreeNodeByText(tnNode.Nodes, nodeText);
                        if (tnMatch != null)
                            return tnMatch;
                    }
                    // Reached only when this node and its subtree gave no match, because both
                    // branches above return on a match.
                    Application.DoEvents();
                }
                // Not found ...
                return null;
            }


            /// <summary>
            /// Captures which devices are checked and selected so they can be put back after the
            /// tree and list are rebuilt. It stores the controls themselves plus dictionaries keyed
            /// by device instance id. On any exception the out value is null and false is returned,
            /// so callers must test the result before calling RestoreDevicesTreeAndListNodeStatus.
            /// </summary>
            public static bool SaveDevicesTreeAndListNodeStatus(out DRDataStructures.DevicesTreeAndListNodeStatus devicesTreeAndListStatus, DRTreeViewExClass devicesTree, DRListViewExClass devicesList, Dictionary<TreeNode, DRDataStructures.DeviceInstanceObject> localCheckedNodes)
            {
                try
                {
                    DRDataStructures.DevicesTreeAndListNodeStatus tempDevicesTreeAndListStatus = new DRDataStructures.DevicesTreeAndListNodeStatus();
                    tempDevicesTreeAndListStatus.DevicesTree = devicesTree;
                    tempDevicesTreeAndListStatus.DevicesList = devicesList;
                    tempDevicesTreeAndListStatus.LastCheckedDeviceListItems = new Dictionary<string, ListViewItem>();
                    tempDevicesTreeAndListStatus.LastCheckedDeviceNodeItems = new Dictionary<string, DRDataStructures.DeviceInstanceObject>();

                    // A list selection is remembered only when exactly one item is selected; with
                    // zero or several selected it stays unset.
                    if (devicesList.Items.Count > 0 && devicesList.SelectedItems.Count == 1)
                        tempDevicesTreeAndListStatus.LastSelectedDeviceListItem = devicesList.SelectedItems[0];
                    if (devicesTree.SelectedNode != null)
                        tempDevicesTreeAndListStatus.LastSelectedTreeNodeItem = devicesTree.SelectedNode;

                    // Save the selected items in both the listview and the treeview
                    foreach (ListViewItem lvItem in devicesList.Items)
                    {
                        // Keys are the DeviceInstanceId of each checked item's tag. Two checked
                        // items with the same id make Add throw, and so does an item whose tag is
                        // not a DeviceInstanceObject. Either way the whole save fails and returns
                        // false.
                        if (lvItem.Checked)
                            tempDevicesTreeAndListStatus.LastCheckedDeviceListItems.Add((lvItem.Tag as DRDataStructures.DeviceInstanceObject).DeviceInstanceId, lvItem);
                        Application.DoEvents();
                    }
                    foreach (KeyValuePair<TreeNode, DRDataStructures.DeviceInstanceObject> enumDevice in localCheckedNodes)
                    {
                        // Only entries flagged as device nodes are kept, and ContainsKey skips a
                        // repeated instance id, so the first entry seen for an id wins.
                        if (!tempDevicesTreeAndListStatus.LastCheckedDeviceNodeItems.ContainsKey(enumDevice.Value.DeviceInstanceId) &&
                            enumDevice.Value.IsDeviceNode)
                                tempDevicesTreeAndListStatus.LastCheckedDeviceNodeItems.Add(enumDevice.Value.DeviceInstanceId, enumDevice.Value);
                        Application.DoEvents();
                    }
                    devicesTreeAndListStatus = tempDevicesTreeAndListStatus;
                    return true;
                }
                catch
                {
                    devicesTreeAndListStatus = null;
                    return false;
                }
            }
            /// <summary>
            /// Reapplies a saved state, in this order: list checks, tree checks, the list
            /// selection, the tree selection, and finally the root is expanded. Lookups use the
            /// instance ids, because the saved ListViewItem and TreeNode references may belong to
            /// controls that have since been cleared and refilled. The tree must have at least one
            /// root node, since every tree search starts at Nodes[0].
            /// </summary>
            public static void RestoreDevicesTreeAndListNodeStatus(DRDataStructures.DevicesTreeAndListNodeStatus devicesTreeAndListStatus)
            {
                foreach (KeyValuePair<string, ListViewItem> enumDeviceListItem in devicesTreeAndListStatus.LastCheckedDeviceListItems)
                {
                    // FindItemWithText with includeSubItems true and start index 0 returns the
                    // first item or subitem whose text begins with the id. A saved id that is a
                    // prefix of another item's text can therefore match that item. Ids no longer
                    // present are skipped.
                    ListViewItem lvItem = devicesTreeAndListStatus.DevicesList.FindItemWithText(enumDeviceListItem.Key, true, 0);
                    if (lvItem != null)
                        lvItem.Checked = true;
                    Application.DoEvents();
                }
                foreach (KeyValuePair<string, DRDataStructures.DeviceInstanceObject> enumDeviceNodeItem in devicesTreeAndListStatus.LastCheckedDeviceNodeItems)
                {
                    TreeNode tnNode = DRStaticMethods.TreeViewOperations.FindDeviceTreeNodeByInstanceId(devicesTreeAndListStatus.DevicesTree.Nodes[0], enumDeviceNodeItem.Key);
                    if (tnNode != null)
                    {
                        tnNode.Checked = true;
                        // The parent is expanded so the re-checked device is visible; the
                        // root-level node has no parent and is left as is.
                        if (tnNode.Parent != null)
                            tnNode.Parent.Expand();
                    }
                    Application.DoEvents();
                }
                {
                    if (devicesTreeAndListStatus.LastSelectedDeviceListItem != null)
                    {
                        // The saved item's tag is read again for its instance id, and the item
                        // currently holding that id is selected and scrolled into view.
                        ListViewItem lvItem = devicesTreeAndListStatus.DevicesList.FindItemWithText((devicesTreeAndListStatus.LastSelectedDeviceListItem.Tag as DRDataStructures.DeviceInstanceObject).DeviceInstanceId, true, 0);
                        if (lvItem != null)
                        {
                            lvItem.Selected = true;
                            lvItem.EnsureVisible();
                        }
                    }
                    if (devicesTreeAndListStatus.LastSelectedTreeNodeItem != null)
                    {
                        DRDataStructures.DeviceInstanceObject lastSelectedTreeNode = (devicesTreeAndListStatus.LastSelectedTreeNodeItem.Tag as DRDataStructures.DeviceInstanceObject);
                        // The whole-tree root is recognised by the id made of the machine name
                        // plus "\HTREE\ROOT\0". On a machine named PC1 that is "PC1\HTREE\ROOT\0".
                        // It maps straight to Nodes[0], because FindDeviceTreeNodeByInstanceId
                        // only searches below the node it is given.
                        if (lastSelectedTreeNode.DeviceInstanceId == DRStaticData.WindowsEnvironment.MachineName + "\\HTREE\\ROOT\\0")
                            devicesTreeAndListStatus.DevicesTree.SelectedNode = devicesTreeAndListStatus.DevicesTree.Nodes[0];
                        else
                        {
                            // Try to set the device node instead ...
                            TreeNode tnNode = DRStaticMethods.TreeViewOperations.FindDeviceTreeNodeByInstanceId(devicesTreeAndListStatus.DevicesTree.Nodes[0], lastSelectedTreeNode.DeviceInstanceId);
                            if (tnNode != null)
                            {
                                devicesTreeAndListStatus.DevicesTree.SelectedNode = tnNode;
                                tnNode.EnsureVisible();
                            }
                            else
                            {
                                // Last chance: class node that we know exists since is selected ...
                                // Try to set the base class node instead ...
                                tnNode = DRStaticMethods.TreeViewOperations.FindDeviceClassTreeNodeByClassGuid(devicesTreeAndListStatus.DevicesTree.Nodes[0], lastSelectedTreeNode.DeviceClassGuid);
                                if (tnNode != null)
                                {
                                    devicesTreeAndListStatus.DevicesTree.SelectedNode = tnNode;
                                    tnNode.EnsureVisible();
                                }
                            }
                        }
                    }

                    // The root is expanded at the end in every case, so after a rebuild the class
                    // level is visible even when nothing else was restored.
                    if (devicesTreeAndListStatus.DevicesTree.Nodes.Count > 0 && !devicesTreeAndListStatus.DevicesTree.Nodes[0].IsExpanded)
                        devicesTreeAndListStatus.DevicesTree.Nodes[0].Expand();
                }
            }
            /// <summary>
            /// Compares each GUID's string form, ignoring case, and accepts a node only if its tag
            /// is flagged as a class node. The search begins at firstNode's children, so
            /// firstNode's own tag is never tested. Nodes whose tag is not a DeviceInstanceObject
            /// are not matched, but their children are still searched.
            /// </summary>
            public static TreeNode FindDeviceClassTreeNodeByClassGuid(TreeNode firstNode, System.Guid classGuid)
            {
                // Finds a device class tree node with a Class GUID member equal to a given System.Guid.
                // Checks this node and then checks all of its children.
                // Returns null if the class GUID isn't found.
                foreach (TreeNode tn in firstNode.Nodes)
                {
                    DRDataStructures.DeviceInstanceObject device = tn.Tag as DRDataStructures.DeviceInstanceObject;
                    if (device != null)
                        if (String.Compare(device.DeviceClassGuid.ToString(), classGuid.ToString(), StringComparison.InvariantCultureIgnoreCase) == 0 && device.IsClassNode)
                            return tn;
                    TreeNode tnMatch = FindDeviceClassTreeNodeByClassGuid(tn, classGuid);
                    if (tnMatch != null)
                        return tnMatch;
                    Application.DoEvents();
                }
                // Not found ...
                return null;
            }
            /// <summary>
            /// Returns the first device node in pre-order whose instance id begins with the given
            /// text, ignoring case. For example, "usb\vid_" matches
            /// "USB\VID_046D&amp;PID_C077\5&amp;1". As in the other finders, firstNode itself is
            /// not tested, only its descendants.
            /// </summary>
            public static TreeNode FindDeviceTreeNodeByInstanceIdFirstMatchSubstring(TreeNode firstNode, string deviceInstanceIDSubstring)
            {
                // Finds a device tree node with a device instance id starting with a given string (i.e. Substring).
                // Checks this node and then checks all of its children.
                // Returns null if the string isn't found.
                foreach (TreeNode tn in firstNode.Nodes)
                {
                    DRDataStructures.DeviceInstanceObject device = tn.Tag as DRDataStructures.DeviceInstanceObject;
                    if (device != null)
                    {
                        // Both sides are upper-cased before a case-insensitive StartsWith, so the
                        // comparison ignores case whichever way it is reached.
                        if (device.DeviceInstanceId.ToUpperInvariant().StartsWith(deviceInstanceIDSubstring.ToUpperInvariant(), StringComparison.InvariantCultureIgnoreCase) && device.IsDeviceNode)
                            return tn;
                    }
                    TreeNode tnMatch = FindDeviceTreeNodeByInstanceIdFirstMatchSubstring(tn, deviceInstanceIDSubstring);
                    if (tnMatch != null)
                        return tnMatch;
                    Application.DoEvents();
                }
                // Not found ...
                return null;
            }
            /// <summary>
            /// Exact, case-insensitive instance id match, limited to nodes flagged as device nodes
            /// and searched pre-order below firstNode. RestoreDevicesTreeAndListNodeStatus uses it
            /// for both checks and selection.
            /// </summary>
            public static TreeNode FindDeviceTreeNodeByInstanceId(TreeNode firstNode, string deviceInstanceID)
            {
                // Finds a device tree node with a device instance id equal to a given string.
                // Checks this node and then checks all of its children.
                // Returns null if the string isn't found.
                foreach (TreeNode tn in firstNode.Nodes)
                {
                    DRDataStructures.DeviceInstanceObject device = tn.Tag as DRDataStructures.DeviceInstanceObject;
                    if (device != null)
                        if (String.Compare(device.DeviceInstanceId, deviceInstanceID, StringComparison.InvariantCultureIgnoreCase) == 0 && device.IsDeviceNode)
                            return tn;
                    TreeNode tnMatch = FindDeviceTreeNodeByInstanceId(tn, deviceInstanceID);
                    if (tnMatch != null)
                        return tnMatch;
                    Application.DoEvents();
                }
                // Not found ...
                return null;
            }
            /// <summary>
            /// Returns the node's bounds widened for the text measured from its Tag. With no tag,
            /// the plain node bounds are returned.
            /// </summary>
            public static Rectangle GetNodeBounds(TreeNode node, TreeView treeViewTree)
            {
                Rectangle bounds = node.Bounds;
                if (node.Tag != null)
                {
                    // create a graphics object from the control
                    using (Graphics g = treeViewTree.CreateGraphics())
                    {
                        // get the tag data the same way you set it in BeforeLabelEdit
                        int tagWidth = (int)g.MeasureString((node.Tag as string), treeViewTree.Font).Width + 6;

                        // then offset your initial bounds by half the tag width
                        bounds.Offset(tagWidth / 2, 0);

                        // and "inflate" it to make it wider
                        bounds = Rectangle.Inflate(bounds, tagWidth / 2, 0);
                    }
                }
                return bounds;
            }


            /// <summary>
            /// Asks for a target file through the main form's shared export dialog, shows a working
            /// form while the text report is built and written, and logs the start and the success
            /// to the main form. A cancelled dialog does nothing. Any exception shows the standard
            /// error dialog, and the working form is closed in finally either way.
            /// </summary>
            public static void SaveDevicesTreeViewContent(DRTreeViewExClass drTreeView, string saveDialogTitle)
            {
                DRDRWorkingForm drdrwfFormOpen = null;
                try
                {
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.saveFileDialogDRExportDL.Filter = "Text files (.txt)|*.txt|All files|*";
                    DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.saveFileDialogDRExportDL.Title = saveDialogTitle;
                    if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.saveFileDialogDRExportDL.ShowDialog() != DialogResult.Cancel)
                    {
                        drdrwfFormOpen = new DRDRWorkingForm(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
                        drdrwfFormOpen.Show();
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Exporting Devices Tree to \"" + DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.saveFileDialogDRExportDL.FileName + "\" ...");
                        // StreamWriter creates or overwrites the chosen file and uses UTF-8 by
                        // default; the using block disposes it even if generating the report
                        // throws.
                        using (StreamWriter strwr1 = new StreamWriter(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.saveFileDialogDRExportDL.FileName))
                        {
                            // The working form is passed in so the report builder can show each
                            // class and device name as progress while it runs.
                            string drTreeDevicesText = GenerateDevicesTreeViewTextRepresentaton(drTreeView, ref drdrwfFormOpen);
                            strwr1.Write(drTreeDevicesText);
                            strwr1.Flush();
                            strwr1.Close();
                        }
                        DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Exporting Devices Tree to \"" + DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.saveFileDialogDRExportDL.FileName + "\" ... success.");
                    }
                }
                catch (Exception ex)
                {
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
                }
                finally
                {
                    if (drdrwfFormOpen != null)
                        drdrwfFormOpen.Close(true);
                }
            }
            /// <summary>
            /// Builds a plain-text picture of the tree, assuming three levels: Nodes[0] is the
            /// root, its children are class nodes and their children are device nodes. Under each
            /// device it lists the tag's public properties as "Name: value" lines, indented with
            /// tabs and drawn with "|" and "|--". Lines end in CRLF, and a class node with no
            /// children gets a "No Devices available" line instead.
            /// </summary>
            public static string GenerateDevicesTreeViewTextRepresentaton(DRTreeViewExClass drTreeView, ref DRDRWorkingForm drdrwf)
            {
                StringBuilder sb1 = new StringBuilder();
                sb1.Append("System Devices Tree on " + DRStaticData.WindowsEnvironment.MachineName +
                            "\r\nDate/Time captured: " + DateTime.Now.ToString() + "\r\n\r\n");
                // Nodes[0] is read without a count check, so the tree must have at least one root
                // node before this is called.
                sb1.Append(drTreeView.Nodes[0].Text + "\r\n" + "|_");

                foreach (TreeNode drTreeNodeClass in drTreeView.Nodes[0].Nodes)
                {
                    sb1.Append("\r\n" + "\t" + "|_" + drTreeNodeClass.Text + "\r\n" + "\t|\t" + "|");
                    if (drTreeNodeClass.Nodes.Count == 0)
                        sb1.Append("\r\n" + "\t|\t|" + "-- No Devices available on this Node");
                    else
                    {
                        foreach (TreeNode drTreeNodeDevice in drTreeNodeClass.Nodes)
                        {
                            // The device node's tag supplies the property lines below, so each
                            // device node is expected to carry a DeviceInstanceObject.
                            DRDataStructures.DeviceInstanceObject drdio1 = drTreeNodeDevice.Tag as DRDataStructures.DeviceInstanceObject;

                            sb1.Append("\r\n" + "\t|\t" + "|--" + drTreeNodeDevice.Text + "\r\n" + "\t|\t|\t" + "|");
                            foreach (PropertyInfo pInfo in drdio1.GetType().GetProperties())
                            {
                                try
                                {
                                    // Only properties that declare BrowsableAttribute with
                                    // Browsable true are written. A property without the attribute
                                    // makes the [0] index throw, and the empty catch skips it. The
                                    // catch also skips a property whose getter throws or whose
                                    // value is null.
                                    BrowsableAttribute bAttribute = (BrowsableAttribute)pInfo.GetCustomAttributes(typeof(BrowsableAttribute), false)[0];
                                    if (bAttribute != null && bAttribute.Browsable)
                                    {
                                            // String arrays are joined with ";" into one line,
                                            // because ToString on an array would give only the
                                            // type name; every other type is written with
                                            // ToString.
                                            if (pInfo.PropertyType == typeof(string[]))
                                            {
                                                string[] stringValues = pInfo.GetValue(drdio1, null)  as string[];
                                                sb1.Append("\r\n" + "\t|\t|\t" + "|--" + pInfo.Name + ": " + DeviceRemover.Globals.DRStaticMethods.BinaryDataOperations.ReturnStringFromStringArray(stringValues, ";"));
                                            }
                                            else
                                                sb1.Append("\r\n" + "\t|\t|\t" + "|--" + pInfo.Name + ": " + pInfo.GetValue(drdio1, null).ToString());
                                    }
                                }
                                catch
                                { }
                                Application.DoEvents();
                            }
                            sb1.Append("\r\n" + "\t|\t" + "|");
                            // The progress text shows the device just written, and after each
                            // class the class name, so the label follows the walk.
                            drdrwf.ProgressBarMessage = drTreeNodeDevice.Text;
                            Application.DoEvents();
                        }
                    }
                    sb1.Append("\r\n" + "\t" + "|");
                    drdrwf.ProgressBarMessage = drTreeNodeClass.Text;
                    Application.DoEvents();
                }
                return sb1.ToString();
            }


            /// <summary>
            /// Writes the tree to an XML file the user picks. Returns silently on a null tree and
            /// shows a warning when the tree has no nodes. Inside a single root element named
            /// exportRootNodeName, the file holds a comment with the product, machine and time,
            /// then the node elements produced by XMLOperations.GenerateXMLNodeFromTreeView. Errors
            /// are shown in the standard error dialog.
            /// </summary>
            public static void ExportTreeViewToXml(TreeView sourceTreeView, string exportRootNodeName, IWin32Window owner)
            {
                try
                {
                    if (sourceTreeView == null)
                        return;
					
					string generalWindowTitle = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Tree Export ...";

                    if (sourceTreeView.Nodes.Count == 0)
                    {
                        DRMessageBoxClass.Show("Cant export Tree because there are no nodes available to export.",
                                                generalWindowTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                    {
                        saveFileDialog.Title = generalWindowTitle;
                        saveFileDialog.AddExtension = true;
                        saveFileDialog.DefaultExt = "xml";
                        saveFileDialog.Filter = "XML file (*.xml)|*.xml|Any file (*.*)|*";
                        saveFileDialog.FilterIndex = 0;
                        // OverwritePrompt makes the dialog ask before replacing an existing file,
                        // so the writer below may truncate it without asking again.
                        saveFileDialog.OverwritePrompt = true;
                        saveFileDialog.SupportMultiDottedExtensions = true;
                        if (saveFileDialog.ShowDialog(owner) == DialogResult.OK)
                        {
                            // We use a stream-based XmlTextWriter for XML creation ...
                            XmlTextWriter xw = new XmlTextWriter(saveFileDialog.FileName, null);
                            try
                            {
                                // Start with document initialization ...
                                XmlDocument xmlDoc = new XmlDocument();
                                xw.Formatting = Formatting.Indented;
                                // One indent character per nesting level; the indent character is
                                // left at its default.
                                xw.Indentation = 1;
                                xw.Namespaces = true;

                                // Write the XML declaration:
                                xw.WriteStartDocument();

                                // Write a comment as a child node of the root:
                                xw.WriteComment(DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " on " + DRStaticData.WindowsEnvironment.MachineName + " at " + DateTime.Now.ToString());

                                // Start element called "ExportBaseNodeName ..."
                                xw.WriteStartElement(exportRootNodeName);


                                // Render the tree nodes as XML ...
                                DRStaticMethods.XMLOperations.GenerateXMLNodeFromTreeView(ref xw, sourceTreeView.Nodes);



                                // End the Document 
                                xw.WriteEndElement();
                                xw.WriteEndDocument();

                                // The XmlDocument is empty, so saving it here writes no further
                                // nodes after the document end; the content comes entirely from
                                // the writer calls above.
                                xmlDoc.Save(xw);

                                xw.Flush();
                                xw.Close();
                            }
                            finally
                            {
                                // Closing in finally releases the file handle even when writing
                                // threw part-way, which can leave a partial file on disk.
                                xw.Close();
                                if (xw.BaseStream != null)
                                    xw.BaseStream.Dispose();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
                }
            }
        }

        public sealed class TabControlOperations
        {
            /// <summary>
            /// Builds a tab page that hosts the given control, docked to fill, inside a docked
            /// group box titled groupBoxText plus ":". Its icon is registered in the tab control's
            /// ImageList under tabPageName, and the page is appended to the tab control. Returns
            /// the new page, or null if any step throws. A tab control without an ImageList is one
            /// such case.
            /// </summary>
            public static TabPage CreateTabPageWithControlObjectAndAddToTabControl(TabControl targetTabControl,
                                                                                   string tabPageName, string tabPageText,
                                                                                   string groupBoxText, Bitmap bmpTabPageBitmap,
                                                                                   Control hostedControlObject,
                                                                                   bool disposeHostedControlObjectOnTabPageDisposal)
            {
                try
                {
                    targetTabControl.SuspendLayout();

                    Icon drTabIcon = DRStaticMethods.GraphicsOperations.GetIconFromBitmap(bmpTabPageBitmap);
                    // The image list is keyed by tabPageName. If that key already exists, the
                    // existing image is reused and the freshly converted icon is not added, so
                    // several pages with the same name share one image.
                    if (!targetTabControl.ImageList.Images.ContainsKey(tabPageName))
                        targetTabControl.ImageList.Images.Add(tabPageName, drTabIcon);

                    TabPage tabPage = new TabPage(tabPageText);
                    tabPage.Name = tabPageName;

                    GroupBox gbGroupBox = new GroupBox();
                    gbGroupBox.Name = tabPageName;
                    gbGroupBox.Text = groupBoxText + ":";
                    gbGroupBox.Dock = DockStyle.Fill;

                    // Docking both the group box and the hosted control to Fill makes the control
                    // take all the page space inside the group box frame.
                    hostedControlObject.Dock = DockStyle.Fill;
                    gbGroupBox.Controls.Add(hostedControlObject);

                    tabPage.Controls.Add(gbGroupBox);

                    targetTabControl.TabPages.Add(tabPage);
                    // ImageKey is set after the page is added, and it points at the image
                    // registered above under the same name.
                    tabPage.ImageKey = tabPageName;

                    if (disposeHostedControlObjectOnTabPageDisposal)
                    {
                        try
                        {
                            // With the flag set, disposing the tab page also disposes the hosted
                            // control. Without it, the caller keeps ownership of the control.
                            tabPage.Disposed += new EventHandler((sender, e) => (hostedControlObject as IDisposable).Dispose());
                            // Once the icon has been added, the image list holds its own image of
                            // it, so the icon object can be disposed here without losing the
                            // picture.
                            drTabIcon.Dispose();
                        }
                        catch
                        { }
                    }
                    return tabPage;
                }
                catch
                {
                    return null;
                }
                finally
                {
                    // ResumeLayout(true) runs in finally, so layout always resumes and is applied
                    // even when building the page failed and null is returned.
                    targetTabControl.ResumeLayout(true);
                }
            }
            /// <summary>
            /// Wraps the object in a PropertyGrid and hosts that grid through
            /// CreateTabPageWithControlObjectAndAddToTabControl. The dispose flag reaches the grid
            /// as the hosted control, so when the page is disposed the grid is disposed, while the
            /// displayed object itself is not disposed by this code. Returns null on failure.
            /// </summary>
            public static TabPage CreateTabPageWithPropertyObjectAndAddToTabControl(TabControl targetTabControl, string tabPageName,
                                                                        string tabPageText,
                                                                        string groupBoxText, Bitmap bmpTabPageBitmap,
                                                                        object propertyGridHostedObject,
                                                                        bool disposeHostedObjectOnTabPageDisposal)
            {
                try
                {
                    PropertyGrid pgPropertyGrid = new PropertyGrid();
                    pgPropertyGrid.Name = tabPageName;
                    pgPropertyGrid.SelectedObject = propertyGridHostedObject;
                    pgPropertyGrid.Dock = DockStyle.Fill;
                    return CreateTabPageWithControlObjectAndAddToTabControl(targetTabControl, tabPageName, tabPageText,
                                                                groupBoxText, bmpTabPageBitmap,
                                                                pgPropertyGrid,
                                                                disposeHostedObjectOnTabPageDisposal);
                }
                catch
                {
                    return null;
                }
            }
        }
		
        public sealed partial class ListViewOperations
        {
            /// <summary>
            /// Removes the item on the UI thread; from another thread, Invoke runs this same method
            /// there and blocks until the removal is done. Removing an item that is not in the list
            /// leaves it unchanged.
            /// </summary>
            public static void RemoveListViewItemFromListViewThreadSafeByObject(ListView targetListView, ListViewItem listViewItem)
            {
                if (targetListView.InvokeRequired)
                {
                    RemoveListViewItemFromListViewThreadSafeByObjectDelegate methodRemoveListViewItemFromListViewThreadSafeByObject = new RemoveListViewItemFromListViewThreadSafeByObjectDelegate(RemoveListViewItemFromListViewThreadSafeByObject);
                    targetListView.Invoke(methodRemoveListViewItemFromListViewThreadSafeByObject, new object[] { targetListView, listViewItem });
                }
                else
                    targetListView.Items.Remove(listViewItem);
            }
            public delegate void RemoveListViewItemFromListViewThreadSafeByObjectDelegate(ListView targetListView, ListViewItem listViewItem);

            /// <summary>
            /// Same marshalling as the other list helpers, but removes by position; the index must
            /// be within 0 to Items.Count - 1 at the moment the UI thread runs it, or RemoveAt
            /// throws back to the caller.
            /// </summary>
            public static void RemoveListViewItemFromListViewThreadSafeByIndex(ListView targetListView, int listViewItemIndex)
            {
                if (targetListView.InvokeRequired)
                {
                    RemoveListViewItemFromListViewThreadSafeByIndexDelegate methodRemoveListViewItemFromListViewThreadSafeByIndex = new RemoveListViewItemFromListViewThreadSafeByIndexDelegate(RemoveListViewItemFromListViewThreadSafeByIndex);
                    targetListView.Invoke(methodRemoveListViewItemFromListViewThreadSafeByIndex, new object[] { targetListView, listViewItemIndex });
                }
                else
                    targetListView.Items.RemoveAt(listViewItemIndex);
            }
            public delegate void RemoveListViewItemFromListViewThreadSafeByIndexDelegate(ListView targetListView, int listViewItemIndex);

            /// <summary>
            /// Same behaviour as RemoveListViewItemFromListViewThreadSafeByObject: marshals to the
            /// UI thread if needed, then removes the item by reference.
            /// </summary>
            public static void RemoveListViewItemFromListViewThreadSafe(ListView targetListView, ListViewItem listViewItem)
            {
                if (targetListView.InvokeRequired)
                {
                    RemoveListViewItemFromListViewThreadSafeDelegate methodRemoveListViewItemFromListViewThreadSafe = new RemoveListViewItemFromListViewThreadSafeDelegate(RemoveListViewItemFromListViewThreadSafe);
                    targetListView.Invoke(methodRemoveListViewItemFromListViewThreadSafe, new object[] { targetListView, listViewItem });
                }
                else
                    targetListView.Items.Remove(listViewItem);
            }
            public delegate void RemoveListViewItemFromListViewThreadSafeDelegate(ListView targetListView, ListViewItem listViewItem);


            /// <summary>
            /// Calls a public instance method of the item, chosen by name, on the thread that owns
            /// the item's list view. The item must already be in a ListView, because ListView is
            /// read to decide whether to marshal. The method name and arguments are resolved at run
            /// time through RuntimeOperations.DynamicInvokeMethod.
            /// </summary>
            public static void InvokeListViewItemMethodThreadSafe(ListViewItem listViewItem, string methodName, object[] methodPatamaters)
            {
                if (listViewItem.ListView.InvokeRequired)
                {
                    InvokeListViewItemMethodThreadSafeDelegate methodInvokeListViewItemMethodThreadSafe = new InvokeListViewItemMethodThreadSafeDelegate(InvokeListViewItemMethodThreadSafe);
                    listViewItem.ListView.Invoke(methodInvokeListViewItemMethodThreadSafe, new object[] { listViewItem, methodName, methodPatamaters });
                }
                else
                    DRStaticMethods.RuntimeOperations.DynamicInvokeMethod(listViewItem, methodName, methodPatamaters, BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod);
            }
            public delegate void InvokeListViewItemMethodThreadSafeDelegate(ListViewItem listViewItem, string methodName, object[] methodPatamaters);


            /// <summary>
            /// Appends the item on the UI thread, marshalling through a blocking Invoke when called
            /// from another thread.
            /// </summary>
            public static void AddListViewItemToListViewThreadSafe(ListView targetListView, ListViewItem listViewItem)
            {
                if (targetListView.InvokeRequired)
                {
                    AddListViewItemToListViewThreadSafeDelegate methodAddListViewItemToListViewThreadSafe = new AddListViewItemToListViewThreadSafeDelegate(AddListViewItemToListViewThreadSafe);
                    targetListView.Invoke(methodAddListViewItemToListViewThreadSafe, new object[] { targetListView, listViewItem });
                }
                else
                    targetListView.Items.Add(listViewItem);
            }
            public delegate void AddListViewItemToListViewThreadSafeDelegate(ListView targetListView, ListViewItem listViewItem);


            /// <summary>
            /// Clears all items on the UI thread; the count check means an already empty list is
            /// left untouched.
            /// </summary>
            public static void ClearListViewItemsThreadSafe(ListView targetListView)
            {
                if (targetListView.InvokeRequired)
                {
                    ClearListViewItemsThreadSafeDelegate methodClearListViewItemsThreadSafe = new ClearListViewItemsThreadSafeDelegate(ClearListViewItemsThreadSafe);
                    targetListView.Invoke(methodClearListViewItemsThreadSafe, new object[] { targetListView });
                }
                else
                {
                    if (targetListView.Items.Count > 0)
                        targetListView.Items.Clear();
                }
            }
            public delegate void ClearListViewItemsThreadSafeDelegate(ListView targetListView);


            /// <summary>
            /// Sets a public instance property of the item, chosen by name, through
            /// RuntimeOperations.DynamicAccessProperty on the list view's UI thread. Like the
            /// method helper, it needs the item to belong to a ListView and resolves the property
            /// name at run time.
            /// </summary>
            public static void SetListViewItemPropertyThreadSafe(ListViewItem lviSourceItem, string propertyName, object propertyValue)
            {
                if (lviSourceItem.ListView.InvokeRequired)
                {
                    SetListViewItemPropertyThreadSafeDelegate methodSetListViewItemPropertyThreadSafe = new SetListViewItemPropertyThreadSafeDelegate(SetListViewItemPropertyThreadSafe);
                    lviSourceItem.ListView.Invoke(methodSetListViewItemPropertyThreadSafe, new object[] { lviSourceItem, propertyName, propertyValue });
                }
                else
                    DRStaticMethods.RuntimeOperations.DynamicAccessProperty(lviSourceItem, propertyName, propertyValue, BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty);
            }
            public delegate void SetListViewItemPropertyThreadSafeDelegate(ListViewItem lviSourceItem, string propertyName, object propertyValue);
        }
    }
    #endregion
}
