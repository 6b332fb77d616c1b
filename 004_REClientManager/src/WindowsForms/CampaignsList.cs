/*
 * Lists saved campaigns from a Campaigns folder under the common application data directory,
 * showing each one's Subject and keeping its file path in the row's Tag. Add and Edit open the
 * Campaign editor dialog and, on OK, add or replace a row using the editor's FileName and
 * CampaignObject. Delete removes the selected files, any matching "_Attachment" folders and their
 * rows. The Tag path is the key tying rows to files, and the Edit and Delete buttons follow the
 * selection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using REClientManager.Campaigns;
using REClientManager.Common;

using Outlook = Microsoft.Office.Interop.Outlook;

namespace REClientManager.WindowsForms
{
    public class CampaignsList : Form
    {
        /// <summary>
        /// Category passed to Log.LogError for errors raised in this form.
        /// </summary>
        public const string GeneralCategory = "General";

        private Outlook.Application application;

        private REClientManager.Controls.SortableListView lvCampaigns;
        private ColumnHeader Subject;
        private Button btnAdd;
        private Button btnEdit;
        private Button btnDelete;

        private IContainer components = null;

        /// <summary>
        /// The Outlook application is kept only to hand to the Campaign editor dialogs.
        /// </summary>
        public CampaignsList(Outlook.Application application)
        {
            // Must run first so lvCampaigns exists before Init is called on it.
            InitializeComponent();

            this.application = application;

            // Listview init
            this.lvCampaigns.Init(new ListViewItemComparer());
        }

        private void CampaignsList_Load(object sender, EventArgs e)
        {
            string path = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RECM");
            path = Path.Combine(path, "Campaigns");

            // Creates RECM\Campaigns if it is missing, so GetFiles does not fail on first use.
            Directory.CreateDirectory(path);

            foreach (string f in Directory.GetFiles(path))
            {
                // Every file in the folder is tried regardless of extension; a null load result is
                // skipped, so that file gets no row.
                var c = ObjectXMLSerializer<REClientManager.Campaigns.Campaign>.Load(f, SerializedFormat.Document);

                if (c != null)
                {
                    var item = new ListViewItem(c.Subject);

                    item.Tag = f;

                    this.lvCampaigns.Items.Add(item);
                }
            }

            this.lvCampaigns.Sort(0, SortOrder.Ascending);
        }

        private void EditItem()
        {
            try
            {
                // Only the first selected row is edited; with no selection nothing happens.
                if (this.lvCampaigns.SelectedItems.Count > 0)
                {
                    string path = this.lvCampaigns.SelectedItems[0].Tag.ToString();

                    // Load selected campaign
                    var c = ObjectXMLSerializer<REClientManager.Campaigns.Campaign>.Load(path, SerializedFormat.Document);

                    var cf = new REClientManager.WindowsForms.Campaign(c, this.application);

                    var r = cf.ShowDialog();

                    // If everything is OK - replace item
                    if (r == DialogResult.OK)
                    {
                        // Find item to replace
                        int index = -1;

                        // The row is found by matching its Tag to the editor's FileName, so if the
                        // editor saved under another path no row matches, index stays -1 and the
                        // list is left unchanged.
                        foreach (ListViewItem item in this.lvCampaigns.Items)
                        {
                            if (item.Tag.ToString() == cf.FileName)
                            {
                                index = item.Index;

                                break;
                            }
                        }

                        if (index >= 0)
                        {
                            // Removing and inserting at the same index keeps the row's position
                            // while refreshing its Subject and Tag.
                            this.lvCampaigns.Items.RemoveAt(index);

                            var item = new ListViewItem(cf.CampaignObject.Subject);

                            item.Tag = cf.FileName;

                            this.lvCampaigns.Items.Insert(index, item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures while loading, editing or updating the list are shown and logged, not
                // rethrown.
                MessageBox.Show(ex.Message);

                Log.LogError(
                    CampaignsList.GeneralCategory,
                    ex.Message);
            }
        }

        private void LvCampaigns_ItemActivate(object sender, EventArgs e)
        {
            this.EditItem();
        }

        private void BtnAdd_Click(object sender, EventArgs e)
        {
            // The list is hidden while the modal editor is open and shown again afterwards,
            // whatever the result.
            this.Visible = false;

            var c = CampaignFactory.GetNewCampaign();

            var cf = new REClientManager.WindowsForms.Campaign(c, this.application);

            var r = cf.ShowDialog();

            // If everything is OK - add new item
            if (r == DialogResult.OK)
            {
                // Add new item
                var item = new ListViewItem(cf.CampaignObject.Subject);

                // The new row's Tag is the saved file path, so later Edit and Delete can reach the
                // file.
                item.Tag = cf.FileName;

                this.lvCampaigns.Items.Add(item);
            }

            this.Visible = true;
        }

        private void BtnEdit_Click(object sender, EventArgs e)
        {
            this.EditItem();
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult r = MessageBox.Show("Are you sure you want to delete selected campaigns?",
                                                 "Delete campaigns",
                                                 MessageBoxButtons.YesNo);

                if (r == DialogResult.Yes)
                {
                    foreach (ListViewItem item in this.lvCampaigns.SelectedItems)
                    {
                        File.Delete(item.Tag.ToString());

                        // A campaign may have a sibling folder named as its path plus
                        // "_Attachment"; it is deleted with its contents when present. If any
                        // delete throws, processing stops, rows already handled stay removed and
                        // the rest remain.
                        if (Directory.Exists(String.Format("{0}_Attachment", item.Tag.ToString())))
                        {
                            Directory.Delete(String.Format("{0}_Attachment", item.Tag.ToString()), true);
                        }

                        this.lvCampaigns.Items.Remove(item);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

                Log.LogError(
                    CampaignsList.GeneralCategory,
                    ex.Message);
            }
        }

        private void LvCampaigns_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Delete works on any number of selected rows, while Edit is enabled only for exactly
            // one, matching EditItem's use of the first selection.
            if (this.lvCampaigns.SelectedIndices.Count > 0)
            {
                this.btnDelete.Enabled = true;
            }
            else
            {
                this.btnDelete.Enabled = false;
            }

            if (this.lvCampaigns.SelectedIndices.Count == 1)
            {
                this.btnEdit.Enabled = true;
            }
            else
            {
                this.btnEdit.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this form, so only the base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the list docked at the top with a single Subject column, starts Edit and Delete
        /// disabled until a selection exists, and routes two-click activation to EditItem.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvCampaigns = new REClientManager.Controls.SortableListView();
            this.Subject = new ColumnHeader();
            this.btnAdd = new Button();
            this.btnEdit = new Button();
            this.btnDelete = new Button();
            this.SuspendLayout();
            // 
            // lvCampaigns
            // 
            this.lvCampaigns.Activation = ItemActivation.TwoClick;
            this.lvCampaigns.Columns.AddRange(new ColumnHeader[] {
                this.Subject});
            this.lvCampaigns.Dock = DockStyle.Top;
            this.lvCampaigns.FullRowSelect = true;
            this.lvCampaigns.GridLines = true;
            this.lvCampaigns.HideSelection = false;
            this.lvCampaigns.Location = new Point(10, 10);
            this.lvCampaigns.Name = "lvCampaigns";
            this.lvCampaigns.Size = new Size(670, 358);
            this.lvCampaigns.TabIndex = 0;
            this.lvCampaigns.UseCompatibleStateImageBehavior = false;
            this.lvCampaigns.View = View.Details;
            this.lvCampaigns.ItemActivate += new EventHandler(this.LvCampaigns_ItemActivate);
            this.lvCampaigns.SelectedIndexChanged += new EventHandler(this.LvCampaigns_SelectedIndexChanged);
            // 
            // Subject
            // 
            this.Subject.Text = "Subject";
            this.Subject.Width = 620;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new Point(443, 374);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(75, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.BtnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Enabled = false;
            this.btnEdit.Location = new Point(524, 374);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(75, 23);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new EventHandler(this.BtnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new Point(605, 374);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(75, 23);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.BtnDelete_Click);
            // 
            // CampaignsList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(690, 405);
            this.Controls.Add(this.lvCampaigns);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CampaignsList";
            this.Padding = new Padding(10);
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Campaigns";
            this.Load += new EventHandler(this.CampaignsList_Load);
            this.ResumeLayout(false);
        }
    }
}
