// Stand-in for Microsoft.Vbe.Interop.Forms.ReturnInteger: the value an event handler may change (Cancel, KeyCode).
namespace Microsoft.Vbe.Interop.Forms
{
    public partial class ReturnInteger
    {
        public int Value { get; set; }
    }
}
