/*
 * Shows the access rules of a registry key or a file-system object in a list view, one row per
 * rule giving the account name, the SID, the allow or deny type and the rights. The constructor
 * stores the name, path and security object, lets InitializeComponent build the controls, and then
 * InitializeStartupData fills in the title, the labels, the current user name and the rows. Only
 * RegistrySecurity and FileSecurity objects produce rows; any other object, or null, leaves the
 * list empty without an error. Column 0 is drawn by hand, while headers and the other columns use
 * default drawing.
 */
using System;
using System.Drawing;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;

using DeviceRemover.Classes;
using DeviceRemover.Globals;

namespace DeviceRemover.Forms
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    sealed partial class DRObjectSecurityForm : DRBaseForm
    {
        public DRObjectSecurityForm(string objectName, string objectPath, object objectSecurityInformation)
        {
            // These fields must be set before InitializeStartupData runs, because it reads all
            // three to build the title, the labels and the rule rows.
            this.ObjectSecurityInformation = objectSecurityInformation;
            this.ObjectName = objectName;
            this.ObjectPath = objectPath;

            InitializeComponent();
            InitializeStartupData();
        }

        private void InitializeStartupData()
        {
            this.Text = DRStaticData.DeviceRemoverInformation.AssemblyNameAndVersion + " - Object Security for: " + ObjectName + " / " + ObjectPath;

            this.drLabelClassObjectTypeInfo.Text = ObjectName;
            this.drTextBoxClassSecurityObjectPath.Text = ObjectPath;

            // Runs the View menu's pin handler at startup, so the form starts pinned to its parent
            // without a user click.
            this.drToolStripMenuItemClassPinFormToParent.PerformClick();

            // Query access is enough to read the account name, and the using block disposes the
            // token handle right after.
            using (WindowsIdentity selfContext = WindowsIdentity.GetCurrent(TokenAccessLevels.Query))
            {
                this.drTextBoxClassSelfUserContext.Text = selfContext.Name;
            }

            try
            {
                if (this.ObjectSecurityInformation is RegistrySecurity)
                {
                    RegistrySecurity securityInfo = this.ObjectSecurityInformation as RegistrySecurity;
                    // Passing true for both flags returns explicit and inherited rules, with each
                    // identity given as a SecurityIdentifier rather than an account name.
                    AuthorizationRuleCollection authData = securityInfo.GetAccessRules(true, true, typeof(SecurityIdentifier));

                    foreach (RegistryAccessRule rule in authData)
                    {
                        // Rules were read as SecurityIdentifier, so the value is a SID string;
                        // a SID with no account mapping is shown as the SID string itself.
                        string userNameFromSID = DRStaticMethods.SecurityOperations.TranslateSidToAccountName(rule.IdentityReference.Value);
                        ListViewItem item = this.drListViewExClassSelectedObjectSecurity.Items.Add(userNameFromSID);

                        item.SubItems.Add(rule.IdentityReference.Value);
                        item.SubItems.Add(rule.AccessControlType.ToString());
                        item.SubItems.Add(rule.RegistryRights.ToString());
                        
                        // Pumps pending window messages after each added row while the rule list
                        // is filled.
                        Application.DoEvents();
                    }
                }
                
                else if (this.ObjectSecurityInformation is FileSecurity)
                {
                    FileSecurity securityInfo = this.ObjectSecurityInformation as FileSecurity;
                    // Same query as in the registry branch: explicit plus inherited rules, with
                    // identities kept as SIDs.
                    AuthorizationRuleCollection authData = securityInfo.GetAccessRules(true, true, typeof(SecurityIdentifier));

                    foreach (FileSystemAccessRule currentAuthRule in authData)
                    {
                        string userNameFromSID = DRStaticMethods.SecurityOperations.TranslateSidToAccountName(currentAuthRule.IdentityReference.Value);
                        ListViewItem item = this.drListViewExClassSelectedObjectSecurity.Items.Add(userNameFromSID);

                        item.SubItems.Add(currentAuthRule.IdentityReference.Value);
                        item.SubItems.Add(currentAuthRule.AccessControlType.ToString());
                        item.SubItems.Add(currentAuthRule.FileSystemRights.ToString());
                        
                        Application.DoEvents();
                    }
                }
            }
            catch (Exception ex)
            {
                // The message uses the title set at the top of this method, so it already names
                // the object.
                DRMessageBoxClass.Show("Could not display Security Information for the selected Object. Details:" +
                        "\n\nObject Name: " + this.ObjectName +
                        "\nObject Path: " + this.ObjectPath +
                        "\n\nError Details: " + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Closes the form once it is shown when any rule fails, after the
                // rows already added.
                this.Shown += (sender, e) => this.Close();
            }
        }

        private void drButtonClassClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void drListViewExClassSelectedObjectSecurity_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // OwnerDraw is on for the whole list, so headers must opt back into system drawing or
            // they would stay blank.
            e.DrawDefault = true;
        }

        private void drListViewExClassSelectedObjectSecurity_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            Graphics targetGraphicsObject = e.Graphics;

            // Only the account-name column gets custom colors; a selected row uses the system
            // highlight pair, otherwise the text is dark green with no background fill.
            if (e.ColumnIndex == 0)
            {
                if (e.Item.Selected == true)
                {
                    targetGraphicsObject.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                    targetGraphicsObject.DrawString(e.SubItem.Text, e.Item.Font, SystemBrushes.HighlightText, e.Bounds);
                }
                else
                    targetGraphicsObject.DrawString(e.SubItem.Text, e.Item.Font, Brushes.DarkGreen, e.Bounds);
                
                // The focus rectangle is drawn for column 0 whether or not the row is selected.
                e.DrawFocusRectangle(e.Bounds);
            }
            else
                e.DrawDefault = true;
        }

        private void drToolStripMenuItemClassClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void drToolStripMenuItemClassPinFormToParent_Click(object sender, EventArgs e)
        {
            // Hands the form, its ParentForm and this menu item to the shared pin helper;
            // InitializeStartupData also calls this once through PerformClick.
            DRStaticMethods.ControlOperations.PinFormToParent(this, this.ParentForm, this.drToolStripMenuItemClassPinFormToParent);
        }
    }
}
