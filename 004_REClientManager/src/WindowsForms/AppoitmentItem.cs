/*
 * Edits an appointment campaign item on top of the shared campaign item form. The constructor
 * starts a new appointment from the factory, Initialize loads an existing one into the controls,
 * and BtnOK_Click validates and then writes the controls back before closing with OK. Start and
 * end are held either as days out or as dates; two radio buttons pick the mode by enabling one
 * panel and disabling the other, and the all-day box disables both time pickers. GetStart and
 * GetEnd join the date and time pickers for both the OK handler and the end date check. Each entry
 * point shows and logs its errors instead of throwing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;
using REClientManager.Campaigns;
using REClientManager.Common;

namespace REClientManager.WindowsForms
{
    /// <summary>
    /// Editor of an appointment campaign item: start and end as days out or as dates, the times of day
    /// unless all day, location and recurrence.
    /// </summary>
    public partial class AppoitmentItem : CampaignItemForm
    {
        public AppoitmentItem(Outlook.Application application)
            : base(false, application)
        {
            try
            {
                InitializeComponent();
                this.CampaignItem = CampaignFactory.GetNewAppointment();
                // The base is given false, so the merge field list is filled here, with
                // MergeFields.YourSignatureBlock passed as the extra argument to GetEnumItemList.
                this.cboMergeField.DataSource = Enums.GetEnumItemList(typeof(MergeFields), new object[] { (int)MergeFields.YourSignatureBlock });
                this.Text = "New Appointment";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        /// <summary>
        /// Throws InvalidCastException when CampaignItem is null or of another type, because the is
        /// test fails for both.
        /// </summary>
        protected AppointmentCampaignItem Appointment
        {
            get
            {
                if (this.CampaignItem is AppointmentCampaignItem)
                {
                    return (AppointmentCampaignItem)this.CampaignItem;
                }

                throw new InvalidCastException("Invalid Campaign Item Type");
            }
        }

        public override void Initialize(CampaignItem item)
        {
            try
            {
                // The base fills this.Attachments with a copy of the item's list, so it must run
                // before the loop below adds those names to the list box.
                base.Initialize(item);
                if (item.Type == CampaignItemType.Appointment)
                {
                    this.CampaignItem = item;
                    foreach (CampaignItemAttachments attach in this.Attachments)
                    {
                        this.lstAttached.Items.Add(attach.FileName);
                    }

                    // Missing days out show as 0 and missing dates show as today, so the unused
                    // mode still has valid values in its controls.
                    this.udStartDaysOut.Value = this.Appointment.StartDaysOut ?? 0;
                    this.udDueDaysOut.Value = this.Appointment.DueDaysOut ?? 0;
                    this.dtpStartDate.Value = this.Appointment.StartDate ?? DateTime.Today;
                    this.dtpEndDate.Value = this.Appointment.EndDate ?? DateTime.Today;
                    // Only the stored time of day is used, moved onto today. A stored 1 January
                    // 09:30 shows as today 09:30; a null time keeps the picker's current value.
                    this.dtpStartTime.Value = DateTime.Today + (this.Appointment.StartTime ?? this.dtpStartTime.Value).TimeOfDay;
                    this.dtpEndTime.Value = DateTime.Today + (this.Appointment.EndTime ?? this.dtpEndTime.Value).TimeOfDay;
                    // The mode follows whichever stored value is set; when both StartDate and
                    // StartDaysOut are null, neither of these lines checks its button.
                    this.rdoDate.Checked = this.Appointment.StartDate != null;
                    this.rdoDaysOut.Checked = this.Appointment.StartDaysOut != null;
                    this.chkAllDay.Checked = this.Appointment.AllDayEvent;
                    this.txtLocation.Text = this.Appointment.Location;
                    // A stored Recur of 0 is shown as 1.
                    this.upRecurrence.Value = this.CampaignItem.Recur == 0 ? 1 : this.CampaignItem.Recur;
                    this.txtSubject.Text = this.CampaignItem.Subject;
                    this.BodyText = this.CampaignItem.Body;
                    this.Text = "Edit Appointment";
                }
                else
                {
                    // Caught below, so a wrong item type shows a message and the form stays open
                    // without the item's values.
                    throw new InvalidCastException("Invalid Campaign Item Type");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        protected override void BtnOK_Click(object sender, EventArgs e)
        {
            try
            {
                base.BtnOK_Click(sender, e);
                // The designer turns AutoValidate off, so the Validating handlers run only here.
                // If one sets Cancel, nothing is written and the form stays open with its error
                // icon.
                if (this.ValidateChildren())
                {
                    this.CampaignItem.Subject = this.txtSubject.Text;
                    this.CampaignItem.Body = this.BodyText;
                    this.CampaignItem.Attachments = this.Attachments;
                    this.CampaignItem.Recur = (int)this.upRecurrence.Value;

                    // Only the chosen pair is kept; times are null for an all-day event.
                    this.Appointment.StartDaysOut = this.rdoDaysOut.Checked ? (int?)this.udStartDaysOut.Value : null;
                    this.Appointment.DueDaysOut = this.rdoDaysOut.Checked ? (int?)this.udDueDaysOut.Value : null;
                    this.Appointment.StartDate = this.rdoDate.Checked ? this.dtpStartDate.Value.Date : (DateTime?)null;
                    this.Appointment.EndDate = this.rdoDate.Checked ? this.dtpEndDate.Value.Date : (DateTime?)null;
                    this.Appointment.AllDayEvent = this.chkAllDay.Checked;
                    this.Appointment.StartTime = this.chkAllDay.Checked ? (DateTime?)null : this.dtpStartTime.Value;
                    this.Appointment.EndTime = this.chkAllDay.Checked ? (DateTime?)null : this.dtpEndTime.Value;
                    // In days-out mode both combined values are null. In date mode a start of 5
                    // March with 14:00 becomes 5 March 14:00, or 5 March 00:00 when all day.
                    this.Appointment.StartDateTime = this.rdoDate.Checked ? this.GetStart() : (DateTime?)null;
                    this.Appointment.EndDateTime = this.rdoDate.Checked ? this.GetEnd() : (DateTime?)null;
                    this.Appointment.Location = this.txtLocation.Text;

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

        /// <summary>
        /// Ignores the time picker for an all-day event, so the start falls at midnight of the
        /// chosen date.
        /// </summary>
        private DateTime GetStart()
        {
            return this.dtpStartDate.Value.Date + (this.chkAllDay.Checked ? TimeSpan.Zero : this.dtpStartTime.Value.TimeOfDay);
        }

        private DateTime GetEnd()
        {
            return this.dtpEndDate.Value.Date + (this.chkAllDay.Checked ? TimeSpan.Zero : this.dtpEndTime.Value.TimeOfDay);
        }

        private void RdoDaysOut_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoDaysOut.Checked)
            {
                this.pnlDaysOut.Enabled = true;
                this.pnlDate.Enabled = false;
                // The date panel is now disabled, so any error left on the end date is cleared.
                this.epCampaignItem.SetError(this.dtpEndDate, string.Empty);
            }
        }

        private void RdoDate_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoDate.Checked)
            {
                this.pnlDate.Enabled = true;
                this.pnlDaysOut.Enabled = false;
                // The days-out panel is now disabled, so any error left on the due days is
                // cleared.
                this.epCampaignItem.SetError(this.udDueDaysOut, string.Empty);
            }
        }

        private void ChkAllDay_CheckedChanged(object sender, EventArgs e)
        {
            this.dtpStartTime.Enabled = !this.chkAllDay.Checked;
            this.dtpEndTime.Enabled = !this.chkAllDay.Checked;
        }

        /// <summary>
        /// Checked only in days-out mode, and equal values pass: start 3 with due 3 is accepted,
        /// while start 5 with due 2 cancels. The empty string clears the icon.
        /// </summary>
        private void UdDueDaysOut_Validating(object sender, CancelEventArgs e)
        {
            string error = string.Empty;
            if (this.rdoDaysOut.Checked && this.udStartDaysOut.Value > this.udDueDaysOut.Value)
            {
                e.Cancel = true;
                error = "The End Days out must be after the Start Days out.";
            }

            this.epCampaignItem.SetError(this.udDueDaysOut, error);
        }

        private void DtpEndDate_Validating(object sender, CancelEventArgs e)
        {
            string error = string.Empty;
            // Compares full start and end values, so an end equal to the start passes. A start on
            // 5 March at 14:00 with an end on 5 March at 13:00 fails.
            if (this.rdoDate.Checked && this.GetStart() > this.GetEnd())
            {
                e.Cancel = true;
                error = "The end must be after the start.";
            }

            this.epCampaignItem.SetError(this.dtpEndDate, error);
        }
    }
}
