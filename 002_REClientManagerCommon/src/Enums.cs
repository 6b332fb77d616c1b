/*
 * Turns enum values into display text and fills EnumDS enum tables with one row per enum member,
 * pairing the member's numeric value with the text from its DescriptionAttribute. GetEnumItemList
 * and FillEnumItemList walk Enum.GetValues and call GetDescription for each row, so every row's
 * text follows GetDescription's rules.
 */
using System;
using System.Linq;
using System.ComponentModel;

using REClientManager.Common.Datasets;

namespace REClientManager.Common
{
    public static class Enums
    {
        public static string GetName(this Enum item)
        {
            return Enum.GetName(item.GetType(), item);
        }

        /// <summary>
        /// Returns the first DescriptionAttribute text of the member, or the member name when the
        /// member has none, and an empty result becomes "Unknown". A value with no defined member
        /// throws ArgumentException. Only NullReferenceException is caught, so that
        /// ArgumentException reaches the caller after the finally block has run.
        /// </summary>
        public static string GetDescription(this Enum item)
        {
            string description = string.Empty;
            try
            {
                Type type = item.GetType();
                System.Reflection.FieldInfo fi = type.GetField(item.ToString());

                if (!Enum.IsDefined(type, item))
                    throw new ArgumentException("Item not defined for enum");

                DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
                description = (attributes.Length > 0) ? attributes[0].Description : item.ToString();
            }
            catch (NullReferenceException)
            {
                // Object reference not set to an instance of an object.
            }
            finally
            {
                if (string.IsNullOrEmpty(description))
                    description = "Unknown";
            }
            return description;
        }


        /// <summary>
        /// Every member's underlying value must unbox to int, because the foreach casts each
        /// element of GetValues to int, so an enum with another underlying type throws
        /// InvalidCastException. Enum.Parse on the numeric string maps the value back to its member
        /// before its description is read.
        /// </summary>
        public static EnumDS.EnumDataTable GetEnumItemList(Type enumType)
        {
            // System.Enum itself is rejected, because its base type is ValueType.
            if (enumType.BaseType != typeof(System.Enum))
                throw new ArgumentException("enumType must be of type System.Enum");

            Array enumValArray = Enum.GetValues(enumType);

            EnumDS.EnumDataTable enumItemDataTable = new EnumDS.EnumDataTable();
            EnumDS.EnumRow newRow;
            foreach (int enumVal in enumValArray)
            {
                newRow = enumItemDataTable.NewEnumRow();
                newRow.Value = enumVal;
                newRow.Text = ((Enum)Enum.Parse(enumType, enumVal.ToString())).GetDescription();
                enumItemDataTable.AddEnumRow(newRow);
            }
            return enumItemDataTable;
        }

        public static EnumDS.EnumDataTable GetEnumItemList(Type enumType, object[] skip)
        {
            if (enumType.BaseType != typeof(System.Enum))
                throw new ArgumentException("enumType must be of type System.Enum");

            Array enumValArray = Enum.GetValues(enumType);

            EnumDS.EnumDataTable enumItemDataTable = new EnumDS.EnumDataTable();
            EnumDS.EnumRow newRow;
            foreach (int enumVal in enumValArray)
            {
                newRow = enumItemDataTable.NewEnumRow();
                // Only entries that are boxed int values can equal enumVal. An entry given as an
                // enum member has a different type and never matches. A null skip array throws.
                if (skip.Contains(enumVal))
                    continue;
                newRow.Value = enumVal;
                newRow.Text = ((Enum)Enum.Parse(enumType, enumVal.ToString())).GetDescription();
                enumItemDataTable.AddEnumRow(newRow);
            }
            return enumItemDataTable;
        }

        /// <summary>
        /// Appends rows to the caller's table without clearing it, so calling twice with the same
        /// table lists every member twice.
        /// </summary>
        public static void FillEnumItemList(Type enumType, object[] skip, EnumDS.EnumDataTable enumTbl)
        {
            if (enumType.BaseType != typeof(System.Enum))
                throw new ArgumentException("enumType must be of type System.Enum");

            Array enumValArray = Enum.GetValues(enumType);
            EnumDS.EnumRow newRow;
            foreach (int enumVal in enumValArray)
            {
                newRow = enumTbl.NewEnumRow();
                if (skip.Contains(enumVal))
                    continue;
                newRow.Value = enumVal;
                newRow.Text = ((Enum)Enum.Parse(enumType, enumVal.ToString())).GetDescription();
                enumTbl.AddEnumRow(newRow);
            }
        }
    }
}
