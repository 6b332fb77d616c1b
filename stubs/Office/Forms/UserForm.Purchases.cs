// Stand-in for Microsoft.Vbe.Interop.Forms.UserForm (Purchases part): the frame a control serves (see ControlClass.Purchases.cs).
namespace Microsoft.Vbe.Interop.Forms
{
    public partial class UserForm
    {
        public UserForm()
            : this(null)
        {
        }
    }
}
