/*
 * Lets the user edit one form's list of dictionary records, each linking a merge field to a page,
 * tab and field plus wording and type choices. The constructor loads the list from the XML file
 * named by the title, or starts empty, and fills the pickers. The list view is rebuilt from the
 * in-memory list after each Add, Update or Remove, and each row's Tag holds its record. The picker
 * events cascade from page to tab to field to property type. Nothing reaches disk until Save;
 * Cancel drops all changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using REClientManager.Common;
using REClientManager.SpecialConditions;

namespace REClientManager.WindowsForms
{
    /// <summary>
    /// Maps the merge fields of one form's documents to its source fields; the records are saved to
    /// %CommonAppData%\RECM\DataDictionary\[title], where document generation reads them.
    /// </summary>
    public partial class DataDictionary : Form
    {
        /// <summary>
        /// The form title becomes the file name inside this folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            Globals.ProgramDataFolderName), Globals.DataDictionaryFolderName);
        private readonly string filePath;
        /// <summary>
        /// The list that edits act on; rows in the list view point at these same objects.
        /// </summary>
        private readonly List<DictionaryRecord> records;

        public DataDictionary(FormSrc form, string title)
        {
            InitializeComponent();
            this.Text = "Data Dictionary - " + title;
            this.filePath = Path.Combine(this.folder, title);
            // A missing file means a new, empty dictionary. A file that exists is deserialized, so
            // a bad file fails in the constructor.
            this.records = File.Exists(this.filePath)
                ? ObjectXMLSerializer<List<DictionaryRecord>>.Load(this.filePath, SerializedFormat.Document)
                : new List<DictionaryRecord>();
            this.cboPage.Items.AddRange(form.Pages.ToArray());
            // Index 0 is the first enum value, so a new record has a property type even when no
            // field has been picked.
            this.cboPropertyType.Items.AddRange(Enum.GetValues(typeof(PropertyType)).Cast<object>().ToArray());
            this.cboPropertyType.SelectedIndex = 0;
            // The special conditions are the INumericCondition parts exported by name.
            this.cboSpecialCondition.Items.Add(string.Empty);
            using (CompositionContainer container = new CompositionContainer(new AssemblyCatalog(typeof(INumericCondition).Assembly)))
            {
                foreach (Lazy<INumericCondition, IConditionMetadata> condition in container.GetExports<INumericCondition, IConditionMetadata>())
                    this.cboSpecialCondition.Items.Add(condition.Metadata.Name);
            }
            FillList();
        }

        /// <summary>
        /// Rebuilds every row from the records, so any selection is cleared.
        /// </summary>
        private void FillList()
        {
            this.lvRecords.Items.Clear();
            foreach (DictionaryRecord record in this.records)
            {
                ListViewItem item = new ListViewItem(new string[] { record.MergeField, record.SourcePage, record.SourceTab, record.SourceField,
                    record.Singular, record.Plural, record.SpecialCondition, record.PropertyType.ToString() });
                item.Tag = record;
                this.lvRecords.Items.Add(item);
            }
        }

        /// <summary>
        /// Writes the editors into the given record and returns that record. Only the merge field
        /// is trimmed.
        /// </summary>
        private DictionaryRecord FillRecord(DictionaryRecord record)
        {
            record.MergeField = this.txtMergeField.Text.Trim();
            record.SourcePage = this.cboPage.Text;
            record.SourceTab = this.cboTab.Text;
            record.SourceField = this.cboField.Text;
            record.Singular = this.txtSingular.Text;
            record.Plural = this.txtPlural.Text;
            record.SpecialCondition = this.cboSpecialCondition.Text;
            record.PropertyType = (PropertyType)this.cboPropertyType.SelectedItem;
            return record;
        }

        private DictionaryRecord SelectedRecord
        {
            // MultiSelect is off, so at most one row is selected; null means none.
            get { return this.lvRecords.SelectedItems.Count > 0 ? (DictionaryRecord)this.lvRecords.SelectedItems[0].Tag : null; }
        }

        private void CboPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tabs and fields are both cleared so no field from the old page can stay selected.
            this.cboTab.Items.Clear();
            this.cboField.Items.Clear();
            Page page = this.cboPage.SelectedItem as Page;
            if (page != null && page.Tabs != null)
            {
                this.cboTab.Items.AddRange(page.Tabs.ToArray());
                // Setting the default tab fires CboTab_SelectedIndexChanged, which loads its
                // fields. With no default tab, no tab is selected and the field list stays empty.
                this.cboTab.SelectedItem = page.Tabs.FirstOrDefault(t => t.IsDefault);
            }
        }

        private void CboTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cboField.Items.Clear();
            Tab tab = this.cboTab.SelectedItem as Tab;
            if (tab != null && tab.Fields != null)
                this.cboField.Items.AddRange(tab.Fields.ToArray());
        }

        private void CboField_SelectedIndexChanged(object sender, EventArgs e)
        {
            Field field = this.cboField.SelectedItem as Field;
            // Picking a field resets the property type to that field's own type.
            if (field != null)
                this.cboPropertyType.SelectedItem = field.PropertyType;
        }

        private void LvRecords_SelectedIndexChanged(object sender, EventArgs e)
        {
            DictionaryRecord record = this.SelectedRecord;
            if (record == null)
                return;
            this.txtMergeField.Text = record.MergeField;
            // The order matters. Selecting the page loads its tabs, and selecting the tab loads
            // its fields, so each lookup finds its items. A name that is not found gives -1, which
            // clears the picker.
            this.cboPage.SelectedIndex = this.cboPage.FindStringExact(record.SourcePage);
            this.cboTab.SelectedIndex = this.cboTab.FindStringExact(record.SourceTab);
            this.cboField.SelectedIndex = this.cboField.FindStringExact(record.SourceField);
            this.txtSingular.Text = record.Singular;
            this.txtPlural.Text = record.Plural;
            this.cboSpecialCondition.SelectedIndex = Math.Max(0, this.cboSpecialCondition.FindStringExact(record.SpecialCondition));
            // Set last so the record's saved type replaces the one CboField_SelectedIndexChanged
            // just copied from the field.
            this.cboPropertyType.SelectedItem = record.PropertyType;
        }

        private void BtnAdd_Click(object sender, EventArgs e)
        {
            if (this.txtMergeField.Text.Trim().Length == 0 || this.cboField.SelectedItem == null)
            {
                MessageBox.Show("Please enter the merge field and pick its source field.", "RECM", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // No check is made for an existing merge field, so the same merge field can be added
            // as a second record.
            this.records.Add(FillRecord(new DictionaryRecord()));
            FillList();
        }

        private void BtnEdit_Click(object sender, EventArgs e)
        {
            if (this.SelectedRecord != null)
            {
                // Changes the record in place. Because the list holds the same object, no replace
                // is needed, and no input check is made here.
                FillRecord(this.SelectedRecord);
                FillList();
            }
        }

        private void BtnRemove_Click(object sender, EventArgs e)
        {
            if (this.SelectedRecord != null)
            {
                // Removes by reference, so only the selected record goes, even if another record
                // holds the same values.
                this.records.Remove(this.SelectedRecord);
                FillList();
            }
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            // Makes the folder if needed; an existing folder is left as it is.
            Directory.CreateDirectory(this.folder);
            ObjectXMLSerializer<List<DictionaryRecord>>.Save(this.records, this.filePath, SerializedFormat.Document);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
