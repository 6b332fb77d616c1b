/*
 * A dialog, backed by Outlook, that creates or edits the email step of a campaign. The constructor
 * gives it a fresh email item and fills the sending-account list from the Outlook session;
 * Initialize then loads an existing item into the controls. Entering the To or Cc box records the
 * focus, so merge-field insertion knows which box to write into, and each box's Validating handler
 * checks its semicolon-separated entries. OK runs that validation and then writes the subject,
 * schedule, recurrence, body, attachments, recipients and account back to the item. Errors in the
 * handlers are shown in a message box and logged instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using REClientManager.Common;
using REClientManager.Campaigns;
using Microsoft.Office.Interop.Outlook;

namespace REClientManager.WindowsForms
{
    public partial class EmailItem : CampaignItemForm
    {
        /// <summary>
        /// The Outlook instance, used to read accounts and the default sender and to open the
        /// contact picker.
        /// </summary>
        Microsoft.Office.Interop.Outlook.Application application = null;
        /// <summary>
        /// Filled the first time Email is read and returned on later reads.
        /// </summary>
        EmailCampaignItem email = null;

        public EmailItem(Microsoft.Office.Interop.Outlook.Application application)
            : base(true, application)
        {
            try
            {
                // InitializeComponent must run first so the combo box exists, and application must
                // be stored before InitAccounts, because FillAccount reads it.
                InitializeComponent();

                this.application = application;

                InitAccounts();

                CampaignItem = CampaignFactory.GetNewEmail();

                Text = "New Email";
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        protected EmailCampaignItem Email
        {
            get
            {
                // Returns CampaignItem as an EmailCampaignItem and throws InvalidCastException for
                // any other item type.
                if (CampaignItem is EmailCampaignItem)
                {
                    if (email == null)
                        email = CampaignItem as EmailCampaignItem;

                    return email;
                }

                throw new InvalidCastException("Invalid Campaign Item Type");
            }
        }

        public override void Initialize(CampaignItem item)
        {
            try
            {
                // The base initialization runs first; after that only email items are accepted,
                // and any other type goes to the catch block below.
                base.Initialize(item);

                if (item.Type == CampaignItemType.Email)
                {
                    CampaignItem = item;

                    if (CampaignItem.Attachments != null)
                    {
                        foreach(CampaignItemAttachments ca in CampaignItem.Attachments)
                        {
                            lstAttached.Items.Add(ca.FileName);
                        }
                    }    
                    else
                    {
                        // A missing attachment list is replaced with an empty one, so the list box
                        // has something to work with.
                        Attachments = new List<CampaignItemAttachments>();
                    }

                    udDaysOut.Value = CampaignItem.DaysOut.HasValue ? CampaignItem.DaysOut.Value : 0;

                    dtpDate.Value = CampaignItem.Date.HasValue ? CampaignItem.Date.Value : DateTime.Today;

                    // The Date button is set before the DaysOut button. For an item with only a
                    // Date, checking rdoDate enables the date picker and clears rdoDaysOut. If the
                    // item has neither value, both buttons end up unchecked, and OK would then
                    // save both as null.
                    rdoDate.Checked = CampaignItem.Date.HasValue;

                    rdoDaysOut.Checked = CampaignItem.DaysOut.HasValue;

                    // The spinner accepts only 1 to 15, so a stored 0 is shown as 1.
                    upRecurrence.Value = CampaignItem.Recur == 0 ? 1 : CampaignItem.Recur;

                    txtSubject.Text = CampaignItem.Subject;

                    BodyText = CampaignItem.Body;

                    txtTo.Text = Email.To;

                    txtCC.Text = Email.CC;

                    if (Email.AccountDisplayName != null)
                    {
                        // An account name that is not in the list is ignored, and the default
                        // picked by InitAccounts stays selected.
                        int index = cboAccount.Items.IndexOf(Email.AccountDisplayName);
                        if (index > -1)
                        {
                            cboAccount.SelectedItem = Email.AccountDisplayName;
                        }
                    }

                    Text = "Edit Email";
                }
                else
                {
                    throw new InvalidCastException("Invalid Campaign Item Type");
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        protected override void BtnInsertMergeField_Click(object sender, EventArgs e)
        {
            // FocusLocation is set by the Enter handlers of the To and Cc boxes, so the merge
            // field goes into whichever box was entered last.
            switch (FocusLocation)
            {
                case FocusLocation.Body:
                case FocusLocation.NoWhere:
                case FocusLocation.Subject:
                    base.BtnInsertMergeField_Click(sender, e);
                    break;
                case FocusLocation.To:
                    if ((MergeFields)cboMergeField.SelectedValue == MergeFields.ClientEmailAddress || (MergeFields)cboMergeField.SelectedValue == MergeFields.SpouseEmailAddress)
                    {
                        txtTo.Text = txtTo.Text.Substring(0, txtTo.SelectionStart) + cboMergeField.Text + "; " + txtTo.Text.Substring(txtTo.SelectionStart + txtTo.SelectionLength);
                    }
                    else
                    {
                        MessageBox.Show(this, "Only client and spouse email merge fields are allowed in the To field", "RECM", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case FocusLocation.CC:
                    if ((MergeFields)cboMergeField.SelectedValue == MergeFields.ClientEmailAddress || (MergeFields)cboMergeField.SelectedValue == MergeFields.SpouseEmailAddress)
                    {
                        txtCC.Text = txtCC.Text.Substring(0, txtCC.SelectionStart) + cboMergeField.Text + "; " + txtCC.Text.Substring(txtCC.SelectionStart + txtCC.SelectionLength);
                    }
                    else
                    {
                        MessageBox.Show(this, "Only client and spouse email merge fields are allowed in the CC field", "RECM", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                default:
                    break;
            }
        }

        protected override void BtnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The base handler runs before validation.
                base.BtnOK_Click(sender, e);

                // ValidateChildren runs the TxtTo and TxtCC Validating handlers; if either
                // cancels, nothing is copied and the dialog stays open.
                if (ValidateChildren())
                {
                    CampaignItem.Subject = txtSubject.Text;

                    // Only the checked schedule option is saved. The other becomes null, and only
                    // the date part of the picker value is kept.
                    CampaignItem.DaysOut = rdoDaysOut.Checked ? new int?((int)udDaysOut.Value) : new int?();

                    CampaignItem.Date = rdoDate.Checked ? new DateTime?(dtpDate.Value.Date) : new DateTime?();

                    CampaignItem.Recur = (int)upRecurrence.Value == 0 ? 1 : (int)upRecurrence.Value;

                    CampaignItem.Body = BodyText;

                    if (CampaignItem.Attachments == null)
                    {
                        CampaignItem.Attachments = new List<CampaignItemAttachments>();
                    }

                    CampaignItem.Attachments = Attachments;

                    Email.To = txtTo.Text;

                    Email.CC = txtCC.Text;

                    Email.AccountDisplayName = cboAccount.SelectedItem != null ? cboAccount.SelectedItem.ToString() : null;
                    
                    DialogResult = DialogResult.OK;

                    Close();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        /// <summary>
        /// Handles both the To and the Cc buttons. The picker starts from both boxes' current text
        /// and writes back to both only when the user confirms with OK.
        /// </summary>
        private void BtnTo_Click(object sender, EventArgs e)
        {
            try
            {                          
                PickContacts dlog = new PickContacts(application);
                dlog.To = txtTo.Text;
                dlog.Cc = txtCC.Text;
                dlog.ShowDialog();

                if (dlog.DialogResult == DialogResult.OK)
                {
                    txtTo.Text = dlog.To;
                    txtCC.Text = dlog.Cc;
                }
                dlog.Dispose();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        private void InitAccounts()
        {
            // On older versions the account label and combo box are simply hidden.
            if (Utils.GetVersionOfApplication(application) >= 12) // Office 2007
            {
                FillAccount();

                // The account choice is offered only when there is more than one account to choose
                // from.
                if (cboAccount.Items.Count > 1)
                {
                    lblAccount.Visible = true;
                    cboAccount.Visible = true;
                }
                else
                {
                    lblAccount.Visible = false;
                    cboAccount.Visible = false;
                }
            }
            else
            {
                lblAccount.Visible = false;
                cboAccount.Visible = false;
            }
        }

        private void FillAccount()
        {
            // retrieving default account for sending email
            var olApp = application;
            // Outlook gives no direct default sender here, so a mail item is added to the Outbox,
            // its SendUsingAccount is read, and the item is deleted again.
            var msg = (_MailItem)olApp.Session.GetDefaultFolder(OlDefaultFolders.olFolderOutbox).Items.Add(OlItemType.olMailItem);
            var defaultAccount = msg.SendUsingAccount != null ? msg.SendUsingAccount.DisplayName : null;
            msg.Delete();

            foreach (var olAccount in application.Session.Accounts)
            {
                this.cboAccount.Items.Add(((_Account)olAccount).DisplayName);
            }

            // Selects the default account if one was found; otherwise the first listed account is
            // used.
            SetToDefaultFolder(defaultAccount);
        }

        private void SetToDefaultFolder(string defaultAccount)
        {
            if (defaultAccount != null)
            {
                cboAccount.SelectedItem = defaultAccount;
            }
            else
            {
                cboAccount.SelectedIndex = 0;
            }
        }

        private void TxtTo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string error = null;
            bool match = false;
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"^[A-Za-z0-9._%+-]+@[A-Za-z0-9.-]+\.[A-Za-z]{2,6}$");
            string clientEmail = Enums.GetDescription(MergeFields.ClientEmailAddress).Trim();
            string spouseEmail = Enums.GetDescription(MergeFields.SpouseEmailAddress).Trim();

            // The whole text is trimmed before splitting, so surrounding spaces never produce an
            // extra piece.
            string[] emailAddrs = txtTo.Text.Trim().Split(new Char[] { ';' });

            foreach (string emailAddr in emailAddrs)
            {
                // An empty entry is skipped. Since the text ends with "; ", the final piece is
                // empty, and an empty line leaves match false and fails.
                if (string.IsNullOrEmpty(emailAddr.Trim()))
                    continue;                    

                if (regex.IsMatch(emailAddr.Trim()))
                {
                    match = true;
                }
                else
                {
                    // An entry that is not an address passes only if it equals, after trimming,
                    // the description of the client or spouse email merge field.
                    if ((emailAddr.Trim() == clientEmail) || (emailAddr.Trim() == spouseEmail))
                    {
                        match = true;
                    }
                    else
                    {
                        match = false;
                        break;
                    }
                }
            }
            
            if (!match)
            {
                error = "Invalid email address(es)";
                e.Cancel = true;
            }

            if (emailAddrs.Length == 0)
            {
                error = "Invalid email address(es)";
                e.Cancel = true;
            }

            // A null error clears the error icon on the box, and a message shows it.
            epCampaignItem.SetError((Control)txtTo, error);
        }

        private void TxtTo_Enter(object sender, EventArgs e)
        {
            // Records the target box for BtnInsertMergeField_Click.
            FocusLocation = FocusLocation.To;
        }

        private void TxtCC_Enter(object sender, EventArgs e)
        {
            FocusLocation = FocusLocation.CC;
        }

        private void TxtCC_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string error = null;
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"^[A-Za-z0-9._%+-]+@[A-Za-z0-9.-]+\.[A-Za-z]{2,6}$");
            string clientEmail = Enums.GetDescription(MergeFields.ClientEmailAddress);
            string spouseEmail = Enums.GetDescription(MergeFields.SpouseEmailAddress);

            string[] emailAddrs = txtCC.Text.Split(new Char[] { ';' });

            foreach (string emailAddr in emailAddrs)
            {
                // Empty entries are skipped as on the To line, but here an empty Cc line passes
                // validation.
                if (string.IsNullOrEmpty(emailAddr.Trim()))
                    continue;

                // An entry fails only if it is neither a valid address nor one of the two
                // merge-field descriptions; error stays null while every entry passes.
                if (!regex.IsMatch(emailAddr.Trim()) && 
                    emailAddr.Trim() != clientEmail.Trim() && 
                    emailAddr.Trim() != spouseEmail.Trim())
                {
                    error = "Invalid email address(es)";
                    e.Cancel = true;
                    break;
                }
            }

            if (emailAddrs.Length == 0)
            {
                error = "Invalid email address(es)";
                e.Cancel = true;
            }

            epCampaignItem.SetError((Control)txtCC, error);
        }

        private void Button1_Click(object sender, EventArgs e)
        {

        }

        private void RdoDaysOut_CheckedChanged(object sender, EventArgs e)
        {
            // Only the newly checked button acts. The button that gets cleared also fires, but
            // with Checked false it changes nothing.
            if (rdoDaysOut.Checked)
            {
                udDaysOut.Enabled = true;
                dtpDate.Enabled = false;
            }
        }

        private void RdoDate_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoDate.Checked)
            {
                udDaysOut.Enabled = false;
                dtpDate.Enabled = true;
            }
        }

        private void UdDaysOut_ValueChanged(object sender, EventArgs e)
        {

        }
    }
}
