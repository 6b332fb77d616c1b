// Stand-in for Microsoft.Vbe.Interop.Forms.ReturnBoolean: the value an event handler may change (Cancel, KeyCode).
namespace Microsoft.Vbe.Interop.Forms
{
    public partial class ReturnBoolean
    {
        public bool Value { get; set; }
    }
}
