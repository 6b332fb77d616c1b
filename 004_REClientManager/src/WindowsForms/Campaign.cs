/*
 * Edits one campaign in a modal dialog. The list view mirrors the campaign's items, and each row's
 * Tag holds the item's Guid so handlers can find the model item by ID. Add, import, edit and
 * delete change both the campaign object and the list, and each marks the form as modified by
 * enabling Apply, which Cancel also reads as its unsaved-changes flag. Save validates the name,
 * gives a new campaign a Guid ID, copies attachments into a per-campaign folder under common
 * application data and writes the campaign as an XML document named after that ID. OK saves and
 * closes, while Apply saves and keeps the form open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;
using REClientManager.Common;
using REClientManager.Properties;
using REClientManager.Controls;
using System.IO;

namespace REClientManager.WindowsForms
{
    public partial class Campaign : Form
    {
        /// <summary>
        /// Category passed to Log.LogError by every logging call in this form.
        /// </summary>
        public const string GeneralCategory = "General";
        /// <summary>
        /// The caller's campaign, edited in place: adds, imports and deletes change this object
        /// immediately, and Cancel only skips writing it to disk.
        /// </summary>
        private Campaigns.Campaign campaignObject;
        /// <summary>
        /// Outlook application handed to every item form the factory builds.
        /// </summary>
        private Outlook.Application application;
        /// <summary>
        /// Set by Save to the Campaigns folder joined with the campaign ID, just before the XML is
        /// written.
        /// </summary>
        private string fileName;

        /// <summary>
        /// Set only after Apply saves successfully, so a later close, even through Cancel, still
        /// reports OK to the caller.
        /// </summary>
        private bool isApply = false;

        /// <summary>
        /// Load is wired here, so the name box and rows are filled only when the form is shown,
        /// using the object stored just below.
        /// </summary>
        public Campaign(Campaigns.Campaign campaignObject, Outlook.Application application)
        {
            InitializeComponent();
            this.campaignObject = campaignObject;
            this.application = application;
            this.Load += new EventHandler(Campaign_Load);
            this.lvCampaignItems.Init(new ListViewItemComparer());
        }

        /// <summary>
        /// Returns the same instance the caller passed in, so after OK the caller can read the
        /// updated items and any ID that Save assigned.
        /// </summary>
        public Campaigns.Campaign CampaignObject
        {
            get
            {
                return this.campaignObject;
            }
        }

        /// <summary>
        /// The setter is private and unused here; Save writes the backing field directly.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            private set { fileName = value; }
        }

        private void Campaign_Load(object sender, EventArgs e)
        {
            // The name is read once: Initialize runs again after edits and imports, and keeps a typed name.
            this.txtCampaignName.Text = this.campaignObject.Subject;
            Initialize();
        }

        /// <summary>
        /// Rebuilds every row from the campaign object, which is how the list is resynced after an
        /// item edit or an import. Any exception is shown and logged rather than thrown.
        /// </summary>
        private void Initialize()
        {
            try
            {
                // Clearing first keeps repeated calls from duplicating rows.
                this.lvCampaignItems.Items.Clear();

                foreach (Campaigns.CampaignItem campaignItem in this.campaignObject.CampaignItems)
                {
                    // Null Days Out or Date show "None", and tasks show "N/A" for Recur whatever
                    // their Recur value is.
                    string[] lviText = new string[] { campaignItem.Type.ToString(),
                                            campaignItem.Subject,
                                            campaignItem.DaysOut.HasValue ? campaignItem.DaysOut.Value.ToString() : "None",
                                            campaignItem.Date.HasValue ? campaignItem.Date.Value.ToShortDateString() : "None",
                                            campaignItem.Type != Campaigns.CampaignItemType.Task ? campaignItem.Recur.ToString() : "N/A" };
                    ListViewItem lvi = new ListViewItem(lviText);
                    // Delete and edit cast this Tag back to Guid to find the model item.
                    lvi.Tag = campaignItem.Id;
                    // The type's numeric value picks the icon; the image list holds letter.ico,
                    // calendar.ico and task.ico at indexes 0, 1 and 2.
                    lvi.ImageIndex = (int)campaignItem.Type;
                    this.lvCampaignItems.Items.Add(lvi);
                }

                // The column indexes follow the designer's order: 0 ItemType, 2 Days Out, 3 Date.
                // The final call orders by Days Out.
                lvCampaignItems.Sort(0, SortOrder.Ascending);
                lvCampaignItems.Sort(3, SortOrder.Ascending);
                lvCampaignItems.Sort(2, SortOrder.Ascending);
                this.lvCampaignItems.SelectedItems.Clear();
                // This must stay after the name is set in Load. Setting Text fires TextChanged,
                // which enables Apply, and a freshly loaded campaign must not look modified.
                btnApply.Enabled = false;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                Log.LogError(GeneralCategory, e.Message);
            }
            
        }

        /// <summary>
        /// Shared by the three Add buttons; the factory receives the clicked button, whose Tag is
        /// "email", "appointment" or "task".
        /// </summary>
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            // With a maximum of 50, a campaign holding 49 items may add one more, reaching 50, and
            // one holding 50 is refused.
            if (this.campaignObject.CampaignItems.Count >= Settings.Default.MaxCampaignItems)
            {
                string msg = string.Format("This campaign has exceeded the max allowed number of items. You cannot add more than {0} items!", Settings.Default.MaxCampaignItems);
                MessageBox.Show(this, msg, "RECM", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            try
            {
                CampaignItemForm campaignItemForm = CampaignItemFromFactory.GetForm(sender as Button, this.application);

                DialogResult dResult = campaignItemForm.ShowDialog(this);
                if (dResult == DialogResult.OK)
                {                    
                    // Unlike Initialize, Recur here shows "N/A" when it is 0 rather than for
                    // tasks, and the row is appended at the end without re-sorting.
                    string[] lviText = new string[] { campaignItemForm.CampaignItem.Type.ToString(),
                                            campaignItemForm.CampaignItem.Subject,
                                            campaignItemForm.CampaignItem.DaysOut.HasValue ? campaignItemForm.CampaignItem.DaysOut.ToString() : "None",
                                            campaignItemForm.CampaignItem.Date.HasValue ? campaignItemForm.CampaignItem.Date.Value.ToShortDateString() : "None", 
                                            campaignItemForm.CampaignItem.Recur != 0 ? campaignItemForm.CampaignItem.Recur.ToString() : "N/A" };
                    ListViewItem lvi = new ListViewItem(lviText);
                    lvi.Tag = campaignItemForm.CampaignItem.Id;
                    lvi.ImageIndex = (int)campaignItemForm.CampaignItem.Type;
                    this.lvCampaignItems.Items.Add(lvi);
                    this.campaignObject.AddItem(campaignItemForm.CampaignItem);
                    btnApply.Enabled = true;
                }
            }
            catch (Exception ce)
            {
                MessageBox.Show(ce.Message);
                Log.LogError(GeneralCategory, ce.Message);
            }
        }

        /// <summary>
        /// Returns true only when validation passes and the file is written; any exception is
        /// shown, logged and turned into false, which leaves Apply enabled.
        /// </summary>
        private bool Save(bool closeForm)
        {
            try
            {
                // The form's AutoValidate is disabled, so this call is where Validating handlers
                // such as the name check actually run.
                if (this.ValidateChildren())
                {
                    string folder = System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "RECM");
                    folder = System.IO.Path.Combine(folder, "Campaigns");
                    System.IO.Directory.CreateDirectory(folder);

                    // An ID is assigned only once, so later saves of the same campaign overwrite
                    // the same file and attachment folder.
                    if (string.IsNullOrEmpty(this.campaignObject.ID))
                    {
                        this.campaignObject.ID = Guid.NewGuid().ToString();
                    }

                    this.campaignObject.Subject = this.txtCampaignName.Text.Trim();
                                        
                    string filename = System.IO.Path.Combine(folder, this.campaignObject.ID);
                    string folderPath = filename + "_Attachment";
                    System.IO.Directory.CreateDirectory(folderPath);

                    /*We now need to check to see if the File Property of each of the attached files are valid.  If 
                     * they are, we keep them.  Otherwise, we remove them from the attachments property in the campaign
                     * Item. */
                               
                    foreach (REClientManager.Campaigns.CampaignItem campaignItem in this.campaignObject.CampaignItems)                    
                        if (campaignItem.Attachments != null)
                        {   
                            // The loop runs backwards because unreachable attachments are removed
                            // inside it. With three attachments, removing index 2 leaves indexes 1
                            // and 0, which are still to be visited, unchanged.
                            for(int i = campaignItem.Attachments.Count-1; i>=0 ; i--)
                            {
                                string destFileName = System.IO.Path.Combine(folderPath, campaignItem.Attachments[i].FileName);
                                string initialPath = campaignItem.Attachments[i].File;
                                try
                                {
                                    // Overwriting lets a re-save replace an attachment that was
                                    // copied earlier.
                                    System.IO.File.Copy(initialPath, destFileName, true);
                                    campaignItem.Attachments[i].ShortFilePath = this.campaignObject.ID + "_Attachment";
                                    // ShortFilePath is relative to the Campaigns folder; for ID
                                    // "abc" and file "a.pdf" it becomes "abc_Attachment\a.pdf",
                                    // the form BtnDelete_Click joins back onto that folder.
                                    campaignItem.Attachments[i].ShortFilePath = System.IO.Path.Combine(campaignItem.Attachments[i].ShortFilePath, campaignItem.Attachments[i].FileName);
                                }
                                catch (System.Exception)
                                {
                                    MessageBox.Show(string.Format("The file {0} cannot be reached. The campaign will be save without this attachment.", initialPath), "Warning", MessageBoxButtons.OK);
                                    campaignItem.Attachments.Remove(campaignItem.Attachments[i]);
                                }
                            }
                        }


                    this.fileName = filename;
                    
                    ObjectXMLSerializer<Campaigns.Campaign>.Save(this.campaignObject, filename, SerializedFormat.Document);

                    // Apply passes false, so the form stays open after a successful save.
                    if (closeForm)
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                Log.LogError(GeneralCategory, e.Message);
                return false;
            }
           
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            Save(true);            
        }

        /// <summary>
        /// Cancel skips validation, and an enabled Apply means there are unsaved changes, so only
        /// then is confirmation asked.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            if (btnApply.Enabled)
            {
                DialogResult result = MessageBox.Show(this, "This will close the campaign without saving it. Are you sure you want to continue?",
                                                                    "RECM", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                    Close();
            }
            else
                Close();
        }

        /// <summary>
        /// For each selected row, the attachment files of the matching item are deleted from disk
        /// at once, not at the next save; then the item is removed from the model and the row from
        /// the list.
        /// </summary>
        private void BtnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult dialogResult = MessageBox.Show("Are you sure you want to delete selected items?", "Delete campaign items", MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Yes)
                {
                    string folder = System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "RECM");
                    folder = System.IO.Path.Combine(folder, "Campaigns");
                    foreach (ListViewItem lvi in this.lvCampaignItems.SelectedItems)
                    {
                        foreach(REClientManager.Campaigns.CampaignItem campaignItem in this.campaignObject.CampaignItems)
                        {
                            if (campaignItem.Id == (Guid)lvi.Tag && campaignItem.Attachments != null)
                            {
                                foreach (CampaignItemAttachments attachment in campaignItem.Attachments)
                                {
                                    // Attachments never saved have no ShortFilePath and are
                                    // skipped.
                                    if (attachment != null && attachment.ShortFilePath != null)
                                    {
                                        string sourceFileName = Path.Combine(folder, attachment.ShortFilePath);
                                        File.Delete(sourceFileName);
                                    }
                                }
                            }
                        }
                        this.campaignObject.DeleteCampaignItemByID((Guid) lvi.Tag);
                        this.lvCampaignItems.Items.Remove(lvi);                       
                    }
                    btnApply.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        /// <summary>
        /// Opens the editor for the first selected row. The form receives the existing item, and
        /// after OK the list is rebuilt from the model, so edits reach the rows through the
        /// campaign object.
        /// </summary>
        private void LvCampaignItems_ItemActivate(object sender, EventArgs e)
        {
            Guid key = (Guid)this.lvCampaignItems.SelectedItems[0].Tag;
            Campaigns.CampaignItem campaignItem = this.campaignObject.GetCampaignItemByID(key);
            if (campaignItem != null)
            {
                DialogResult dResult = DialogResult.None;
                
                CampaignItemForm campaignItemForm = CampaignItemFromFactory.GetForm(campaignItem.Type, this.application);
                campaignItemForm.Initialize(campaignItem);
                dResult = campaignItemForm.ShowDialog(this);
                if (dResult == DialogResult.OK)
                {
                    this.Initialize();
                    btnApply.Enabled = true;
                }
            }
        }

        /// <summary>
        /// A name that is empty or only whitespace fails. SetError with null clears any earlier
        /// error icon, and setting Cancel makes ValidateChildren return false.
        /// </summary>
        private void TxtCampaignName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMsg = null;
            if (this.txtCampaignName.Text.Trim().Length == 0)
            {
                errorMsg = "Please enter Campaign Name";
                e.Cancel = true;
            }

            this.epCampaign.SetError(this.txtCampaignName, errorMsg);
        }

        /// <summary>
        /// Acts only with exactly one selected row. It reorders rows in the list only: the
        /// campaign's item order is untouched and Apply is not enabled. Row 2 of 5 moves to index
        /// 3, and the last row stays where it is.
        /// </summary>
        private void BtnDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.lvCampaignItems.SelectedItems.Count == 1)
                {
                    ListViewItem lvi = this.lvCampaignItems.SelectedItems[0];
                    int index = this.lvCampaignItems.SelectedIndices[0];
                    if (index != this.lvCampaignItems.Items.Count - 1)
                    {
                        // Turning Sorting off keeps the list from re-sorting the reinserted row.
                        this.lvCampaignItems.Sorting = SortOrder.None;
                        this.lvCampaignItems.Items.Remove(lvi);
                        this.lvCampaignItems.Items.Insert(index + 1, lvi);
                        this.lvCampaignItems.Items[index + 1].Selected = true;
                    }
                    
                } 
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        /// <summary>
        /// Mirror of BtnDown_Click: row 2 moves to index 1, and the first row stays where it is.
        /// </summary>
        private void BtnUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.lvCampaignItems.SelectedItems.Count == 1)
                {
                    ListViewItem lvi = this.lvCampaignItems.SelectedItems[0];
                    int index = this.lvCampaignItems.SelectedIndices[0];
                    if (index != 0)
                    {
                        this.lvCampaignItems.Sorting = SortOrder.None;
                        this.lvCampaignItems.Items.Remove(lvi);
                        this.lvCampaignItems.Items.Insert(index - 1, lvi);
                        this.lvCampaignItems.Items[index - 1].Selected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        /// <summary>
        /// Apply is disabled again only when the save succeeds.
        /// </summary>
        private void BtnApply_Click(object sender, EventArgs e)
        {
            if (Save(false))
            {
                btnApply.Enabled = false;
                isApply = true;
            }
        }

        /// <summary>
        /// Any change enables Apply, including the programmatic set in Load; Initialize disables it
        /// again afterwards.
        /// </summary>
        private void TxtCampaignName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                btnApply.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        /// <summary>
        /// Closing after a successful Apply reports OK even when Cancel started the close.
        /// </summary>
        private void Campaign_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isApply)
                DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Delete is available only while at least one row is selected.
        /// </summary>
        private void LvCampaignItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lvCampaignItems.SelectedIndices.Count > 0)
            {
                btnDelete.Enabled = true;
            }
            else
            {
                btnDelete.Enabled = false;
            }
        }

        /// <summary>
        /// The import dialog is given this campaign's ID. When the import is refused, nothing is
        /// added; otherwise the list is rebuilt from the model and Apply is enabled.
        /// </summary>
        private void BtnImport_Click(object sender, EventArgs e)
        {
            CampaignImport importForm = new CampaignImport(this.campaignObject.ID);
            DialogResult dResult = importForm.ShowDialog(this);
            if (dResult == DialogResult.OK)
            {
                // The check uses >=, so the result must stay below the maximum: with a maximum of
                // 50, 45 existing items plus 5 imported ones makes 50 and is refused.
                if (this.campaignObject.CampaignItems.Count + importForm.ImportedItems.Count >= Settings.Default.MaxCampaignItems)
                {
                    string msg = string.Format("The campaign you selected to import has {1} items. This will exceed the max allowed number of items in the campaign you are importing into. You cannot add more than {0} items!", 
                                                Settings.Default.MaxCampaignItems, importForm.ImportedItems.Count);
                    MessageBox.Show(this, msg, "RECM", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // When AddItem throws InvalidOperationException, the remaining items are skipped
                // and the items already added stay.
                foreach (Campaigns.CampaignItem ci in importForm.ImportedItems)
                {
                    try
                    {
                        this.campaignObject.AddItem(ci);
                    }
                    catch (System.InvalidOperationException iOe)
                    {
                        MessageBox.Show(this, iOe.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                    }
                    
                }

                Initialize();
                btnApply.Enabled = true;
            }
        }
    }
}
