// Stand-in for Microsoft.Office.Core.MsoControlType: the kinds of command bar controls.
namespace Microsoft.Office.Core
{
    public enum MsoControlType
    {
        msoControlCustom = 0,
        msoControlButton = 1,
        msoControlPopup = 10
    }
}
