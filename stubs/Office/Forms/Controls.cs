// Stand-in for Microsoft.Vbe.Interop.Forms.Controls: the controls of a form page. The page hands out the control of any name the code looks
// up (created on the first request, the same object afterwards), as the published form defines it.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Vbe.Interop.Forms
{
    public partial class Controls : IEnumerable
    {
        private readonly List<ControlClass> controls = new List<ControlClass>();

        public int Count
        {
            get { return controls.Count; }
        }

        public Control _GetItemByName(string pstrName)
        {
            ControlClass control = controls.Find(c => c.Name == pstrName);
            if (control == null)
            {
                control = new ControlClass { Name = pstrName };
                controls.Add(control);
            }
            return control;
        }

        public IEnumerator GetEnumerator()
        {
            return controls.ToArray().GetEnumerator();
        }
    }
}
