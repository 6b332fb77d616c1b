/*
 * Drives the MSForms combo boxes. Fill loads a combo from the stored list for its ID and adds the
 * edit entry at the end. The change handlers notice when the user picks that entry, open
 * ComboListForm, and put the result into the shared ComboManager.ComboValuesManager. They then
 * save that manager to disk and refill the combo. The caller owns a "last" string for each combo
 * and passes it by ref, so the last real selection can be put back after editing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Vbe.Interop.Forms;
using REClientManager.Common;
using ComboBox = Microsoft.Vbe.Interop.Forms.ComboBox;

namespace REClientManager
{
    /// <summary>
    /// The value lists of the forms' combo boxes, kept per control name in ComboManager (ComboValues.xml). Each list
    /// ends with Globals.EditItemText, which opens the list for editing; a detail list (Subdivision) is kept per
    /// value of its master (Area).
    /// </summary>
    internal static class ComboHelper
    {
        private const string GeneralCategory = "General";

        /// <summary>
        /// This is the key of a detail list under one master value: DetailID("Area", "North") gives
        /// "Area\North".
        /// </summary>
        public static string DetailID(string masterName, string masterValue)
        {
            return string.Format("{0}\\{1}", masterName, masterValue);
        }

        public static void Fill(ComboBox combo, string comboID)
        {
            // Clearing first keeps a refill from duplicating entries. Passing ListCount as the
            // index appends, so the stored order is kept and the edit entry comes last.
            combo.Clear();
            List<string> values = new List<string>(GetValues(comboID));
            values.Add(Globals.EditItemText);
            foreach (string value in values)
            {
                object item = value;
                object index = combo.ListCount;
                combo.AddItem(ref item, ref index);
            }
        }

        /// <summary>
        /// A real value is remembered in last. Picking the edit entry instead opens the editor and
        /// refills the list, and in that path last is not changed.
        /// </summary>
        public static void CboChange(ComboBox combo, ref string last, string controlName)
        {
            if (combo.Text != Globals.EditItemText)
            {
                last = combo.Text;
                return;
            }
            EditList(controlName);
            Fill(combo, controlName);
            // The edit entry is not a value, so the text goes back to the last real selection.
            combo.Text = last;
        }

        /// <summary>
        /// A new master value brings its own detail list and empties the detail; editing the master's list keeps the
        /// detail as it was.
        /// </summary>
        public static void CboMasterChange(ComboBox master, ComboBox detail, ref string masterLast,
          string masterName, string detailLast)
        {
            // previous lets the method tell a real master change, where CboChange updates
            // masterLast, from a list edit, where masterLast stays the same.
            string previous = masterLast;
            CboChange(master, ref masterLast, masterName);
            Fill(detail, DetailID(masterName, masterLast));
            // For example, if the master goes from North to South, the detail list becomes
            // Area\South and the detail text is emptied. After an edit of the master list,
            // masterLast is still North, so detailLast is put back.
            detail.Text = masterLast == previous ? detailLast : string.Empty;
        }

        public static void CboDetailChange(ComboBox detail, ComboBox master, ref string detailLast, string masterName)
        {
            // The detail list is keyed by the master's current text, not by a remembered value.
            CboChange(detail, ref detailLast, DetailID(masterName, master.Text));
        }

        private static IEnumerable<string> GetValues(string comboID)
        {
            ComboValues combo = ComboManager.ComboValuesManager.Get(comboID);
            // An ID with no stored entry gives an empty list, so that combo shows only the edit
            // entry.
            return combo == null ? new List<string>() : combo.Values;
        }

        private static void EditList(string comboID)
        {
            Log.LogInfo(GeneralCategory, "Entering ComboHelper::EditList()");
            using (ComboListForm form = new ComboListForm(GetValues(comboID)))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    ComboValues combo = ComboManager.ComboValuesManager.Get(comboID);
                    // The first edit of a list creates its entry in the shared manager.
                    if (combo == null)
                    {
                        combo = new ComboValues();
                        combo.ComboID = comboID;
                        ComboManager.ComboValuesManager.Add(combo);
                    }
                    combo.Values = form.Values;
                    // The whole manager is saved, not just this list, under RECM in the common
                    // application data folder, and the folder is created if needed. A cancelled
                    // dialog saves nothing.
                    string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RECM");
                    Directory.CreateDirectory(path);
                    ObjectXMLSerializer<ComboManager>.Save(ComboManager.ComboValuesManager,
                      Path.Combine(path, Globals.ComboValuesFile), SerializedFormat.Document);
                }
            }
            Log.LogInfo(GeneralCategory, "Exiting ComboHelper::EditList()");
        }
    }
}
