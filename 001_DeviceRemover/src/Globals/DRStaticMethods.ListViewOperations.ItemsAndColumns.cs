using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using DeviceRemover.Classes;
using DeviceRemover.Forms;

namespace DeviceRemover.Globals
{
	internal sealed partial class DRStaticMethods
	{
		public sealed partial class ListViewOperations
		{
			#region Columns and sub-items from object properties

			/// <summary>
			/// Appends one column per property, in the order given; each column's Name, Text and
			/// Tag are the property name. Rows filled by AddObjectPropertiesToLVSubItems with the
			/// same properties line up under these columns.
			/// </summary>
			public static void AddLVColumnsToListFromObjectProperties(PropertyInfo[] objectProperties, ListView targetListView)
			{
				if ((objectProperties == null) || (targetListView == null))
				{
					return;
				}

				foreach (PropertyInfo objectProperty in objectProperties)
				{
					ColumnHeader propertyColumn = new ColumnHeader();
					propertyColumn.Text = objectProperty.Name;
					propertyColumn.Name = objectProperty.Name;
					propertyColumn.Tag = objectProperty.Name;
					propertyColumn.Width = 100;
					targetListView.Columns.Add(propertyColumn);
				}
			}

			/// <summary>
			/// Appends one sub-item per property, in the order given, named after the property.
			/// With addEmptyValuesOnly (or no object) every sub-item gets emptyValueString; else
			/// each gets its property's value text, emptyValueString for a null value and the
			/// not-available text when the value cannot be read. The number of sub-items added
			/// is always the number of properties, so rows keep lining up with their columns.
			/// </summary>
			public static void AddObjectPropertiesToLVSubItems(object sourceObject, PropertyInfo[] objectProperties, ListViewItem targetListViewItem, bool addEmptyValuesOnly, string emptyValueString)
			{
				if ((objectProperties == null) || (targetListViewItem == null))
				{
					return;
				}

				foreach (PropertyInfo objectProperty in objectProperties)
				{
					string subItemText = emptyValueString;

					if (!addEmptyValuesOnly && (sourceObject != null))
					{
						try
						{
							object propertyValue = objectProperty.GetValue(sourceObject, null);
							if (propertyValue != null)
							{
								subItemText = propertyValue.ToString();
							}
						}
						catch
						{
							// FileInfo.Length of a missing file and the like.
							subItemText = DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING;
						}
					}

					targetListViewItem.SubItems.Add(subItemText ?? string.Empty).Name = objectProperty.Name;
				}
			}

			/// <summary>
			/// A row of the public property values of one or more objects, in the order of the
			/// columns CreateListViewColumnsFromObjectProperties makes for their types (by name
			/// when ordered). The first value is the row's text, the others its sub-items, each
			/// named after its property. The row's Name is itemName, its Tag itemTag. Null and
			/// unreadable values show emptyValueString. Null when the row cannot be built.
			/// </summary>
			public static ListViewItem CreateListViewItemFromObjectPropertyValues(object[] sourceObjects, string itemName, object itemTag, string emptyValueString, bool ordered)
			{
				return CreateListViewItemFromObjectPropertyValues(sourceObjects, itemName, itemTag, emptyValueString, ordered, ", ", false);
			}

			/// <summary>
			/// As the five-parameter version; collection values (other than strings) are joined
			/// with collectionSeparator, and with emptyStringsAsEmptyValue an empty text also
			/// shows emptyValueString.
			/// </summary>
			public static ListViewItem CreateListViewItemFromObjectPropertyValues(object[] sourceObjects, string itemName, object itemTag, string emptyValueString,
			                                                                      bool ordered, string collectionSeparator, bool emptyStringsAsEmptyValue)
			{
				try
				{
					if (sourceObjects == null)
					{
						throw new ArgumentNullException("sourceObjects");
					}

					ListViewItem propertiesItem = new ListViewItem();
					bool isFirstValue = true;

					foreach (object sourceObject in sourceObjects)
					{
						if (sourceObject == null)
						{
							continue;
						}

						PropertyDescriptorCollection objectProperties = TypeDescriptor.GetProperties(sourceObject.GetType());
						if (ordered)
						{
							objectProperties = objectProperties.Sort();
						}

						foreach (PropertyDescriptor objectProperty in objectProperties)
						{
							string valueText = GetPropertyValueText(objectProperty, sourceObject, collectionSeparator);

							if ((valueText == null) || (emptyStringsAsEmptyValue && (valueText.Trim().Length == 0)))
							{
								valueText = emptyValueString;
							}

							if (isFirstValue)
							{
								propertiesItem.Text = valueText;
								propertiesItem.SubItems[0].Name = objectProperty.Name;
								isFirstValue = false;
							}
							else
							{
								propertiesItem.SubItems.Add(valueText).Name = objectProperty.Name;
							}
						}
					}

					propertiesItem.Name = itemName ?? string.Empty;
					propertiesItem.Tag = itemTag;
					return propertiesItem;
				}
				catch (Exception exceptionError)
				{
					DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("Building a list row from object properties failed. Reason: " + exceptionError.Message);
					return null;
				}
			}

			#endregion

			#region Detail lists and message boxes

			/// <summary>
			/// A docked (Fill) detail list of a row: one Name/Value line per column of the row's
			/// list, as a DRListViewExClass plots it, with the standard list menu.
			/// </summary>
			public static ListView CreateDockedDetailListViewObjectForListViewItem(ListViewItem sourceListViewItem)
			{
				if (sourceListViewItem == null)
				{
					throw new ArgumentNullException("sourceListViewItem");
				}

				DRListViewExClass detailListView = CreateDockedDetailListView();
				detailListView.ListViewItemToPlot = sourceListViewItem;
				FillLastDetailColumn(detailListView);

				return detailListView;
			}

			/// <summary>
			/// A docked (Fill) detail list of an object: one Property/Value line per public
			/// property ("TypeName::PropertyName"), with the standard list menu.
			/// </summary>
			public static ListView CreateDockedDetailListViewObjectFromObjectProperties(object sourceObject)
			{
				if (sourceObject == null)
				{
					throw new ArgumentNullException("sourceObject");
				}

				DRListViewExClass detailListView = CreateDockedDetailListView();
				detailListView.Columns.Add("Property", 200);
				detailListView.Columns.Add("Value");
				detailListView.Items.AddRange(Create2ColumnPropertyNameValueLVIRangeFromObject(sourceObject, false, DRStaticData.WindowsEnvironment.Win32ErrorMessages.NOT_AVAILABLE_NA_STRING));
				FillLastDetailColumn(detailListView);

				return detailListView;
			}

			/// <summary>
			/// Shows the selected row of a list (the sender of a double click) in a message box:
			/// its "Column: value" lines and a detail list tab. Nothing happens without a
			/// selected row; failures go to the standard error dialog.
			/// </summary>
			public static void ListViewItemDblClickMessageBox(object sourceListView, IWin32Window ownerWindow)
			{
				try
				{
					ListView listView = sourceListView as ListView;
					if ((listView == null) || (listView.SelectedItems.Count == 0))
					{
						return;
					}

					ListViewItem selectedItem = listView.SelectedItems[0];
					DRMessageBoxFormEx itemMessageBox = new DRMessageBoxFormEx();
					itemMessageBox.Height += 100;

					try
					{
						itemMessageBox.AddTabPage(CreateDockedDetailListViewObjectForListViewItem(selectedItem), GetListViewItemImage(selectedItem), "Selected Item Details");
					}
					catch (Exception tabError)
					{
						DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("The detail tab could not be built. Reason: " + tabError.Message);
					}

					itemMessageBox.ShowMessageBox(GetListViewItemProperties(selectedItem, 0),
					                              "\"" + selectedItem.Text + "\" Details ... - " + DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion,
					                              MessageBoxButtons.OK, SystemIcons.Information.ToBitmap(), DRWin32API.BeepType.OK, ownerWindow);
				}
				catch (Exception exceptionError)
				{
					DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exceptionError, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
				}
			}

			/// <summary>
			/// Shows the object in the Tag of a list's selected row in a message box: its
			/// properties as text, a property list tab and a read-only property grid tab. A row
			/// without a Tag is shown like a double-clicked row. Failures go to the standard
			/// error dialog.
			/// </summary>
			public static void ListViewItemDblClickMessageBoxFromTag(ListView sourceListView, IWin32Window ownerWindow)
			{
				try
				{
					if ((sourceListView == null) || (sourceListView.SelectedItems.Count == 0))
					{
						return;
					}

					ListViewItem selectedItem = sourceListView.SelectedItems[0];
					object tagObject = selectedItem.Tag;
					if (tagObject == null)
					{
						ListViewItemDblClickMessageBox(sourceListView, ownerWindow);
						return;
					}

					Bitmap itemImage = GetListViewItemImage(selectedItem);
					DRMessageBoxFormEx itemMessageBox = new DRMessageBoxFormEx();
					itemMessageBox.Height += 100;

					try
					{
						itemMessageBox.AddTabPage(CreateDockedDetailListViewObjectFromObjectProperties(tagObject), itemImage, "Selected Object Details");
						itemMessageBox.AddTabPageWithReadOnlyPropertyGrid(tagObject, itemImage, "Selected Object Properties");
					}
					catch (Exception tabError)
					{
						DRStaticMethods.DebuggingOperations.OutputDebugStringWarning("The detail tabs could not be built. Reason: " + tabError.Message);
					}

					itemMessageBox.ShowMessageBox(DRStaticMethods.RuntimeOperations.GetObjectProperties(tagObject, false),
					                              "\"" + selectedItem.Text + "\" Details ... - " + DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion,
					                              MessageBoxButtons.OK, SystemIcons.Information.ToBitmap(), DRWin32API.BeepType.OK, ownerWindow);
				}
				catch (Exception exceptionError)
				{
					DRStaticMethods.DeviceRemoverOperations.ShowStandardErrorDialog(exceptionError, DRStaticData.DeviceRemoverEnvironment.DeviceRemoverForms.MainForm);
				}
			}

			#endregion

			#region Cloning

			/// <summary>
			/// A copy of a list row for another list (search results). Mono's ListViewItem.Clone
			/// leaves the copied sub items with the original row (they are drawn at its place in
			/// the other list), so the copy is built from the row's texts.
			/// </summary>
			public static ListViewItem CopyListViewItem(ListViewItem listViewItem)
			{
				ListViewItem copiedItem = new ListViewItem(listViewItem.Text, listViewItem.ImageIndex);
				if (!String.IsNullOrEmpty(listViewItem.ImageKey))
					copiedItem.ImageKey = listViewItem.ImageKey;
				for (int subItemIndex = 1; subItemIndex < listViewItem.SubItems.Count; subItemIndex++)
					copiedItem.SubItems.Add(listViewItem.SubItems[subItemIndex].Text).Name = listViewItem.SubItems[subItemIndex].Name;
				copiedItem.Name = listViewItem.Name;
				copiedItem.ForeColor = listViewItem.ForeColor;
				copiedItem.Tag = listViewItem.Tag;
				copiedItem.ToolTipText = listViewItem.ToolTipText;
				return copiedItem;
			}

			/// <summary>
			/// Copies of a list's columns (text, name, width, alignment, image and tag), added to
			/// the container when one is given, so they are disposed with it.
			/// </summary>
			public static ColumnHeader[] CloneListViewColumnHeaders(ListView sourceListView, IContainer columnsContainer)
			{
				List<ColumnHeader> clonedColumns = new List<ColumnHeader>();

				if (sourceListView == null)
				{
					return clonedColumns.ToArray();
				}

				foreach (ColumnHeader sourceColumn in sourceListView.Columns)
				{
					ColumnHeader clonedColumn = new ColumnHeader();
					clonedColumn.Text = sourceColumn.Text;
					clonedColumn.Name = sourceColumn.Name;
					clonedColumn.Width = sourceColumn.Width;
					clonedColumn.TextAlign = sourceColumn.TextAlign;
					clonedColumn.Tag = sourceColumn.Tag;
					if (!string.IsNullOrEmpty(sourceColumn.ImageKey))
					{
						clonedColumn.ImageKey = sourceColumn.ImageKey;
					}
					else if (sourceColumn.ImageIndex >= 0)
					{
						clonedColumn.ImageIndex = sourceColumn.ImageIndex;
					}

					if (columnsContainer != null)
					{
						columnsContainer.Add(clonedColumn);
					}

					clonedColumns.Add(clonedColumn);
				}

				return clonedColumns.ToArray();
			}

			/// <summary>
			/// A new, docked (Fill) list that looks like the source: view, row selection, grid
			/// lines, image lists (shared), columns and, when asked, copies of all rows. The
			/// source's menus and handlers are not taken over.
			/// </summary>
			public static DRListViewExClass CloneListViewEx(DRListViewExClass sourceListView, bool cloneItems)
			{
				if (sourceListView == null)
				{
					throw new ArgumentNullException("sourceListView");
				}

				DRListViewExClass clonedListView = new DRListViewExClass();
				clonedListView.Dock = DockStyle.Fill;
				clonedListView.View = sourceListView.View;
				clonedListView.FullRowSelect = sourceListView.FullRowSelect;
				clonedListView.GridLines = sourceListView.GridLines;
				clonedListView.MultiSelect = sourceListView.MultiSelect;
				clonedListView.HideSelection = sourceListView.HideSelection;
				clonedListView.ShowItemToolTips = sourceListView.ShowItemToolTips;
				clonedListView.SmallImageList = sourceListView.SmallImageList;
				clonedListView.LargeImageList = sourceListView.LargeImageList;
				clonedListView.Font = sourceListView.Font;
				clonedListView.ListViewDescription = sourceListView.ListViewDescription;

				clonedListView.BeginUpdate();
				try
				{
					clonedListView.Columns.AddRange(CloneListViewColumnHeaders(sourceListView, null));

					if (cloneItems)
					{
						foreach (ListViewItem sourceItem in sourceListView.Items)
						{
							clonedListView.Items.Add(sourceItem.Clone() as ListViewItem);
						}
					}
				}
				finally
				{
					clonedListView.EndUpdate();
				}

				return clonedListView;
			}

			#endregion

			#region Searching and measuring

			/// <summary>
			/// The first device row (Tag a device node) whose device instance id equals the
			/// given one, case ignored; null when there is none.
			/// </summary>
			public static ListViewItem FindListViewItemByDeviceInstanceId(ListView devicesListView, string deviceInstanceId)
			{
				return FindDeviceListViewItem(devicesListView, deviceInstanceId, false);
			}

			/// <summary>
			/// The first row whose text (its first column) is the given text as a whole, case
			/// ignored; null when there is none, also in an empty list, where FindItemWithText
			/// with a start index throws.
			/// </summary>
			public static ListViewItem FindListViewItemByText(ListView listView, string text)
			{
				return (listView.Items.Count == 0) ? null : listView.FindItemWithText(text, false, 0, false);
			}

			/// <summary>
			/// The first device row (Tag a device node) whose device instance id contains the
			/// given text, case ignored; null when there is none.
			/// </summary>
			public static ListViewItem FindListViewItemByDeviceInstanceIdFirstMatchSubstring(ListView devicesListView, string deviceInstanceIdPart)
			{
				return FindDeviceListViewItem(devicesListView, deviceInstanceIdPart, true);
			}

			/// <summary>
			/// An MD5 hash (hex) of a row's texts: the text of every sub-item, in order. Copies of
			/// a row give the same hash, so a copied row can be found again in its source list.
			/// </summary>
			public static string GenerateMD5HashForListViewItem(ListViewItem listViewItem)
			{
				StringBuilder itemText = new StringBuilder();

				if (listViewItem != null)
				{
					foreach (ListViewItem.ListViewSubItem subItem in listViewItem.SubItems)
					{
						// The unit separator keeps "ab"+"c" apart from "a"+"bc".
						itemText.Append(subItem.Text).Append('\u001F');
					}
				}

				using (MD5 md5Hasher = MD5.Create())
				{
					byte[] hashBytes = md5Hasher.ComputeHash(Encoding.UTF8.GetBytes(itemText.ToString()));
					return BitConverter.ToString(hashBytes).Replace("-", string.Empty);
				}
			}

			/// <summary>
			/// The width in pixels of the widest column header text of a list, measured in the
			/// list's font; 0 for no list or no columns.
			/// </summary>
			public static int GetListViewWidestColumnHeaderWidth(ListView listView)
			{
				int widestHeaderWidth = 0;

				if (listView == null)
				{
					return widestHeaderWidth;
				}

				foreach (ColumnHeader columnHeader in listView.Columns)
				{
					int headerWidth = TextRenderer.MeasureText(columnHeader.Text ?? string.Empty, listView.Font).Width;
					if (headerWidth > widestHeaderWidth)
					{
						widestHeaderWidth = headerWidth;
					}
				}

				return widestHeaderWidth;
			}

			#endregion

			#region Private helpers

			/// <summary>
			/// The common detail list: docked, details view, full rows, grid lines, standard
			/// menu.
			/// </summary>
			private static DRListViewExClass CreateDockedDetailListView()
			{
				DRListViewExClass detailListView = new DRListViewExClass();
				detailListView.Dock = DockStyle.Fill;
				detailListView.View = View.Details;
				detailListView.FullRowSelect = true;
				detailListView.GridLines = true;
				detailListView.AssignStandardContextMenuStrip();
				return detailListView;
			}

			/// <summary>
			/// Lets the last column take the rest of the list's width (-2).
			/// </summary>
			private static void FillLastDetailColumn(ListView detailListView)
			{
				if (detailListView.Columns.Count > 0)
				{
					detailListView.Columns[detailListView.Columns.Count - 1].Width = -2;
				}
			}

			/// <summary>
			/// The row's image from its list's small image list; the information icon when it
			/// has none.
			/// </summary>
			private static Bitmap GetListViewItemImage(ListViewItem listViewItem)
			{
				try
				{
					ImageList smallImages = (listViewItem.ListView != null) ? listViewItem.ListView.SmallImageList : null;
					if (smallImages != null)
					{
						Image itemImage = null;
						if (!string.IsNullOrEmpty(listViewItem.ImageKey) && smallImages.Images.ContainsKey(listViewItem.ImageKey))
						{
							itemImage = smallImages.Images[listViewItem.ImageKey];
						}
						else if ((listViewItem.ImageIndex >= 0) && (listViewItem.ImageIndex < smallImages.Images.Count))
						{
							itemImage = smallImages.Images[listViewItem.ImageIndex];
						}

						if (itemImage is Bitmap)
						{
							return (Bitmap)itemImage;
						}
					}
				}
				catch
				{
					// The information icon below.
				}

				return SystemIcons.Information.ToBitmap();
			}

			/// <summary>
			/// A property's value as text: collections (other than strings) are joined with the
			/// separator; null when the value is null or cannot be read.
			/// </summary>
			private static string GetPropertyValueText(PropertyDescriptor objectProperty, object sourceObject, string collectionSeparator)
			{
				try
				{
					object propertyValue = objectProperty.GetValue(sourceObject);
					if (propertyValue == null)
					{
						return null;
					}

					if ((propertyValue is IEnumerable) && !(propertyValue is string))
					{
						List<string> elementTexts = new List<string>();
						foreach (object element in (IEnumerable)propertyValue)
						{
							elementTexts.Add((element != null) ? element.ToString() : string.Empty);
						}
						return string.Join(collectionSeparator ?? ", ", elementTexts.ToArray());
					}

					return propertyValue.ToString();
				}
				catch
				{
					return null;
				}
			}

			/// <summary>
			/// The device row search behind both Find methods.
			/// </summary>
			private static ListViewItem FindDeviceListViewItem(ListView devicesListView, string deviceInstanceIdText, bool matchSubstring)
			{
				if ((devicesListView == null) || string.IsNullOrEmpty(deviceInstanceIdText))
				{
					return null;
				}

				foreach (ListViewItem deviceItem in devicesListView.Items)
				{
					DRDataStructures.DeviceInstanceObject deviceObject = deviceItem.Tag as DRDataStructures.DeviceInstanceObject;

					if ((deviceObject != null) && deviceObject.IsDeviceNode && (deviceObject.DeviceInstanceId != null))
					{
						bool isMatch = matchSubstring ?
						               (deviceObject.DeviceInstanceId.IndexOf(deviceInstanceIdText, StringComparison.OrdinalIgnoreCase) != -1) :
						               (string.Compare(deviceObject.DeviceInstanceId, deviceInstanceIdText, StringComparison.OrdinalIgnoreCase) == 0);

						if (isMatch)
						{
							return deviceItem;
						}
					}
				}

				return null;
			}

			#endregion
		}
	}
}
