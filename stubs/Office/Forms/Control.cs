// Stand-in for Microsoft.Vbe.Interop.Forms.Control: a control on a custom form page (served by ControlClass; Exit is subscribed here).
namespace Microsoft.Vbe.Interop.Forms
{
    public partial interface Control : ControlEvents_Event
    {
        string Name { get; set; }

        string Tag { get; set; }

        bool Visible { get; set; }

        void SetFocus();
    }
}
