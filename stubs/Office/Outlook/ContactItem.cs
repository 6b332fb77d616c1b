// Stand-in for Microsoft.Office.Interop.Outlook.ContactItem: a contact with the built-in fields the add-in uses;
// FullName is derived from the name parts as Outlook does; ItemProperties reaches the same values by name and hands
// out any user-defined field of the custom form.
using System;
using System.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    public partial class ContactItem : OutlookItem
    {
        public ContactItem(Application application, MAPIFolder parent, string messageClass)
            : base(application, parent, messageClass)
        {
            FormDescription = new FormDescription(this);
        }

        public FormDescription FormDescription { get; private set; }

        /// <summary>"First Middle Last Suffix" from the name parts; setting it splits it into first, middle and last name.</summary>
        public string FullName
        {
            get { return string.Join(" ", new[] { FirstName, MiddleName, LastName, Suffix }.Where(s => !string.IsNullOrEmpty(s))); }
            set
            {
                // FullName splits only on spaces and clears Suffix, so "John Smith Jr." gives
                // First "John", Middle "Smith", Last "Jr.", and "Smith, John" gives First "Smith,"
                // and Last "John"; Outlook's name parser would put "Jr." in Suffix and read
                // "Smith, John" as last name Smith, first name John.
                string[] parts = (value ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                FirstName = parts.Length > 0 ? parts[0] : string.Empty;
                LastName = parts.Length > 1 ? parts[parts.Length - 1] : string.Empty;
                MiddleName = parts.Length > 2 ? string.Join(" ", parts, 1, parts.Length - 2) : string.Empty;
                Suffix = string.Empty;
            }
        }

        /// <summary>"Last, First" until set, as Outlook files a new contact.</summary>
        public string FileAs
        {
            get
            {
                string fileAs = GetString("FileAs");
                if (fileAs.Length > 0)
                {
                    return fileAs;
                }
                return string.IsNullOrEmpty(FirstName) || string.IsNullOrEmpty(LastName) ? FirstName + LastName : LastName + ", " + FirstName;
            }
            set { SetValue("FileAs", value); }
        }

        public string Account
        {
            get { return GetString("Account"); }
            set { SetValue("Account", value); }
        }

        public string AssistantName
        {
            get { return GetString("AssistantName"); }
            set { SetValue("AssistantName", value); }
        }

        public string AssistantTelephoneNumber
        {
            get { return GetString("AssistantTelephoneNumber"); }
            set { SetValue("AssistantTelephoneNumber", value); }
        }

        public string BillingInformation
        {
            get { return GetString("BillingInformation"); }
            set { SetValue("BillingInformation", value); }
        }

        public string Business2TelephoneNumber
        {
            get { return GetString("Business2TelephoneNumber"); }
            set { SetValue("Business2TelephoneNumber", value); }
        }

        public string BusinessFaxNumber
        {
            get { return GetString("BusinessFaxNumber"); }
            set { SetValue("BusinessFaxNumber", value); }
        }

        public string BusinessHomePage
        {
            get { return GetString("BusinessHomePage"); }
            set { SetValue("BusinessHomePage", value); }
        }

        public string BusinessTelephoneNumber
        {
            get { return GetString("BusinessTelephoneNumber"); }
            set { SetValue("BusinessTelephoneNumber", value); }
        }

        public string CallbackTelephoneNumber
        {
            get { return GetString("CallbackTelephoneNumber"); }
            set { SetValue("CallbackTelephoneNumber", value); }
        }

        public string CarTelephoneNumber
        {
            get { return GetString("CarTelephoneNumber"); }
            set { SetValue("CarTelephoneNumber", value); }
        }

        public string Companies
        {
            get { return GetString("Companies"); }
            set { SetValue("Companies", value); }
        }

        public string CompanyName
        {
            get { return GetString("CompanyName"); }
            set { SetValue("CompanyName", value); }
        }

        public string ComputerNetworkName
        {
            get { return GetString("ComputerNetworkName"); }
            set { SetValue("ComputerNetworkName", value); }
        }

        public string Department
        {
            get { return GetString("Department"); }
            set { SetValue("Department", value); }
        }

        public string Email1Address
        {
            get { return GetString("Email1Address"); }
            set { SetValue("Email1Address", value); }
        }

        public string Email1AddressType
        {
            get { return GetString("Email1AddressType"); }
            set { SetValue("Email1AddressType", value); }
        }

        public string Email1DisplayName
        {
            get { return GetString("Email1DisplayName"); }
            set { SetValue("Email1DisplayName", value); }
        }

        public string Email2Address
        {
            get { return GetString("Email2Address"); }
            set { SetValue("Email2Address", value); }
        }

        public string Email2AddressType
        {
            get { return GetString("Email2AddressType"); }
            set { SetValue("Email2AddressType", value); }
        }

        public string Email2DisplayName
        {
            get { return GetString("Email2DisplayName"); }
            set { SetValue("Email2DisplayName", value); }
        }

        public string Email3Address
        {
            get { return GetString("Email3Address"); }
            set { SetValue("Email3Address", value); }
        }

        public string Email3AddressType
        {
            get { return GetString("Email3AddressType"); }
            set { SetValue("Email3AddressType", value); }
        }

        public string Email3DisplayName
        {
            get { return GetString("Email3DisplayName"); }
            set { SetValue("Email3DisplayName", value); }
        }

        public string FirstName
        {
            get { return GetString("FirstName"); }
            set { SetValue("FirstName", value); }
        }

        public string FTPSite
        {
            get { return GetString("FTPSite"); }
            set { SetValue("FTPSite", value); }
        }

        public string GovernmentIDNumber
        {
            get { return GetString("GovernmentIDNumber"); }
            set { SetValue("GovernmentIDNumber", value); }
        }

        public string Hobby
        {
            get { return GetString("Hobby"); }
            set { SetValue("Hobby", value); }
        }

        public string Home2TelephoneNumber
        {
            get { return GetString("Home2TelephoneNumber"); }
            set { SetValue("Home2TelephoneNumber", value); }
        }

        public string HomeFaxNumber
        {
            get { return GetString("HomeFaxNumber"); }
            set { SetValue("HomeFaxNumber", value); }
        }

        public string HomeTelephoneNumber
        {
            get { return GetString("HomeTelephoneNumber"); }
            set { SetValue("HomeTelephoneNumber", value); }
        }

        public string IMAddress
        {
            get { return GetString("IMAddress"); }
            set { SetValue("IMAddress", value); }
        }

        public string Initials
        {
            get { return GetString("Initials"); }
            set { SetValue("Initials", value); }
        }

        public string InternetFreeBusyAddress
        {
            get { return GetString("InternetFreeBusyAddress"); }
            set { SetValue("InternetFreeBusyAddress", value); }
        }

        public string ISDNNumber
        {
            get { return GetString("ISDNNumber"); }
            set { SetValue("ISDNNumber", value); }
        }

        public string JobTitle
        {
            get { return GetString("JobTitle"); }
            set { SetValue("JobTitle", value); }
        }

        public string Language
        {
            get { return GetString("Language"); }
            set { SetValue("Language", value); }
        }

        public string LastName
        {
            get { return GetString("LastName"); }
            set { SetValue("LastName", value); }
        }

        public string ManagerName
        {
            get { return GetString("ManagerName"); }
            set { SetValue("ManagerName", value); }
        }

        public string MiddleName
        {
            get { return GetString("MiddleName"); }
            set { SetValue("MiddleName", value); }
        }

        public string Mileage
        {
            get { return GetString("Mileage"); }
            set { SetValue("Mileage", value); }
        }

        public string MobileTelephoneNumber
        {
            get { return GetString("MobileTelephoneNumber"); }
            set { SetValue("MobileTelephoneNumber", value); }
        }

        public string NetMeetingAlias
        {
            get { return GetString("NetMeetingAlias"); }
            set { SetValue("NetMeetingAlias", value); }
        }

        public string NetMeetingServer
        {
            get { return GetString("NetMeetingServer"); }
            set { SetValue("NetMeetingServer", value); }
        }

        public string NickName
        {
            get { return GetString("NickName"); }
            set { SetValue("NickName", value); }
        }

        public string OfficeLocation
        {
            get { return GetString("OfficeLocation"); }
            set { SetValue("OfficeLocation", value); }
        }

        public string OrganizationalIDNumber
        {
            get { return GetString("OrganizationalIDNumber"); }
            set { SetValue("OrganizationalIDNumber", value); }
        }

        public string OtherFaxNumber
        {
            get { return GetString("OtherFaxNumber"); }
            set { SetValue("OtherFaxNumber", value); }
        }

        public string OtherTelephoneNumber
        {
            get { return GetString("OtherTelephoneNumber"); }
            set { SetValue("OtherTelephoneNumber", value); }
        }

        public string PagerNumber
        {
            get { return GetString("PagerNumber"); }
            set { SetValue("PagerNumber", value); }
        }

        public string PersonalHomePage
        {
            get { return GetString("PersonalHomePage"); }
            set { SetValue("PersonalHomePage", value); }
        }

        public string PrimaryTelephoneNumber
        {
            get { return GetString("PrimaryTelephoneNumber"); }
            set { SetValue("PrimaryTelephoneNumber", value); }
        }

        public string Profession
        {
            get { return GetString("Profession"); }
            set { SetValue("Profession", value); }
        }

        public string RadioTelephoneNumber
        {
            get { return GetString("RadioTelephoneNumber"); }
            set { SetValue("RadioTelephoneNumber", value); }
        }

        public string Spouse
        {
            get { return GetString("Spouse"); }
            set { SetValue("Spouse", value); }
        }

        public string Suffix
        {
            get { return GetString("Suffix"); }
            set { SetValue("Suffix", value); }
        }

        public string TelexNumber
        {
            get { return GetString("TelexNumber"); }
            set { SetValue("TelexNumber", value); }
        }

        public string Title
        {
            get { return GetString("Title"); }
            set { SetValue("Title", value); }
        }

        public string TTYTDDTelephoneNumber
        {
            get { return GetString("TTYTDDTelephoneNumber"); }
            set { SetValue("TTYTDDTelephoneNumber", value); }
        }

        public string WebPage
        {
            get { return GetString("WebPage"); }
            set { SetValue("WebPage", value); }
        }

        public string YomiCompanyName
        {
            get { return GetString("YomiCompanyName"); }
            set { SetValue("YomiCompanyName", value); }
        }

        public string YomiFirstName
        {
            get { return GetString("YomiFirstName"); }
            set { SetValue("YomiFirstName", value); }
        }

        public string YomiLastName
        {
            get { return GetString("YomiLastName"); }
            set { SetValue("YomiLastName", value); }
        }

        /// <summary>Outlook's "none" date (4501-01-01) until set.</summary>
        public DateTime Anniversary
        {
            get { return GetDate("Anniversary"); }
            set { SetValue("Anniversary", value); }
        }

        /// <summary>Outlook's "none" date (4501-01-01) until set.</summary>
        public DateTime Birthday
        {
            get { return GetDate("Birthday"); }
            set { SetValue("Birthday", value); }
        }

        public OlGender Gender
        {
            get { return (OlGender)GetValue("Gender", OlGender.olUnspecified); }
            set { SetValue("Gender", value); }
        }

        public OlMailingAddress SelectedMailingAddress
        {
            get { return (OlMailingAddress)GetValue("SelectedMailingAddress", OlMailingAddress.olNone); }
            set { SetValue("SelectedMailingAddress", value); }
        }

        /// <summary>The whole address, lines separated by CR LF; its first line is HomeAddressStreet.</summary>
        public string HomeAddress
        {
            get { return GetString("HomeAddress"); }
            set { SetValue("HomeAddress", value); }
        }

        public string HomeAddressStreet
        {
            get { return FirstLine(HomeAddress); }
            set { HomeAddress = ReplaceFirstLine(HomeAddress, value); }
        }

        /// <summary>The whole address, lines separated by CR LF; its first line is BusinessAddressStreet.</summary>
        public string BusinessAddress
        {
            get { return GetString("BusinessAddress"); }
            set { SetValue("BusinessAddress", value); }
        }

        public string BusinessAddressStreet
        {
            get { return FirstLine(BusinessAddress); }
            set { BusinessAddress = ReplaceFirstLine(BusinessAddress, value); }
        }

        /// <summary>The whole address, lines separated by CR LF; its first line is OtherAddressStreet.</summary>
        public string OtherAddress
        {
            get { return GetString("OtherAddress"); }
            set { SetValue("OtherAddress", value); }
        }

        public string OtherAddressStreet
        {
            get { return FirstLine(OtherAddress); }
            set { OtherAddress = ReplaceFirstLine(OtherAddress, value); }
        }

        private static string FirstLine(string address)
        {
            // A street of several lines reads back here as its first line only, whereas Outlook's
            // HomeAddressStreet, BusinessAddressStreet and OtherAddressStreet return the whole
            // street.
            return string.IsNullOrEmpty(address) ? string.Empty : address.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None)[0];
        }

        private static string ReplaceFirstLine(string address, string street)
        {
            if (string.IsNullOrEmpty(address))
            {
                return street;
            }
            // Only the first line is replaced here, so a street that spanned lines leaves its
            // later lines behind: setting "C" on "A\r\nB\r\nCity" gives "C\r\nB\r\nCity", where
            // Outlook would replace the whole street "A\r\nB".
            int end = address.IndexOf('\n');
            return end < 0 ? street : street + "\r\n" + address.Substring(end + 1);
        }
    }
}
