// Stand-in for Microsoft.Office.Core.CommandBar: a menu bar or toolbar with its controls.
using System.Reflection;

namespace Microsoft.Office.Core
{
    public partial class CommandBar
    {
        public CommandBar(string name, int id)
        {
            Name = name;
            Id = id;
            Controls = new CommandBarControls();
        }

        public string Name { get; set; }

        public int Id { get; private set; }

        public CommandBarControls Controls { get; private set; }

        /// <summary>
        /// The first control matching every criterion given (Type, Id, Tag, Visible; Missing or null: any), searched in
        /// the bar's controls and, with Recursive true, inside its popups; null when none.
        /// </summary>
        public CommandBarControl FindControl(object Type = null, object Id = null, object Tag = null, object Visible = null, object Recursive = null)
        {
            return Controls.Find(Given(Type), Given(Id), Given(Tag), Given(Visible), Given(Recursive) is bool && (bool)Recursive);
        }

        private static object Given(object value)
        {
            return value is Missing ? null : value;
        }
    }
}
