// Stand-in for Microsoft.Vbe.Interop.Forms.ComboBox (served by ControlClass; Change is subscribed here). Its list: AddItem, RemoveItem,
// Clear, ListCount, ListIndex, get_List.
namespace Microsoft.Vbe.Interop.Forms
{
    public partial interface ComboBox : MdcComboEvents_Event
    {
        string Text { get; set; }

        object Value { get; set; }

        bool Locked { get; set; }

        bool Enabled { get; set; }

        int BackColor { get; set; }

        int ListCount { get; }

        object ListIndex { get; set; }

        void AddItem(ref object pvargItem, ref object pvargIndex);

        void RemoveItem(ref object pvargIndex);

        void Clear();

        object get_List(object pvargIndex, object pvargColumn);
    }
}
