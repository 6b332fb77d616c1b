// Stand-in for Microsoft.Vbe.Interop.Forms.ListBox (served by ControlClass; DblClick is subscribed here).
namespace Microsoft.Vbe.Interop.Forms
{
    public partial interface ListBox : MdcListEvents_Event
    {
        object Value { get; set; }

        int ListCount { get; }

        object ListIndex { get; set; }

        void AddItem(ref object pvargItem, ref object pvargIndex);

        void RemoveItem(ref object pvargIndex);

        void Clear();

        object get_List(object pvargIndex, object pvargColumn);
    }
}
