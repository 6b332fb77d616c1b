using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;
using REClientManager.Campaigns;
using REClientManager.Common;

namespace REClientManager.WindowsForms
{
    /// <summary>
    /// Base editor of a campaign item: subject, body, attachments and merge fields. The derived forms add
    /// their own fields to panel3 and write them back in BtnOK_Click.
    /// </summary>
    public partial class CampaignItemForm : Form
    {
        public const string GeneralCategory = "General";

        /// <summary>
        /// With allMergeFields the merge field list holds every field (e-mail); otherwise the derived form
        /// fills it.
        /// </summary>
        public CampaignItemForm(bool allMergeFields, Outlook.Application application)
        {
            InitializeComponent();
            this.Attachments = new List<CampaignItemAttachments>();
            this.FocusLocation = FocusLocation.NoWhere;
            if (allMergeFields)
            {
                this.cboMergeField.DataSource = Enums.GetEnumItemList(typeof(MergeFields));
            }
        }

        public CampaignItem CampaignItem { get; set; }

        public FocusLocation FocusLocation { get; set; }

        public List<CampaignItemAttachments> Attachments { get; set; }

        public string BodyText
        {
            get { return this.txtBody.Text; }
            set { this.txtBody.Text = value; }
        }

        /// <summary>
        /// Takes a copy of the item's attachments, so Cancel leaves the item as it was.
        /// </summary>
        public virtual void Initialize(CampaignItem item)
        {
            this.Attachments = item.Attachments != null
                ? new List<CampaignItemAttachments>(item.Attachments)
                : new List<CampaignItemAttachments>();
        }

        /// <summary>
        /// The derived forms validate and write the item back after calling this.
        /// </summary>
        protected virtual void BtnOK_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Puts the chosen field's token at the cursor of the subject, or of the body otherwise.
        /// </summary>
        protected virtual void BtnInsertMergeField_Click(object sender, EventArgs e)
        {
            TextBox target = this.FocusLocation == FocusLocation.Subject ? this.txtSubject : this.txtBody;
            target.SelectedText = this.cboMergeField.Text;
            target.Focus();
        }

        public void AddAttachment(string file)
        {
            CampaignItemAttachments attachment = new CampaignItemAttachments();
            attachment.File = file;
            attachment.FileName = Path.GetFileName(file);
            this.Attachments.Add(attachment);
            this.lstAttached.Items.Add(attachment.FileName);
        }

        private void BtnAddAttachment_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.AddAttachment(dialog.FileName);
                }
            }
        }

        private void TxtSubject_Enter(object sender, EventArgs e)
        {
            this.FocusLocation = FocusLocation.Subject;
        }

        private void TxtBody_Enter(object sender, EventArgs e)
        {
            this.FocusLocation = FocusLocation.Body;
        }
    }
}
