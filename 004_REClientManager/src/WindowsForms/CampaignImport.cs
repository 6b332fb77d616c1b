/*
 * Loads each campaign file from RECM\Campaigns under the common application data folder, creating
 * the folder if needed. It skips any campaign whose ID matches the one passed in and lists the
 * subjects of the rest. The campaigns list and the list box are filled together and the box is
 * unsorted, so an index in one finds the same campaign in the other. Import, or a double-click,
 * adds the chosen campaign's items to ImportedItems with each attachment path made absolute, then
 * closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using REClientManager.Campaigns;
using REClientManager.Common;

namespace REClientManager.WindowsForms
{
    /// <summary>
    /// Lists the saved campaigns other than the one being edited; OK hands back the chosen campaign's
    /// items in ImportedItems.
    /// </summary>
    public class CampaignImport : Form
    {
        public const string GeneralCategory = "General";

        private string campaignId;
        private string campaignsFolder;
        /// <summary>
        /// Same order as lstCampaigns' items; BtnOK_Click depends on this.
        /// </summary>
        private List<REClientManager.Campaigns.Campaign> campaigns = new List<REClientManager.Campaigns.Campaign>();

        private ListBox lstCampaigns;
        private Label lblCampaigns;
        private Button btnOK;
        private Button btnCancel;

        private IContainer components = null;

        public CampaignImport(string campaignId)
        {
            InitializeComponent();

            this.campaignId = campaignId;
            this.ImportedItems = new List<CampaignItem>();
        }

        /// <summary>
        /// Stays empty unless Import is pressed with a campaign selected.
        /// </summary>
        public IList<CampaignItem> ImportedItems { get; private set; }

        private void CampaignImport_Load(object sender, EventArgs e)
        {
            try
            {
                this.campaignsFolder = Path.Combine(
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RECM"),
                    "Campaigns");
                Directory.CreateDirectory(this.campaignsFolder);

                foreach (string f in Directory.GetFiles(this.campaignsFolder))
                {
                    var c = ObjectXMLSerializer<REClientManager.Campaigns.Campaign>.Load(f, SerializedFormat.Document);

                    // Files that load as null are skipped.
                    if (c != null && c.ID != this.campaignId)
                    {
                        this.campaigns.Add(c);
                        this.lstCampaigns.Items.Add(c.Subject);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Also reached through a double-click on empty space, where nothing is selected.
            if (this.lstCampaigns.SelectedIndex < 0)
            {
                return;
            }

            // The items are the loaded objects themselves, and their attachments are changed in
            // place below.
            foreach (CampaignItem item in this.campaigns[this.lstCampaigns.SelectedIndex].CampaignItems)
            {
                // Attachments are taken from the chosen campaign's copies, which Save copies again; until then
                // this campaign has no copy of its own.
                if (item.Attachments != null)
                {
                    foreach (CampaignItemAttachments attachment in item.Attachments)
                    {
                        if (!string.IsNullOrEmpty(attachment.ShortFilePath))
                        {
                            // ShortFilePath is stored relative to the campaigns folder with
                            // backslashes. For example, "abc\file.pdf" becomes the campaigns
                            // folder joined with abc and file.pdf on the current platform;
                            // clearing it leaves only the full path in File.
                            attachment.File = Path.Combine(this.campaignsFolder, attachment.ShortFilePath.Replace('\\', Path.DirectorySeparatorChar));
                            attachment.ShortFilePath = null;
                        }
                    }
                }

                this.ImportedItems.Add(item);
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void LstCampaigns_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Import stays disabled until a campaign is selected, matching the check in
            // BtnOK_Click.
            this.btnOK.Enabled = this.lstCampaigns.SelectedIndex >= 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblCampaigns = new Label();
            this.lstCampaigns = new ListBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblCampaigns
            // 
            this.lblCampaigns.AutoSize = true;
            this.lblCampaigns.Location = new Point(10, 10);
            this.lblCampaigns.Name = "lblCampaigns";
            this.lblCampaigns.Size = new Size(200, 13);
            this.lblCampaigns.TabIndex = 0;
            this.lblCampaigns.Text = "Choose the campaign whose items to import:";
            // 
            // lstCampaigns
            // 
            this.lstCampaigns.IntegralHeight = false;
            this.lstCampaigns.Location = new Point(10, 30);
            this.lstCampaigns.Name = "lstCampaigns";
            this.lstCampaigns.Size = new Size(400, 250);
            this.lstCampaigns.Sorted = false;
            this.lstCampaigns.TabIndex = 1;
            this.lstCampaigns.SelectedIndexChanged += new EventHandler(this.LstCampaigns_SelectedIndexChanged);
            this.lstCampaigns.DoubleClick += new EventHandler(this.BtnOK_Click);
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Location = new Point(254, 290);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "Import";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.BtnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(335, 290);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // CampaignImport
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(420, 323);
            this.Controls.Add(this.lblCampaigns);
            this.Controls.Add(this.lstCampaigns);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CampaignImport";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Import Campaign Items";
            this.Load += new EventHandler(this.CampaignImport_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
