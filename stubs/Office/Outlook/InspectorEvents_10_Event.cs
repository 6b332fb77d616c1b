// Stand-in for Microsoft.Office.Interop.Outlook.InspectorEvents_10_Event: the events of an inspector. Subscribe as with
// the real interop: ((InspectorEvents_10_Event)inspector).Close += ...; Inspector.Close(OlInspectorClose) raises it.
namespace Microsoft.Office.Interop.Outlook
{
    public partial interface InspectorEvents_10_Event
    {
        event InspectorEvents_10_CloseEventHandler Close;
    }
}
