/*
 * Lets the user copy Outlook contact items between the default Contacts folder (or another picked
 * folder) and the folder that Common.Globals.FindClientsFolder returns, in a direction fixed at
 * construction. On load, the source folder's matching items are read into the contacts list, and
 * each entry keeps its live ContactItem in Tag and its EntryID as the key that list-view rows
 * point back to. Convert Selected gathers the checked rows and passes them to a BackgroundWorker,
 * whose loop reports progress and checks for cancellation. Each item's copy is marshalled back to
 * the UI thread with Invoke, so all Outlook calls run there. The held ContactItems are released
 * through DisposeOutlookContacts before each reload and when the form is disposed through
 * IDisposable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using CommonMethods = REClientManager.Common.Utils;

namespace REClientManager
{
    public partial class CopyContactsForm : Form, IDisposable
    {
        /// <summary>
        /// Category string passed to every Log call in this form.
        /// </summary>
        public const string GeneralCategory = "General";

        /// <summary>
        /// Outlook instance supplied by the caller; every folder lookup and the folder picker go
        /// through its Session.
        /// </summary>
        private Microsoft.Office.Interop.Outlook.Application application;
        /// <summary>
        /// Folder that contacts are read from. In Outlook-to-RECM mode it is the default Contacts
        /// folder or a picked folder; in the other mode it is the clients folder.
        /// </summary>
        private MAPIFolder currentFolder;
        /// <summary>
        /// Folder that new items are created in; its role is the reverse of currentFolder's.
        /// </summary>
        private MAPIFolder targetFolder;
        
        /// <summary>
        /// Full list loaded from currentFolder. Search only changes which entries are shown, never
        /// this list, so conversion lookups by EntryID still find hidden entries' data.
        /// </summary>
        private List<Common.Contact> contacts = new List<Common.Contact>();
        /// <summary>
        /// The flag chooses the direction for the form's whole lifetime: true copies plain
        /// IPM.Contact items into RECM client items, false copies RECM client items out as plain
        /// contacts.
        /// </summary>
        public CopyContactsForm(Microsoft.Office.Interop.Outlook.Application application, bool outlookToRecmContacts)
        {
            Log.LogInfo(GeneralCategory, "Entering CopyContactsForm::CopyContactsForm()");

            InitializeComponent();

            this.application = application;

            // Must be set before the title is chosen below and before Load runs, because almost
            // every later branch reads it.
            this.outlookToRecmContacts = outlookToRecmContacts;

            //Init
            if (!this.outlookToRecmContacts)
            {
                this.Text = "Convert RECM contacts to Outlook contacts";
            }
            else if (this.outlookToRecmContacts == true)
            {
                this.Text = "Convert Outlook contacts to RECM contacts";
            }

            // Gives the sortable list its row comparer; the Sort calls in Load and
            // BtnSelectFolder_Click depend on this having been done.
            lvContacts.Init(new REClientManager.Common.ListViewItemComparer());

            Log.LogInfo(GeneralCategory, "Exiting CopyContactsForm::CopyContactsForm()");
        }

        /// <summary>
        /// Explicit re-implementation of IDisposable. It runs when the form is disposed through an
        /// IDisposable reference, such as a using block, and releases the held Outlook items before
        /// the normal Form disposal.
        /// </summary>
        void IDisposable.Dispose()
        {
            Log.LogInfo(GeneralCategory, "Entering CopyContactsForm::Dispose()");

            DisposeOutlookContacts();

            // Calls Component.Dispose, the public method, so this does not re-enter the explicit
            // implementation.
            base.Dispose();
            
            Log.LogInfo(GeneralCategory, "Exiting CopyContactsForm::Dispose()");
        }

        /// <summary>
        /// Releases every ContactItem held in contacts and empties the list. GetContacts calls it
        /// before reloading, so items from the previous folder are not kept alive.
        /// </summary>
        private void DisposeOutlookContacts()
        {
            Log.LogInfo(GeneralCategory, "Entering CopyContactsForm::DisposeOutlookContacts()");

            // The Tags are collected into a separate list first, so contacts can be cleared before
            // any item is closed.
            ArrayList oldOutlookContactsList = new ArrayList();
            
            foreach (REClientManager.Common.Contact c in contacts)
            {
                object oc = c.Tag;
                oldOutlookContactsList.Add(oc);
            }
            contacts.Clear();

            foreach (object oContact in oldOutlookContactsList)
            {
                // Tags are set to ContactItem objects in GetContacts; the as-cast yields null for
                // any other object.
                ContactItem oldOutlookContact = oContact as ContactItem;
                REClientManager.Common.Utils.CloseItem(oldOutlookContact, true);
            }

            // Forcing a collection and waiting for finalizers lets the runtime wrappers of the
            // now-unreferenced COM items finalize, which releases their Outlook references.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            Log.LogInfo(GeneralCategory, "Exiting CopyContactsForm::DisposeOutlookContacts()");
        }

        /// <summary>
        /// Resolves the source and target folders for the chosen direction, loads the source
        /// contacts and sorts them. If the clients folder cannot be found, the form closes at once
        /// without loading anything.
        /// </summary>
        private void CopyContactsForm_Load(object sender, EventArgs e)
        {
            Log.LogInfo(GeneralCategory, "Entering CopyContactsForm::CopyContactsForm_Load()");

            if (this.outlookToRecmContacts)
            {
                btnSelectFolder.Text = "Copy from...";
                currentFolder = this.application.Session.GetDefaultFolder(OlDefaultFolders.olFolderContacts);
                // The clients folder is looked up starting from the parent of the default Contacts
                // folder, and that lookup result replaces this value on the next line.
                targetFolder = (MAPIFolder)this.application.Session.GetDefaultFolder(OlDefaultFolders.olFolderContacts).Parent;
                //Validate target clients folder
                targetFolder = REClientManager.Common.Globals.FindClientsFolder(targetFolder);
                if (targetFolder == null)
                {
                    Close();
                    return;
                }
            }
            else
            {
                btnSelectFolder.Text = "Copy to...";
                // In RECM-to-Outlook mode the roles swap: the clients folder is the source and the
                // default Contacts folder is the target.
                currentFolder = this.application.Session.GetDefaultFolder(OlDefaultFolders.olFolderContacts).Parent as MAPIFolder;
                currentFolder = REClientManager.Common.Globals.FindClientsFolder(currentFolder);
                if (currentFolder == null)
                {
                    Close();
                    return;
                }

                targetFolder = this.application.Session.GetDefaultFolder(OlDefaultFolders.olFolderContacts);
                // In this mode the label shows the target. In the other mode GetContacts sets it
                // to the source folder's name instead.
                lblFolderName.Text = targetFolder.Name;
            }

            GetContacts(currentFolder);
            FillContacts(contacts);
            
            // Three passes on Company, First Name and then Last Name; the final pass makes column
            // 0, Last Name, the primary order shown.
            lvContacts.Sort(2, SortOrder.Ascending);
            lvContacts.Sort(1, SortOrder.Ascending);
            lvContacts.Sort(0, SortOrder.Ascending);

            Log.LogInfo(GeneralCategory, "Exiting CopyContactsForm::CopyContactsForm_Load()");
        }

        #region MainMethods
        /// <summary>
        /// Reloads contacts from the folder, keeping only items whose MessageClass matches the
        /// source side of the current direction. For a folder whose default item type is not
        /// Contact, nothing is cleared or loaded, so the previous list stays in place.
        /// </summary>
        private void GetContacts(MAPIFolder folder)
        {
            Log.LogInfo(GeneralCategory, "Entering CopyContactsForm::GetContacts()");

            if(this.outlookToRecmContacts)
                lblFolderName.Text = folder.Name;

            //Check if folder type is Contacts
            if (folder.DefaultItemType == OlItemType.olContactItem)
            {
                //Dispose

                DisposeOutlookContacts();

                //Clear search box

                UcSearch.ClearText();

                //Get all items
                MAPIFolder tf = folder;
                // Outlook Items collections are 1-based, so the loop runs from 1 to Count
                // inclusive.
                Items folderItems = tf.Items;
                // Only exact message-class matches pass: "IPM.Contact" when copying to RECM and
                // "IPM.Contact.RECMClients" when copying from it. Other contact subclasses in the
                // folder are skipped.
                for (int i = 1; i <= folderItems.Count; i++)
                {
                    // current message of the folder
                    if ((folderItems[i] is ContactItem)
                        && (((folderItems[i] as ContactItem).MessageClass == "IPM.Contact") && this.outlookToRecmContacts
                            || (((folderItems[i] as ContactItem).MessageClass == "IPM.Contact.RECMClients") && !this.outlookToRecmContacts)))
                    {
                        ContactItem tempCi = folderItems[i] as ContactItem;

                        // Tag keeps the live ContactItem so it can be converted later without a
                        // second lookup. EntryID is the key that list rows carry.
                        contacts.Add(new Common.Contact
                        {
                            CompanyName = tempCi.CompanyName,
                            LastName = tempCi.LastName,
                            FirstName = tempCi.FirstName,
                            Email1Address = tempCi.Email1Address,
                            HomeAddressStreet = tempCi.HomeAddressStreet,
                            BusinessPhone = tempCi.BusinessTelephoneNumber,
                            MobilePhone = tempCi.MobileTelephoneNumber,
                            EntryID = tempCi.EntryID,
                            Tag = tempCi
                        }
                        );
                    }
                }
            }

            Log.LogInfo(GeneralCategory, "Exiting CopyContactsForm::GetContacts()");
        }

        /// <summary>
        /// Rebuilds the list view from the given contacts. Column order matches the designer
        /// headers: last name, first name, company, mobile, business phone. New rows start
        /// unchecked, so each rebuild, including each search, clears the user's check marks.
        /// </summary>
        private void FillContacts(List<Common.Contact> theContacts)
        {
            Log.LogInfo(GeneralCategory, "Entering CopyContactsForm::FillContacts()");

            lvContacts.Items.Clear();

            foreach (var contact in theContacts)
            {
                ListViewItem lvi = new ListViewItem(new string[] { 
                contact.LastName, 
                contact.FirstName, 
                contact.CompanyName, 
                contact.MobilePhone, 
                contact.BusinessPhone});

                // The row stores only the EntryID string. BtnConvert_Click uses it to find the
                // matching entry in contacts and, through that entry, the ContactItem.
                lvi.Tag = contact.EntryID;

                lvContacts.Items.Add(lvi);
            }

            Log.LogInfo(GeneralCategory, "Exiting CopyContactsForm::FillContacts()");
        }
        #endregion

        #region Events
        /// <summary>
        /// Lets the user pick a folder, then re-sorts in the same column order as Load, leaving
        /// Last Name as the final key. These calls pass no sort order, so the order comes from
        /// SortableListView.
        /// </summary>
        private void BtnSelectFolder_Click(object sender, EventArgs e)
        {
            SelectNewFolder();

            lvContacts.Sort(2);
            lvContacts.Sort(1);
            lvContacts.Sort(0);
        }
        #endregion
        
        #region Helpers
        /// <summary>
        /// Opens Outlook's folder picker. In Outlook-to-RECM mode the picked folder becomes the
        /// source and is reloaded; otherwise it becomes the target. A null result means the dialog
        /// was cancelled, and nothing changes.
        /// </summary>
        private void SelectNewFolder()
        {
            Log.LogInfo(GeneralCategory, "Entering CopyContactsForm::SelectNewFolder()");

            //Select folder from outlook 
            MAPIFolder folderSelected = this.application.Session.PickFolder();

            //Operation may be canceled by pressing cancel button in the select foolder dialog
            if (folderSelected != null)
            {
                //Check if it is selected RECM folder of other wrong folder
                if (IsSelectionInvalid(folderSelected))
                {
                    // After the error, the picker reopens through recursion. The return stops this
                    // call from going on with the rejected folder once the nested call finishes.
                    MessageBox.Show(this, "Please select folder different from RECM folders", "RECM",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                    SelectNewFolder();
                    return;
                }

                // Re-enabled on every accepted pick, so a lock from an earlier clients-folder pick
                // is lifted. The Checked value is left as it was.
                ckbDeleteContacts.Enabled = true;

                //Prepare depends on type copy
                if (outlookToRecmContacts)
                {
                    // Picking the clients folder itself as the source, matched by EntryID or by
                    // name, forces deletion of the originals and locks the checkbox.
                    // deleteContacts is set directly as well as through the checkbox.
                    if (folderSelected.EntryID == Common.Configuration.AppConfiguration.ClientsFolderEntryID ||
                        folderSelected.Name == "Contacts - Real Estate")
                    {
                        ckbDeleteContacts.Checked = true;
                        ckbDeleteContacts.Enabled = false;
                        deleteContacts = true;
                    }

                    //Populate new folder contacts 
                    currentFolder = folderSelected;
                    GetContacts(currentFolder);
                    FillContacts(contacts);
                }
                else
                {
                    targetFolder = folderSelected;
                    lblFolderName.Text = targetFolder.Name;
                }
            }

            Log.LogInfo(GeneralCategory, "Exiting CopyContactsForm::SelectNewFolder()");
        }

        /// <summary>
        /// Rejects the Listings and Purchases folders, matched by configured EntryID or by display
        /// name, in both directions. When copying out of RECM it also rejects the clients folder,
        /// which is the source in that mode. For example, a folder named "Purchases" is rejected in
        /// either mode even if its EntryID differs from the configured one.
        /// </summary>
        private bool IsSelectionInvalid(MAPIFolder newFolder)
        {
            Log.LogInfo(GeneralCategory, "Entering CopyContactsForm::IsSelectionInvalid()");
            
            bool ret;

            if (outlookToRecmContacts)
            {
                ret
                    = newFolder.EntryID == Common.Configuration.AppConfiguration.ListingsFolderEntryID ||
                      newFolder.Name == "Listings" ||
                      newFolder.EntryID == Common.Configuration.AppConfiguration.PurchasesFolderEntryID ||
                      newFolder.Name == "Purchases";
            }
            else
            {
                ret
                    = newFolder.EntryID == Common.Configuration.AppConfiguration.ListingsFolderEntryID ||
                      newFolder.Name == "Listings" ||
                      newFolder.EntryID == Common.Configuration.AppConfiguration.PurchasesFolderEntryID ||
                      newFolder.Name == "Purchases" ||
                      newFolder.EntryID == Common.Configuration.AppConfiguration.ClientsFolderEntryID ||
                      newFolder.Name == "Contacts - Real Estate";
            }

            Log.LogInfo(GeneralCategory, "Exiting CopyContactsForm::IsSelectionInvalid()");
            
            return ret;
        }
        #endregion

        #region Copy preparing
        /// <summary>
        /// Gathers the ContactItems behind the checked visible rows and starts the background copy.
        /// Rows hidden by the current search are not in lvContacts.Items, so they are never
        /// converted, even if they were checked before filtering.
        /// </summary>
        private void BtnConvert_Click(object sender, EventArgs e)
        {
            Log.LogInfo(GeneralCategory, "Entering CopyContactsForm::BtnConvert_Click()");
            
            List<ContactItem> ciList = new List<ContactItem>();
            //Check which items are selected
            foreach (ListViewItem lvi in lvContacts.Items)
            {
                // Only rows whose Tag is an EntryID string take part; FillContacts always sets
                // one, and the check guards the ToString call below.
                if (lvi.Checked && lvi.Tag != null && lvi.Tag is string)
                {
                    // FirstOrDefault takes the first entry with that EntryID. A row with no
                    // matching entry is skipped rather than failing.
                    Common.Contact contact = contacts.FirstOrDefault(c => c.EntryID == lvi.Tag.ToString());
                    if (contact != null)
                    {
                        var contactItem = contact.Tag as ContactItem;
                        ciList.Add(contactItem);
                    }
                }
            }

            //Check that some items are selected
            if (ciList.Count == 0)
            {
                MessageBox.Show(this, "Please select some contacts", "RECM",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //Show progress bar
            string messageClass;

            // The new item gets the class of the other side. Contacts read as IPM.Contact become
            // IPM.Contact.RECMClients, and the reverse.
            if (outlookToRecmContacts)
            {
                messageClass = "IPM.Contact.RECMClients";
            }
            else
            {
                messageClass = "IPM.Contact";
            }

            // The progress panel docks over the same area as the split container. Bringing it to
            // the front hides the list and buttons while the worker runs.
            pnlProgress.Visible = true;
            pnlProgress.BringToFront();

            // The three inputs travel to DoWork through e.Argument, so the worker does not read
            // the form's fields for them.
            BackgroundState bgState = new BackgroundState{ListCi = ciList, TargetFolder = targetFolder, TargetMessageClass = messageClass};
            
            backgroundWorker.RunWorkerAsync(bgState);

            Log.LogInfo(GeneralCategory, "Exiting CopyContactsForm::BtnConvert_Click()");
        }

        /// <summary>
        /// Carries the BtnConvert_Click inputs across to BackgroundWorker_DoWork.
        /// </summary>
        private class BackgroundState
        {
            public MAPIFolder TargetFolder { get; set; }

            public string TargetMessageClass { get; set; }

            public List<ContactItem> ListCi { get; set; }
        }

        /// <summary>
        /// Matches Convert's signature so Convert can invoke itself on the UI thread.
        /// </summary>
        private delegate void ConvertDelegate(MAPIFolder targetFolder, string targetMessageClass, ContactItem ci); 

        /// <summary>
        /// Runs on the worker thread and walks the list from the last item to the first. It returns
        /// true when it stops because of a cancel request, and false when every item is processed.
        /// </summary>
        private bool BG(List<ContactItem> ciList, MAPIFolder targetFolder, string targetMessageClass)
        {
            Log.LogInfo(GeneralCategory, "Entering CopyContactsForm::BG()");

            //Create new contacts from selected items
            for (int i = ciList.Count - 1; i >= 0; i--)
            {
                ContactItem ci = ciList[i];
                // Progress is computed before the item is converted. With 4 items, i runs 3, 2, 1,
                // 0 and reports 25, 50, 75, 100, so 100% appears just before the last conversion.
                int precentComplete = ((ciList.Count - i) * 100) / ciList.Count;

                backgroundWorker.ReportProgress(precentComplete);

                // Cancellation is checked once per item, after the progress report. An item
                // already handed to Convert finishes; later items are never started.
                if (backgroundWorker.CancellationPending)
                {
                    return true;
                }

                System.Threading.Thread.Sleep(50);
                
                // Blocks until the UI thread has finished this item, because Convert uses Invoke
                // and not BeginInvoke.
                Convert(targetFolder, targetMessageClass, ci);
            }

            Log.LogInfo(GeneralCategory, "Exiting CopyContactsForm::BG()");
            
            return false;
        }

        /// <summary>
        /// Copies one item and, if asked, deletes the original. When called off the UI thread it
        /// re-invokes itself there and waits, so every Outlook object call in the copy runs on the
        /// UI thread. An exception thrown there comes back through Invoke to the worker.
        /// </summary>
        private void Convert(MAPIFolder targetFolder, string targetMessageClass, ContactItem ci)
        {
            Log.LogInfo(GeneralCategory, "Entering CopyContactsForm::Convert()");
            
            if (!this.InvokeRequired)
            {
                //Check copy type and perform corresponding action
                if (outlookToRecmContacts)
                {
                    ConvertToRecm(ci, targetFolder, targetMessageClass);
                }
                else
                {
                    ConvertFromRecm(ci, targetFolder, targetMessageClass);
                }

                //Check if need to delete original contacts
                if (deleteContacts)
                {
                    // Deletion happens only after the copy has been saved and closed in
                    // ConvertToRecm or ConvertFromRecm. An exception during the copy skips it.
                    ci.Delete();
                }

            }
            else
            {
                // On the UI thread InvokeRequired is false, so the nested call takes the branch
                // above. Because of this, the entry and exit log lines appear twice for each item.
                this.Invoke(new ConvertDelegate(Convert), new object[] { targetFolder, targetMessageClass, ci });
            }

            Log.LogInfo(GeneralCategory, "Exiting CopyContactsForm::Convert()");
        }

        /// <summary>
        /// Builds a plain contact in the target folder from a RECM client item, copying the
        /// standard fields one by one. The RECM "Client Anniversary" and "Client Birthday"
        /// properties are mapped onto the standard Anniversary and Birthday fields.
        /// </summary>
        private void ConvertFromRecm(ContactItem ci, MAPIFolder targetFolder, string targetMessageClass)
        {
            Log.LogInfo(GeneralCategory, "Entering CopyContactsForm::ConvertFromRecm()");
            
            ContactItem ciNew = (ContactItem)targetFolder.Items.Add(targetMessageClass);

            ciNew.Account = ci.Account;
            // An empty "Client Anniversary" leaves the new contact's date unset.
            ciNew.Anniversary = (DateTime)(ci.ItemProperties["Client Anniversary"].Value ?? ciNew.Anniversary);
            ciNew.AssistantName = ci.AssistantName;
            ciNew.AssistantTelephoneNumber = ci.AssistantTelephoneNumber;
            ciNew.BillingInformation = ci.BillingInformation;
            // Same fallback as Anniversary: a null "Client Birthday" keeps the new item's own
            // Birthday value.
            ciNew.Birthday = (DateTime)(ci.ItemProperties["Client Birthday"].Value ?? ciNew.Birthday);
            ciNew.Body = ci.Body;
            ciNew.Business2TelephoneNumber = ci.Business2TelephoneNumber;
            ciNew.BusinessAddress = ci.BusinessAddress;
            ciNew.BusinessFaxNumber = ci.BusinessFaxNumber;
            ciNew.BusinessHomePage = ci.BusinessHomePage;
            ciNew.BusinessTelephoneNumber = ci.BusinessTelephoneNumber;
            ciNew.CallbackTelephoneNumber = ci.CallbackTelephoneNumber;
            ciNew.CarTelephoneNumber = ci.CarTelephoneNumber;
            ciNew.Categories = ci.Categories;
            ciNew.Companies = ci.Companies;
            ciNew.CompanyName = ci.CompanyName;
            ciNew.ComputerNetworkName = ci.ComputerNetworkName;
            ciNew.Department = ci.Department;
            ciNew.Email1Address = ci.Email1Address;
            ciNew.Email1AddressType = ci.Email1AddressType;
            ciNew.Email1DisplayName = ci.Email1DisplayName;
            ciNew.Email2Address = ci.Email2Address;
            ciNew.Email2AddressType = ci.Email2AddressType;
            ciNew.Email2DisplayName = ci.Email2DisplayName;
            ciNew.Email3Address = ci.Email3Address;
            ciNew.Email3AddressType = ci.Email3AddressType;
            ciNew.Email3DisplayName = ci.Email3DisplayName;
            ciNew.FileAs = ci.FileAs;
            ciNew.FirstName = ci.FirstName;
            ciNew.FTPSite = ci.FTPSite;
            ciNew.Gender = ci.Gender;
            ciNew.GovernmentIDNumber = ci.GovernmentIDNumber;
            ciNew.Hobby = ci.Hobby;
            ciNew.Home2TelephoneNumber = ci.Home2TelephoneNumber;
            ciNew.HomeAddress = ci.HomeAddress;
            ciNew.HomeFaxNumber = ci.HomeFaxNumber;
            ciNew.HomeTelephoneNumber = ci.HomeTelephoneNumber;
            ciNew.IMAddress = ci.IMAddress;
            ciNew.Importance = ci.Importance;
            ciNew.Initials = ci.Initials;
            ciNew.InternetFreeBusyAddress = ci.InternetFreeBusyAddress;
            ciNew.ISDNNumber = ci.ISDNNumber;
            ciNew.JobTitle = ci.JobTitle;
            ciNew.Language = ci.Language;
            ciNew.LastName = ci.LastName;
            ciNew.ManagerName = ci.ManagerName;
            ciNew.MiddleName = ci.MiddleName;
            ciNew.Mileage = ci.Mileage;
            ciNew.MobileTelephoneNumber = ci.MobileTelephoneNumber;
            ciNew.NetMeetingAlias = ci.NetMeetingAlias;
            ciNew.NetMeetingServer = ci.NetMeetingServer;
            ciNew.NickName = ci.NickName;
            ciNew.OfficeLocation = ci.OfficeLocation;
            ciNew.OrganizationalIDNumber = ci.OrganizationalIDNumber;
            ciNew.OtherAddress = ci.OtherAddress;
            ciNew.OtherFaxNumber = ci.OtherFaxNumber;
            ciNew.OtherTelephoneNumber = ci.OtherTelephoneNumber;
            ciNew.PagerNumber = ci.PagerNumber;
            ciNew.PersonalHomePage = ci.PersonalHomePage;
            ciNew.PrimaryTelephoneNumber = ci.PrimaryTelephoneNumber;
            ciNew.Profession = ci.Profession;
            ciNew.RadioTelephoneNumber = ci.RadioTelephoneNumber;
            ciNew.SelectedMailingAddress = ci.SelectedMailingAddress;
            ciNew.Sensitivity = ci.Sensitivity;
            ciNew.Spouse = ci.Spouse;
            ciNew.Subject = ci.Subject;
            ciNew.Suffix = ci.Suffix;
            ciNew.TelexNumber = ci.TelexNumber;
            ciNew.Title = ci.Title;
            ciNew.TTYTDDTelephoneNumber = ci.TTYTDDTelephoneNumber;
            ciNew.WebPage = ci.WebPage;
            ciNew.YomiCompanyName = ci.YomiCompanyName;
            ciNew.YomiFirstName = ci.YomiFirstName;
            ciNew.YomiLastName = ci.YomiLastName;
            // The item must be saved before it is closed, or the copied fields would not be stored
            // in the target folder.
            ciNew.Save();

            CommonMethods.CloseItem(ciNew, true);

            Log.LogInfo(GeneralCategory, "Exiting CopyContactsForm::ConvertFromRecm()");
        }

        /// <summary>
        /// Mirror of ConvertFromRecm for the other direction. It creates an IPM.Contact.RECMClients
        /// item and writes the standard Anniversary and Birthday values into the RECM "Client
        /// Anniversary" and "Client Birthday" properties, while the other fields copy directly.
        /// </summary>
        private void ConvertToRecm(ContactItem ci, MAPIFolder targetFolder, string targetMessageClass)
        {
            Log.LogInfo(GeneralCategory, "Entering CopyContactsForm::ConvertToRecm()");
            
            ContactItem ciNew = (ContactItem)targetFolder.Items.Add(targetMessageClass);

            ciNew.Account = ci.Account;
            // Unlike the reverse direction, there is no null fallback here; the source's
            // Anniversary value is always written as it is.
            ciNew.ItemProperties["Client Anniversary"].Value = ci.Anniversary;
            ciNew.AssistantName = ci.AssistantName;
            ciNew.AssistantTelephoneNumber = ci.AssistantTelephoneNumber;
            ciNew.BillingInformation = ci.BillingInformation;
            ciNew.ItemProperties["Client Birthday"].Value = ci.Birthday;
            ciNew.Body = ci.Body;
            ciNew.Business2TelephoneNumber = ci.Business2TelephoneNumber;
            ciNew.BusinessAddress = ci.BusinessAddress;
            ciNew.BusinessFaxNumber = ci.BusinessFaxNumber;
            ciNew.BusinessHomePage = ci.BusinessHomePage;
            ciNew.BusinessTelephoneNumber = ci.BusinessTelephoneNumber;
            ciNew.CallbackTelephoneNumber = ci.CallbackTelephoneNumber;
            ciNew.CarTelephoneNumber = ci.CarTelephoneNumber;
            ciNew.Categories = ci.Categories;
            ciNew.Companies = ci.Companies;
            ciNew.CompanyName = ci.CompanyName;
            ciNew.ComputerNetworkName = ci.ComputerNetworkName;
            ciNew.Department = ci.Department;
            ciNew.Email1Address = ci.Email1Address;
            ciNew.Email1AddressType = ci.Email1AddressType;
            ciNew.Email1DisplayName = ci.Email1DisplayName;
            ciNew.Email2Address = ci.Email2Address;
            ciNew.Email2AddressType = ci.Email2AddressType;
            ciNew.Email2DisplayName = ci.Email2DisplayName;
            ciNew.Email3Address = ci.Email3Address;
            ciNew.Email3AddressType = ci.Email3AddressType;
            ciNew.Email3DisplayName = ci.Email3DisplayName;
            ciNew.FileAs = ci.FileAs;
            ciNew.FirstName = ci.FirstName;
            ciNew.FTPSite = ci.FTPSite;
            ciNew.Gender = ci.Gender;
            ciNew.GovernmentIDNumber = ci.GovernmentIDNumber;
            ciNew.Hobby = ci.Hobby;
            ciNew.Home2TelephoneNumber = ci.Home2TelephoneNumber;
            ciNew.HomeAddress = ci.HomeAddress;
            ciNew.HomeFaxNumber = ci.HomeFaxNumber;
            ciNew.HomeTelephoneNumber = ci.HomeTelephoneNumber;
            ciNew.IMAddress = ci.IMAddress;
            ciNew.Importance = ci.Importance;
            ciNew.Initials = ci.Initials;
            ciNew.InternetFreeBusyAddress = ci.InternetFreeBusyAddress;
            ciNew.ISDNNumber = ci.ISDNNumber;
            ciNew.JobTitle = ci.JobTitle;
            ciNew.Language = ci.Language;
            ciNew.LastName = ci.LastName;
            ciNew.ManagerName = ci.ManagerName;
            ciNew.MiddleName = ci.MiddleName;
            ciNew.Mileage = ci.Mileage;
            ciNew.MobileTelephoneNumber = ci.MobileTelephoneNumber;
            ciNew.NetMeetingAlias = ci.NetMeetingAlias;
            ciNew.NetMeetingServer = ci.NetMeetingServer;
            ciNew.NickName = ci.NickName;
            ciNew.OfficeLocation = ci.OfficeLocation;
            ciNew.OrganizationalIDNumber = ci.OrganizationalIDNumber;
            ciNew.OtherAddress = ci.OtherAddress;
            ciNew.OtherFaxNumber = ci.OtherFaxNumber;
            ciNew.OtherTelephoneNumber = ci.OtherTelephoneNumber;
            ciNew.PagerNumber = ci.PagerNumber;
            ciNew.PersonalHomePage = ci.PersonalHomePage;
            ciNew.PrimaryTelephoneNumber = ci.PrimaryTelephoneNumber;
            ciNew.Profession = ci.Profession;
            ciNew.RadioTelephoneNumber = ci.RadioTelephoneNumber;
            ciNew.SelectedMailingAddress = ci.SelectedMailingAddress;
            ciNew.Sensitivity = ci.Sensitivity;
            ciNew.Spouse = ci.Spouse;
            ciNew.Subject = ci.Subject;
            ciNew.Suffix = ci.Suffix;
            ciNew.TelexNumber = ci.TelexNumber;
            ciNew.Title = ci.Title;
            ciNew.TTYTDDTelephoneNumber = ci.TTYTDDTelephoneNumber;
            ciNew.WebPage = ci.WebPage;
            ciNew.YomiCompanyName = ci.YomiCompanyName;
            ciNew.YomiFirstName = ci.YomiFirstName;
            ciNew.YomiLastName = ci.YomiLastName;
            ciNew.Save();

            CommonMethods.CloseItem(ciNew, true);

            Log.LogInfo(GeneralCategory, "Exiting CopyContactsForm::ConvertToRecm()");
        }
        #endregion

        #region Background worker events
        /// <summary>
        /// Worker-thread entry point. Storing BG's result in e.Cancel is what makes
        /// RunWorkerCompleted see Cancelled. An exception escaping BG arrives there as e.Error
        /// instead.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Log.LogInfo(GeneralCategory, "Entering CopyContactsForm::BackgroundWorker_DoWork()");
            
            BackgroundState bgState = e.Argument as BackgroundState;

            e.Cancel = BG(bgState.ListCi, bgState.TargetFolder, bgState.TargetMessageClass);

            Log.LogInfo(GeneralCategory, "Exiting CopyContactsForm::BackgroundWorker_DoWork()");
        }

        /// <summary>
        /// Raised on the UI thread. Percentages run from 1 to 100, which fits the progress bar's
        /// default range of 0 to 100 left by the designer.
        /// </summary>
        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Log.LogInfo(GeneralCategory, "Entering CopyContactsForm::BackgroundWorker_ProgressChanged()");
            
            lblPercent.Text = string.Format("{0}%", e.ProgressPercentage);
            progressBar.Value = e.ProgressPercentage;

            Log.LogInfo(GeneralCategory, "Exiting CopyContactsForm::BackgroundWorker_ProgressChanged()");
        }

        /// <summary>
        /// Hides the progress panel and then shows a success, cancel or error message. The form
        /// closes in all three outcomes, so a new run needs a new form.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Log.LogInfo(GeneralCategory, "Entering CopyContactsForm::BackgroundWorker_RunWorkerCompleted()");
            
            //Finaly hide progress panel
            pnlProgress.Visible = false;

            // Success needs both no error and no cancel; the Cancelled branch is only reached when
            // Error is null.
            if (e.Error == null && !e.Cancelled)
            {
                MessageBox.Show(this, "Selected contacts successfuly converted", "RECM",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
            else if (e.Cancelled)
            {
                MessageBox.Show(this, "Operation canceled", "RECM",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
            }
            else
            {
                MessageBox.Show(this, "There has been an error during convertion", "RECM",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The failure reason goes only to the log; the message box gives a generic text.
                Log.LogError(GeneralCategory, "Contact copying: {0} type: {1}", e.Error.Message, e.Error.GetType().ToString());
                Close();
            }
            
            Log.LogInfo(GeneralCategory, "Exiting CopyContactsForm::BackgroundWorker_RunWorkerCompleted()");
        }

        #endregion

        #region Buttons

        /// <summary>
        /// Only requests cancellation; the worker stops at its next per-item check. The button is
        /// disabled so the request cannot be repeated while the current item finishes.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Log.LogInfo(GeneralCategory, "Entering CopyContactsForm::BtnCancel_Click()");
            
            backgroundWorker.CancelAsync();
            btnCancel.Enabled = false;

            Log.LogInfo(GeneralCategory, "Exiting CopyContactsForm::BtnCancel_Click()");
            
        }

        /// <summary>
        /// Acts as a button: it checks every visible row and keeps its own box checked after the
        /// click.
        /// </summary>
        private void CkbAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lvContacts.Items)
            {
                lvi.Checked = true;
            }

            ckbAll.Checked = true;
        }

        /// <summary>
        /// Acts as a button: it unchecks every visible row and keeps its own box unchecked, so it
        /// never stays ticked.
        /// </summary>
        private void CkbNone_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lvContacts.Items)
            {
                lvi.Checked = false;
            }

            ckbNone.Checked = false;
        }

        #endregion

        #region Other controls

        /// <summary>
        /// Keeps deleteContacts in step with the checkbox; the worker reads the field, not the
        /// control, when deciding on deletion.
        /// </summary>
        private void CkbDeleteContacts_CheckedChanged(object sender, EventArgs e)
        {
            deleteContacts = ckbDeleteContacts.Checked;
        }

        #endregion

        /// <summary>
        /// Overwritten by the constructor, so the initial value only matters before construction
        /// completes.
        /// </summary>
        private bool outlookToRecmContacts = true;

        /// <summary>
        /// Read by Convert for each item. SelectNewFolder can force it to true when the clients
        /// folder is picked as the source.
        /// </summary>
        private bool deleteContacts = false;

        private void UcSearch_SearchTextTyped(object sender, Common.SearchTextChangedEventArgs e)
        {
            Search(e.NewText);
        }

        /// <summary>
        /// Always filters the full contacts list, not the rows currently shown, so changing the
        /// search text can restore entries hidden by an earlier search.
        /// </summary>
        private void Search(string searchText)
        {
            List<Common.Contact> filteredContacts = Common.Contact.FilterFirstNameLastNameCompany(searchText, contacts);

            FillContacts(filteredContacts);
        }
        
    }
}
