/*
 * Shows a list with one value per line and gives back the edited lines, trimmed, with blank lines
 * left out.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace REClientManager
{
    /// <summary>
    /// Edits a combo box's value list, one value a line.
    /// </summary>
    public partial class ComboListForm : Form
    {
        public ComboListForm(IEnumerable<string> values)
        {
            InitializeComponent();
            // Lines takes an array, so the sequence is copied into a list and then turned into an
            // array.
            this.txtValues.Lines = new List<string>(values).ToArray();
        }

        public List<string> Values
        {
            get
            {
                List<string> values = new List<string>();
                foreach (string line in this.txtValues.Lines)
                {
                    // For example, the lines "  Oak ", "" and "Elm" give ["Oak", "Elm"].
                    // Duplicates and their order are kept.
                    if (line.Trim().Length > 0)
                    {
                        values.Add(line.Trim());
                    }
                }
                return values;
            }
        }
    }
}
