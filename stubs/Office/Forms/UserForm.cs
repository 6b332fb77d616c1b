// Stand-in for Microsoft.Vbe.Interop.Forms.UserForm: a page of an Outlook custom form (Inspector.ModifiedFormPages["name"]).
namespace Microsoft.Vbe.Interop.Forms
{
    public partial class UserForm
    {
        public UserForm(string name)
        {
            Name = name;
            Controls = new Controls();
            Enabled = true;
        }

        public string Name { get; set; }

        public Controls Controls { get; private set; }

        public bool Enabled { get; set; }
    }
}
