// Stand-in for Microsoft.Office.Interop.Outlook items' Move (see OutlookItem.cs): the item leaves its folder for DestFldr.
namespace Microsoft.Office.Interop.Outlook
{
    public abstract partial class OutlookItem
    {
        /// <summary>Moves the saved item into DestFldr and returns it.</summary>
        public object Move(MAPIFolder DestFldr)
        {
            Delete();
            Parent = DestFldr;
            DestFldr.Items.Store(this);
            return this;
        }
    }
}
