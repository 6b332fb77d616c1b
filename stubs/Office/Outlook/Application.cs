// Stand-in for Microsoft.Office.Interop.Outlook: an in-memory Outlook application holding one mailbox store.
using System;

namespace Microsoft.Office.Interop.Outlook
{
    public class Application
    {
        public Application()
        {
            Session = new NameSpace(this);
        }

        public string Version { get; set; } = "16.0.0.18025";

        public NameSpace Session { get; private set; }

        public NameSpace GetNamespace(string type)
        {
            return Session;
        }
    }
}
