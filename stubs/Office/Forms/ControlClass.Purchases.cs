// Stand-in for Microsoft.Vbe.Interop.Forms.ControlClass (Purchases part): a frame on a page is cast to UserForm (the
// Purchases form's frmCandidatePropertyLog), so a control is also a UserForm; the frame's Enabled is UserForm.Enabled.
namespace Microsoft.Vbe.Interop.Forms
{
    public partial class ControlClass : UserForm
    {
    }
}
