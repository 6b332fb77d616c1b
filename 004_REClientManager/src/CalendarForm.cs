using System;
using System.Windows.Forms;

namespace REClientManager
{
    /// <summary>
    /// Picks a date; Value is the chosen date once the dialog returns OK.
    /// </summary>
    public partial class CalendarForm : Form
    {
        public CalendarForm(DateTime value)
        {
            InitializeComponent();
            this.calendar.SetDate(value);
        }

        public DateTime Value
        {
            get { return this.calendar.SelectionStart.Date; }
        }
    }
}
