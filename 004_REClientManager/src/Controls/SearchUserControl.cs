/*
 * Hosts one text box that fills the control; SearchText and ClearText act on that box, so they
 * also raise SearchTextTyped whenever they change its text.
 */
using System;
using System.Windows.Forms;

using REClientManager.Common;

namespace REClientManager.Controls
{
    /// <summary>
    /// A search box: each change of its text raises SearchTextTyped with the new text.
    /// </summary>
    public class SearchUserControl : UserControl
    {
        private TextBox txtSearch;

        public event EventHandler<SearchTextChangedEventArgs> SearchTextTyped;

        public SearchUserControl()
        {
            this.txtSearch = new TextBox();
            this.txtSearch.Dock = DockStyle.Fill;
            this.txtSearch.TextChanged += new EventHandler(this.TxtSearch_TextChanged);
            this.Controls.Add(this.txtSearch);
        }

        public string SearchText
        {
            get { return this.txtSearch.Text; }
            set { this.txtSearch.Text = value; }
        }

        public void ClearText()
        {
            this.txtSearch.Clear();
        }

        private void TxtSearch_TextChanged(object sender, EventArgs e)
        {
            // Skipped when nothing has subscribed. Clearing a non-empty box raises the event with
            // an empty string, so listeners must accept empty text.
            if (this.SearchTextTyped != null)
            {
                this.SearchTextTyped(this, new SearchTextChangedEventArgs(this.txtSearch.Text));
            }
        }
    }
}
