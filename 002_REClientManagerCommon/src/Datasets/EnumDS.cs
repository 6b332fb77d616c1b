/*
 * Hand-written typed DataSet parts for a list of enum values. EnumDataTable builds a table named
 * Enum with an int Value column and a string Text column. The row-type overrides make the table
 * create EnumRow objects, which is what lets the typed accessors work. A row comes from NewEnumRow
 * and joins the table only through AddEnumRow.
 */
using System;
using System.Data;

namespace REClientManager.Common.Datasets
{
    /// <summary>
    /// Typed DataSet for enum lists: one row per value with its number (Value) and display text (Text).
    /// </summary>
    public partial class EnumDS : DataSet
    {
        public partial class EnumDataTable : DataTable
        {
            public EnumDataTable() : base("Enum")
            {
                this.Columns.Add("Value", typeof(int));
                this.Columns.Add("Text", typeof(string));
            }

            public EnumRow NewEnumRow()
            {
                // This cast holds only because NewRowFromBuilder creates EnumRow objects; without
                // that override it would fail.
                return (EnumRow)this.NewRow();
            }

            public void AddEnumRow(EnumRow row)
            {
                this.Rows.Add(row);
            }

            protected override Type GetRowType()
            {
                return typeof(EnumRow);
            }

            /// <summary>
            /// NewRow calls this through the DataRowBuilder, so every row the table makes is an
            /// EnumRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new EnumRow(builder);
            }
        }

        public partial class EnumRow : DataRow
        {
            internal EnumRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// If the cell holds DBNull, which a new row has until it is set, the cast in the
            /// getter throws InvalidCastException.
            /// </summary>
            public int Value
            {
                get { return (int)this["Value"]; }
                set { this["Value"] = value; }
            }

            public string Text
            {
                get { return (string)this["Text"]; }
                set { this["Text"] = value; }
            }
        }
    }
}
