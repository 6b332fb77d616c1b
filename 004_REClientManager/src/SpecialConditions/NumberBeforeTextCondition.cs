/*
 * Turns a numeric contact property into merge text: the value followed by the record's Singular
 * word when it equals 1, otherwise its Plural word. The class is exported as an INumericCondition
 * whose metadata is named NumberBeforeTextCondition.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Windows.Forms;

using REClientManager.Common;

using Outlook = Microsoft.Office.Interop.Outlook;

namespace REClientManager.SpecialConditions
{
    [Export(typeof(INumericCondition))]
    [ExportMetadata("Name", "NumberBeforeTextCondition")]
    [ExportMetadata("Description", "# [Plural Text]")]
    class NumberBeforeTextCondition : INumericCondition
    {
        public string Merge(Outlook.ContactItem ci, DictionaryRecord field)
        {
            // The contact property is looked up by the record's SourceField name; a null property
            // or a null value gives an empty string.
            Outlook.ItemProperty itemProperty = ci.ItemProperties[field.SourceField];
            if (itemProperty != null && itemProperty.Value != null)
            {
                object val = itemProperty.Value;

                int i;
                // Example: value 3 with Plural "bedrooms" gives "3 bedrooms", and 0 or -2 also
                // take Plural. A value such as "2.5" fails integer parsing and gives an empty
                // string. The output prints the raw value, not the parsed number.
                if (int.TryParse(val.ToString(), out i))
                {
                    // Any number other than 1 returns the 'Plural' text
                    if (i != 1)
                    {
                        return String.Format("{0} {1}", val, field.Plural);
                    }
                    else
                    {
                        return String.Format("{0} {1}", val, field.Singular);
                    }
                }
                else
                {
                    return String.Empty;
                }
            }
            else
            {
                return String.Empty;
            }
        }
    }
}
