// Stand-in for Microsoft.Office.Interop.Outlook.Inspectors: the open item windows. An item's Display() opens one and
// raises NewInspector (subscribe with inspectors.NewInspector += ...).
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public partial class Inspectors : IEnumerable
    {
        private readonly List<Inspector> inspectors = new List<Inspector>();

        internal Inspectors(Application application)
        {
            Application = application;
        }

        public event InspectorsEvents_NewInspectorEventHandler NewInspector;

        public Application Application { get; private set; }

        public int Count
        {
            get { return inspectors.Count; }
        }

        public Inspector this[object Index]
        {
            get { return inspectors[(int)Index - 1]; }
        }

        public IEnumerator GetEnumerator()
        {
            return inspectors.ToArray().GetEnumerator();
        }

        internal void Open(OutlookItem item)
        {
            var inspector = new Inspector(Application, item);
            item.Inspector = inspector;
            inspectors.Add(inspector);
            if (NewInspector != null)
            {
                NewInspector(inspector);
            }
        }

        internal void Closed(Inspector inspector)
        {
            inspectors.Remove(inspector);
        }
    }
}
