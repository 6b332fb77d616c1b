using System.ComponentModel;
using System.Windows.Forms;

namespace REClientManager.Common
{
    /// <summary>
    /// Location of the cursor for first element to get focus in the email
    /// </summary>
    public enum FocusLocation
    {
        NoWhere,
        Body,
        Subject,
        To,
        CC
    };

    /// <summary>
    /// Allowable merge fields
    /// </summary>
    public enum MergeFields
    {
        /// <summary>
        /// The Description text is the exact token placed in templates, angle brackets included, so
        /// changing it breaks templates already saved with the old token.
        /// </summary>
        [Description("<Client First Name>")]
        ClientFirstName,
        [Description("<Client Full Name>")]
        ClientFullName,
        [Description("<Client And Spouse First Names>")]
        ClientAndSpouseFirstNames,
        [Description("<Client Email Address>")]
        ClientEmailAddress,
        [Description("<Spouse Email Address>")]
        SpouseEmailAddress,
        [Description("<Your Signature Block>")]
        YourSignatureBlock,
    };

    /// <summary>
    /// The folder types for this solution
    /// </summary>
    public enum Folders
    {
        Listings,
        Purchases
    };

    /// <summary>
    /// Listview column sorting interface
    /// </summary>
    public interface IListViewColumnSorter : System.Collections.IComparer
    {
        /// <summary>
        /// SortColumn is the index of the column being sorted; Order gives the direction used by
        /// Compare.
        /// </summary>
        int SortColumn { get; set; }
        SortOrder Order { get; set;  }
    }

    /// <summary>
    /// The most current conditions for each client
    /// </summary>
    public enum Conditions
    {
        /// <summary>
        /// The explicit values 0 to 5 are the stored numbers; renumbering or reordering would
        /// change the meaning of saved conditions. The Description gives the display text.
        /// </summary>
        [Description("First")]
        FirstCondition = 0,
        [Description("Second")]
        SecondCondition = 1,
        [Description("Third")]
        ThirdCondition = 2,
        [Description("Fourth")]
        ForthCondition = 3,
        [Description("Fifth")]
        FifthhCondition = 4,
        [Description("Sixth")]
        SixthCondition = 5
    }
}
