/*
 * Holds a contact's names, company, email, street address, entry ID, phone numbers and an
 * arbitrary tag as plain get/set properties. It also offers two static filters that narrow a
 * contact list by a case-insensitive substring search. Each filter returns a new list of matches,
 * or returns the input list unchanged when the search text is null or empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace REClientManager.Common
{
    public class Contact
    {
        private string m_LastName;

        public string LastName
        {
            get { return m_LastName; }
            set { m_LastName = value; }
        }
        private string strlName;

        public string FirstName
        {
            get { return strlName; }
            set { strlName = value; }
        }
        private string strCompanyName1;

        public string CompanyName
        {
            get { return strCompanyName1; }
            set { strCompanyName1 = value; }
        }
        private string strE_mail1Address;

        public string Email1Address
        {
            get { return strE_mail1Address; }
            set { strE_mail1Address = value; }
        }


        private string strHome_Address;

        public string HomeAddressStreet
        {
            get { return strHome_Address; }
            set { strHome_Address = value; }
        }


        private string strEntryID;

        public string EntryID
        {
            get { return strEntryID; }
            set { strEntryID = value; }
        }


        private string strBusinessPhoneNumber;

        public string BusinessPhone
        {
            get { return strBusinessPhoneNumber; }
            set { strBusinessPhoneNumber = value; }
        }

        private string strMobilePhone;

        public string MobilePhone
        {
            get { return strMobilePhone; }
            set { strMobilePhone = value; }
        }


        /// <summary>
        /// Backs Tag, an arbitrary object carried with the contact; nothing in this class reads it.
        /// </summary>
        private object m_External;
        
        // Property for the tag.
        public object Tag        {
            get  { return m_External;  }            
            set { m_External = value;  }
        }

        public static List<Contact> FilterFirstNameLastName(string searchText, List<Contact> filteredContacts)
        {
            // With null or empty search text, the same list instance comes back, not a copy.
            if (!string.IsNullOrEmpty(searchText))
            {
                // Both sides are lower-cased before Contains, so "SMI" matches a last name of
                // "Smith".
                searchText = searchText.ToLower();

                // Null or empty names are skipped so ToLower is never called on null; ToList
                // builds a new list, leaving the caller's list untouched.
                filteredContacts = filteredContacts.Where(c => (!string.IsNullOrEmpty(c.FirstName) && c.FirstName.ToLower().Contains(searchText)) ||
                                                               (!string.IsNullOrEmpty(c.LastName) && c.LastName.ToLower().Contains(searchText))).ToList();
            }

            return filteredContacts;
        }

        public static List<Contact> FilterFirstNameLastNameCompany(string searchText, List<Contact> filteredContacts)
        {
            if (!string.IsNullOrEmpty(searchText))
            {
                searchText = searchText.ToLower();

                // Same match as FilterFirstNameLastName, plus CompanyName, so "acme" also keeps a
                // contact whose only match is company "Acme Realty".
                filteredContacts = filteredContacts.Where(c => (!string.IsNullOrEmpty(c.FirstName) && c.FirstName.ToLower().Contains(searchText)) ||
                                                               (!string.IsNullOrEmpty(c.LastName) && c.LastName.ToLower().Contains(searchText)) ||
                                                               (!string.IsNullOrEmpty(c.CompanyName) && c.CompanyName.ToLower().Contains(searchText))).ToList();
            }
            return filteredContacts;
        }
    }
}
