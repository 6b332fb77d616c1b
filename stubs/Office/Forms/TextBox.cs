// Stand-in for Microsoft.Vbe.Interop.Forms.TextBox (served by ControlClass; KeyDown is subscribed here).
namespace Microsoft.Vbe.Interop.Forms
{
    public partial interface TextBox : MdcTextEvents_Event
    {
        string Text { get; set; }

        object Value { get; set; }

        bool Locked { get; set; }

        bool Enabled { get; set; }

        int BackColor { get; set; }
    }
}
