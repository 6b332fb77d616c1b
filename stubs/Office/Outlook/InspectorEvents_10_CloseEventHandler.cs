// Stand-in for Microsoft.Office.Interop.Outlook.InspectorEvents_10_CloseEventHandler: the handler of an inspector's Close event.
namespace Microsoft.Office.Interop.Outlook
{
    public delegate void InspectorEvents_10_CloseEventHandler();
}
