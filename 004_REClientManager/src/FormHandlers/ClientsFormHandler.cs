using AddinExpress.MAPI;

namespace REClientManager.FormHandlers
{
    /// <summary>
    /// Contact form handler of the clients' form (IPM.Contact.RECMClients); it closes the handler when its inspector
    /// closes.
    /// </summary>
    class ClientsFormHandler : BaseFormHandler
    {
        private ADXMAPIStoreAccessor storeAccessor;

        public ClientsFormHandler(ADXMAPIStoreAccessor storeAccessor)
        {
            this.storeAccessor = storeAccessor;
        }

        protected override void Inspector_Close()
        {
            Close();
        }
    }
}
