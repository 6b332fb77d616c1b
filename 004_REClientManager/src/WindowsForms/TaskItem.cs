/*
 * Edits a task campaign item in a dialog. The constructor starts from a fresh task from the
 * factory and fills the priority, status and merge-field lists. Initialize loads an existing item
 * into the controls, and the OK handler writes them back. Scheduling is either relative (days out)
 * or fixed (dates): the radio buttons enable one panel and disable the other, and each Validating
 * handler checks its end value only while its mode is selected. Errors are shown in a message box
 * and logged, not rethrown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;
using REClientManager.Campaigns;
using REClientManager.Common;

namespace REClientManager.WindowsForms
{
    public partial class TaskItem : CampaignItemForm
    {
        /// <summary>
        /// Cache of CampaignItem cast to TaskCampaignItem, filled on the first read of Task.
        /// </summary>
        private TaskCampaignItem task = null;

        /// <summary>
        /// If any step fails, the message is shown and logged, and the form is still created with
        /// whatever controls were set before the failure.
        /// </summary>
        public TaskItem(Outlook.Application application)
            : base(false, application)
        {
            try
            {
                InitializeComponent();
                this.CampaignItem = CampaignFactory.GetNewTask();
                this.cboPriority.DataSource = Enums.GetEnumItemList(typeof(TaskPriority));
                this.cboStatus.DataSource = Enums.GetEnumItemList(typeof(TaskStatus));
                this.Text = "New Task";
                this.cboMergeField.DataSource = Enums.GetEnumItemList(typeof(MergeFields), new object[] { 5 });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        /// <summary>
        /// Throws InvalidCastException when CampaignItem is not a TaskCampaignItem, so callers need
        /// not null-check the result.
        /// </summary>
        protected TaskCampaignItem Task
        {
            get
            {
                if (this.CampaignItem is TaskCampaignItem)
                {
                    if (this.task == null)
                    {
                        this.task = this.CampaignItem as TaskCampaignItem;
                    }

                    return this.task;
                }

                throw new InvalidCastException("Invalid Campaign Item Type");
            }
        }

        /// <summary>
        /// Runs the base initialization first, then accepts only Task items; any other type throws
        /// into the catch below, so the user sees the message and the controls keep their
        /// constructor defaults.
        /// </summary>
        public override void Initialize(CampaignItem item)
        {
            try
            {
                base.Initialize(item);
                if (item.Type == CampaignItemType.Task)
                {
                    this.CampaignItem = item;
                    if (this.CampaignItem.Attachments != null)
                    {
                        foreach (CampaignItemAttachments attach in this.CampaignItem.Attachments)
                        {
                            this.lstAttached.Items.Add(attach.FileName);
                        }
                    }
                    else
                    {
                        // With no attachments on the item, the form's own list starts empty so
                        // that OK can assign it back.
                        this.Attachments = new System.Collections.Generic.List<CampaignItemAttachments>();
                    }

                    // Null fields fall back to 0 days or today, so the controls always hold a
                    // valid value.
                    this.udStartDaysOut.Value = this.Task.StartDaysOut ?? 0;
                    this.udDueDaysOut.Value = this.Task.DueDaysOut ?? 0;
                    this.dtpStartDate.Value = this.Task.StartDate ?? DateTime.Today;
                    this.dtpEndDate.Value = this.Task.EndDate ?? DateTime.Today;
                    // Setting Checked raises CheckedChanged, which switches the enabled panel; an
                    // item with DaysOut set ends with Days out selected.
                    this.rdoDate.Checked = this.Task.Date != null;
                    this.rdoDaysOut.Checked = this.Task.DaysOut != null;
                    this.txtSubject.Text = this.CampaignItem.Subject;
                    this.BodyText = this.CampaignItem.Body;
                    this.cboPriority.SelectedValue = this.Task.Priority;
                    this.cboStatus.SelectedValue = this.Task.Status;
                }
                else
                {
                    throw new InvalidCastException("Invalid Campaign Item Type");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        /// <summary>
        /// The base handler runs first, then ValidateChildren fires both Validating handlers.
        /// Nothing is written back unless every check passes.
        /// </summary>
        protected override void BtnOK_Click(object sender, EventArgs e)
        {
            try
            {
                base.BtnOK_Click(sender, e);
                if (this.ValidateChildren())
                {
                    this.CampaignItem.Subject = this.txtSubject.Text;
                    this.CampaignItem.Body = this.BodyText;
                    if (this.CampaignItem.Attachments == null)
                    {
                        this.CampaignItem.Attachments = new System.Collections.Generic.List<CampaignItemAttachments>();
                    }

                    // The form's list replaces the item's list; the null check above only covers
                    // the moment before this assignment.
                    this.CampaignItem.Attachments = this.Attachments;

                    // The inactive mode is stored as null. For example, Days out with 3 and 10
                    // gives StartDaysOut 3, DueDaysOut 10 and both dates null.
                    this.Task.StartDaysOut = this.rdoDaysOut.Checked ? (int?)this.udStartDaysOut.Value : null;
                    this.Task.DueDaysOut = this.rdoDaysOut.Checked ? (int?)this.udDueDaysOut.Value : null;
                    this.Task.StartDate = this.rdoDate.Checked ? this.dtpStartDate.Value : (DateTime?)null;
                    this.Task.EndDate = this.rdoDate.Checked ? this.dtpEndDate.Value : (DateTime?)null;
                    // SelectedValue is the enum item's Value member (set as ValueMember in the
                    // designer), unboxed to int here.
                    this.Task.Status = (int)this.cboStatus.SelectedValue;
                    this.Task.Priority = (int)this.cboPriority.SelectedValue;

                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        private void RdoDaysOut_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoDaysOut.Checked)
            {
                this.pnlDaysOut.Enabled = true;
                this.pnlDate.Enabled = false;
                // Clears any error left on the end date, since dates are no longer checked in this
                // mode.
                this.epCampaignItem.SetError(this.dtpEndDate, string.Empty);
            }
        }

        private void RdoDate_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoDate.Checked)
            {
                this.pnlDate.Enabled = true;
                this.pnlDaysOut.Enabled = false;
                // Clears any error left on the due days, since days out are no longer checked in
                // this mode.
                this.epCampaignItem.SetError(this.udDueDaysOut, string.Empty);
            }
        }

        private void UdDueDaysOut_Validating(object sender, CancelEventArgs e)
        {
            string error = string.Empty;
            if (this.rdoDaysOut.Checked)
            {
                // Equal values pass. Start 5 with end 3 cancels focus change and sets the error.
                if (this.udStartDaysOut.Value > this.udDueDaysOut.Value)
                {
                    e.Cancel = true;
                    error = "The End Days out must be after the Start Days out.";
                }
            }

            // An empty string clears the icon, so a corrected value removes the earlier error.
            this.epCampaignItem.SetError(this.udDueDaysOut, error);
        }

        private void DtpEndDate_Validating(object sender, CancelEventArgs e)
        {
            string error = string.Empty;
            if (this.rdoDate.Checked)
            {
                // DateTimePicker values are compared in full, including their time parts.
                if (this.dtpStartDate.Value > this.dtpEndDate.Value)
                {
                    e.Cancel = true;
                    error = "The end date must be after the start date.";
                }
            }

            this.epCampaignItem.SetError(this.dtpEndDate, error);
        }
    }
}
