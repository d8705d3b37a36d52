/*
 * Searches the devices in the main form's device list, by plain text or by regular expression, and
 * puts the matches into search tabs. Each tab is a DRDeviceSearchTabPageClass with its own search
 * string and result list. CurrentSelectedTab, which the new-tab and Selected handlers keep
 * current, decides which tab a search fills. buttonFind_Click runs the whole search on the UI
 * thread and calls Application.DoEvents, so the same button can cancel it through cancelSearch;
 * its finally block restores the controls. When the user closes the window it is only hidden, so
 * tabs and results stay until the owner or the application closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using DeviceRemover.Classes;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRStaticMethods;
using static DeviceRemover.Globals.DRDataStructures;
using static DeviceRemover.Globals.DRWin32API;
using DeviceRemover.Properties;


namespace DeviceRemover.Forms
{ 
    internal sealed partial class DRSearchForDeviceForm : DRBaseForm
    {
        /// <summary>
        /// The Win32 system-modal flag, cast so it can be passed as the MessageBoxOptions argument;
        /// it is used for the warnings raised while searching.
        /// </summary>
        private const MessageBoxOptions SystemModalMessageBoxOption = (MessageBoxOptions)DRWin32API.MessageBoxExFlags.SystemModal;

        /// <summary>
        /// The main form that owns this window: its device list is searched, its menu check mark
        /// follows this window's visibility, and it is the owner of the error dialogs.
        /// </summary>
        private DRMainForm drMainForm = null;
        /// <summary>
        /// The tab that receives results and supplies the search string; it is set when a tab is
        /// created or selected, and the search code does not check it for null.
        /// </summary>
        private DRDeviceSearchTabPageClass CurrentSelectedTab = null;
        /// <summary>
        /// True while buttonFind_Click is looping, so that AddSearchTabAndPrepareSearch can refuse
        /// to start a second search.
        /// </summary>
        private bool searchInProgress = false;
        /// <summary>
        /// Read by both search loops after each device and each property; setting it to true ends
        /// the search at the next check.
        /// </summary>
        private bool cancelSearch = false;

        public DRSearchForDeviceForm(DRMainForm drmainForm)
        {
            drMainForm = drmainForm;
            InitializeComponent();
            // Runs after InitializeComponent because it writes the window title.
            InitializeStartupData();
        }

        #region Form Events ...

        private void InitializeStartupData()
        {
            try
            {
                Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Search for Device ...";   
            }
            catch (Exception ex)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        private void buttonFind_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // A non-null Tag marks a running search. DoEvents in the loops below lets a
                    // second click re-enter this handler; that nested call takes this branch, sets
                    // cancelSearch and returns, and its finally block runs as well.
                    if (buttonFind.Tag != null)
                    {
                        cancelSearch = true;
                        buttonFind.Tag = null;

                        buttonFind.Text = "&Find";
                        buttonFind.Image = Resources.DRSearch;
                        
                        return;
                    }
                    
                    cancelSearch = false;

                    // Any object works as the marker; only null versus non-null is tested.
                    buttonFind.Tag = new object();

                    buttonFind.Text = "&Cancel";
                    buttonFind.Image = Resources.DRStop;
                    
                    DeviceInstanceObject tmpdeviceObject = null;

                    // Every attempted text goes into the suggestion list, blank or repeated text
                    // included, because this runs before the checks below.
                    textBoxSearchString.AutoCompleteCustomSource.Add(textBoxSearchString.Text);

                    if(searchInProgress)
                    {
                        DRMessageBoxClass.Show("Could not start searching. Reason: A search is already in progress.", Text,MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return;
                    }

                    if(textBoxSearchString.Text.Trim().Length == 0)
                    {
                        DRMessageBoxClass.Show("Please enter a valid Search String!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, SystemModalMessageBoxOption);

                        return;
                    }

                    // While the search runs, every input that could change the tab, the pattern or
                    // the filters is disabled; the finally block enables them again.
                    searchInProgress = true;
                    drCheckBoxClassUseRegularExpressions.Enabled = false;
                    textBoxSearchString.Enabled = false;
                    drTabControlClassDeviceSearches.Enabled = false;
                    drButtonClassCloseSearchTab.Enabled = false;
                    drButtonClassNewSearchTab.Enabled = false;
                    drCheckBoxClassIncludeOnlyProblemDevices.Enabled = false;
                    drCheckBoxClassNoToolTips.Enabled = false;
                    drButtonClassSaveSearchResults.Enabled = false;

                    CurrentSelectedTab.DevicePropertiesObject = null;
                    CurrentSelectedTab.SearchString = textBoxSearchString.Text;
                    CurrentSelectedTab.Text = "Search for: " + textBoxSearchString.Text;
                    // BeginUpdate suspends repainting while rows are cleared and added; the
                    // matching EndUpdate is in the finally block, so it also runs on error or
                    // cancel.
                    CurrentSelectedTab.FoundDevicesListView.BeginUpdate();
                    CurrentSelectedTab.FoundDevicesListView.Items.Clear();

                    Int32 foundItems = 0;

                    drProgressBarExSearchProgress.ProgresBarColor = Color.DarkGreen;
                    drProgressBarExSearchProgress.Visible = true;
                    drLabelClassSearchProgress.Visible = true;
                    drButtonClassSaveSearchResults.Visible = true;

                    // Each row's Tag is expected to hold the DeviceInstanceObject behind that row.
                    foreach (ListViewItem listViewItem in drMainForm.drListViewDRAvailableDevicesList.Items)
                    {
                        if(cancelSearch)
                            break;

                        tmpdeviceObject = listViewItem.Tag as DeviceInstanceObject;

                        // Properties are read by reflection, so any property added to
                        // DeviceInstanceObject later becomes searchable once it is marked
                        // Browsable(true).
                        PropertyInfo[] objectProperties = tmpdeviceObject.GetType().GetProperties();

                        foreach (PropertyInfo propInfo in objectProperties)
                        {
                            if(cancelSearch)
                                break;

                            // A property is searched only if it carries an explicit Browsable
                            // attribute set to true; properties without the attribute are skipped.
                            if(propInfo.IsDefined(typeof(BrowsableAttribute), false))
                            {
                                if((propInfo.GetCustomAttributes(typeof(BrowsableAttribute), false)[0] as BrowsableAttribute).Browsable)
                                {
                                    Object tmpObject = propInfo.GetValue(tmpdeviceObject, null);

                                    if(tmpObject != null)
                                    {
                                        string tmpObjectString = string.Empty;

                                        // Array values are joined with ";" before matching, as the
                                        // devices list shows them, so a pattern can match across
                                        // neighbouring entries. For example, {"A","B"} becomes "A;B".
                                        if(tmpObject is string[])
                                        {
                                            tmpObjectString = BinaryDataOperations.ReturnStringFromStringArray(tmpObject as string[], ";");
                                        }
                                        else
                                        {
                                            tmpObjectString = tmpObject.ToString();
                                        }

                                        // In regex mode the typed text is used as the pattern as
                                        // it stands. An invalid pattern makes Regex.IsMatch throw
                                        // ArgumentException, which the outer catch reports as a
                                        // search error.
                                        if(drCheckBoxClassUseRegularExpressions.Checked)
                                        {
                                            if(Regex.IsMatch(tmpObjectString, textBoxSearchString.Text, RegexOptions.IgnoreCase))
                                            {
                                                // The problem-device filter keeps a device when the
                                                // box is unchecked, or when its node status or
                                                // problem number is non-zero, or when its problem
                                                // status equals DN_HAS_PROBLEM. A device with all
                                                // three at their clean values is skipped even if it
                                                // matches.
                                                if (!drCheckBoxClassIncludeOnlyProblemDevices.Checked ||
                                                    tmpdeviceObject.DeviceNodeStatus != 0 ||
                                                    tmpdeviceObject.DeviceProblemNumber != 0 ||
                                                    tmpdeviceObject.DeviceProblemStatus == DeviceInstanceStatusFlags.DN_HAS_PROBLEM)
                                                {
                                                    // The item is copied because a ListViewItem can
                                                    // belong to only one ListView. Adding the original
                                                    // would throw, since it is still owned by the main
                                                    // list.
                                                    CurrentSelectedTab.FoundDevicesListView.Items.Add(CopyFoundDeviceItem(listViewItem));

                                                    foundItems++;

                                                    // The first matching property ends the property
                                                    // loop, so a device is added once at most, however
                                                    // many of its properties match.
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Substring mode: both sides are upper-cased
                                            // invariantly and compared ignoring case, so "usb"
                                            // matches "USB Root Hub". An empty result from IndexOf
                                            // would never occur here because blank input was
                                            // rejected above.
                                            StringComparison outStringComparison =
                                                StringComparison.InvariantCultureIgnoreCase;

                                            if (tmpObjectString.ToUpperInvariant().IndexOf(textBoxSearchString.Text.ToUpperInvariant(), outStringComparison) != -1)
                                            {
                                                if (!drCheckBoxClassIncludeOnlyProblemDevices.Checked ||
                                                    tmpdeviceObject.DeviceNodeStatus != 0 ||
                                                    tmpdeviceObject.DeviceProblemNumber != 0 ||
                                                    tmpdeviceObject.DeviceProblemStatus == DeviceInstanceStatusFlags.DN_HAS_PROBLEM)
                                                {
                                                    CurrentSelectedTab.FoundDevicesListView.Items.Add(CopyFoundDeviceItem(listViewItem));

                                                    foundItems++;

                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Pumps window messages after each property so the window repaints and
                            // a Cancel click can run while the loop is busy.
                            Application.DoEvents();
                        }

                        // Shows the name of the device just checked on the progress bar.
                        drProgressBarExSearchProgress.ProgressBarMessage = listViewItem.Text;

                        // The bar is an activity indicator, not a percentage. It starts at 100, so
                        // the first device sets it to 0, the next ones count up to 100, and the
                        // 102nd device wraps it back to 0.
                        if(drProgressBarExSearchProgress.Value == 100)
                            drProgressBarExSearchProgress.Value = 0;
                        else
                            drProgressBarExSearchProgress.Value++;

                        Application.DoEvents();
                    }

                    // This also fires when a search is cancelled before any match was found.
                    if(foundItems == 0)
                    {
                        DRMessageBoxClass.Show("Could not find Device with the String \"" + textBoxSearchString.Text + "\".", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, SystemModalMessageBoxOption);

                        textBoxSearchString.SelectAll();
                        textBoxSearchString.Focus();
                    }
                }
                catch (Exception ex)
                {
                    // The full exception goes to the debug output; the dialog shows only the
                    // message.
                    DebuggingOperations.OutputDebugStringError(Environment.NewLine + ex.ToString() + Environment.NewLine);

                    DRMessageBoxClass.Show("Error while searching for Devices. Reason:\n\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, SystemModalMessageBoxOption);

                    textBoxSearchString.SelectAll();
                    textBoxSearchString.Focus();
                }
            }
            finally
            {
                // Runs after every path through the handler, early returns included. It leaves
                // cancelSearch at true, and the next search resets it to false.
                searchInProgress = false;
                cancelSearch = true;

                buttonFind.Text = "&Find";
                buttonFind.Tag = null;
                buttonFind.Image = Resources.DRSearch;

                drProgressBarExSearchProgress.ProgressBarMessage = "Search finished ...";
                drProgressBarExSearchProgress.ProgresBarColor = Color.DarkBlue;
                // Parks the bar at its maximum, which is also the value that makes the next search
                // start from 0.
                drProgressBarExSearchProgress.Value = drProgressBarExSearchProgress.Maximum;

                drCheckBoxClassUseRegularExpressions.Enabled = true;
                textBoxSearchString.Enabled = true;
                // The found list's update ends before its tab control is enabled: Mono repaints the
                // controls in it at once, and it paints a list in an update with the layout of its
                // old rows (Index was outside the bounds of the array).
                CurrentSelectedTab.FoundDevicesListView.EndUpdate();
                drTabControlClassDeviceSearches.Enabled = true;

                // The close button is enabled only when more than one tab exists, so the last tab
                // cannot be closed from here.
                if(drTabControlClassDeviceSearches.TabCount > 1)
                    drButtonClassCloseSearchTab.Enabled = true;
                else
                    drButtonClassCloseSearchTab.Enabled = false;

                drButtonClassNewSearchTab.Enabled = true;
                drCheckBoxClassIncludeOnlyProblemDevices.Enabled = true;
                drCheckBoxClassNoToolTips.Enabled = true;
                // Any non-zero row count converts to true, so saving is offered only when the
                // current tab has results.
                drButtonClassSaveSearchResults.Enabled = Convert.ToBoolean(CurrentSelectedTab.FoundDevicesListView.Items.Count);
            }
        }

        /// <summary>
        /// A copy of a devices list row for the search results. Mono's ListViewItem.Clone drops the ImageKey and
        /// leaves the copied sub items with the original row (they are drawn at its place in the results), so the
        /// copy is built from the row's texts.
        /// </summary>
        private static ListViewItem CopyFoundDeviceItem(ListViewItem listViewItem)
        {
            string[] subItemTexts = new string[listViewItem.SubItems.Count];
            for (int subItemIndex = 0; subItemIndex < subItemTexts.Length; subItemIndex++)
                subItemTexts[subItemIndex] = listViewItem.SubItems[subItemIndex].Text;

            ListViewItem foundItem = new ListViewItem(subItemTexts, listViewItem.ImageKey);
            // The copy holds the same DeviceInstanceObject reference as the original row, not a
            // copy of the object.
            foundItem.Tag = listViewItem.Tag;
            foundItem.ToolTipText = listViewItem.ToolTipText;
            return foundItem;
        }

        private void buttonHide_Click(object sender, EventArgs e)
        {
            // Close is routed through FormClosing, which turns a user close into Hide.
            Close();
        }

        private void DRSearchForDeviceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window is really closed only when its owner closes, Windows shuts down,
            // Application.Exit is called or Task Manager ends it. Every other reason, including
            // the title-bar close, Escape and the Hide button, cancels and hides it, so its tabs
            // and results survive.
            if(e.CloseReason != CloseReason.FormOwnerClosing &&
               e.CloseReason != CloseReason.WindowsShutDown &&
               e.CloseReason != CloseReason.ApplicationExitCall &&
               e.CloseReason != CloseReason.TaskManagerClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void DRSearchForDeviceForm_VisibleChanged(object sender, System.EventArgs e)
        {
            // Ensures at least one tab exists the first time the window becomes visible, because
            // the search code writes into CurrentSelectedTab.
            if(drTabControlClassDeviceSearches.TabCount == 0)
                drButtonClassNewSearchTab.PerformClick();

            // Keeps the main form's menu check mark matching this window's visibility, both on
            // show and on hide.
            drMainForm.searchForDeviceToolStripMenuItem.Checked = Visible;

            // Copies the main form's TopMost setting so this window stays in step with it.
            TopMost = drMainForm.TopMost;

            textBoxSearchString.TabIndex = 0;
        }

        #endregion

        #region Public Searching Methods ...

        /// <summary>
        /// Entry point for the main form: opens a new tab, fills in the keyword, shows the window,
        /// sets the regex option and starts the search. The option is set before the Find click,
        /// because the search reads the check box.
        /// </summary>
        public void AddSearchTabAndPrepareSearch(string keywordToSearchFor, bool useRegularExpression)
        {
            if(searchInProgress)
            {
                DRMessageBoxClass.Show("Could not start searching. Reason: A search is already in progress.", Text,MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            // The click handler is called directly; it creates the tab and makes it the
            // CurrentSelectedTab that the search fills.
            drButtonClassNewSearchTab_Click(null, null);

            textBoxSearchString.Text = keywordToSearchFor;
            textBoxSearchString.Focus();
            textBoxSearchString.SelectAll();
            // Showing the window raises VisibleChanged, which adds a tab only when there are none,
            // so no extra tab appears here.
            Show();

            drCheckBoxClassUseRegularExpressions.Checked = useRegularExpression;

            buttonFind.PerformClick();
        }

        public void AddSearchTab()
        {
            drButtonClassNewSearchTab.PerformClick();
        }

        #endregion

        #region SearchTab Events ...

        private void drButtonClassCloseSearchTab_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing to do with no tabs; with exactly one tab, nothing is removed either, so
                // one search tab always remains.
                if(drTabControlClassDeviceSearches.TabCount == 0)
                    return;

                if(drTabControlClassDeviceSearches.TabCount > 1)
                {
                    drTabControlClassDeviceSearches.TabPages.Remove(drTabControlClassDeviceSearches.SelectedTab);
                }
            }
            catch (Exception ex)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        private void drButtonClassNewSearchTab_Click(object sender, EventArgs e)
        {
            try
            {
                // The tab receives both forms; the results shown in it are tied to the main form's
                // device list.
                DRDeviceSearchTabPageClass tmpDRDeviceSearchTabPageClass = new DRDeviceSearchTabPageClass(drMainForm, this);

                // Index 0 is the only image in the search image list.
                tmpDRDeviceSearchTabPageClass.ImageIndex = 0;

                // A GUID gives each tab a unique Name, since every tab has the same starting text.
                tmpDRDeviceSearchTabPageClass.Name = Guid.NewGuid().ToString();
                tmpDRDeviceSearchTabPageClass.Text = "Search for:";

                tmpDRDeviceSearchTabPageClass.Cursor = Cursors.Hand;

                drTabControlClassDeviceSearches.TabPages.Add(tmpDRDeviceSearchTabPageClass);
                // Selecting the new tab can raise Selected, which loads its empty search string
                // into the text box.
                drTabControlClassDeviceSearches.SelectedTab = tmpDRDeviceSearchTabPageClass;

                // Set here as well, so the new tab is the search target once this method returns.
                CurrentSelectedTab = tmpDRDeviceSearchTabPageClass;
                
                textBoxSearchString.Focus();
            }
            catch (Exception ex)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        private void drTabControlClassDeviceSearches_Selected(object sender, TabControlEventArgs e)
        {
            // Closing is allowed only when another tab would remain.
            if(drTabControlClassDeviceSearches.TabCount == 1)
            {
                drToolStripMenuItemClassCloseSearchTab.Enabled = false;
                drButtonClassCloseSearchTab.Enabled = false;
            }
            else
            {
                drToolStripMenuItemClassCloseSearchTab.Enabled = true;
                drButtonClassCloseSearchTab.Enabled = true;
            }

            try
            {
                CurrentSelectedTab = e.TabPage as DRDeviceSearchTabPageClass;
                // Each tab keeps its own search string; selecting a tab puts its string back into
                // the text box and its title.
                textBoxSearchString.Text = CurrentSelectedTab.SearchString;
                CurrentSelectedTab.Text = "Search for: " + textBoxSearchString.Text;
                drButtonClassSaveSearchResults.Enabled = Convert.ToBoolean(CurrentSelectedTab.FoundDevicesListView.Items.Count);
            }
            catch (Exception ex)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        private void drToolStripMenuItemClassNewSearch_Click(object sender, EventArgs e)
        {
            drButtonClassNewSearchTab.PerformClick();
        }

        private void drToolStripMenuItemClassCloseSearchTab_Click(object sender, EventArgs e)
        {
            // Removes without a count check; the Opening handler disables this item when only one
            // tab remains.
            drTabControlClassDeviceSearches.TabPages.Remove(drTabControlClassDeviceSearches.SelectedTab);
        }

        private void drButtonClassSaveSearchResults_Click(object sender, EventArgs e)
        {
            try
            {
                // The title and the details text both name the tab's own search string, not the
                // text box contents, which may have been edited since.
                ListViewOperations.SaveListViewContent(CurrentSelectedTab.FoundDevicesListView, "Save Search Result for Search String: \"" + CurrentSelectedTab.SearchString + "\" ...", "Details: Save Search Result for Search String: \"" + CurrentSelectedTab.SearchString + "\"");    
            }
            catch (Exception ex)
            {
                DeviceRemoverOperations.ShowStandardErrorDialog(ex, drMainForm);
            }
        }

        private void DRSearchForDeviceForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+T and Ctrl+N both open a new tab, and Ctrl+W closes the active one through the
            // close button.
            if(e.Control && e.KeyCode == Keys.T)
            {
                drButtonClassNewSearchTab.PerformClick();
                
                return;
            }

            if (e.Control && e.KeyCode == Keys.W)
            {
                drButtonClassCloseSearchTab.PerformClick();

                return;
            }

            if (e.Control && e.KeyCode == Keys.N)
            {
               drButtonClassNewSearchTab.PerformClick();
            }
        }

        private void drTabControlClassDeviceSearches_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // A right click does not select a tab on its own, so the tab under the pointer
                    // is found by hit-testing each tab rectangle and selected before the menu
                    // opens.
                    for (Int32 i = 0; i <= drTabControlClassDeviceSearches.TabPages.Count - 1; i++)
                    {
                        if (drTabControlClassDeviceSearches.GetTabRect(i).Contains(e.X, e.Y))
                        {
                            drTabControlClassDeviceSearches.SelectedTab = drTabControlClassDeviceSearches.TabPages[i];
                            // Cursor.Position is in screen coordinates, which is what Show expects
                            // here.
                            drContextMenuStripClassTabContextMenu.Show(Cursor.Position);
                            break;
                        }

                        Application.DoEvents();
                    }
                }
            }
            catch {/* IGNORE */}
        }

        #endregion

        #region Misc Events ...

        private void textBoxSearchString_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the search, or cancels a running one, through the Find button, and is
            // then marked handled so the text box takes no further action on it.
            if(e.KeyCode == Keys.Enter)
            {
                buttonFind.PerformClick();

                e.Handled = true;
            }
        }

        private void drContextMenuStripClassTabContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // Refreshed each time the menu opens, so the close item follows the current tab count.
            if(drTabControlClassDeviceSearches.TabCount == 1)
            {
                drToolStripMenuItemClassCloseSearchTab.Enabled = false;

                return;
            }
            
            drToolStripMenuItemClassCloseSearchTab.Enabled = true;
        }

        #endregion
    }      
}
