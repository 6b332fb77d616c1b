// Stand-in for Microsoft.Office.Interop.Outlook.InspectorsEvents_NewInspectorEventHandler: the handler of the Inspectors' NewInspector event, raised when an item opens.
namespace Microsoft.Office.Interop.Outlook
{
    public delegate void InspectorsEvents_NewInspectorEventHandler(Inspector Inspector);
}
