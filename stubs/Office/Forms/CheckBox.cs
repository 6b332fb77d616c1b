// Stand-in for Microsoft.Vbe.Interop.Forms.CheckBox (served by ControlClass; Change is subscribed here). Value holds a bool.
namespace Microsoft.Vbe.Interop.Forms
{
    public partial interface CheckBox : MdcCheckBoxEvents_Event
    {
        object Value { get; set; }

        bool Enabled { get; set; }
    }
}
