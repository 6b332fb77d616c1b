// Stand-in for Microsoft.Office.Core.CommandBarControl: what every command bar control has.
namespace Microsoft.Office.Core
{
    public abstract partial class CommandBarControl
    {
        protected CommandBarControl()
        {
            Caption = string.Empty;
            Tag = string.Empty;
            OnAction = string.Empty;
            Visible = true;
        }

        public abstract MsoControlType Type { get; }

        public string Caption { get; set; }

        public string Tag { get; set; }

        public int Id { get; internal set; }

        public string OnAction { get; set; }

        public bool Visible { get; set; }

        public bool BeginGroup { get; set; }

        /// <summary>The 1-based position among its parent's controls.</summary>
        public int Index
        {
            get { return Owner == null ? 0 : Owner.IndexOf(this); }
        }

        internal CommandBarControls Owner { get; set; }

        /// <summary>
        /// Temporary is ignored here; in Office it makes the deletion last only for the current
        /// session.
        /// </summary>
        public void Delete(object Temporary = null)
        {
            if (Owner != null)
            {
                Owner.Remove(this);
                Owner = null;
            }
        }
    }
}
