/*
 * Helpers for WinForms ListView controls: disposing item tags, turning an object's readable
 * properties or a type's property descriptors into rows and columns, building per-column
 * copy/search dropdown menus, exporting list content as quoted comma-separated text to the
 * clipboard or a file, and locating a service, driver or device in the main form's views. Several
 * methods read and write the main form reached through
 * DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm, so it must exist when they
 * run. The loops call Application.DoEvents on each pass, which lets other UI events run while a
 * loop is still in progress. Errors are caught and then shown in the standard error dialog or a
 * message box, returned to the caller, or swallowed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;
using System.IO;
using System.Text;
using DeviceRemover.Classes;

using DeviceRemover.Forms;
using Microsoft.VisualBasic.Devices;

using System.Management;
using System.Net.NetworkInformation;

using System.Drawing;

using System.ServiceProcess;
using System.Diagnostics.Eventing.Reader;
using System.Management.Instrumentation;
using System.Net.Mime;
using System.Web;
using System.Security.Principal;

namespace DeviceRemover.Globals
{
	internal sealed partial class DRStaticMethods
	{
		public sealed partial class ListViewOperations
		{
			// MB_SYSTEMMODAL
			private const MessageBoxOptions MessageBoxSystemModal = (MessageBoxOptions)0x1000;

			/// <summary>
			/// Disposes and clears each item's Tag, then forces a full garbage collection. A null
			/// list, or one with no items, returns before any collection happens.
			/// </summary>
			public static void DisposeListViewTagObjects(System.Windows.Forms.ListView lvObjectsList)
			{
				if (lvObjectsList == null) { return; }
				if (lvObjectsList.Items.Count == 0) { return; }
				for (int i = 0; i < (lvObjectsList.Items.Count); i++)
				{
					try
					{//Disposing the Tag Object...
						// When the Tag is null or not IDisposable, the cast gives null and Dispose
						// throws; the empty catch swallows that, so that Tag stays set and the
						// loop moves on to the next item.
						IDisposable iDispObject = (lvObjectsList.Items[i].Tag as IDisposable);
						iDispObject.Dispose();
						lvObjectsList.Items[i].Tag = null;
					}
					catch { }
					System.Windows.Forms.Application.DoEvents();
				}
				// Runs once, after every item has been visited, rather than per item.
				DRStaticMethods.DebuggingOperations.GarbageCollectAndWaitForPendingFinalizers(DRDataStructures.GarbageCollectionGeneration.FullCollect, System.GCCollectionMode.Forced);
			}

			/// <summary>
			/// Builds one two-column row per public property of sourceObject: the first column is
			/// TypeName::PropertyName and the second is the value's ToString(). For example, Count
			/// = 3 on a List&lt;int&gt; yields List`1::Count and 3. A null value is replaced by
			/// emptyValueString, or the row is dropped when excludeNullValues is true. A property
			/// whose read throws, such as an indexer read without arguments, is dropped.
			/// sourceObject must not be null.
			/// </summary>
			public static ListViewItem[] Create2ColumnPropertyNameValueLVIRangeFromObject(Object sourceObject, bool excludeNullValues, string emptyValueString)
			{
				List<ListViewItem> listViewItems = new List<ListViewItem>();

				PropertyInfo[] objectProperties = sourceObject.GetType().GetProperties();
				ListViewItem lviItem;
				foreach (System.Reflection.PropertyInfo PI in objectProperties)
				{
					// The row is created before the value is read, but it is only added once a
					// value or the placeholder has been attached as its second column.
					lviItem = new ListViewItem(sourceObject.GetType().Name + "::" + PI.Name);

					//Gets the Value for this Property:
					try
					{
						object propertyValue = PI.GetValue(sourceObject, null);
						if (propertyValue == null)
						{
							if (excludeNullValues == false)
							{
								// If emptyValueString is itself null, the ToString call below
								// throws and the catch drops the row.
								propertyValue = emptyValueString;
								lviItem.SubItems.Add(propertyValue.ToString());
								listViewItems.Add(lviItem);
							}
						}
						else
						{
							lviItem.SubItems.Add(propertyValue.ToString());
							listViewItems.Add(lviItem);
						}
					}
					catch { /*This property might be a simple property that does not have a get method.*/ }
					System.Windows.Forms.Application.DoEvents();
				}
				return listViewItems.ToArray();
			}

			#region Generic methods for creation of DropDown Menu from List View contents.

			/// <summary>
			/// Click handler wired up by BuildLVICopyOrSearchDropDownMenu. The selector stored in
			/// the clicked item's TagEx decides whether the captured cell text is copied to the
			/// clipboard, opened as a service/driver search tab, or searched online. Any other
			/// operation kind does nothing, and any exception is shown in the standard error
			/// dialog.
			/// </summary>
			public static void CopySearchSubMenuItem_Click(object sender, System.EventArgs e)
			{
				try
				{
					DRToolStripMenuItemClass drtsmiSender = (sender as DRToolStripMenuItemClass);

					if (drtsmiSender != null)
					{
						if (drtsmiSender.TagEx != null)
						{
							// A TagEx that is not a ListViewItemMenuOperationSelector gives null
							// here, and reading its operation kind then throws into the catch
							// below.
							DRDataStructures.ListViewItemMenuOperationSelector lviItemSelector = (drtsmiSender.TagEx as DRDataStructures.ListViewItemMenuOperationSelector);
							switch (lviItemSelector.TargetOperationKind)
							{
								case DRDataStructures.ObjectMenuOperationKind.CopyItemToClipboard:
									{
										DRStaticMethods.ControlOperations.SetClipboardText(lviItemSelector.TargetSubItemText, System.Windows.Forms.TextDataFormat.Text);
										DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Set Clipboard Text Data to: \"" + lviItemSelector.TargetSubItemText + "\"");
										break;
									}
								case DRDataStructures.ObjectMenuOperationKind.OpenSearchInServicesAndDrivers:
									{
										DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.DRSearchForServiceOrDriver.AddSearchTabAndStartSearch(lviItemSelector.TargetSubItemText, false);
										DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Starting Service/Driver Search with String: \"" + lviItemSelector.TargetSubItemText + "\"");
										break;
									}
								case DRDataStructures.ObjectMenuOperationKind.OpenSearchWithOnlineSearchEngine:
									{
										// Unlike the other two cases, nothing is logged here; an
										// exception from this call reaches the error dialog below.
										DRStaticMethods.ShellProcessOperations.OpenOnlineSearchForString_NonElevatedIfPossible_ThrowsException(lviItemSelector.TargetSubItemText);
										break;
									}
							}
						}
					}
				}
				catch (Exception ex)
				{
					DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
				}
			}

			/// <summary>
			/// Adds one sub-item to targetToolStripMenuItem for each column of the item's ListView,
			/// labelled Header [cell text] and wired to CopySearchSubMenuItem_Click with a selector
			/// for operationKindForMenu. Cells that are blank after trimming produce a disabled [No
			/// Information available] entry. An item that belongs to no ListView adds nothing. An
			/// exception stops the loop silently and keeps the entries added so far.
			/// </summary>
			public static void BuildLVICopyOrSearchDropDownMenu(DRToolStripMenuItemClass targetToolStripMenuItem, ListViewItem targetListViewItem, DRDataStructures.ObjectMenuOperationKind operationKindForMenu, object extraData = null)
			{
				try
				{
					// Both branches run the same steps; this one only reads the columns through
					// the DRListViewExClass cast.
					if (targetListViewItem.ListView is DRListViewExClass)
					{
						DRListViewExClass drListViewEx = (targetListViewItem.ListView as DRListViewExClass);
						foreach (ColumnHeader ch in drListViewEx.Columns)
						{
							if (ch.Index != -1)
							{
								DRToolStripMenuItemClass copyServiceSubMenuItem = new DRToolStripMenuItemClass();
								// Sub-items are indexed by column position, so the item needs at
								// least as many sub-items as the list has columns; fewer makes
								// this throw and ends the menu building.
								string colValue = targetListViewItem.SubItems[ch.Index].Text;
								if (colValue.Trim().Length == 0)
								{
									copyServiceSubMenuItem.Text = ch.Text + " [No Information available]";
									copyServiceSubMenuItem.Enabled = false;
								}
								else
								{
									copyServiceSubMenuItem.Text = ch.Text + " [" + colValue + "]";
								}
								copyServiceSubMenuItem.Image = targetToolStripMenuItem.Image;
								copyServiceSubMenuItem.Click += new System.EventHandler(CopySearchSubMenuItem_Click);
								// The selector keeps the cell text captured now together with
								// clones of the item and column, so a later click acts on these
								// values and not on the live cell.
								copyServiceSubMenuItem.TagEx = new DRDataStructures.ListViewItemMenuOperationSelector(ch.Index, colValue, targetListViewItem.Clone() as ListViewItem, ch.Clone() as ColumnHeader, operationKindForMenu);
								targetToolStripMenuItem.DropDownItems.Add(copyServiceSubMenuItem);
							}
							System.Windows.Forms.Application.DoEvents();
						}
					}
					else if (targetListViewItem.ListView != null)
					{
						ListView lvListView = targetListViewItem.ListView;
						foreach (ColumnHeader ch in lvListView.Columns)
						{
							if (ch.Index != -1)
							{
								DRToolStripMenuItemClass copyServiceSubMenuItem = new DRToolStripMenuItemClass();
								string colValue = targetListViewItem.SubItems[ch.Index].Text;
								if (colValue.Trim().Length == 0)
								{
									copyServiceSubMenuItem.Text = ch.Text + " [No Information available]";
									copyServiceSubMenuItem.Enabled = false;
								}
								else
								{
									copyServiceSubMenuItem.Text = ch.Text + " [" + colValue + "]";
								}
								copyServiceSubMenuItem.Image = targetToolStripMenuItem.Image;
								copyServiceSubMenuItem.Click += new System.EventHandler(CopySearchSubMenuItem_Click);
								copyServiceSubMenuItem.TagEx = new DRDataStructures.ListViewItemMenuOperationSelector(ch.Index, colValue, targetListViewItem.Clone() as ListViewItem, ch.Clone() as ColumnHeader, operationKindForMenu);
								targetToolStripMenuItem.DropDownItems.Add(copyServiceSubMenuItem);
							}
							System.Windows.Forms.Application.DoEvents();
						}
					}
				}
				catch { }
			}

			#endregion

			#region Generic copy methods...

			/// <summary>
			/// Copies the headers and every row as quoted, comma-separated text: a header line, a
			/// blank line, then one line per item. With headers A,B and one item x,y the clipboard
			/// gets "A","B", two CRLFs, then "x","y" followed by a lone CR. An empty list returns
			/// without touching the clipboard, and errors go to the standard error dialog.
			/// </summary>
			public static void CopyListViewHeadersAndContentToClipboard(ListView dRListViewExClass)
			{
				try
				{
					string stringForClipboard = string.Empty;
					if (dRListViewExClass.Items.Count == 0) { return; }
					foreach (ColumnHeader ch in dRListViewExClass.Columns)
					{
						stringForClipboard += "\"" + ch.Text + "\",";
						System.Windows.Forms.Application.DoEvents();
					}
					// Cuts the comma after the last header. A list with no columns leaves an empty
					// string here, so Substring throws into the catch.
					stringForClipboard = stringForClipboard.Substring(0, stringForClipboard.Length - 1) + "\r\n\r\n";
					foreach (ListViewItem lvi in dRListViewExClass.Items)
					{
						foreach (ListViewItem.ListViewSubItem lvsi in lvi.SubItems)
						{
							stringForClipboard += "\"" + lvsi.Text + "\",";
							System.Windows.Forms.Application.DoEvents();
						}
						// The same trim for each row: it drops the comma after the last cell
						// before the line break is added.
						stringForClipboard = stringForClipboard.Substring(0, stringForClipboard.Length - 1) + "\r\n";
						System.Windows.Forms.Application.DoEvents();
					}
					// Drops the last character of the text, the line feed of the final row's CRLF,
					// so the text ends with a carriage return.
					stringForClipboard = stringForClipboard.Substring(0, stringForClipboard.Length - 1);

					DRStaticMethods.ControlOperations.SetClipboardText(stringForClipboard, System.Windows.Forms.TextDataFormat.Text);
					DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Clipboard Text Data set to list content.");
				}
				catch (Exception ex)
				{
					DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
				}
			}

			/// <summary>
			/// Copies the quoted header line, a blank line, and then only the first selected item's
			/// first two cells, joined by a comma and a space. With nothing selected the method
			/// returns early. An item with fewer than two sub-items makes the index throw, and the
			/// error dialog is shown.
			/// </summary>
			public static void CopyListViewHeadersAndSelectedItemToClipboard(ListView dRListViewExClass)
			{
				try
				{
					string stringForClipboard = string.Empty;
					if (dRListViewExClass.SelectedItems.Count == 0) { return; }
					foreach (ColumnHeader ch in dRListViewExClass.Columns)
					{
						stringForClipboard += "\"" + ch.Text + "\",";
						System.Windows.Forms.Application.DoEvents();
					}
					stringForClipboard = stringForClipboard.Substring(0, stringForClipboard.Length - 1) + "\r\n\r\n";
					// Always true here, because of the early return above.
					if (dRListViewExClass.SelectedItems.Count > 0)
					{
						stringForClipboard += "\"" + dRListViewExClass.SelectedItems[0].Text + "\", \"" + dRListViewExClass.SelectedItems[0].SubItems[1].Text + "\"";
					}

					DRStaticMethods.ControlOperations.SetClipboardText(stringForClipboard, System.Windows.Forms.TextDataFormat.Text);
					DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Clipboard Text Data set to list content.");
				}
				catch (Exception ex)
				{
					DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
				}
			}

			#endregion

			#region Generic Copy and/or Save methods...

			/// <summary>
			/// Builds a text report. It starts with a header block of assembly name and version,
			/// machine name, user identity, current time and the optional extra message, then a
			/// blank line, the quoted comma-separated column headers and another blank line. After
			/// that comes one unquoted line per item. drdrwf.ProgressBarMessage is set to each
			/// column and item text as the report is built, so the working form must not be null.
			/// </summary>
			public static string GenerateDevicesListViewTextRepresentationWithoutQuotes(ListView lvListViewToSave, ref DRDRWorkingForm drdrwf, string savingExtraMessage)
			{
				System.Text.StringBuilder stringViewBuffer = new System.Text.StringBuilder();
				string columnString = string.Empty;
				stringViewBuffer.Append(DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " on " + DRStaticData.WindowsEnvironment.MachineName + "\r\n");
				stringViewBuffer.Append("User Context: " + DRStaticData.DeviceRemoverEnvironment.UserEnvironmentSettings.UserIdentitiyName + "\r\n");
				stringViewBuffer.Append("Date/Time captured: " + DateTime.Now.ToString() + "\r\n");
				if (!String.IsNullOrEmpty(savingExtraMessage)) { stringViewBuffer.Append(savingExtraMessage + "\r\n"); }
				stringViewBuffer.Append("\r\n");
				foreach (ColumnHeader ch in lvListViewToSave.Columns)
				{
					columnString += "\"" + ch.Text + "\"";
					// Column indexes run from 0 to Count-1, so a comma follows every header but
					// the last: headers A, B and C give "A","B","C".
					if ((ch.Index + 1) != lvListViewToSave.Columns.Count)
					{
						columnString += ",";
					}
					drdrwf.ProgressBarMessage = ch.Text;
					System.Windows.Forms.Application.DoEvents();
				}
				stringViewBuffer.Append(columnString + "\r\n");
				stringViewBuffer.Append("\r\n");
				foreach (ListViewItem lvi in lvListViewToSave.Items)
				{
					string stringToAdd = "";
					foreach (ListViewItem.ListViewSubItem lvsi in lvi.SubItems)
					{
						stringToAdd += lvsi.Text + ": ";
						System.Windows.Forms.Application.DoEvents();
					}
					// Removes only the colon of the last separator and keeps its trailing space:
					// cells A and B give A: B: and then A: B followed by a space. A ListViewItem
					// always holds its own text as sub-item 0, so the string is never shorter than
					// two characters here.
					stringToAdd = stringToAdd.Remove(stringToAdd.Length - 2, 1);
					stringViewBuffer.Append(stringToAdd + "\r\n");
					drdrwf.ProgressBarMessage = lvi.Text;
					System.Windows.Forms.Application.DoEvents();
				}
				return stringViewBuffer.ToString();
			}

			/// <summary>
			/// Same header block and column line as
			/// GenerateDevicesListViewTextRepresentationWithoutQuotes; only the item lines differ,
			/// with every cell quoted and separated by commas. SaveListViewContent writes this
			/// version to disk.
			/// </summary>
			public static string GenerateQuotedDevicesListViewTextRepresentation(ListView lvListViewToSave, ref DRDRWorkingForm drdrwf, string savingExtraMessage)
			{
				System.Text.StringBuilder stringViewBuffer = new System.Text.StringBuilder();
				string columnString = string.Empty;

				stringViewBuffer.Append(DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " on " + DRStaticData.WindowsEnvironment.MachineName + "\r\n");
				stringViewBuffer.Append("User Context: " + DRStaticData.DeviceRemoverEnvironment.UserEnvironmentSettings.UserIdentitiyName + "\r\n");
				stringViewBuffer.Append("Date/Time captured: " + DateTime.Now.ToString() + "\r\n");
				if (!String.IsNullOrEmpty(savingExtraMessage)) { stringViewBuffer.Append(savingExtraMessage + "\r\n"); }
				stringViewBuffer.Append("\r\n");
				foreach (ColumnHeader ch in lvListViewToSave.Columns)
				{
					columnString += "\"" + ch.Text + "\"";
					if ((ch.Index + 1) != lvListViewToSave.Columns.Count)
					{
						columnString += ",";
					}
					drdrwf.ProgressBarMessage = ch.Text;
					System.Windows.Forms.Application.DoEvents();
				}
				stringViewBuffer.Append(columnString + "\r\n");
				stringViewBuffer.Append("\r\n");
				foreach (ListViewItem lvi in lvListViewToSave.Items)
				{
					string stringToAdd = "";
					foreach (ListViewItem.ListViewSubItem lvsi in lvi.SubItems)
					{
						stringToAdd += "\"" + lvsi.Text + "\",";
						System.Windows.Forms.Application.DoEvents();
					}
					// Drops the comma after the last cell: cells A and B give "A","B".
					stringToAdd = stringToAdd.Remove(stringToAdd.Length - 1, 1);
					stringViewBuffer.Append(stringToAdd + "\r\n");
					drdrwf.ProgressBarMessage = lvi.Text;
					System.Windows.Forms.Application.DoEvents();
				}
				return stringViewBuffer.ToString();
			}

			/// <summary>
			/// Returns one Header: value line per sub-item. When itemStringLengthLimit is not 0,
			/// each line longer than the limit is cut to that many characters and ... is appended;
			/// for example, with a limit of 5, Name: disk becomes Name:... A limit of 0 means no
			/// truncation. Any exception yields an empty string, for example an item in no list,
			/// more sub-items than columns, or a negative limit.
			/// </summary>
			public static string GetListViewItemProperties(ListViewItem lviItem, int itemStringLengthLimit)
			{
				StringBuilder stringViewBuffer = new StringBuilder();
				ListView lvListView = lviItem.ListView;
				try
				{
					for (int i = 0; i < lviItem.SubItems.Count; i++)
					{
						string itemString = string.Empty;
						itemString = lvListView.Columns[i].Text + ": " + lviItem.SubItems[i].Text;
						if (itemStringLengthLimit != 0)
						{
							if (itemString.Length > itemStringLengthLimit) { itemString = itemString.Substring(0, itemStringLengthLimit) + "..."; }
						}
						stringViewBuffer.Append(itemString);
						// Inside the loop i never equals Count, so every line, the last one
						// included, ends with CRLF.
						if (i != lviItem.SubItems.Count)
						{
							stringViewBuffer.Append("\r\n");
						}
						System.Windows.Forms.Application.DoEvents();
					}
					return stringViewBuffer.ToString();
				}
				catch { return string.Empty; }
			}

			/// <summary>
			/// Lists every sub-item as Header: value followed by CRLF, taking the headers from
			/// lvListView by position rather than from the item's own list. Too few columns or a
			/// null argument returns an empty string.
			/// </summary>
			public static string GenerateListViewItemTextRepresentationByFirstItemText(ListView lvListView, ListViewItem lviSrvDrv)
			{
				try
				{
					System.Text.StringBuilder stringViewBuffer = new System.Text.StringBuilder();
					for (int i = 0; i < lviSrvDrv.SubItems.Count; i++)
					{
						stringViewBuffer.Append(lvListView.Columns[i].Text + ": " + lviSrvDrv.SubItems[i].Text + "\r\n");
						System.Windows.Forms.Application.DoEvents();
					}
					return stringViewBuffer.ToString();
				}
				catch { return string.Empty; }
			}

			/// <summary>
			/// Asks for a file name through the main form's save dialog, shows a DRDRWorkingForm
			/// for progress and writes the report from
			/// GenerateQuotedDevicesListViewTextRepresentation to that file, logging the start and
			/// the success. Only Cancel skips the export; any other dialog result goes ahead.
			/// Errors show the standard error dialog. The working form is closed in finally whether
			/// or not the write succeeded.
			/// </summary>
			public static void SaveListViewContent(ListView lvListViewToSave, string saveDialogTitle, string savingExtraMessage)
			{
				DRDRWorkingForm drdrwf = null;
				try
				{
					DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.saveFileDialogDRExportDL.Filter = "Text files (.txt)|*.txt|CSV files (.csv)|*.csv|All files|*";
					DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.saveFileDialogDRExportDL.Title = saveDialogTitle;
					DialogResult dialogResult = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.saveFileDialogDRExportDL.ShowDialog();
					if (dialogResult != DialogResult.Cancel)
					{
						drdrwf = new DRDRWorkingForm(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
						drdrwf.Show();
						DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Exporting Devices List to \"" + DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.saveFileDialogDRExportDL.FileName + "\" ...");
						string stringViewBuffer = string.Empty;

						// The StreamWriter(string) constructor creates or overwrites the file and
						// writes UTF-8.
						using (StreamWriter writer = new StreamWriter(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.saveFileDialogDRExportDL.FileName))
						{
							stringViewBuffer = ListViewOperations.GenerateQuotedDevicesListViewTextRepresentation(lvListViewToSave, ref drdrwf, savingExtraMessage);
							writer.Write(stringViewBuffer);
							writer.Flush();
							writer.Close();
						}
						DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.WriteMessageLog("Exporting Devices List to \"" + DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.saveFileDialogDRExportDL.FileName + "\"... success.");
					}
				}
				catch (Exception ex)
				{
					DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(ex, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
				}
				finally
				{
					// drdrwf is still null when the dialog was cancelled or the working form could
					// not be created, and then nothing is closed.
					if (drdrwf != null) { drdrwf.Close(true); }
				}
			}

			#endregion

			/// <summary>
			/// Looks up the first selected item's text in the main form's drivers-and-services
			/// list, comparing case-insensitively with the invariant culture. On the first match it
			/// switches to that tab, selects, focuses and scrolls to the row, then returns. No
			/// match shows a system-modal not-found box. An exception, such as having no selection,
			/// is written to debug output and its full text shown in a similar box.
			/// </summary>
			public static void FindAndSelectServiceOrDriverInTargetViewFromListView(ListView drListViewEx)
			{
				try
				{
					foreach (ListViewItem drdliForSearch in DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.drListViewExClassDriversAndServices.Items)
					{
						if (String.Compare(drdliForSearch.Text, drListViewEx.SelectedItems[0].Text, System.StringComparison.InvariantCultureIgnoreCase) == 0)
						{
							DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.drTabControlDRDevicesListAndTree.SelectedTab = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.tabPageDriversAndServices;
							drdliForSearch.Selected = true;
							drdliForSearch.Focused = true;
							drdliForSearch.EnsureVisible();
							return;
						}
						System.Windows.Forms.Application.DoEvents();
					}
					DRMessageBoxClass.Show("Could not find Service/Driver\n\n\"" + drListViewEx.SelectedItems[0].Text + "\"\n\nin Target View.", DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Search failed ...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MessageBoxSystemModal);
				}
				catch (Exception ex)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + ex.ToString() + "\r\n");
					DRMessageBoxClass.Show("Could not find Service/Driver in Target View. Reason:\n\n" + ex.ToString(), DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Search failed ...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MessageBoxSystemModal);
				}
			}

			/// <summary>
			/// Appends one column per property descriptor of the given type to any columns already
			/// there, using the property name as text, name and tag and columnWidth as the width.
			/// When ordered is true, the descriptors are first sorted by name. Instead of throwing,
			/// it returns the caught exception, or null on success, so callers must check the
			/// result.
			/// </summary>
			public static Exception CreateListViewColumnsFromObjectProperties(System.Windows.Forms.ListView targetListView, Type sourceObject, int columnWidth, bool ordered)
			{
				// Records whether BeginUpdate ran, so that finally calls EndUpdate only to balance
				// it; when a null argument throws before BeginUpdate, EndUpdate is skipped.
				bool targetListViewBeginUpdateCalled = false;
				try
				{
					if (sourceObject == null) { throw (new Exception("The sourceObject parameter is NULL.")); }
					if (targetListView == null) { throw (new Exception("The targetListView parameter is NULL.")); }

					targetListView.BeginUpdate();
					targetListViewBeginUpdateCalled = true;
					// TypeDescriptor.GetProperties(Type) describes the type itself, so no instance
					// of it is needed.
					PropertyDescriptorCollection propertyDescriptorCollection = TypeDescriptor.GetProperties(sourceObject);

					if (ordered == true) { propertyDescriptorCollection = propertyDescriptorCollection.Sort(); }

					ColumnHeader tempColumnHeader;
					foreach (PropertyDescriptor p in propertyDescriptorCollection)
					{
						tempColumnHeader = new ColumnHeader();
						tempColumnHeader.Text = p.Name;
						tempColumnHeader.Name = p.Name;
						tempColumnHeader.Tag = p.Name;
						tempColumnHeader.Width = columnWidth;
						targetListView.Columns.Add(tempColumnHeader);
						System.Windows.Forms.Application.DoEvents();
					}
					return null;
				}
				catch (Exception ex) { return ex; }
				finally
				{
					if (targetListView != null)
					{
						if (targetListViewBeginUpdateCalled == true)
						{
							targetListView.EndUpdate();
						}
					}
				}
			}

			/// <summary>
			/// Selects the device whose DeviceInstanceId matches, in the view the main form
			/// currently shows. On the list tab it scans the rows whose Tag is a
			/// DeviceInstanceObject flagged as a device node. On the tree tab, or any other tab, it
			/// searches the tree below its first root node and switches to the tree tab. A match is
			/// selected and scrolled into view and the method returns; otherwise a system-modal box
			/// names the device as not found. Exceptions go to debug output and are shown with
			/// their message.
			/// </summary>
			public static void FindAndSelectDeviceInTargetViewFromDeviceInstanceObject(DRDataStructures.DeviceInstanceObject deviceInstanceObject)
			{
				string sentBy = string.Empty;
				try
				{
					// Set inside the try so that the catch can reuse it as the caption.
					sentBy = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Devices Search ...";
					if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.drTabControlDRDevicesListAndTree.SelectedTab == DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.tabPageDevicesList)
					{
						DRDataStructures.DeviceInstanceObject lviTagDIO;
						foreach (ListViewItem deviceNodeLVI in DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.drListViewDRAvailableDevicesList.Items)
						{
							lviTagDIO = (deviceNodeLVI.Tag as DRDataStructures.DeviceInstanceObject);
							if ((lviTagDIO != null) && (lviTagDIO.IsDeviceNode))
							{
								if (lviTagDIO.DeviceInstanceId == deviceInstanceObject.DeviceInstanceId)
								{
									DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.drTabControlDRDevicesListAndTree.SelectedTab = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.tabPageDevicesList;
									deviceNodeLVI.Selected = true;
									deviceNodeLVI.EnsureVisible();
									DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.Focus();
									deviceNodeLVI.Focused = true;
									return;
								}
							}
							System.Windows.Forms.Application.DoEvents();
						}
					}
					else if (DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.drTabControlDRDevicesListAndTree.SelectedTab == DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.tabPageDevicesTree)
					{
						// Only the subtree under Nodes[0] is searched; an empty tree makes the
						// index throw, which ends in the catch.
						TreeNode deviceTreeNode = DRStaticMethods.TreeViewOperations.FindDeviceTreeNodeByInstanceId(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.drTreeViewDRAvailableDevicesTree.Nodes[0], deviceInstanceObject.DeviceInstanceId);
						if (deviceTreeNode != null)
						{
							DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.drTabControlDRDevicesListAndTree.SelectedTab = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.tabPageDevicesTree;
							DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.drTreeViewDRAvailableDevicesTree.SelectedNode = deviceTreeNode;
							deviceTreeNode.EnsureVisible();
							return;
						}
					}
					else
					{
						// Any tab other than the two device tabs falls back to the tree search
						// and, on a match, switches to the tree tab.
						TreeNode deviceTreeNode = DRStaticMethods.TreeViewOperations.FindDeviceTreeNodeByInstanceId(DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.drTreeViewDRAvailableDevicesTree.Nodes[0], deviceInstanceObject.DeviceInstanceId);
						if (deviceTreeNode != null)
						{
							DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.drTabControlDRDevicesListAndTree.SelectedTab = DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.tabPageDevicesTree;
							DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm.drTreeViewDRAvailableDevicesTree.SelectedNode = deviceTreeNode;
							deviceTreeNode.EnsureVisible();
							return;
						}
					}
					// Reached when neither the list scan nor the tree search found a match.
					DRMessageBoxClass.Show("Could not find Device\n\n\"" + deviceInstanceObject.DeviceNameAndFriendlyName + "\"\n\nin Target View.", sentBy, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MessageBoxSystemModal);
				}
				catch (Exception ex)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + ex.ToString() + "\r\n");
					DRMessageBoxClass.Show("Could not find Device in Target View. Reason:\n\n" + ex.Message, sentBy, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MessageBoxSystemModal);
				}
			}
		}
	}
}
