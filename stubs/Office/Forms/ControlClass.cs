// Stand-in for Microsoft.Vbe.Interop.Forms.ControlClass: the one control object that serves every control interface
// the add-in casts a form control to (Control, TextBox, ComboBox, ListBox, CheckBox, CommandButton, Image, and the
// ActiveX list view mscomctl.ListView).
//
// Events: subscribe on the control's interface, as with the real interop, e.g.
//   ((CommandButton)c).Click += new CommandButtonEvents_ClickEventHandler(...);  ((ComboBox)c).Change += ...;
//   ((CheckBox)c).Change += ...;  ((Control)c).Exit += ...;  ((TextBox)c).KeyDown += ...;
//   ((ListBox)c).DblClick += ...;  ((Image)c).DblClick += ...;  ((mscomctl.ListView)c).ItemClick += ...
// Setting a property raises nothing. Tests and the host example raise the events with FireClick(), FireChange(),
// FireExit(), FireKeyDown(keyCode, shift), FireDblClick() and FireItemClick(item).
using System.Collections.Generic;
using mscomctl;
using stdole;

namespace Microsoft.Vbe.Interop.Forms
{
    public partial class ControlClass : Control, TextBox, ComboBox, ListBox, CheckBox, CommandButton, Image, ListView
    {
        private readonly List<object> list = new List<object>();
        private int listIndex = -1;
        private object current;
        private ListItems listItems;

        private ControlEvents_ExitEventHandler exit;
        private CommandButtonEvents_ClickEventHandler click;
        private MdcComboEvents_ChangeEventHandler comboChange;
        private MdcCheckBoxEvents_ChangeEventHandler checkBoxChange;
        private MdcTextEvents_KeyDownEventHandler keyDown;
        private MdcListEvents_DblClickEventHandler listDblClick;
        private ImageEvents_DblClickEventHandler imageDblClick;
        private ListViewEvents_ItemClickEventHandler itemClick;

        public ControlClass()
        {
            Tag = string.Empty;
            Visible = true;
            Enabled = true;
            BackColor = unchecked((int)0x80000005);
        }

        event ControlEvents_ExitEventHandler ControlEvents_Event.Exit
        {
            add { exit += value; }
            remove { exit -= value; }
        }

        event CommandButtonEvents_ClickEventHandler CommandButtonEvents_Event.Click
        {
            add { click += value; }
            remove { click -= value; }
        }

        event MdcComboEvents_ChangeEventHandler MdcComboEvents_Event.Change
        {
            add { comboChange += value; }
            remove { comboChange -= value; }
        }

        event MdcCheckBoxEvents_ChangeEventHandler MdcCheckBoxEvents_Event.Change
        {
            add { checkBoxChange += value; }
            remove { checkBoxChange -= value; }
        }

        event MdcTextEvents_KeyDownEventHandler MdcTextEvents_Event.KeyDown
        {
            add { keyDown += value; }
            remove { keyDown -= value; }
        }

        event MdcListEvents_DblClickEventHandler MdcListEvents_Event.DblClick
        {
            add { listDblClick += value; }
            remove { listDblClick -= value; }
        }

        event ImageEvents_DblClickEventHandler ImageEvents_Event.DblClick
        {
            add { imageDblClick += value; }
            remove { imageDblClick -= value; }
        }

        event ListViewEvents_ItemClickEventHandler ListViewEvents_Event.ItemClick
        {
            add { itemClick += value; }
            remove { itemClick -= value; }
        }

        public string Name { get; set; }

        public string Tag { get; set; }

        public bool Visible { get; set; }

        public bool Enabled { get; set; }

        public bool Locked { get; set; }

        public int BackColor { get; set; }

        /// <summary>True after SetFocus (the host moves the focus there).</summary>
        public bool HasFocus { get; private set; }

        /// <summary>The control's value: a text box's or combo box's text, a list box's selected item, a check box's bool.</summary>
        public object Value
        {
            get { return current; }
            set
            {
                current = value;
                listIndex = value == null ? -1 : list.FindIndex(i => i.ToString() == value.ToString());
            }
        }

        public string Text
        {
            get { return current == null ? string.Empty : current.ToString(); }
            set { Value = value; }
        }

        public int ListCount
        {
            get { return list.Count; }
        }

        /// <summary>The selected row (-1: none); setting it selects that row's item as the Value.</summary>
        public object ListIndex
        {
            get { return listIndex; }
            set
            {
                listIndex = System.Convert.ToInt32(value);
                current = listIndex >= 0 ? list[listIndex] : null;
            }
        }

        public StdPicture Picture { get; set; }

        public fmPictureSizeMode PictureSizeMode { get; set; }

        /// <summary>The list view's rows (mscomctl.ListView).</summary>
        public ListItems ListItems
        {
            get { return listItems ?? (listItems = new ListItems()); }
        }

        /// <summary>The list view's selected row; setting it selects that row only.</summary>
        public ListItem SelectedItem
        {
            get { return listItems == null ? null : listItems.Selected(); }
            set { ListItems.Select(value); }
        }

        public void SetFocus()
        {
            HasFocus = true;
        }

        /// <summary>Adds an item to the list at pvargIndex (0-based), or at the end when it is missing.</summary>
        public void AddItem(ref object pvargItem, ref object pvargIndex)
        {
            int index = pvargIndex is int || pvargIndex is short ? System.Convert.ToInt32(pvargIndex) : list.Count;
            list.Insert(index, pvargItem);
            if (listIndex >= index)
            {
                listIndex++;
            }
        }

        public void RemoveItem(ref object pvargIndex)
        {
            int index = System.Convert.ToInt32(pvargIndex);
            list.RemoveAt(index);
            if (listIndex == index)
            {
                listIndex = -1;
                current = null;
            }
            else if (listIndex > index)
            {
                listIndex--;
            }
        }

        public void Clear()
        {
            list.Clear();
            listIndex = -1;
        }

        /// <summary>The list's item in row pvargIndex (one column).</summary>
        public object get_List(object pvargIndex, object pvargColumn)
        {
            return list[System.Convert.ToInt32(pvargIndex)];
        }

        /// <summary>Clicks the command button.</summary>
        public void FireClick()
        {
            if (click != null)
            {
                click();
            }
        }

        /// <summary>Raises Change of a combo box or check box (after the test has set its Value/Text).</summary>
        public void FireChange()
        {
            if (comboChange != null)
            {
                comboChange();
            }
            if (checkBoxChange != null)
            {
                checkBoxChange();
            }
        }

        /// <summary>Moves the focus out of the control: raises Exit; returns true when a handler cancelled (the focus stays).</summary>
        public bool FireExit()
        {
            var cancel = new ReturnBoolean();
            if (exit != null)
            {
                exit(cancel);
            }
            return cancel.Value;
        }

        /// <summary>Presses a key in the text box: raises KeyDown; returns the key code left by the handlers (0: swallowed).</summary>
        public int FireKeyDown(int keyCode, short shift)
        {
            var code = new ReturnInteger { Value = keyCode };
            if (keyDown != null)
            {
                keyDown(code, shift);
            }
            return code.Value;
        }

        /// <summary>Double-clicks a list box or an image: raises DblClick; returns true when a handler cancelled.</summary>
        public bool FireDblClick()
        {
            var cancel = new ReturnBoolean();
            if (listDblClick != null)
            {
                listDblClick(cancel);
            }
            if (imageDblClick != null)
            {
                imageDblClick(cancel);
            }
            return cancel.Value;
        }

        /// <summary>Clicks a row of the list view: selects it and raises ItemClick.</summary>
        public void FireItemClick(ListItem item)
        {
            SelectedItem = item;
            if (itemClick != null)
            {
                itemClick(item);
            }
        }
    }
}
