/*
 * Panel control that shows the user's workspaces and publications and turns user actions into
 * calls on the add-in. The add-in fills it from outside: ClearWorkspaceList, then AddWorkspace,
 * then SelectWorkspace for the workspace box, and ClearList then AddItem for publications.
 * Choosing a workspace saves its name to user settings and asks the add-in to list publications
 * again. The checkbox mirrors the uniqueTracking setting and saves each change.
 */
using System;
using System.Windows.Forms;
using System.Deployment.Application;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace cyvenor
{
    public partial class PublicationListPage : UserControl
    {
        /// <summary>
        /// List entry holding the publication id in Value; the list box shows Text and reads Value
        /// through the member names set in the constructor.
        /// </summary>
        class PubItem
        {
            public int Value { get; set; }
            public string Text { get; set; }
        }
        class WorkspaceItem
        {
            public string Text { get; set; }
        }

        public PublicationListPage()
        {
            // InitializeComponent attaches the CheckedChanged handler, so setting Checked below
            // can raise it, and the handler then saves the value it was just given.
            InitializeComponent();
            pubListBox.DisplayMember = "Text";
            pubListBox.ValueMember = "Value";
            this.uniqueTrackingCheck.Checked = Properties.Settings.Default.uniqueTracking;
            this.workspaceListBox.DisplayMember = "Text";

        }

        /// <summary>
        /// Call after the workspaces are added. FindStringExact returns -1 when the saved name is
        /// not in the list, and that index leaves nothing selected.
        /// </summary>
        public void SelectWorkspace()
        {
            this.workspaceListBox.SelectedIndex = this.workspaceListBox.FindStringExact(Properties.Settings.Default.selectedWorkspace);
        }

        public void AddItem(int id, string text)
        {
            pubListBox.Items.Add(new PubItem { Value = id, Text = text });
        }

        public void AddWorkspace(string name)
        {
            // The marker becomes the same display name as the setting's default, so with default
            // settings SelectWorkspace finds and selects this entry.
            if (name == "**personal**")
            {
                name = "Personal Workspace";
            }
            workspaceListBox.Items.Add(new WorkspaceItem { Text = name });
        }

        public void ClearWorkspaceList()
        {
            workspaceListBox.Items.Clear();
        }

        public void ClearFolderList()
        {
            folderListBox.Items.Clear();
        }

        public void ClearList()
        {
            pubListBox.Items.Clear();

        }

        private void addPublicationButton_Click(object sender, EventArgs e)
        {
            object item = this.pubListBox.SelectedItem;
            // With nothing selected the click does nothing.
            if (item == null)
            {
                return;
            }
            // Reads the id back from the selected PubItem by reflection on its Value property; the
            // add-in then fetches the publication by that id and adds it.
            int pubId = (int) item.GetType().GetProperty("Value").GetGetMethod().Invoke(item, null);

            var doc = Globals.ThisAddIn.GetPublication(pubId);
            Globals.ThisAddIn.AddPublication(doc);
        }

        private void SignOut(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Globals.ThisAddIn.SignOut();
            Globals.ThisAddIn.OpenPanel();
        }

        private void pubListBox_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void workspaceListBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            object item = this.workspaceListBox.SelectedItem;
            // The display text, not an id, is saved, so SelectWorkspace can later match it by
            // exact string.
            Properties.Settings.Default.selectedWorkspace = (string)item.GetType().GetProperty("Text").GetGetMethod().Invoke(item, null);
            Properties.Settings.Default.Save();

            Globals.ThisAddIn.ListPubs();
        }

        private void refresh_click(object sender, EventArgs e)
        {
            Globals.ThisAddIn.GetPubList();

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void PublicationListPage_Load(object sender, EventArgs e)
        {
            // The version text is set only for a network-deployed install; otherwise the label
            // stays empty. ToString(4) keeps all four version parts, for example 1.0.0.12.
            if (ApplicationDeployment.IsNetworkDeployed)
            {
                versionNumLabel.Text = $"Jalnelio v{ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString(4)}";

            }
        }

        private void uniqueTrackingCheck_CheckedChanged(object sender, EventArgs e)
        {     
            if (this.uniqueTrackingCheck.Checked)
            {
                Properties.Settings.Default.uniqueTracking = true;
                        }
            else
            {
                Properties.Settings.Default.uniqueTracking = false;
            }
            Properties.Settings.Default.Save();
        }

        private void BCCinfo_Click(object sender, EventArgs e)
        {

        }

        private void folderListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
