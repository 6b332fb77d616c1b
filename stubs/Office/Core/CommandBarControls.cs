// Stand-in for Microsoft.Office.Core.CommandBarControls: the controls of a command bar or popup (1-based).
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
    public partial class CommandBarControls : IEnumerable
    {
        private readonly List<CommandBarControl> controls = new List<CommandBarControl>();

        public int Count
        {
            get { return controls.Count; }
        }

        public CommandBarControl this[object Index]
        {
            // Only a 1-based int works here; Office also accepts a control's caption, which this
            // stub fails to cast.
            get { return controls[(int)Index - 1]; }
        }

        /// <summary>A new control: Type msoControlPopup gives a CommandBarPopup, otherwise a CommandBarButton; Before (1-based) places it.</summary>
        public CommandBarControl Add(object Type = null, object Id = null, object Parameter = null, object Before = null, object Temporary = null)
        {
            // Parameter and Temporary are ignored, and any Type other than a popup, such as an
            // edit box, becomes a button, unlike Office.
            CommandBarControl control = Type is MsoControlType && (MsoControlType)Type == MsoControlType.msoControlPopup
                ? (CommandBarControl)new CommandBarPopup() : new CommandBarButton();
            control.Id = Id is int ? (int)Id : 1;
            if (Before is int && (int)Before >= 1 && (int)Before <= controls.Count)
            {
                controls.Insert((int)Before - 1, control);
            }
            else
            {
                controls.Add(control);
            }
            control.Owner = this;
            return control;
        }

        public IEnumerator GetEnumerator()
        {
            return controls.ToArray().GetEnumerator();
        }

        internal void AddBuiltIn(CommandBarControl control)
        {
            controls.Add(control);
            control.Owner = this;
        }

        internal int IndexOf(CommandBarControl control)
        {
            return controls.IndexOf(control) + 1;
        }

        internal void Remove(CommandBarControl control)
        {
            controls.Remove(control);
        }

        internal CommandBarControl Find(object type, object id, object tag, object visible, bool recursive)
        {
            foreach (CommandBarControl control in controls)
            {
                if ((type == null || (MsoControlType)type == control.Type)
                    && (id == null || (int)id == control.Id)
                    && (tag == null || (string)tag == control.Tag)
                    && (visible == null || (bool)visible == control.Visible))
                {
                    return control;
                }
                var popup = control as CommandBarPopup;
                CommandBarControl found = recursive && popup != null ? popup.Controls.Find(type, id, tag, visible, true) : null;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
