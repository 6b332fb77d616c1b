// Stand-in for Microsoft.Office.Interop.Outlook.OlGender (the Office host is not rebuilt): a contact's gender.
namespace Microsoft.Office.Interop.Outlook
{
    public enum OlGender
    {
        olUnspecified = 0,
        olFemale = 1,
        olMale = 2
    }
}
