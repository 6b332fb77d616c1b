// Stand-in for Microsoft.Vbe.Interop.Forms.CommandButton (served by ControlClass; Click is subscribed here).
namespace Microsoft.Vbe.Interop.Forms
{
    public partial interface CommandButton : CommandButtonEvents_Event
    {
        bool Enabled { get; set; }

        bool Visible { get; set; }
    }
}
