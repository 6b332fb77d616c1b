// Stand-in for Microsoft.Office.Interop.Outlook.Pages: the pages of an inspector's custom form. A page of any name is
// handed out (created on the first request, the same object afterwards), as the published form defines it.
using System.Collections.Generic;
using Microsoft.Vbe.Interop.Forms;

namespace Microsoft.Office.Interop.Outlook
{
    public partial class Pages
    {
        private readonly Dictionary<string, UserForm> pages = new Dictionary<string, UserForm>();

        public int Count
        {
            get { return pages.Count; }
        }

        /// <summary>The page (a UserForm) of that name.</summary>
        public object this[object Index]
        {
            get
            {
                string name = Index.ToString();
                UserForm page;
                if (!pages.TryGetValue(name, out page))
                {
                    page = new UserForm(name);
                    pages[name] = page;
                }
                return page;
            }
        }
    }
}
