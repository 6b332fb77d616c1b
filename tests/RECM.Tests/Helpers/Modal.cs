// Modal: answers the modal dialogs (Form.ShowDialog, MessageBox.Show) that a test's action opens, so no test hangs.
//
//   var texts = new List<string>();
//   Modal.Answer(() => form.ShowDialog(), f =>
//   {
//       if (f is MyForm) { Modal.Find<TextBox>(f, "txtEmail").Text = "a@b.c"; Modal.Click(f, "btnOK"); }
//       else { texts.Add(Modal.Text(f)); f.DialogResult = DialogResult.Yes; }   // a MessageBox (a Form on Mono)
//   });
//
// `open` runs on the test's thread. A System.Windows.Forms.Timer ticking inside the dialog's modal loop hands each
// newly shown form (every dialog, nested ones too: a MessageBox opened by a button the answer clicks) to `answer`,
// then closes it if it is still open. Answer returns the number of dialogs answered. An exception in `answer` is
// rethrown once `open` returns; past `timeoutMs` (a form that won't close) every new form is disposed and a
// TimeoutException thrown.
// Run tests under xvfb-run (MONO_IOMAP=all xvfb-run -a dotnet test RECM.sln).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace RECM.Tests.Helpers
{
    public static class Modal
    {
        public static int Answer(Action open, Action<Form> answer, int timeoutMs = 20000)
        {
            var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var seen = new HashSet<Form>();
            var watch = Stopwatch.StartNew();
            Exception error = null;
            bool timedOut = false;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    foreach (var f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (before.Contains(f) || f.IsDisposed)
                            continue;
                        if (watch.ElapsedMilliseconds > timeoutMs || error != null)
                        {
                            timedOut |= error == null;
                            f.Dispose();
                            continue;
                        }
                        if (!f.Visible || !f.IsHandleCreated || !seen.Add(f))
                            continue;
                        // Answered from the message queue, so the timer stays free for dialogs the answer opens.
                        f.BeginInvoke((Action)delegate
                        {
                            try { answer(f); }
                            catch (Exception e) { error = error ?? e; }
                            if (!f.IsDisposed && f.Visible)
                                f.Close();
                        });
                    }
                };
                timer.Start();
                open();
                timer.Stop();
            }
            if (error != null)
                throw new Exception("Modal answer failed: " + error.Message, error);
            if (timedOut)
                throw new TimeoutException("A modal dialog was still open after " + timeoutMs + " ms");
            return seen.Count;
        }

        // The message of a MessageBox (Mono draws it from a private field), or else the form's caption.
        public static string Text(Form f)
        {
            var field = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return field != null ? (string)field.GetValue(f) : f.Text;
        }

        public static T Find<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true).Single();
        }

        public static void Click(Form f, string buttonName)
        {
            Find<Button>(f, buttonName).PerformClick();
        }

        // Runs the action, answering its dialogs; returns the texts of the message boxes shown.
        public static List<string> Run(Action action, Action<Form> answer = null)
        {
            var texts = new List<string>();
            Answer(action, f =>
            {
                if (f.GetType().Name == "MessageBoxForm")
                    texts.Add(Text(f));
                if (answer != null)
                    answer(f);
            });
            return texts;
        }

        public static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T)
                    yield return (T)c;
                foreach (T t in All<T>(c))
                    yield return t;
            }
        }

        // Answers Mono's open/save file dialog with a path.
        public static void PickFile(Form f, string path)
        {
            All<ComboBox>(f).First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            All<Button>(f).First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
        }
    }
}
