/*
 * Runs the listing form: handlers on four form pages (property information, agreements, offer,
 * contacts) read and write named custom properties on the current ContactItem and the Tag values
 * of form controls, and controls are always found by their names. Template buttons load the
 * Listings data dictionary and pass it, with the item, to WordTemplates; the result is saved to a
 * path the user chooses. Chosen template paths and attachments are kept as XML under the common
 * application data RECM folder. Commission and fee handlers run when a price or rate box loses
 * focus, and reminder buttons create or reuse a calendar appointment whose EntryID is written back
 * onto the item. Contact lookups keep the contact's EntryID and its folder's EntryID in control
 * Tags, and the form uses those Tags to find saved contacts again when it is initialised.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Vbe.Interop.Forms;
using Microsoft.VisualBasic.Compatibility.VB6;
using REClientManager.Common;
using stdole;
using Application = Microsoft.Office.Interop.Outlook.Application;
using Attachment = REClientManager.Common.Attachment;
using CheckBox = Microsoft.Vbe.Interop.Forms.CheckBox;
using ComboBox = Microsoft.Vbe.Interop.Forms.ComboBox;
using Control = Microsoft.Vbe.Interop.Forms.Control;
using Exception = System.Exception;
using Image = Microsoft.Vbe.Interop.Forms.Image;
using ListBox = Microsoft.Vbe.Interop.Forms.ListBox;
using MouseButtons = System.Windows.Forms.MouseButtons;
using OlDefaultFolders = Microsoft.Office.Interop.Outlook.OlDefaultFolders;
using OlItemType = Microsoft.Office.Interop.Outlook.OlItemType;
using OlRecurrenceType = Microsoft.Office.Interop.Outlook.OlRecurrenceType;
using TextBox = Microsoft.Vbe.Interop.Forms.TextBox;

namespace REClientManager.FormHandlers
{
    internal partial class ListingsFormHandler : BaseFormHandler
    {
        /// <summary>
        /// Full path picked in BtnBrowseListingReports_Click. When it is non-empty,
        /// GenerateTemplate uses it in place of the combo text, and after a successful save
        /// GenerateTemplate writes reportsFiles to disk.
        /// </summary>
        private string pathListingTemplate;
        /// <summary>
        /// Full path picked in BtnBrowseMarketingDoc_Click. When it is non-empty, it is used as the
        /// template, and after a successful save the marketing list is written to disk.
        /// </summary>
        private string pathMarketingTemplate;
        /// <summary>
        /// Loaded from ListingsMarketingsCbo by DeserializeCombosValues and saved there by
        /// SerializeMarketingCombosValues. The browse handler creates an empty list if it is still
        /// null.
        /// </summary>
        private List<string> marketingFiles;
        /// <summary>
        /// Loaded from ListingsReportsCbo by DeserializeCombosValues and saved there by
        /// SerializeListingCombosValues. The browse handler creates an empty list if it is still
        /// null.
        /// </summary>
        private List<string> reportsFiles;
        /// <summary>
        /// Kept index-for-index with the rows of listboxAttachments. BtnAttach_Click appends to
        /// both, BtnRemoveAttachment_Click removes the same index from both, and
        /// FillListBoxAttachments adds rows in list order. DeserializeAttachments must run first,
        /// because those handlers call Add, RemoveAt and Count on this list.
        /// </summary>
        private List<Attachment> attachments;
        /// <summary>
        /// Replaced on each GenerateTemplate call by an instance built from the data dictionary and
        /// the current item. The document it opens is closed before that call returns whenever Open
        /// succeeded.
        /// </summary>
        private WordTemplates template;

        /// <summary>
        /// Written into every deadline date by BtnClearOffer_Click. AddTourAppointment,
        /// BtnReminderExpirationDate_Click and AddAppointmentOffer compare dates with an equal
        /// value and refuse to make a reminder on a match, so these values must stay the same.
        /// </summary>
        private readonly DateTime clearDate = new DateTime(4501, 1, 1);

        private CommandButton btnBrowseMarketingDoc;
        private CommandButton btnGenerateMarketingDoc;

        private CommandButton btnBrowseListingReports;
        private CommandButton btnGenerateListingReports;

        private CommandButton btnAttach;
        private CommandButton btnRemoveAttachment;

        private ListBox listboxAttachments;

        /// <summary>
        /// Each combo is held as three members: a Control view of the form control, which supplies
        /// Name; a ComboBox view of the same control, which supplies Text; and a Last string. The
        /// Last string is passed by ref to ComboHelper or to the generator so that the previous
        /// value survives between Change events.
        /// </summary>
        private Control cmbSelectMarketingTemplateControl;
        private ComboBox cmbSelectMarketingTemplate;
        private string cmbSelectMarketingTemplateLast;

        private Control cmbSelectReportsTemplateControl;
        private ComboBox cmbSelectReportsTemplate;
        private string cmbSelectReportsTemplateLast;

        /// <summary>
        /// The four form pages. Controls are found by name through their Controls collection, so
        /// renaming a control on a page breaks every lookup here that uses the old name.
        /// </summary>
        private UserForm ufPropertyInformation;
        private UserForm ufAgreerments;
        private UserForm ufOffer;
        private UserForm ufContacts;

        /// <summary>
        /// chkUseStreetAddress locks txtTransactionName and fills it from the first line of the
        /// home street. ckbListingUseHomeAddress copies the linked client's home address into the
        /// listing and locks the Address box.
        /// </summary>
        private CheckBox chkUseStreetAddress;
        private CheckBox ckbListingUseHomeAddress;

        /// <summary>
        /// Event source for the current item. CiEvents_Write is its save handler and can cancel the
        /// save.
        /// </summary>
        private ItemEvents_10_Event ciEvents;
        private CommandButton btnSelectClient;

        private CommandButton btnBrowsePropertyWebsite;
        private CommandButton btnBrowseVirtualTour;
        private CommandButton btnBrowseVideoTour;
        private CommandButton btnReminderExpirationDate;

        private CommandButton btnBrowseListingPhoto1;
        private CommandButton btnDeleteImage1;
        private CommandButton btnBrowseListingPhoto2;
        private CommandButton btnDeleteImage2;
        private CommandButton btnBrowseListingPhoto3;
        private CommandButton btnDeleteImage3;
        private CommandButton btnBrowseListingPhoto4;
        private CommandButton btnDeleteImage4;
        private CommandButton btnBrowseListingPhoto5;
        private CommandButton btnDeleteImage5;
        private CommandButton btnBrowseListingPhoto6;
        private CommandButton btnDeleteImage6;
        private CommandButton btnBrowseListingPhoto7;
        private CommandButton btnDeleteImage7;
        private CommandButton btnBrowseListingPhoto8;
        private CommandButton btnDeleteImage8;
        private CommandButton btnBrowseListingPhoto9;
        private CommandButton btnDeleteImage9;
        private CommandButton btnBrowseListingPhoto10;
        private CommandButton btnDeleteImage10;

        private Control txtListDate;
        private CommandButton btnListDate;
        private CommandButton btnListingSaleDate;
        private CommandButton btnListingExpirationDate;

        private Control cboAreaControl;
        private ComboBox cboArea;
        private string cboAreaLast;

        private Control cboSubdivisionControl;
        private ComboBox cboSubdivision;
        private string cboSubdivisionLast;

        private Control cboListingTypeControl;
        private ComboBox cboListingType;
        private string cboListingTypeLast;

        private Control cboListingStyleControl;
        private ComboBox cboListingStyle;
        private string cboListingStyleLast;

        private Control cboSquareFeetSourceControl;
        private ComboBox cboSquareFeetSource;
        private string cboSquareFeetSourceLast;

        private Control txtListPriceControl;
        private TextBox txtListPrice;
        private Control txtSalePriceControl;
        private TextBox txtSalePrice;

        private Control txtScheduleOfficeTour;
        private CommandButton btnScheduleOfficeTour;
        private CommandButton btnScheduleRealtorTour;
        private CommandButton btnTakePropertyPhotos;

        private CommandButton btnRemindScheduleOfficeTour;
        private CommandButton btnRemindScheduleRealtorTour;
        private CommandButton btnRemindTakePropertyPhotos;

        private Control txtCommissionSAPercentControl;
        private TextBox txtCommissionSAPercent;
        private Control txtCommissionSADollarControl;
        private TextBox txtCommissionSADollar;
        private Control txtCommissionBAPercentControl;
        private TextBox txtCommissionBAPercent;
        private Control txtCommissionBADollarControl;
        private TextBox txtCommissionBADollar;

        private Control txtFeeReferalPercentControl;
        private TextBox txtFeeReferalPercent;
        private Control txtFeeReferralDollarControl;
        private TextBox txtFeeReferralDollar;
        private Control txtFeeOfficePercentControl;
        private TextBox txtFeeOfficePercent;
        private Control txtFeeOfficeDollarControl;
        private TextBox txtFeeOfficeDollar;
        private Control txtFeeFranchisePercentControl;
        private TextBox txtFeeFranchisePercent;
        private Control txtFeeFranchiseDollarControl;
        private TextBox txtFeeFranchiseDollar;

        private Control txtPurchasePriceCurrentControl;
        private TextBox txtPurchasePriceCurrent;

        private CommandButton btnContactLookupBuyerAgent;
        private CommandButton btnContactLookupAttorney;
        private CommandButton btnContactLookupAppraiser;
        private CommandButton btnContactLookupHOA;
        private CommandButton btnContactLookupRental;
        private CommandButton btnContactLookupPestInspector;
        private CommandButton btnContactLookupPropertyInspector;
        private CommandButton btnContactLookupPropMgt;
        private CommandButton btnContactLookupRefferal;
        private CommandButton btnContactLookupTitle;
        private CommandButton btnContactLookupContact1;
        private CommandButton btnContactLookupContact2;
        private CommandButton btnContactLookupContact3;
        private CommandButton btnContactLookupContact4;
        private CommandButton btnContactLookupContact5;
        private CommandButton btnContactLookupContact6;
        private CommandButton btnContactLookupTenant;

        private CommandButton btnContactOpenBuyerAgent;
        private CommandButton btnContactOpenAttorney;
        private CommandButton btnContactOpenAppraiser;
        private CommandButton btnContactOpenHOA;
        private CommandButton btnContactOpenRental;
        private CommandButton btnContactOpenPest;
        private CommandButton btnContactOpenPropInspector;
        private CommandButton btnContactOpenPropMgt;
        private CommandButton btnContactOpenRefferral;
        private CommandButton btnContactOpenTitle;
        private CommandButton btnContactOpenContact1;
        private CommandButton btnContactOpenContact2;
        private CommandButton btnContactOpenContact3;
        private CommandButton btnContactOpenContact4;
        private CommandButton btnContactOpenContact5;
        private CommandButton btnContactOpenContact6;
        private CommandButton btnContactOpenTenant;

        private CommandButton btnContactApptBuyerAgent;
        private CommandButton btnContactApptAttorney;
        private CommandButton btnContactApptAppraiser;
        private CommandButton btnContactApptHOA;
        private CommandButton btnContactApptRental;
        private CommandButton btnContactApptPest;
        private CommandButton btnContactApptPropInspector;
        private CommandButton btnContactApptPropMgt;
        private CommandButton btnContactApptRefferral;
        private CommandButton btnContactApptTitle;
        private CommandButton btnContactApptContact1;
        private CommandButton btnContactApptContact2;
        private CommandButton btnContactApptContact3;
        private CommandButton btnContactApptContact4;
        private CommandButton btnContactApptContact5;
        private CommandButton btnContactApptContact6;
        private CommandButton btnContactApptTenant;

        private CommandButton btnContactClearBuyerAgent;
        private CommandButton btnContactClearAttorney;
        private CommandButton btnContactClearAppraiser;
        private CommandButton btnContactClearHOA;
        private CommandButton btnContactClearRental;
        private CommandButton btnContactClearPestInspector;
        private CommandButton btnContactClearPropertyInspector;
        private CommandButton btnContactClearPropMgt;
        private CommandButton btnContactClearRefferal;
        private CommandButton btnContactClearTitle;
        private CommandButton btnContactClearContact1;
        private CommandButton btnContactClearContact2;
        private CommandButton btnContactClearContact3;
        private CommandButton btnContactClearContact4;
        private CommandButton btnContactClearContact5;
        private CommandButton btnContactClearContact6;
        private CommandButton btnContactClearTenant;

        /// <summary>
        /// Set by InitPicture according to its index argument (1 to 10) and read by
        /// DisposePictures. A field stays null until InitPicture has run for its number.
        /// </summary>
        private Image image1;
        private Image image2;
        private Image image3;
        private Image image4;
        private Image image5;
        private Image image6;
        private Image image7;
        private Image image8;
        private Image image9;
        private Image image10;

        private Control dateDeadlineSellerResponse;
        private CommandButton btnDeadlineSellerResponse;
        private CommandButton btnDeadlineEarnestMoney;
        private CommandButton btnDeadlineAttorneyReview;
        private CommandButton btnDeadlineDisclosuresToBuyer;
        private CommandButton btnDeadlineInspections;
        private CommandButton btnDeadlineAppraisal;
        private CommandButton btnDeadlineLoanDenial;
        private CommandButton btnDeadlineClosing;
        private CommandButton btnDeadlineOther1;
        private CommandButton btnDeadlineOther2;
        private CommandButton btnDeadlineOther3;
        private CommandButton btnDeadlineOther4;

        private CommandButton btnRemindDeadlineSellerResponse;
        private CommandButton btnRemindDeadlineEarnestMoney;
        private CommandButton btnRemindDeadlineAttorneyReview;
        private CommandButton btnRemindDeadlineSellerDisclosures;
        private CommandButton btnRemindDeadlineInspections;
        private CommandButton btnRemindDeadlineAppraisal;
        private CommandButton btnRemindDeadlineLoanDenial;
        private CommandButton btnRemindDeadlineClosing;
        private CommandButton btnRemindDeadlineOther1;
        private CommandButton btnRemindDeadlineOther2;
        private CommandButton btnRemindDeadlineOther3;
        private CommandButton btnRemindDeadlineOther4;
        private CommandButton btnClearOffer;
        /// <summary>
        /// The pattern is anchored at both ends. The trimmed text must begin with http or https and
        /// ://, then a host of letters, digits, hyphens and dots ending in a dot and two or three
        /// letters, then an optional colon-and-port part, an optional slash, and only characters
        /// from the final class. Text without a scheme, or containing a character outside that
        /// class such as a square bracket, fails, and StartBrowser then shows its message.
        /// </summary>
        private Regex httpRegex =
      new Regex(
        @"^(http|https)\://[a-zA-Z0-9\-\.]+\.[a-zA-Z]{2,3}(:[a-zA-Z0-9]*)?/?([a-zA-Z0-9\-\._\?\,\'/\\\+&amp;%\$#\=~ ])*$");

        #region Attach, Export and Combo Box events

        /// <summary>
        /// Opens a file dialog in Documents\RECM Templates\Listing Templates, creating that folder
        /// first if needed. On OK it stores the chosen path in pathMarketingTemplate and shows it
        /// as the marketing combo's text. Cancel changes nothing. The listing reports browser uses
        /// the same folder.
        /// </summary>
        private void BtnBrowseMarketingDoc_Click()
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::BtnBrowseMarketingDoc_Click()");
            OpenFileDialog openFileDialog = new OpenFileDialog();
            string filter = "Template files (*.dot;)|*.dot; |Document files (*.doc;)|*.doc;|All files (*.*)|*.*";
            // With isDocXSupported set, the filter also offers dotx and docx patterns; otherwise
            // it offers only the older extensions and All files.
            if (this.isDocXSupported)
            {
                filter = "Template files (*.dot; *.dotx)|*.dot; *dotx|Document files (*.doc; *docx)|*.doc; *.docx;|All files (*.*)|*.*";
            }
            openFileDialog.Filter = filter;
            openFileDialog.Title = "Select a Report template";
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            path = Path.Combine(path, "RECM Templates");
            path = Path.Combine(path, "Listing Templates");
            openFileDialog.InitialDirectory = path;
            // The folder is created after InitialDirectory is assigned but before ShowDialog, so
            // the dialog opens in it even on first use.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            DialogResult result = openFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Creates the list if DeserializeCombosValues has not set it, so that there is a
                // list to serialize later.
                if (marketingFiles == null)
                {
                    marketingFiles = new List<string>();
                }
                FileInfo fi = new FileInfo(openFileDialog.FileName);
                // The combo only shows this path. The path is added to any list only through
                // AddToBrowseMarketingCbo when the generate button is pressed.
                pathMarketingTemplate = openFileDialog.FileName;
                cmbSelectMarketingTemplate.Text = pathMarketingTemplate;
            }
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::BtnBrowseMarketingDoc_Click()");
        }

        /// <summary>
        /// Generates a marketing document. When a template was browsed in this session,
        /// AddToBrowseMarketingCbo runs first. Then the Listings data dictionary is loaded from
        /// CommonApplicationData\RECM\DataDictionary and passed to GenerateTemplate together with
        /// the marketing combo. When pathMarketingTemplate is empty, GenerateTemplate takes the
        /// combo's text as the template path, so an entry picked from the combo's list is used.
        /// </summary>
        private void BtnGenerateMarketingDoc_Click()
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::BtnGenerateMarketingDoc_Click()");
            if (!string.IsNullOrEmpty(pathMarketingTemplate))
            {
                AddToBrowseMarketingCbo();
            }

            string folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RECM");
            folderPath = Path.Combine(folderPath, "DataDictionary");
            string dictionaryPath = Path.Combine(folderPath, "Listings");
            // No try surrounds this load, so any exception thrown while reading the dictionary
            // leaves the handler before GenerateTemplate runs.
            var listDic = ObjectXMLSerializer<List<DictionaryRecord>>.Load(dictionaryPath, SerializedFormat.Document);
            // folderPath is the DataDictionary folder. The serialize methods take its parent,
            // RECM, to reach RECM\Listings.
            GenerateTemplate(folderPath, listDic, cmbSelectMarketingTemplate, pathMarketingTemplate);
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::BtnGenerateMarketingDoc_Click()");
        }

        /// <summary>
        /// Same flow as BtnBrowseMarketingDoc_Click, except that it fills pathListingTemplate and
        /// the reports combo.
        /// </summary>
        private void BtnBrowseListingReports_Click()
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::BtnBrowseListingReports_Click()");
            OpenFileDialog openFileDialog = new OpenFileDialog();
            string filter = "Template files (*.dot;)|*.dot; |Document files (*.doc;)|*.doc;|All files (*.*)|*.*";
            if (this.isDocXSupported)
            {
                filter = "Template files (*.dot; *.dotx)|*.dot; *dotx|Document files (*.doc; *docx)|*.doc; *.docx;|All files (*.*)|*.*";
            }
            openFileDialog.Filter = filter;
            openFileDialog.Title = "Select a Listing template";
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            path = Path.Combine(path, "RECM Templates");
            path = Path.Combine(path, "Listing Templates");
            openFileDialog.InitialDirectory = path;
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            DialogResult result = openFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                if (reportsFiles == null)
                {
                    reportsFiles = new List<string>();
                }
                FileInfo fi = new FileInfo(openFileDialog.FileName);
                pathListingTemplate = openFileDialog.FileName;
                cmbSelectReportsTemplate.Text = pathListingTemplate;
            }
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::BtnBrowseListingReports_Click()");
        }

        /// <summary>
        /// Same flow as BtnGenerateMarketingDoc_Click, with AddToBrowseListingCbo,
        /// pathListingTemplate and the reports combo, so GenerateTemplate saves reportsFiles
        /// instead of marketingFiles.
        /// </summary>
        private void BtnGenerateListingReports_Click()
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::BtnGenerateListingReports_Click()");
            if (!string.IsNullOrEmpty(pathListingTemplate))
            {
                AddToBrowseListingCbo();
            }

            string folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RECM");
            folderPath = Path.Combine(folderPath, "DataDictionary");
            string dictionaryPath = Path.Combine(folderPath, "Listings");
            var listDic = ObjectXMLSerializer<List<DictionaryRecord>>.Load(dictionaryPath, SerializedFormat.Document);
            GenerateTemplate(folderPath, listDic, cmbSelectReportsTemplate, pathListingTemplate);
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::BtnGenerateListingReports_Click()");
        }

        /// <summary>
        /// Adds one document to the attachment list. The dialog starts in Documents\RECM
        /// Documents\Listings, which is created if absent. On OK the file name and full path become
        /// an Attachment, the name is added as the last listbox row, and the whole list is saved.
        /// Picking the same file twice adds two rows and two entries.
        /// </summary>
        private void BtnAttach_Click()
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::BtnAttach_Click()");
            OpenFileDialog openFileDialog = new OpenFileDialog();
            string filter = "document files (*.doc;)|*.doc;|All files (*.*)|*.*";
            if (this.isDocXSupported)
            {
                filter = "Document files (*.doc; *docx)|*.doc; *.docx;|All files (*.*)|*.*";
            }
            openFileDialog.Filter = filter;
            openFileDialog.Title = "Select a document";
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            path = Path.Combine(path, "RECM Documents");
            path = Path.Combine(path, "Listings");
            openFileDialog.InitialDirectory = path;
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            DialogResult result = openFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The values are kept in object variables because AddItem takes both arguments by
                // ref.
                object objPath = openFileDialog.FileName;
                object objFileName = openFileDialog.SafeFileName;
                Attachment attachment = new Attachment();
                attachment.FileName = objFileName.ToString();
                attachment.FilePath = objPath.ToString();
                attachments.Add(attachment);
                // Using ListCount as the index appends the row at the end, which keeps row i
                // matched to attachments[i].
                object index = listboxAttachments.ListCount;
                listboxAttachments.AddItem(ref objFileName, ref index);
                SerializeAttachments();
            }
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::BtnAttach_Click()");
        }

        /// <summary>
        /// Removes the selected row and the attachment at the same index, then saves the list.
        /// ListIndex is -1 when nothing is selected; in that case nothing is removed, but the
        /// unchanged list is still written.
        /// </summary>
        private void BtnRemoveAttachment_Click()
        {
            object indx = listboxAttachments.ListIndex;
            if ((int)indx >= 0)
            {
                listboxAttachments.RemoveItem(ref indx);
                attachments.RemoveAt((int)indx);
            }
            SerializeAttachments();
        }

        private void CmbMarketingTemplate_Change()
        {
        }

        private void CmbSelectReport_Change()
        {
        }

        /// <summary>
        /// The first attachment whose file name is the selected text is opened.
        /// </summary>
        private void ListboxAttachments_DoubleClick(ReturnBoolean cancel)
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::ListboxAttachments_DoubleClick()");
            // Built with the parameterless constructor because only Open is called on it. Open
            // receives true as its second argument here, while GenerateTemplate passes false.
            WordTemplates template1 = new WordTemplates();
            // Value is the selected row's text, which is the file name added by BtnAttach_Click or
            // FillListBoxAttachments. It is compared with FileName, not with FilePath.
            object oItemSelected = listboxAttachments.Value;
            foreach (Attachment item in attachments)
            {
                if (item.FileName == oItemSelected.ToString())
                {
                    template1.Open(item.FilePath, true);
                    break;
                }
            }
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::ListboxAttachments_DoubleClick()");
        }

        /// <summary>
        /// Adds one row for each attachment at index i, in list order, so row i names
        /// attachments[i]. Existing rows are not cleared first, so running it on a filled listbox
        /// duplicates rows. An empty list adds nothing.
        /// </summary>
        private void FillListBoxAttachments()
        {
            if (attachments.Count > 0)
            {
                for (int i = 0; i < attachments.Count; i++)
                {
                    object item = attachments[i].FileName;
                    object index = i;
                    listboxAttachments.AddItem(ref item, ref index);
                }
            }
        }

        /// <summary>
        /// Runs a whole generation. It builds WordTemplates from the dictionary and the current
        /// item, then picks the template path: fileName, or the combo's text when fileName is
        /// empty. It calls Open and then Replace, and only when both return true does it ask for a
        /// save path under Documents\RECM Documents\Listings. After SaveAs succeeds, the combo's
        /// control name decides which path list to save, and a success message is shown.
        /// </summary>
        private void GenerateTemplate(string folderPath,
          List<DictionaryRecord> listDic, ComboBox comboBox, string fileName)
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::GenerateTemplate()");
            template = new WordTemplates(listDic, CurrentItem);

            // Example: when the user picks an entry in the combo without browsing, the path field
            // is empty, so the combo text is opened.
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = comboBox.Text;
            }
            if (template.Open(fileName, false))
            {
                if (template.Replace())
                {
                    SaveFileDialog dialog = new SaveFileDialog();
                    string docPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "RECM Documents");
                    docPath = Path.Combine(docPath, "Listings");
                    if (!Directory.Exists(docPath))
                    {
                        Directory.CreateDirectory(docPath);
                    }
                    dialog.InitialDirectory = docPath;
                    // Only the template's file name is suggested. For example, a template at any
                    // location named Offer.dot is proposed as Offer.dot in the Listings documents
                    // folder.
                    FileInfo fi = new FileInfo(fileName);
                    dialog.FileName = fi.Name;
                    string savefilter = "Document files (*.doc;)|*.doc;|All files (*.*)|*.*";
                    // With DOCX support the docx filter comes first, so it is the one the dialog
                    // selects at first.
                    if (this.isDocXSupported)
                    {
                        savefilter = "Document files (*.docx;)|*.docx;|Document files (*.doc)|*.doc;|All files (*.*)|*.*";
                    }
                    dialog.Filter = savefilter;
                    dialog.Title = "Save As";
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        if (template.SaveAs(dialog.FileName))
                        {
                            // The switch matches the combo's control name, so these strings must
                            // equal the form control names. Any other name saves no list, but the
                            // success message still shows.
                            switch ((comboBox as ControlClass).Name)
                            {
                                case "cmbSelectMarketingTemplate":
                                    // The list is saved only when pathMarketingTemplate is set.
                                    // That is the same condition under which
                                    // BtnGenerateMarketingDoc_Click called
                                    // AddToBrowseMarketingCbo.
                                    if (!string.IsNullOrEmpty(pathMarketingTemplate))
                                    {
                                        SerializeMarketingCombosValues(folderPath);
                                    }
                                    break;
                                case "cmbSelectReportsTemplate":
                                    // Mirrors the marketing case: reportsFiles is saved only when
                                    // a listing template was browsed in this session.
                                    if (!string.IsNullOrEmpty(pathListingTemplate))
                                    {
                                        SerializeListingCombosValues(folderPath);
                                    }
                                    break;

                            }

                            MessageBox.Show("The report has beed succesfully generated.", "Convert Reporting template", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                // Reached whenever Open returned true, so a failed Replace, a cancelled save
                // dialog or a failed SaveAs still closes the document.
                template.CloseDocument();
            }

            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::GenerateTemplate()");
        }

        /// <summary>
        /// Writes the whole attachments list to
        /// CommonApplicationData\RECM\Listings\ListingsAttachments, creating the folder first. The
        /// path does not depend on the current item, so every listing shown through this handler
        /// reads and writes the same list. Exceptions are not caught here and reach the calling
        /// handler.
        /// </summary>
        private void SerializeAttachments()
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::SerializeAttachments()");
            string folderpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RECM");
            folderpath = Path.Combine(folderpath, "Listings");
            if (!Directory.Exists(folderpath))
            {
                Directory.CreateDirectory(folderpath);
            }
            string serializationPath = Path.Combine(folderpath, "ListingsAttachments");
            ObjectXMLSerializer<List<Attachment>>.Save(attachments, serializationPath, SerializedFormat.Document);
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::SerializeAttachments()");
        }

        /// <summary>
        /// A missing file or folder gives an empty list, and a missing folder is also created.
        /// Other load errors are shown and logged and give an empty list too.
        /// </summary>
        private void DeserializeAttachments()
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::DeserializeAttachments()");
            string folderpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RECM");
            folderpath = Path.Combine(folderpath, "Listings");
            string serializationPath = Path.Combine(folderpath, "ListingsAttachments");
            try
            {
                attachments = ObjectXMLSerializer<List<Attachment>>.Load(serializationPath, SerializedFormat.Document);
            }
            catch (FileNotFoundException)
            {
                attachments = new List<Attachment>();
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                // fi.Directory is RECM\Listings. Once it is created, the next SerializeAttachments
                // call can write without failing.
                FileInfo fi = new FileInfo(serializationPath);
                System.IO.Directory.CreateDirectory(fi.Directory.ToString());
                attachments = new List<Attachment>();
            }
            catch (Exception ex)
            {
                // The box shows ex.ToString(), which includes the exception type and the stack
                // trace as well as the message.
                MessageBox.Show(string.Format(ex.ToString()), "RECM",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.LogError(GeneralCategory, ex);
                attachments = new List<Attachment>();
            }
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::DeserializeAttachments()");
        }

        /// <summary>
        /// Loads both template path lists from CommonApplicationData\RECM\Listings, each in its own
        /// try, so a failure in one does not stop the other. A missing file or folder gives an
        /// empty list, and a missing folder is also created. Any other error is shown and logged,
        /// and the affected list keeps whatever value it had before, which is null if nothing set
        /// it.
        /// </summary>
        private void DeserializeCombosValues()
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::DeserializeCombosValues()");
            string folderpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RECM");
            folderpath = Path.Combine(folderpath, "Listings");
            string marketingPath = Path.Combine(folderpath, "ListingsMarketingsCbo");
            string reportsPath = Path.Combine(folderpath, "ListingsReportsCbo");
            try
            {
                marketingFiles = ObjectXMLSerializer<List<string>>.Load(marketingPath, SerializedFormat.Document);
            }
            catch (FileNotFoundException)
            {
                marketingFiles = new List<string>();
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                FileInfo fi = new FileInfo(marketingPath);
                System.IO.Directory.CreateDirectory(fi.Directory.ToString());
                marketingFiles = new List<string>();
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(ex.ToString()), "RECM",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.LogError(GeneralCategory, ex);
            }

            try
            {
                reportsFiles = ObjectXMLSerializer<List<string>>.Load(reportsPath, SerializedFormat.Document);
            }
            catch (FileNotFoundException)
            {
                reportsFiles = new List<string>();
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                FileInfo fi = new FileInfo(reportsPath);
                System.IO.Directory.CreateDirectory(fi.Directory.ToString());
                reportsFiles = new List<string>();
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(ex.ToString()), "RECM",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.LogError(GeneralCategory, ex);
            }
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::DeserializeCombosValues()");
        }

        /// <summary>
        /// Saves reportsFiles next to the marketing list. Example: GenerateTemplate passes
        /// CommonApplicationData\RECM\DataDictionary, GetParent gives CommonApplicationData\RECM,
        /// and the file becomes RECM\Listings\ListingsReportsCbo. That is the same path
        /// DeserializeCombosValues reads. A folder argument at a different depth would write
        /// somewhere else.
        /// </summary>
        private void SerializeListingCombosValues(string folderPath)
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::SerializeListingCombosValues()");
            DirectoryInfo di = Directory.GetParent(folderPath);
            string folder = di.ToString();
            folder = Path.Combine(folder, "Listings");
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            folder = Path.Combine(folder, "ListingsReportsCbo");
            ObjectXMLSerializer<List<string>>.Save(reportsFiles, folder, SerializedFormat.Document);
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::SerializeListingCombosValues()");
        }

        /// <summary>
        /// Same path rule as SerializeListingCombosValues, writing marketingFiles to
        /// RECM\Listings\ListingsMarketingsCbo, which is the file DeserializeCombosValues reads for
        /// the marketing list.
        /// </summary>
        private void SerializeMarketingCombosValues(string folderPath)
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::SerializeMarketingCombosValues()");
            DirectoryInfo di = Directory.GetParent(folderPath);
            string folder = di.ToString();
            folder = Path.Combine(folder, "Listings");
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            folder = Path.Combine(folder, "ListingsMarketingsCbo");
            ObjectXMLSerializer<List<string>>.Save(marketingFiles, folder, SerializedFormat.Document);
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::SerializeMarketingCombosValues()");
        }

        #endregion

        #region properties
        /// <summary>
        /// Exposes isDocXSupported to derived handlers. The dialogs in this class read the field
        /// directly.
        /// </summary>
        protected bool IsDocXSupported
        {
            get
            {
                return this.isDocXSupported;
            }
        }

        #endregion


        #region Constructor, Initialization, Disposal and events
        /// <summary>
        /// False by default. While it is false, the open and save dialogs offer only the .dot and
        /// .doc patterns and All files.
        /// </summary>
        private bool isDocXSupported = false;

        /// <summary>
        /// For each of the ten image fields that holds a picture, calls DisposePicture, suppresses
        /// finalization of the old picture object and puts an empty StdPicture in its place, then
        /// waits for pending finalizers once more. Each field must have been set by InitPicture
        /// first, because reading Picture through a null field throws.
        /// </summary>
        private void DisposePictures()
        {
            if (image1.Picture != null)
            {
                DisposePicture(image1.Picture);
                GC.SuppressFinalize(image1.Picture);
                image1.Picture = new StdPicture();
            }
            if (image2.Picture != null)
            {
                DisposePicture(image2.Picture);
                GC.SuppressFinalize(image2.Picture);
                image2.Picture = new StdPicture();
            }
            if (image3.Picture != null)
            {
                DisposePicture(image3.Picture);
                GC.SuppressFinalize(image3.Picture);
                image3.Picture = new StdPicture();
            }
            if (image4.Picture != null)
            {
                DisposePicture(image4.Picture);
                GC.SuppressFinalize(image4.Picture);
                image4.Picture = new StdPicture();
            }
            if (image5.Picture != null)
            {
                DisposePicture(image5.Picture);
                GC.SuppressFinalize(image5.Picture);
                image5.Picture = new StdPicture();
            }
            if (image6.Picture != null)
            {
                DisposePicture(image6.Picture);
                GC.SuppressFinalize(image6.Picture);
                image6.Picture = new StdPicture();
            }
            if (image7.Picture != null)
            {
                DisposePicture(image7.Picture);
                GC.SuppressFinalize(image7.Picture);
                image7.Picture = new StdPicture();
            }
            if (image8.Picture != null)
            {
                DisposePicture(image8.Picture);
                GC.SuppressFinalize(image8.Picture);
                image8.Picture = new StdPicture();
            }
            if (image9.Picture != null)
            {
                DisposePicture(image9.Picture);
                GC.SuppressFinalize(image9.Picture);
                image9.Picture = new StdPicture();
            }
            if (image10.Picture != null)
            {
                DisposePicture(image10.Picture);
                GC.SuppressFinalize(image10.Picture);
                image10.Picture = new StdPicture();
            }

            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Each call runs a full collection and waits for finalizers, so one DisposePictures pass
        /// can trigger up to ten collections.
        /// </summary>
        private void DisposePicture(StdPicture picture)
        {
            // Make sure the object is not used anymore
            picture = null;
            // Give some life to the garbage collector,
            // we don't know how busy it is...
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
        #endregion

        #region Commission and Fee values calculations

        /// <summary>
        /// For the key codes 9, 10 and 13, sets the code to 0 so the form does not act on the key,
        /// and moves focus to the franchise percent box. Other keys pass through unchanged.
        /// </summary>
        private void TxtFeeFranchiseDollar_KeyDown(ReturnInteger keyCode, short shift)
        {
            switch (keyCode.Value)
            {
                case 9:
                case 10:
                case 13:
                    keyCode.Value = 0;
                    txtFeeFranchisePercentControl.SetFocus();
                    break;
            }
        }

        /// <summary>
        /// Each of these buttons passes the exact custom property name to PickDate. The tour
        /// reminder handlers read the same names, including ScheduleRealtorTour without spaces, so
        /// the names in both places must match.
        /// </summary>
        private void BtnTakePropertyPhotos_Click()
        {
            const string fieldName = "Take Property Photos";
            PickDate(fieldName);
        }

        private void BtnScheduleRealtorTour_Click()
        {
            const string fieldName = "ScheduleRealtorTour";
            PickDate(fieldName);
        }

        private void BtnScheduleOfficeTour_Click()
        {
            const string fieldName = "Schedule Office Tour";
            PickDate(fieldName);
        }

        /// <summary>
        /// The Exit handlers come in pairs. Leaving a percent box recomputes the matching dollar
        /// value from it, and leaving a dollar box recomputes the percent. Seller agent changes
        /// also cascade to the three fees.
        /// </summary>
        private void TxtCommissionSAPercentControl_Exit(ReturnBoolean exit)
        {
            SetCommisionSADollarValue();
        }

        private void TxtCommissionSADollarControl_Exit(ReturnBoolean exit)
        {
            SetCommisionSAPercentValue();
        }

        private void TxtCommissionBAPercentControl_Exit(ReturnBoolean exit)
        {
            SetCommissionBADollarValue();
        }

        private void TxtCommissionBADollarControl_Exit(ReturnBoolean exit)
        {
            SetCommisionBAPercentValue();
        }

        private void TxtFeeReferalPercentControl_Exit(ReturnBoolean exit)
        {
            SetReferalDollarValue();
        }

        private void TxtFeeReferralDollarControl_Exit(ReturnBoolean exit)
        {
            SetReferalPercentValue();
        }

        private void TxtFeeOfficePercentControl_Exit(ReturnBoolean exit)
        {
            SetOfficeDollarValue();
        }

        private void TxtFeeOfficeDollarControl_Exit(ReturnBoolean exit)
        {
            SetOfficePercentValue();
        }

        private void TxtFeeFranchisePercentControl_Exit(ReturnBoolean exit)
        {
            SetFranchiseDollarValue();
        }

        private void TxtFeeFranchiseDollarControl_Exit(ReturnBoolean exit)
        {
            SetFranchisePercentValue();
        }

        /// <summary>
        /// Writes the new seller agent dollar amount first, then recomputes the referral, office
        /// and franchise dollars, which read that amount back from the item. Reversing the order
        /// would base the fees on the old commission. Example: commission 7500 and a referral
        /// percent value of 0.25 give a referral dollar amount of 1875. Does nothing when there is
        /// no current item.
        /// </summary>
        private void SetCommisionSADollarValue()
        {
            if (CurrentItem != null)
            {
                CurrentItem.ItemProperties["Commission Seller Agent $"].Value = CalcCommisionSADollar();
                SetReferalDollarValue();
                SetOfficeDollarValue();
                SetFranchiseDollarValue();
            }
        }

        /// <summary>
        /// Recomputes the seller agent percent from the dollar amount, then each fee percent from
        /// its own dollar amount and the same commission dollars. So after the commission dollar
        /// box is edited, the fee dollars stay as they are and their percents change. Example:
        /// commission 6000 and office dollars 1500 give an office percent value of 0.25.
        /// </summary>
        private void SetCommisionSAPercentValue()
        {
            if (CurrentItem != null)
            {
                CurrentItem.ItemProperties["Commission Seller Agent %"].Value = CalcCommisionSAPercent();
                SetReferalPercentValue();
                SetOfficePercentValue();
                SetFranchisePercentValue();
            }

        }

        /// <summary>
        /// Buyer agent values feed no fees, so the two buyer setters only write their own property.
        /// </summary>
        private void SetCommissionBADollarValue()
        {
            if (CurrentItem != null)
            {
                CurrentItem.ItemProperties["Commission Buyer Agent $"].Value = CalcCommisionBADollar();
            }
        }

        private void SetCommisionBAPercentValue()
        {
            if (CurrentItem != null)
            {
                CurrentItem.ItemProperties["Commission Buyer Agent %"].Value = CalcCommisionBAPercent();
            }
        }

        /// <summary>
        /// The property names written here must match the names the Calc methods read, spelled
        /// exactly as they are. Otherwise the value lands in a separate field.
        /// </summary>
        private void SetReferalDollarValue()
        {
            if (CurrentItem != null)
            {
                CurrentItem.ItemProperties["Fee Refferal Dollar"].Value = CalcReferalDollar();
            }
        }

        private void SetReferalPercentValue()
        {
            if (CurrentItem != null)
            {
                CurrentItem.ItemProperties["Fee Referral Percent"].Value = CalcReferalPercent();
            }
        }

        private void SetOfficePercentValue()
        {
            if (CurrentItem != null)
            {
                CurrentItem.ItemProperties["Fee Office Percentage"].Value = CalcOfficePercent();
            }
        }

        private void SetOfficeDollarValue()
        {
            if (CurrentItem != null)
            {
                CurrentItem.ItemProperties["Fee Office Dollar"].Value = CalcOfficeDollar();
            }
        }

        private void SetFranchiseDollarValue()
        {
            if (CurrentItem != null)
            {
                CurrentItem.ItemProperties["Fee Franchise Dollar"].Value = CalcFranchiseDollar();
            }
        }

        private void SetFranchisePercentValue()
        {
            if (CurrentItem != null)
            {
                CurrentItem.ItemProperties["Fee Franchise Percent"].Value = CalcFranchisePercent();
            }
        }

        /// <summary>
        /// Each tour reminder button passes four linked names: the date property, a subject
        /// template with one {0} slot, the agreements-page textbox that shows that date, and the
        /// property that stores the appointment EntryID. Any exception is shown, and only its
        /// message is logged.
        /// </summary>
        private void BtnRemindScheduleOfficeTour_Click()
        {

            try
            {
                AddTourAppointment("Schedule Office Tour", "Office Tour: {0}", "dateScheduleOfficeTour", "RemindScheduleOfficeTourEntryID");

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        private void BtnRemindScheduleRealtorTour_Click()
        {
            try
            {
                AddTourAppointment("ScheduleRealtorTour", "Realtor Tour: {0}", "dateScheduleRealtorTour", "RemindScheduleRealtorTourEntryID");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        private void BtnRemindTakePropertyPhotos_Click()
        {
            try
            {
                AddTourAppointment("Take Property Photos", "Property Photos: {0}", "dateTakePropertyPhotos", "RemindTakePropertyPhotosEntryID");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        /// <summary>
        /// Creates or updates one calendar reminder per tour field. If the listing has no EntryID
        /// yet, the user is asked to save it, because the appointment's ID is stored on it. The
        /// date must be set, its textbox must not read None, and the date must differ from the
        /// empty marker. A stored EntryID is looked up in the default calendar; if it is blank or
        /// no appointment matches, a new one is added. The appointment is then filled in, saved and
        /// shown, and its EntryID is written back to the item.
        /// </summary>
        private void AddTourAppointment(string field, string subject,
          string textBoxDate, string callendarEntryIDField)
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::AddTourAppointment()");
            bool bExists = false;
            // Default calendar of the current session. Both the lookup and any new appointment use
            // it.
            MAPIFolder callFolder = Inspector.Application.Session.GetDefaultFolder(
              OlDefaultFolders.olFolderCalendar);
            ContactItem contactItem = CurrentItem;
            string sEntryID = contactItem.EntryID;
            if (sEntryID == null)
            {
                DialogResult result = MessageBox.Show("You have to save the listing first! Do you wish to save it now?", "RECM", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result == DialogResult.Yes)
                {
                    // After Save the item has an EntryID, so the flow continues. Answering No
                    // returns without creating anything.
                    contactItem.Save();
                    sEntryID = contactItem.EntryID;
                }
                else
                {
                    Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::AddTourAppointment()");
                    return;
                }
            }

            // The textbox is read only for its text; a value of None is treated like a missing
            // date.
            Control tb1 = ufAgreerments.Controls._GetItemByName(textBoxDate);
            TextBox tbDate = tb1 as TextBox;

            object oDate = contactItem.ItemProperties[field].Value;
            if (oDate == null || tbDate.Text == "None")
            {
                MessageBox.Show("Enter date first!", "RECM",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::AddTourAppointment()");
                return;
            }
            // The property must hold a DateTime once it is non-null, or this cast throws. The
            // throw is caught by the button handler, which shows the message.
            DateTime date = (DateTime)oDate;

            // check spec value...
            DateTime emptyDateMarker = new DateTime(4501, 1, 1);
            // The marker has the same value as clearDate, so a date cleared by BtnClearOffer_Click
            // or holding that value counts as not entered.
            if (date == emptyDateMarker)
            {
                MessageBox.Show("Enter date first!", "RECM",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::AddTourAppointment()");
                return;
            }

            // A null or empty stored ID means no reminder was made for this field yet. A stored ID
            // whose appointment was deleted is handled below when the search finds nothing.
            object oOldCallEntryID = contactItem.ItemProperties[callendarEntryIDField].Value;
            string oldEntryID = null;
            if (oOldCallEntryID != null)
            {
                oldEntryID = oOldCallEntryID.ToString();
                bExists = !string.IsNullOrEmpty(oldEntryID);
            }
            else
            {
                bExists = false;
            }
            AppointmentItem item = null;
            if (bExists)
            {
                // A linear scan comparing EntryIDs over every item in the calendar, so its cost
                // grows with the size of the calendar.
                foreach (AppointmentItem ai in callFolder.Items)
                {
                    if (ai.EntryID == oldEntryID)
                    {
                        item = ai;
                        break;
                    }
                }
                if (item == null)
                {
                    bExists = false;
                }
            }

            // Reached when nothing was stored or the stored appointment is gone. The new item has
            // no EntryID until the Save below.
            if (!bExists)
            {
                item = (AppointmentItem)callFolder.Items.Add(OlItemType.olAppointmentItem);
            }
            string sFullName, propertyName;

            // The transaction name comes from the property-page textbox, not from the
            // TransactionName property, so unsaved edits to the box are used.
            Control tb2 = ufPropertyInformation.Controls._GetItemByName("txtTransactionName");
            TextBox tb = tb2 as TextBox;
            propertyName = tb.Text;
            if (string.IsNullOrEmpty(propertyName))
            {
                MessageBox.Show("Enter transaction name first", "RECM",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::AddTourAppointment()");
                return;
            }
            // The client is resolved from the FullName box's Tag. Without a linked client no
            // subject can be built, so the method stops.
            ContactItem client = GetAssosiatedClient();
            if (client == null)
            {
                MessageBox.Show("You have to associated to a client first", "RECM",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::AddTourAppointment()");
                return;
            }
            sFullName = client.FullName;

            // Example: client full name A and transaction name B make s 'A - B', and the template
            // 'Office Tour: {0}' turns it into 'Office Tour: A - B'.
            string s = string.Format("{0} - {1}", sFullName, propertyName);
            s = string.Format(subject, s);
            item.Subject = s;

            // For a single appointment only Start moves to the chosen date. For a recurring one
            // Start is kept and the pattern is adjusted: yearly patterns get the date's month and
            // day, monthly ones only the day, and other recurrence types stay unchanged.
            if (!item.IsRecurring)
            {
                item.Start = date;
            }
            else
            {
                RecurrencePattern pattern = item.GetRecurrencePattern();
                if (pattern.RecurrenceType == OlRecurrenceType.olRecursYearly)
                {
                    pattern.MonthOfYear = date.Month;
                }
                if (pattern.RecurrenceType == OlRecurrenceType.olRecursYearly ||
                  pattern.RecurrenceType == OlRecurrenceType.olRecursMonthly)
                {
                    pattern.DayOfMonth = date.Day;
                }
            }
            // Save must come before item.EntryID is read below, because a new appointment has no
            // EntryID until it is saved.
            item.Save();
            item.Display(false);

            // store call entry id in contact
            contactItem.ItemProperties[callendarEntryIDField].Value = item.EntryID;
            // Saving the item keeps the stored EntryID, so the next click finds and updates this
            // appointment instead of adding another one.
            contactItem.Save();

            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::AddTourAppointment()");
        }

        #endregion

        #region Commission and Fee calculations

        private double CalcCommisionSADollar()
        {
            double pList = Convert.ToDouble(CurrentItem.ItemProperties["Price List"].Value);
            double pSale = Convert.ToDouble(CurrentItem.ItemProperties["Price Sale"].Value);
            double pPurchase = Convert.ToDouble(CurrentItem.ItemProperties["Purchase Price - Current"].Value);
            double saPercentage = Convert.ToDouble(CurrentItem.ItemProperties["Commission Seller Agent %"].Value);
            if (pSale > 0.0)
            {
                return pSale * saPercentage;
            }
            else if (pPurchase > 0.0)
            {
                return pPurchase * saPercentage;
            }
            else if (pList > 0.0)
            {
                return pList * saPercentage;
            }
            else
            {
                return Convert.ToDouble(CurrentItem.ItemProperties["Commission Seller Agent $"].Value);
            }
        }

        /// <summary>
        /// Inverse of CalcCommisionSADollar using the same price order: the dollar amount divided
        /// by the first positive price. Example: 7500 over a sale price of 300000 gives 0.025. With
        /// no positive price the stored percent is returned, so no division by zero happens.
        /// </summary>
        private double CalcCommisionSAPercent()
        {
            double pList = Convert.ToDouble(CurrentItem.ItemProperties["Price List"].Value);
            double pSale = Convert.ToDouble(CurrentItem.ItemProperties["Price Sale"].Value);
            double pPurchase = Convert.ToDouble(CurrentItem.ItemProperties["Purchase Price - Current"].Value);
            double saDollar = Convert.ToDouble(CurrentItem.ItemProperties["Commission Seller Agent $"].Value);
            if (pSale > 0.0)
            {
                return saDollar / pSale;
            }
            else if (pPurchase > 0.0)
            {
                return saDollar / pPurchase;
            }
            else if (pList > 0.0)
            {
                return saDollar / pList;
            }
            else
            {
                return Convert.ToDouble(CurrentItem.ItemProperties["Commission Seller Agent %"].Value);
            }
        }

        /// <summary>
        /// Buyer agent counterpart of CalcCommisionSADollar, with the same order of sale, purchase
        /// and list price. Example: list 200000 alone and a percent value of 0.025 give 5000. With
        /// no positive price the stored buyer dollars are kept.
        /// </summary>
        private double CalcCommisionBADollar()
        {
            double pList = Convert.ToDouble(CurrentItem.ItemProperties["Price List"].Value);
            double pSale = Convert.ToDouble(CurrentItem.ItemProperties["Price Sale"].Value);
            double pPurchase = Convert.ToDouble(CurrentItem.ItemProperties["Purchase Price - Current"].Value);
            double baPercentage = Convert.ToDouble(CurrentItem.ItemProperties["Commission Buyer Agent %"].Value);
            if (pSale > 0.0)
            {
                return pSale * baPercentage;
            }
            else if (pPurchase > 0.0)
            {
                return pPurchase * baPercentage;
            }
            else if (pList > 0.0)
            {
                return pList * baPercentage;
            }
            else
            {
                return Convert.ToDouble(CurrentItem.ItemProperties["Commission Buyer Agent $"].Value);
            }
        }

        /// <summary>
        /// Buyer agent counterpart of CalcCommisionSAPercent. Example: buyer dollars 5000 over a
        /// purchase price of 250000 give 0.02. With no positive price the stored percent is
        /// returned.
        /// </summary>
        private double CalcCommisionBAPercent()
        {
            double pList = Convert.ToDouble(CurrentItem.ItemProperties["Price List"].Value);
            double pSale = Convert.ToDouble(CurrentItem.ItemProperties["Price Sale"].Value);
            double pPurchase = Convert.ToDouble(CurrentItem.ItemProperties["Purchase Price - Current"].Value);
            double baDollar = Convert.ToDouble(CurrentItem.ItemProperties["Commission Buyer Agent $"].Value);
            if (pSale > 0.0)
            {
                return baDollar / pSale;
            }
            else if (pPurchase > 0.0)
            {
                return baDollar / pPurchase;
            }
            else if (pList > 0.0)
            {
                return baDollar / pList;
            }
            else
            {
                return Convert.ToDouble(CurrentItem.ItemProperties["Commission Buyer Agent %"].Value);
            }
        }

        /// <summary>
        /// Referral dollars are a share of the seller agent commission, not of a price. The test is
        /// != 0, so any non-zero commission, including a negative one, gives a product. A zero
        /// commission keeps the stored referral dollars.
        /// </summary>
        private double CalcReferalDollar()
        {
            double pPercentage = Convert.ToDouble(CurrentItem.ItemProperties["Fee Referral Percent"].Value);
            double commSADollar = Convert.ToDouble(CurrentItem.ItemProperties["Commission Seller Agent $"].Value);
            if (commSADollar != 0.0)
            {
                return commSADollar * pPercentage;
            }
            else
            {
                return Convert.ToDouble(CurrentItem.ItemProperties["Fee Refferal Dollar"].Value);
            }
        }

        /// <summary>
        /// Divides only when the commission is above zero, so the divisor is never zero or
        /// negative; otherwise the stored percent is returned. Example: 1875 referral dollars over
        /// a 7500 commission give 0.25.
        /// </summary>
        private double CalcReferalPercent()
        {
            double referalDollar = Convert.ToDouble(CurrentItem.ItemProperties["Fee Refferal Dollar"].Value);
            double commSADollar = Convert.ToDouble(CurrentItem.ItemProperties["Commission Seller Agent $"].Value);
            if (commSADollar > 0.0)
            {
                return referalDollar / commSADollar;
            }
            else
            {
                return Convert.ToDouble(CurrentItem.ItemProperties["Fee Referral Percent"].Value);
            }
        }

        /// <summary>
        /// Same rule as the referral: a non-zero commission times the office percent value.
        /// Example: 7500 times 0.1 gives 750; a zero commission keeps the stored office dollars.
        /// </summary>
        private double CalcOfficeDollar()
        {
            double pPercentage = Convert.ToDouble(CurrentItem.ItemProperties["Fee Office Percentage"].Value);
            double commSADollar = Convert.ToDouble(CurrentItem.ItemProperties["Commission Seller Agent $"].Value);
            if (commSADollar != 0.0)
            {
                return commSADollar * pPercentage;
            }
            else
            {
                return Convert.ToDouble(CurrentItem.ItemProperties["Fee Office Dollar"].Value);
            }
        }

        /// <summary>
        /// Office dollars divided by a positive commission, for example 750 over 7500 giving 0.1.
        /// Otherwise the stored office percent is kept.
        /// </summary>
        private double CalcOfficePercent()
        {
            double referalDollar = Convert.ToDouble(CurrentItem.ItemProperties["Fee Office Dollar"].Value);
            double commSADollar = Convert.ToDouble(CurrentItem.ItemProperties["Commission Seller Agent $"].Value);
            if (commSADollar > 0.0)
            {
                return referalDollar / commSADollar;
            }
            else
            {
                return Convert.ToDouble(CurrentItem.ItemProperties["Fee Office Percentage"].Value);
            }
        }

        /// <summary>
        /// Non-zero commission times the franchise percent value, for example 7500 times 0.06
        /// giving 450. A zero commission keeps the stored franchise dollars.
        /// </summary>
        private double CalcFranchiseDollar()
        {
            double pPercentage = Convert.ToDouble(CurrentItem.ItemProperties["Fee Franchise Percent"].Value);
            double commSADollar = Convert.ToDouble(CurrentItem.ItemProperties["Commission Seller Agent $"].Value);
            if (commSADollar != 0.0)
            {
                return commSADollar * pPercentage;
            }
            else
            {
                return Convert.ToDouble(CurrentItem.ItemProperties["Fee Franchise Dollar"].Value);
            }
        }

        /// <summary>
        /// Franchise dollars divided by a positive commission, for example 450 over 7500 giving
        /// 0.06. Otherwise the stored franchise percent is returned.
        /// </summary>
        private double CalcFranchisePercent()
        {
            double fDollar = Convert.ToDouble(CurrentItem.ItemProperties["Fee Franchise Dollar"].Value);
            double commSADollar = Convert.ToDouble(CurrentItem.ItemProperties["Commission Seller Agent $"].Value);
            if (commSADollar > 0.0)
            {
                return fDollar / commSADollar;
            }
            else
            {
                return Convert.ToDouble(CurrentItem.ItemProperties["Fee Franchise Percent"].Value);
            }
        }
        #endregion

        #region PropertyInformation

        /// <summary>
        /// Keeps the transaction name in step with the street while chkUseStreetAddress is checked.
        /// Only a change to HomeAddress triggers it, and SetTransactionName is called with initial
        /// set to false so that it writes the property.
        /// </summary>
        private void CurrentItem_PropertyChange(string name)
        {
            bool useStreetAddress = Convert.ToBoolean(chkUseStreetAddress.Value);
            if (name == "HomeAddress" && useStreetAddress)
            {
                SetTransactionName(useStreetAddress, false);
            }
        }

        /// <summary>
        /// Save guard for the listing item. It cancels the save with a message when the licence
        /// check fails, when AssociatedClient is empty, when that client can no longer be resolved,
        /// or when TransactionName is empty; the two client cases also blank the FullName box. If
        /// the inspector has no current item, it returns without cancelling. On success it sets
        /// FileAs to the client's full name and the transaction name, and copies the name into
        /// ActualClientName when that property exists.
        /// </summary>
        private void CiEvents_Write(ref bool cancelSave)
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::CiEvents_Write()");
            if (!Validator.DoValidation())
            {
                MessageBox.Show("Your licence is invalid. You cannot save the listing", "RECM",
                  MessageBoxButtons.OK, MessageBoxIcon.Stop);
                cancelSave = true;
                Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::CiEvents_Write()");
                return;
            }
            if (Inspector.CurrentItem == null)
            {
                return;
            }

            ContactItem cItem = Inspector.CurrentItem as ContactItem;
            // This check reads the AssociatedClient property, while GetAssosiatedClient resolves
            // the client from the FullName box's Tag. BtnSelectClient_Click sets both together.
            object oAssosiatedClient = cItem.ItemProperties["AssociatedClient"].Value;
            if (oAssosiatedClient == null || string.IsNullOrEmpty(oAssosiatedClient.ToString()))
            {
                cancelSave = true;
                Control tb1 = ufPropertyInformation.Controls._GetItemByName("FullName");
                TextBox tbFullName = tb1 as TextBox;
                tbFullName.Text = string.Empty;
                MessageBox.Show("Please link to client", "RECM",
                  MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::CiEvents_Write()");
                return;
            }

            ContactItem assosiatedClient = GetAssosiatedClient();
            if (assosiatedClient == null)
            {
                cancelSave = true;
                Control tb1 = ufPropertyInformation.Controls._GetItemByName("FullName");
                TextBox tbFullName = tb1 as TextBox;
                tbFullName.Text = string.Empty;
                MessageBox.Show("The contact associated with this listing has been removed", "RECM",
                  MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::CiEvents_Write()");
                return;
            }

            // From here oAssosiatedClient holds the full name instead of the ID, and that name is
            // what FileAs and ActualClientName receive.
            oAssosiatedClient = assosiatedClient.FullName;
            object oProperty = cItem.ItemProperties["TransactionName"].Value;
            if (oProperty == null || string.IsNullOrEmpty(oProperty.ToString()))
            {
                cancelSave = true;
                StringBuilder sb = new StringBuilder();
                sb.Append("Please enter transaction name");
                MessageBox.Show(sb.ToString(), "RECM",
                  MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::CiEvents_Write()");
                return;
            }
            // Example: client full name A and transaction name B give FileAs 'A B'.
            cItem.FileAs = string.Format("{0} {1}",
              oAssosiatedClient.ToString(), oProperty.ToString());
            ItemProperty itemP = cItem.ItemProperties["ActualClientName"];
            if (itemP != null)
            {
                itemP.Value = oAssosiatedClient.ToString();
            }
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::CiEvents_Write()");
        }

        /// <summary>
        /// Resolves the linked client from the EntryID kept in the FullName box's Tag. Returns null
        /// when the Tag is empty, when FindClientsFolder finds nothing under the parent of the
        /// Inbox, or when GetItemFromID throws or returns something that is not a ContactItem. The
        /// clients folder is only tested for null; the item itself is fetched by ID from the whole
        /// session.
        /// </summary>
        private ContactItem GetAssosiatedClient()
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::GetAssosiatedClient()");
            ContactItem cItem = CurrentItem;
            Control c = ufPropertyInformation.Controls._GetItemByName("FullName");
            ControlClass cFullName = c as ControlClass;
            object oAssosiatedClient = cFullName.Tag;
            if (oAssosiatedClient == null || string.IsNullOrEmpty(oAssosiatedClient.ToString()))
            {
                Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::GetAssosiatedClient()");
                return null;
            }
            MAPIFolder folder = Inspector.Application.Session.GetDefaultFolder(
              OlDefaultFolders.olFolderInbox).Parent;
            MAPIFolder clientsFolder = REClientManager.Common.Globals.FindClientsFolder(folder);
            if (clientsFolder == null)
            {
                Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::GetAssosiatedClient()");
                return null;
            }
            ContactItem clientItem = null;
            try
            {
                clientItem = folder.Application.Session.GetItemFromID(oAssosiatedClient.ToString(), Type.Missing) as ContactItem;
            }
            catch
            {
                clientItem = null;
            }
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::GetAssosiatedClient()");
            return clientItem;
        }

        /// <summary>
        /// The current purchase price takes precedence over the list price, so changing it can
        /// change the commission base. Both agents' dollar amounts are recomputed while their
        /// percents stay as they are.
        /// </summary>
        private void TxtPurchasePriceCurrentControl_Exit(ReturnBoolean exit)
        {
            SetCommisionSADollarValue();
            SetCommissionBADollarValue();
        }

        private void BtnListingExpirationDate_Click()
        {
            const string fieldName = "Listing Expiration Date";
            PickDate(fieldName);
        }

        private void BtnListingSaleDate_Click()
        {
            const string fieldName = "Listing Sale Date";
            PickDate(fieldName);
        }

        private void BtnListDate_Click()
        {
            const string fieldName = "List Date";
            PickDate(fieldName);
        }

        /// <summary>
        /// Opens CalendarForm on the property's current value and writes the picked value back only
        /// on OK. Precondition: the property must hold a DateTime, because the value is cast to
        /// DateTime before the calendar opens.
        /// </summary>
        private void PickDate(string property)
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::PickDate()");
            DateTime currentDate = (DateTime)CurrentItem.ItemProperties[property].Value;
            CalendarForm calendar = new CalendarForm(currentDate);
            if (calendar.ShowDialog() == DialogResult.OK)
            {
                CurrentItem.ItemProperties[property].Value = calendar.Value;
            }
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::PickDate()");
        }

        /// <summary>
        /// Area and subdivision form a master and detail pair. An area change passes the
        /// subdivision combo and its last value to CboMasterChange, and a subdivision change passes
        /// the area combo and the area control's name to CboDetailChange.
        /// </summary>
        private void CboArea_Change()
        {
            ComboHelper.CboMasterChange(cboArea,
              cboSubdivision, ref cboAreaLast, cboAreaControl.Name, cboSubdivisionLast);
        }

        private void CboSubdivision_Change()
        {
            ComboHelper.CboDetailChange(cboSubdivision,
              cboArea, ref cboSubdivisionLast, cboAreaControl.Name);
        }

        /// <summary>
        /// These combos stand alone and pass only their own last value by ref together with their
        /// control name.
        /// </summary>
        private void CboListingType_Change()
        {
            ComboHelper.CboChange(cboListingType, ref cboListingTypeLast, cboListingTypeControl.Name);
        }

        private void CboListingStyle_Change()
        {
            ComboHelper.CboChange(cboListingStyle, ref cboListingStyleLast, cboListingStyleControl.Name);
        }

        private void CboSquareFeetSource_Change()
        {
            ComboHelper.CboChange(cboSquareFeetSource, ref cboSquareFeetSourceLast, cboSquareFeetSourceControl.Name);
        }

        /// <summary>
        /// Same flow as AddTourAppointment, applied to the listing expiration date, with these
        /// differences: an unsaved listing is refused instead of being offered a save, the date
        /// textbox is on the property page, the appointment ID is stored in 'Listing Expiration
        /// Date EntryID', and a single appointment is made all-day.
        /// </summary>
        private void BtnReminderExpirationDate_Click()
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::BtnReminderExpirationDate_Click()");
            bool bExists = false;
            MAPIFolder callFolder = Inspector.Application.Session.GetDefaultFolder(
              OlDefaultFolders.olFolderCalendar);
            ContactItem contactItem = Inspector.CurrentItem as ContactItem;
            string sEntryID = contactItem.EntryID;
            if (sEntryID == null)
            {
                MessageBox.Show("You have to save the listing first!", "RECM",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::BtnReminderExpirationDate_Click()");
                return;
            }

            Control tb1 = ufPropertyInformation.Controls._GetItemByName("dateListingExpirationDate");
            TextBox tbDate = tb1 as TextBox;

            object oDate = contactItem.ItemProperties["Listing Expiration Date"].Value;
            if (oDate == null || tbDate.Text == "None")
            {
                MessageBox.Show("Enter date first!", "RECM",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::BtnReminderExpirationDate_Click()");
                return;
            }
            DateTime date = (DateTime)oDate;

            // check spec value...
            DateTime emptyDateMarker = new DateTime(4501, 1, 1);
            if (date == emptyDateMarker)
            {
                MessageBox.Show("Enter date first!", "RECM",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::BtnReminderExpirationDate_Click()");
                return;
            }

            // The property that holds this reminder's appointment EntryID. Reading it first lets a
            // second click update the same appointment instead of adding one.
            string callEntryId = "Listing Expiration Date EntryID";
            object oOldCallEntryID = contactItem.ItemProperties[callEntryId].Value;
            string oldEntryID = null;
            if (oOldCallEntryID != null)
            {
                oldEntryID = oOldCallEntryID.ToString();
                bExists = !string.IsNullOrEmpty(oldEntryID);
            }
            else
            {
                bExists = false;
            }
            AppointmentItem item = null;
            if (bExists)
            {
                foreach (AppointmentItem ai in callFolder.Items)
                {
                    if (ai.EntryID == oldEntryID)
                    {
                        item = ai;
                        break;
                    }
                }
                if (item == null)
                {
                    bExists = false;
                }
            }

            if (!bExists)
            {
                item = (AppointmentItem)callFolder.Items.Add(OlItemType.olAppointmentItem);
            }
            string sFullName, propertyName;

            Control tb2 = ufPropertyInformation.Controls._GetItemByName("txtTransactionName");
            TextBox tb = tb2 as TextBox;
            propertyName = tb.Text;
            if (string.IsNullOrEmpty(propertyName))
            {
                MessageBox.Show("Enter transaction name first", "RECM",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::BtnReminderExpirationDate_Click()");
                return;
            }
            ContactItem client = GetAssosiatedClient();
            if (client == null)
            {
                MessageBox.Show("You have to associated to a client first", "RECM",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::BtnReminderExpirationDate_Click()");
                return;
            }
            sFullName = client.FullName;

            // Example: client A and transaction B give the subject 'Listing Expiration: A - B'.
            item.Subject = string.Format("Listing Expiration: {0} - {1}", sFullName, propertyName);
            if (!item.IsRecurring)
            {
                item.Start = date;
                item.AllDayEvent = true;
            }
            else
            {
                RecurrencePattern pattern = item.GetRecurrencePattern();
                if (pattern.RecurrenceType == OlRecurrenceType.olRecursYearly)
                {
                    pattern.MonthOfYear = date.Month;
                }
                if (pattern.RecurrenceType == OlRecurrenceType.olRecursYearly ||
                  pattern.RecurrenceType == OlRecurrenceType.olRecursMonthly)
                {
                    pattern.DayOfMonth = date.Day;
                }
            }
            item.Save();
            item.Display(false);

            // store call entry id in contact
            contactItem.ItemProperties[callEntryId].Value = item.EntryID;
            contactItem.Save();

            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::BtnReminderExpirationDate_Click()");
        }

        private void CkbListingUseHomeAddress_Change()
        {
            bool isChecked = Convert.ToBoolean(ckbListingUseHomeAddress.Value);
            SetHomeAddress(isChecked);
        }

        /// <summary>
        /// When useAddress is true and a client is found, copies the client's non-empty HomeAddress
        /// into the listing, locks the Address box with a button-face background and disables
        /// AddressButton. With no client nothing changes, so the box keeps its previous state. When
        /// useAddress is false, the box is unlocked and given the window background and the button
        /// is enabled, but the copied address stays.
        /// </summary>
        private void SetHomeAddress(bool useAddress)
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::SetHomeAddress()");
            Control c = ufPropertyInformation.Controls._GetItemByName("Address");
            TextBox tb = c as TextBox;

            c = ufPropertyInformation.Controls._GetItemByName("AddressButton");
            CommandButton b = c as CommandButton;

            if (useAddress)
            {
                ContactItem assosiatedClient = GetAssosiatedClient();
                if (assosiatedClient != null)
                {
                    if (assosiatedClient != null && !string.IsNullOrEmpty(assosiatedClient.HomeAddress))
                    {
                        ContactItem ci = CurrentItem;
                        ci.HomeAddress = assosiatedClient.HomeAddress;
                    }
                    tb.Locked = true;
                    // ToArgb puts alpha in the top byte; the mask keeps only the low 24 colour
                    // bits, which is what the form's BackColor receives.
                    tb.BackColor = SystemColors.ButtonFace.ToArgb() & 0x00ffffff;
                    b.Enabled = false;
                }
            }
            else
            {
                tb.Locked = false;
                tb.BackColor = SystemColors.Window.ToArgb() & 0x00ffffff;
                b.Enabled = true;
            }
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::SetHomeAddress()");
        }

        private void BtnBrowsePropertyWebsite_Click()
        {
            Control c = ufPropertyInformation.Controls._GetItemByName("txtLinkPropertyWebsite");
            TextBox txt = c as TextBox;
            StartBrowser(txt);
        }

        /// <summary>
        /// Trims the text, checks it against httpRegex and, on a match, passes it to Process.Start,
        /// which opens it with the handler Windows has registered for it. Empty or non-matching
        /// text shows a message instead. The message names Property Website for all three link
        /// buttons.
        /// </summary>
        private void StartBrowser(TextBox txt)
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::StartBrowser()");
            if (!string.IsNullOrEmpty(txt.Text) && httpRegex.IsMatch(txt.Text.Trim()))
            {
                Process.Start(txt.Text.Trim());
            }
            else
            {
                MessageBox.Show("Enter valid URL for Property Website and make sure it starts with 'http://'");
            }
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::StartBrowser()");
        }

        private void BtnBrowseVirtualTour_Click()
        {
            Control c = ufPropertyInformation.Controls._GetItemByName("txtLinkVirtualTour");
            TextBox txt = c as TextBox;
            StartBrowser(txt);
        }

        private void BtnBrowseVideoTour_Click()
        {
            Control c = ufPropertyInformation.Controls._GetItemByName("txtLinkVideoTour");
            TextBox txt = c as TextBox;
            StartBrowser(txt);
        }

        /// <summary>
        /// Binds image field number index to the named image control and, when the control's Tag
        /// holds a file path, shows a thumbnail and adds del to DblClick. The field is assigned
        /// before the Tag check, so DisposePictures can reach every image, including empty ones. A
        /// missing file clears the picture, the Tag and the caption textbox, saves the item and
        /// tells the user; any other load error is only logged. An index outside 1 to 10 assigns no
        /// field.
        /// </summary>
        private void InitPicture(string imageName, string textName,
         ImageEvents_DblClickEventHandler del, int index)
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::InitPicture()");
            Control c = ufPropertyInformation.Controls._GetItemByName(imageName);
            Image img = c as Image;
            ControlClass cImage = c as ControlClass;
            switch (index)
            {
                case 1:
                    image1 = img;
                    break;
                case 2:
                    image2 = img;
                    break;
                case 3:
                    image3 = img;
                    break;
                case 4:
                    image4 = img;
                    break;
                case 5:
                    image5 = img;
                    break;
                case 6:
                    image6 = img;
                    break;
                case 7:
                    image7 = img;
                    break;
                case 8:
                    image8 = img;
                    break;
                case 9:
                    image9 = img;
                    break;
                case 10:
                    image10 = img;
                    break;
            }
            if (string.IsNullOrEmpty(cImage.Tag))
            {
                Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::InitPicture()");
                return;
            }

            string path = cImage.Tag;
            System.Drawing.Image sourceBitmap = null;
            try
            {
                // The Tag holds the path of the listing's own copy in RECM\Images that PickImage
                // made, not the user's original file.
                sourceBitmap = System.Drawing.Image.FromFile(path);
            }
            catch (FileNotFoundException notFound)
            {
                c = ufPropertyInformation.Controls._GetItemByName(textName);
                TextBox tb = c as TextBox;
                img.Picture = null;
                cImage.Tag = null;
                tb.Text = null;
                ContactItem ci = Inspector.CurrentItem as ContactItem;
                ci.Save();
                MessageBox.Show(string.Format("The picture file \"{0}\" has been deleted.",
                  Path.GetFileName(path)), "RECM", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Log.LogError(GeneralCategory, notFound);
                return;
            }
            catch (System.Exception error)
            {
                Log.LogError(GeneralCategory, error);
                return;
            }

            img.PictureSizeMode = fmPictureSizeMode.fmPictureSizeModeZoom;
            // The thumbnail is always 100 high and keeps the aspect ratio. Example: 1600 by 1200
            // gives a ratio of 1.333 and a 133 by 100 bitmap, while 1200 by 1600 gives 75 by 100.
            double ratio = ((double)sourceBitmap.Width / sourceBitmap.Height);
            Size newSize = new Size((int)(100 * ratio), 100);
            System.Drawing.Image bitmap = new System.Drawing.Bitmap(sourceBitmap, newSize);
            img.Picture = Support.ImageToIPicture(bitmap) as StdPicture;
            // The picture holds its own copy of the thumbnail.
            bitmap.Dispose();
            sourceBitmap.Dispose();
            // The handler is added only after a thumbnail was made, so after a failed load
            // double-click does nothing for that image.
            img.DblClick += del;
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::InitPicture()");
        }

        #region Image Double Click Events
        /// <summary>
        /// Each handler passes its own image control name. These are the delegates that
        /// InitPicture, PickImage and DeleteImage receive as their del argument to attach or
        /// detach.
        /// </summary>
        private void Image1_DblClick(ReturnBoolean cancel)
        {
            PreviewImage("imgListingPhoto1");
        }

        private void Image2_DblClick(ReturnBoolean cancel)
        {
            PreviewImage("imgListingPhoto2");
        }

        private void Image3_DblClick(ReturnBoolean cancel)
        {
            PreviewImage("imgListingPhoto3");
        }

        private void Image4_DblClick(ReturnBoolean cancel)
        {
            PreviewImage("imgListingPhoto4");
        }

        private void Image5_DblClick(ReturnBoolean cancel)
        {
            PreviewImage("imgListingPhoto5");
        }

        private void Image6_DblClick(ReturnBoolean cancel)
        {
            PreviewImage("imgListingPhoto6");
        }

        private void Image7_DblClick(ReturnBoolean cancel)
        {
            PreviewImage("imgListingPhoto7");
        }

        private void Image8_DblClick(ReturnBoolean cancel)
        {
            PreviewImage("imgListingPhoto8");
        }

        private void Image9_DblClick(ReturnBoolean cancel)
        {
            PreviewImage("imgListingPhoto9");
        }

        private void Image10_DblClick(ReturnBoolean cancel)
        {
            PreviewImage("imgListingPhoto10");
        }

        /// <summary>
        /// Shows the file whose path is kept in the image control's Tag in a modal ImagePreview,
        /// and disposes that window after it closes.
        /// </summary>
        private void PreviewImage(string controlName)
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::PreviewImage()");
            Control c = ufPropertyInformation.Controls._GetItemByName(controlName);
            ControlClass cImag = c as ControlClass;
            ImagePreview preview = new ImagePreview(cImag.Tag);
            preview.ShowDialog();
            preview.Dispose();
            preview = new ImagePreview(string.Empty);
            preview.Close();
            preview.Dispose();
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::PreviewImage()");
        }

        #endregion

        /// <summary>
        /// Removes a listing photo. The item must be saved, since it is saved again at the end.
        /// Returns early when the image has no picture or one whose Type is 0. Otherwise it puts an
        /// empty StdPicture in place, clears the Tag and the caption textbox, deletes the stored
        /// copy while ignoring any file error, and detaches del so double-click no longer opens a
        /// preview.
        /// </summary>
        private void DeleteImage(string controlName, string txtListingPhoto,
          ImageEvents_DblClickEventHandler del)
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::DeleteImage()");
            if (string.IsNullOrEmpty(CurrentItem.EntryID))
            {
                MessageBox.Show("You have to save the listing first", "RECM",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Control c = ufPropertyInformation.Controls._GetItemByName(controlName);
            Image img = c as Image;
            if (img.Picture == null)
            {
                return;
            }
            if (img.Picture.Type == 0)
            {
                return;
            }
            ControlClass cImg = c as ControlClass;

            c = ufPropertyInformation.Controls._GetItemByName(txtListingPhoto);
            TextBox tb = c as TextBox;

            img.Picture = new StdPicture();

            // The path is read before the Tag is cleared, because the Tag is the only place it is
            // kept.
            string path = cImg.Tag;
            cImg.Tag = null;
            tb.Text = null;

            try
            {
                if (!string.IsNullOrEmpty(path))
                {
                    File.Delete(path);
                }
            }
            catch (Exception)
            {
            }

            Control c1 = img as Control;
            c1.Visible = false;
            c1.Visible = true;
            img.DblClick -= del;
            ContactItem ci = Inspector.CurrentItem as ContactItem;
            ci.Save();
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::DeleteImage()");
        }

        /// <summary>
        /// Adds or replaces a listing photo on a saved item. The chosen file is copied into
        /// CommonApplicationData\RECM\Images under a new GUID name with the original extension, so
        /// the listing has its own copy and DeleteImage can remove it without touching the user's
        /// file. SetImage then shows it, detaching del from a replaced image first, and this method
        /// attaches del again, which keeps one handler per image. Errors are shown and logged, and
        /// the copy stays on disk.
        /// </summary>
        private void PickImage(string imageControlName, string txtControlName,
         ImageEvents_DblClickEventHandler del)
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::PickImage()");
            if (string.IsNullOrEmpty(CurrentItem.EntryID))
            {
                MessageBox.Show("You have to save the listing first", "RECM",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Pictures (*.bmp;*.jpg;*.gif)|*.bmp;*.jpg;*.gif";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string orig = openFileDialog.FileName;
                string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                folderPath = Path.Combine(folderPath, "RECM");
                folderPath = Path.Combine(folderPath, "Images");
                if (!System.IO.Directory.Exists(folderPath))
                {
                    System.IO.Directory.CreateDirectory(folderPath);
                }
                // Example: a picked photo ending in .jpg is stored as the GUID text followed by
                // .jpg, so two photos with the same original name never overwrite each other.
                string fileName = Guid.NewGuid().ToString();
                fileName += Path.GetExtension(orig);
                folderPath = Path.Combine(folderPath, fileName);
                if (System.IO.File.Exists(folderPath))
                {
                    System.IO.File.Delete(folderPath);
                }
                System.IO.File.Copy(openFileDialog.FileName, folderPath, true);

                Image img;
                try
                {
                    img = SetImage(folderPath, imageControlName,
                      txtControlName, orig, del);
                    if (img != null)
                    {
                        img.DblClick += del;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    Log.LogError(GeneralCategory, ex);
                    return;
                }

            }
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::PickImage()");
        }

        /// <summary>
        /// Points the image control's Tag at the new copy, draws a 100-high thumbnail, sets the
        /// caption textbox to the original name without extension, saves the item and returns the
        /// control. Returns null when the named control is not an Image. A previous copy named by
        /// the Tag is deleted, with errors ignored, and del is removed first so that the caller's
        /// re-add leaves one handler.
        /// </summary>
        private Image SetImage(string path, string imageControlName, string txtControlName,
          string origPath, ImageEvents_DblClickEventHandler del)
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::SetImage()");
            Control c = ufPropertyInformation.Controls._GetItemByName(imageControlName);
            Image image = c as Image;
            ControlClass cImage = c as ControlClass;
            if (image != null)
            {
                if (!string.IsNullOrEmpty(cImage.Tag))
                {
                    image.DblClick -= del;
                    try
                    {
                        File.Delete(cImage.Tag);
                    }
                    catch
                    {
                    }
                }
                // The Tag is set before the file is loaded, so if FromFile throws, the Tag already
                // names the new copy.
                cImage.Tag = path;

                System.Drawing.Image sourceBitmap = System.Drawing.Image.FromFile(path);
                image.PictureSizeMode = fmPictureSizeMode.fmPictureSizeModeZoom;
                double ratio = ((double)sourceBitmap.Width / sourceBitmap.Height);
                Size newSize = new Size((int)(100 * ratio), 100);
                System.Drawing.Image bitmap = new System.Drawing.Bitmap(sourceBitmap, newSize);
                image.Picture = Support.ImageToIPicture(bitmap) as StdPicture;
                bitmap.Dispose();
                sourceBitmap.Dispose();

                Control c1 = image as Control;
                c1.Visible = false;
                c1.Visible = true;

                c = ufPropertyInformation.Controls._GetItemByName(txtControlName);
                TextBox tb = c as TextBox;
                // Example: an original file photo1.jpg shows as photo1, while the stored copy
                // keeps its GUID name.
                tb.Text = Path.GetFileNameWithoutExtension(origPath);
                ContactItem ci = Inspector.CurrentItem as ContactItem;
                ci.Save();

                Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::SetImage()");
                return image;
            }
            else
            {
                Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::SetImage()");
                return null;
            }
        }

        private void ChkUseStreetAddress_Change()
        {
            SetTransactionName(Convert.ToBoolean(chkUseStreetAddress.Value), false);
        }

        /// <summary>
        /// Locks or unlocks txtTransactionName according to isChecked. When it is checked and
        /// initial is false, it also sets TransactionName to the first line of the home street.
        /// With initial true only the box's look changes, so a stored name stays as it is.
        /// Unchecking unlocks the box and keeps the current name.
        /// </summary>
        private void SetTransactionName(bool isChecked, bool initial)
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::SetTransactionName()");
            Control tb2 = ufPropertyInformation.Controls._GetItemByName("txtTransactionName");
            TextBox tb = tb2 as TextBox;
            if (isChecked)
            {
                tb.Locked = true;
                tb.BackColor = SystemColors.ButtonFace.ToArgb() & 0x00ffffff;
                if (!initial)
                {
                    ContactItem contactItem = CurrentItem;
                    if (contactItem != null &&
                      !string.IsNullOrEmpty(contactItem.HomeAddressStreet))
                    {
                        string val = contactItem.HomeAddressStreet;
                        // Only the text before the first line break is kept; a street with a
                        // single line is used whole.
                        int index = val.IndexOf(Environment.NewLine);
                        if (index != -1)
                        {
                            val = val.Substring(0, index);
                        }
                        contactItem.ItemProperties["TransactionName"].Value = val;
                    }
                }
            }
            else
            {
                tb.Locked = false;
                tb.BackColor = SystemColors.Window.ToArgb() & 0x00ffffff;
            }
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::SetTransactionName()");
        }

        /// <summary>
        /// Links a client. On OK the FullName box shows the chosen name, its Tag gets the client's
        /// EntryID, which GetAssosiatedClient reads later, the item's AssociatedClient property is
        /// set, which CiEvents_Write checks, and the home address option is applied again for the
        /// new client. The client list form is disposed whether or not a client was chosen.
        /// </summary>
        private void BtnSelectClient_Click()
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::BtnSelectClient_Click()");
            FormClientsList formClients = new FormClientsList(Inspector.Application);
            if (formClients.ShowDialog() == DialogResult.OK)
            {
                Control c = ufPropertyInformation.Controls._GetItemByName("FullName");
                TextBox txtClientFullName = c as TextBox;
                ControlClass cControl = c as ControlClass;
                txtClientFullName.Text = formClients.SelectedClientName;
                cControl.Tag = formClients.SelectedEntryID;

                ContactItem contactItem =
                  Inspector.Application.Session.GetItemFromID(formClients.SelectedEntryID, Type.Missing) as ContactItem;
                ContactItem presentlyContactItem =
          Inspector.CurrentItem as ContactItem;
                presentlyContactItem.ItemProperties["AssociatedClient"].Value = contactItem.EntryID;

                SetHomeAddress(Convert.ToBoolean(ckbListingUseHomeAddress.Value));
            }
            (formClients as IDisposable).Dispose();
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::BtnSelectClient_Click()");
        }

        #endregion

        #region Property Information - Pricing & Fees: Update values and calculations
        /// <summary>
        /// List and sale price changes can change which price the commission uses, so both agents'
        /// dollar amounts are recomputed; the seller agent update also recomputes the fee dollars.
        /// </summary>
        private void TxtListPriceControl_Exit(ReturnBoolean exit)
        {
            SetCommisionSADollarValue();
            SetCommissionBADollarValue();
        }

        private void TxtSalePriceControl_Exit(ReturnBoolean exit)
        {
            SetCommisionSADollarValue();
            SetCommissionBADollarValue();
        }

        #endregion

        #region Contacts FORM

        /// <summary>
        /// Each contact button calls LookupContact, OpenContact, AddContactAppointment or
        /// ClearContact with the control names for one role. The tenant row uses a home phone box
        /// where the other rows use a company box. Exceptions are shown by message only and not
        /// logged.
        /// </summary>
        private void BtnContactLookupBuyerAgent_Click()
        {
            try
            {
                LookupContact("txtContactBuyerAgentName", "txtContactBuyerAgentCompany", "txtContactBuyerAgentCell", "txtContactBuyerAgentWork");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactLookupAttorneyt_Click()
        {
            try
            {
                LookupContact("txtContactAttorneyName", "txtContactAttorneyCompany", "txtContactAttorneyCell", "txtContactAttorneyWork");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactLookupAppraiser_Click()
        {
            try
            {
                LookupContact("txtContactAppraiserName", "txtContactAppraiserCompany", "txtContactAppraiserCell", "txtContactAppraiserWork");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactLookupHOA_Click()
        {
            try
            {
                LookupContact("txtContactHOAName", "txtContactHOACompany", "txtContactHOACell", "txtContactHOAWork");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactLookupRental_Click()
        {
            try
            {
                LookupContact("txtContactRentalName", "txtContactRentalCompany", "txtContactRentalCell", "txtContactRentalWork");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactLookupPestInspector_Click()
        {
            try
            {
                LookupContact("txtContactPest", "txtContactPestCompany", "txtContactPestCell", "txtContactPestWork");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactLookupPropertyInspector_Click()
        {
            try
            {
                LookupContact("txtContactPropInspectName", "txtContactPropInspectCompany", "txtContactPropInspectCell", "txtContactPropInspectWork");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactLookupPropMgt_Click()
        {
            try
            {
                LookupContact("txtContactPropMgtName", "txtContactPropMgtCompany", "txtContactPropMgtCell", "txtContactPropMgtWork");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactLookupRefferal_Click()
        {
            try
            {
                LookupContact("txtContactRefferralName", "txtContactRefferralCompany", "txtContactRefferralCell", "txtContactRefferralWork");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactLookupTitle_Click()
        {
            try
            {
                LookupContact("txtContactTitleName", "txtContactTitleCompany", "txtContactTitleCell", "txtContactTitleWork");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactLookupContact1_Click()
        {
            try
            {
                LookupContact("txtContact1Name", "txtContact1Company", "txtContact1Cell", "txtContact1Work");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactLookupContact2_Click()
        {
            try
            {
                LookupContact("txtContact2Name", "txtContact2Company", "txtContact2Cell", "txtContact2Work");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactLookupContact3_Click()
        {
            try
            {
                LookupContact("txtContact3Name", "txtContact3Company", "txtContact3Cell", "txtContact3Work");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactLookupContact4_Click()
        {
            try
            {
                LookupContact("txtContact4Name", "txtContact4Company", "txtContact4Cell", "txtContact4Work");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactLookupContact5_Click()
        {
            try
            {
                LookupContact("txtContact5Name", "txtContact5Company", "txtContact5Cell", "txtContact5Work");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactLookupContact6_Click()
        {
            try
            {
                LookupContact("txtContact6Name", "txtContact6Company", "txtContact6Cell", "txtContact6Work");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The tenant row uses LookupTenant, so the second box gets the home phone while still
        /// carrying the folder EntryID in its Tag.
        /// </summary>
        private void BtnContactLookupTenant_Click()
        {
            try
            {
                LookupTenant("txtContactTenantName", "txtContactTenantHome", "txtContactTenantCell", "txtContactTenantWork");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactOpenBuyerAgent_Click()
        {
            try
            {
                OpenContact("txtContactBuyerAgentName", "txtContactBuyerAgentCompany");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactOpenAttorney_Click()
        {
            try
            {
                OpenContact("txtContactAttorneyName", "txtContactAttorneyCompany");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactOpenAppraiser_Click()
        {
            try
            {
                OpenContact("txtContactAppraiserName", "txtContactAppraiserCompany");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactOpenHOA_Click()
        {
            try
            {
                OpenContact("txtContactHOAName", "txtContactHOACompany");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactOpenRental_Click()
        {
            try
            {
                OpenContact("txtContactRentalName", "txtContactRentalCompany");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactOpenPest_Click()
        {
            try
            {
                OpenContact("txtContactPest", "txtContactPestCompany");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactOpenPropInspector_Click()
        {
            try
            {
                OpenContact("txtContactPropInspectName", "txtContactPropInspectCompany");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactOpenPropMgt_Click()
        {
            try
            {
                OpenContact("txtContactPropMgtName", "txtContactPropMgtCompany");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactOpenRefferral_Click()
        {
            try
            {
                OpenContact("txtContactRefferralName", "txtContactRefferralCompany");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactOpenTitle_Click()
        {
            try
            {
                OpenContact("txtContactTitleName", "txtContactTitleCompany");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactOpenContact1_Click()
        {
            try
            {
                OpenContact("txtContact1Name", "txtContact1Company");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactOpenContact2_Click()
        {
            try
            {
                OpenContact("txtContact2Name", "txtContact2Company");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactOpenContact3_Click()
        {
            try
            {
                OpenContact("txtContact3Name", "txtContact3Company");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactOpenContact4_Click()
        {
            try
            {
                OpenContact("txtContact4Name", "txtContact4Company");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactOpenContact5_Click()
        {
            try
            {
                OpenContact("txtContact5Name", "txtContact5Company");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactOpenContact6_Click()
        {
            try
            {
                OpenContact("txtContact6Name", "txtContact6Company");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactOpenTenant_Click()
        {
            try
            {
                OpenContact("txtContactTenantName", "txtContactTenantHome");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactApptBuyerAgent_Click()
        {
            try
            {
                AddContactAppointment("txtContactBuyerAgentName", "Buyer's Agent");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactApptAttorney_Click()
        {
            try
            {
                AddContactAppointment("txtContactAttorneyName", "Attorney");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactApptAppraiser_Click()
        {
            try
            {
                AddContactAppointment("txtContactAppraiserName", "Appraiser");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactApptHOA_Click()
        {
            try
            {
                AddContactAppointment("txtContactHOAName", "HOA Contact");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactApptRental_Click()
        {
            try
            {
                AddContactAppointment("txtContactRentalName", "Rental Company");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactApptPest_Click()
        {
            try
            {
                AddContactAppointment("txtContactPest", "Pest Inspector");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactApptPropInspector_Click()
        {
            try
            {
                AddContactAppointment("txtContactPropInspectName", "Property Inspector");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactApptPropMgt_Click()
        {
            try
            {
                AddContactAppointment("txtContactPropMgtName", "Property Mgt Company");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactApptRefferral_Click()
        {
            try
            {
                AddContactAppointment("txtContactRefferralName", "Refferring Agent");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactApptTitle_Click()
        {
            try
            {
                AddContactAppointment("txtContactTitleName", "Title/Escrow Officer");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The six general contacts take their appointment label from the description box, so an
        /// empty description gives a subject that is a space followed by the name.
        /// </summary>
        private void BtnContactApptContact1_Click()
        {
            try
            {
                Control c = ufContacts.Controls._GetItemByName("txtContactDescription1");
                TextBox tb = c as TextBox;
                AddContactAppointment("txtContact1Name", tb.Text);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactApptContact2_Click()
        {
            try
            {
                Control c = ufContacts.Controls._GetItemByName("txtContactDescription2");
                TextBox tb = c as TextBox;
                AddContactAppointment("txtContact2Name", tb.Text);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactApptContact3_Click()
        {
            try
            {
                Control c = ufContacts.Controls._GetItemByName("txtContactDescription3");
                TextBox tb = c as TextBox;
                AddContactAppointment("txtContact3Name", tb.Text);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactApptContact4_Click()
        {
            try
            {
                Control c = ufContacts.Controls._GetItemByName("txtContactDescription4");
                TextBox tb = c as TextBox;
                AddContactAppointment("txtContact4Name", tb.Text);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactApptContact5_Click()
        {
            try
            {
                Control c = ufContacts.Controls._GetItemByName("txtContactDescription5");
                TextBox tb = c as TextBox;
                AddContactAppointment("txtContact5Name", tb.Text);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactApptContact6_Click()
        {
            try
            {
                Control c = ufContacts.Controls._GetItemByName("txtContactDescription6");
                TextBox tb = c as TextBox;
                AddContactAppointment("txtContact6Name", tb.Text);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactApptTenant_Click()
        {
            try
            {
                AddContactAppointment("txtContactTenantName", "Tenant/Occupant");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactClearBuyerAgent_Click()
        {
            try
            {
                ClearContact("txtContactBuyerAgentName", "txtContactBuyerAgentCompany", "txtContactBuyerAgentCell", "txtContactBuyerAgentWork");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactClearAttorneyt_Click()
        {
            try
            {
                ClearContact("txtContactAttorneyName", "txtContactAttorneyCompany", "txtContactAttorneyCell", "txtContactAttorneyWork");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactClearAppraiser_Click()
        {
            try
            {
                ClearContact("txtContactAppraiserName", "txtContactAppraiserCompany", "txtContactAppraiserCell", "txtContactAppraiserWork");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactClearHOA_Click()
        {
            try
            {
                ClearContact("txtContactHOAName", "txtContactHOACompany", "txtContactHOACell", "txtContactHOAWork");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactClearRental_Click()
        {
            try
            {
                ClearContact("txtContactRentalName", "txtContactRentalCompany", "txtContactRentalCell", "txtContactRentalWork");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactClearPestInspector_Click()
        {
            try
            {
                ClearContact("txtContactPest", "txtContactPestCompany", "txtContactPestCell", "txtContactPestWork");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactClearPropertyInspector_Click()
        {
            try
            {
                ClearContact("txtContactPropInspectName", "txtContactPropInspectCompany", "txtContactPropInspectCell", "txtContactPropInspectWork");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactClearPropMgt_Click()
        {
            try
            {
                ClearContact("txtContactPropMgtName", "txtContactPropMgtCompany", "txtContactPropMgtCell", "txtContactPropMgtWork");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactClearRefferal_Click()
        {
            try
            {
                ClearContact("txtContactRefferralName", "txtContactRefferralCompany", "txtContactRefferralCell", "txtContactRefferralWork");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactClearTitle_Click()
        {
            try
            {
                ClearContact("txtContactTitleName", "txtContactTitleCompany", "txtContactTitleCell", "txtContactTitleWork");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactClearContact1_Click()
        {
            try
            {
                ClearContact("txtContact1Name", "txtContact1Company", "txtContact1Cell", "txtContact1Work");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactClearContact2_Click()
        {
            try
            {
                ClearContact("txtContact2Name", "txtContact2Company", "txtContact2Cell", "txtContact2Work");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactClearContact3_Click()
        {
            try
            {
                ClearContact("txtContact3Name", "txtContact3Company", "txtContact3Cell", "txtContact3Work");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactClearContact4_Click()
        {
            try
            {
                ClearContact("txtContact4Name", "txtContact4Company", "txtContact4Cell", "txtContact4Work");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactClearContact5_Click()
        {
            try
            {
                ClearContact("txtContact5Name", "txtContact5Company", "txtContact5Cell", "txtContact5Work");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactClearContact6_Click()
        {
            try
            {
                ClearContact("txtContact6Name", "txtContact6Company", "txtContact6Cell", "txtContact6Work");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnContactClearTenant_Click()
        {
            try
            {
                ClearTenant("txtContactTenantName", "txtContactTenantHome", "txtContactTenantCell", "txtContactTenantWork");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Fills one contact row from FormContactsList when OK is pressed. The name box's Tag gets
        /// the contact's EntryID and the company box's Tag the EntryID of the folder it came from.
        /// InitializeContact needs both Tags to find the contact again, and OpenContact and
        /// AddContactAppointment read the name Tag. Cancel changes nothing.
        /// </summary>
        private void LookupContact(string fieldName, string fieldCompany, string fieldMobilePhone, string fieldBusinessPhone)
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::LookupContact()");
            FormContactsList formContacts = new FormContactsList(Inspector.Application);
            if (formContacts.ShowDialog() == DialogResult.OK)
            {
                ContactItem contactItem = formContacts.SelectedContact;
                Control c = null;
                TextBox txtField = null;
                ControlClass cField = null;

                c = ufContacts.Controls._GetItemByName(fieldName);
                cField = c as ControlClass;
                cField.Tag = formContacts.SelectedContactEntryID;
                txtField = c as TextBox;
                txtField.Text = contactItem.FullName;

                c = ufContacts.Controls._GetItemByName(fieldCompany);
                cField = c as ControlClass;
                cField.Tag = formContacts.SelectedFolderEntryID;
                txtField = c as TextBox;
                txtField.Text = contactItem.CompanyName;

                c = ufContacts.Controls._GetItemByName(fieldMobilePhone);
                txtField = c as TextBox;
                txtField.Text = contactItem.MobileTelephoneNumber;

                c = ufContacts.Controls._GetItemByName(fieldBusinessPhone);
                txtField = c as TextBox;
                txtField.Text = contactItem.BusinessTelephoneNumber;
            }
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::LookupContact()");
        }

        /// <summary>
        /// Same as LookupContact, except that the second box shows the home phone; it still carries
        /// the folder EntryID in its Tag for InitializeTenant.
        /// </summary>
        private void LookupTenant(string fieldName, string fieldHomePhone, string fieldMobilePhone, string fieldBusinessPhone)
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::LookupTenant()");
            FormContactsList formContacts = new FormContactsList(Inspector.Application);
            if (formContacts.ShowDialog() == DialogResult.OK)
            {
                ContactItem contactItem = formContacts.SelectedContact;

                Control c = null;
                TextBox txtField = null;
                ControlClass cField = null;

                c = ufContacts.Controls._GetItemByName(fieldName);
                cField = c as ControlClass;
                cField.Tag = formContacts.SelectedContactEntryID;
                txtField = c as TextBox;
                txtField.Text = contactItem.FullName;

                c = ufContacts.Controls._GetItemByName(fieldHomePhone);
                cField = c as ControlClass;
                cField.Tag = formContacts.SelectedFolderEntryID;
                txtField = c as TextBox;
                txtField.Text = contactItem.HomeTelephoneNumber;

                c = ufContacts.Controls._GetItemByName(fieldMobilePhone);
                txtField = c as TextBox;
                txtField.Text = contactItem.MobileTelephoneNumber;

                c = ufContacts.Controls._GetItemByName(fieldBusinessPhone);
                txtField = c as TextBox;
                txtField.Text = contactItem.BusinessTelephoneNumber;
            }
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::LookupTenant()");
        }

        /// <summary>
        /// Reloads every contact row from its saved Tags. The control names must match those used
        /// by the lookup and clear handlers for the same role.
        /// </summary>
        private void InitializeSavedContacts()
        {
            InitializeContact("txtContactBuyerAgentName", "txtContactBuyerAgentCompany", "txtContactBuyerAgentCell", "txtContactBuyerAgentWork");
            InitializeContact("txtContactAttorneyName", "txtContactAttorneyCompany", "txtContactAttorneyCell", "txtContactAttorneyWork");
            InitializeContact("txtContactAppraiserName", "txtContactAppraiserCompany", "txtContactAppraiserCell", "txtContactAppraiserWork");
            InitializeContact("txtContactHOAName", "txtContactHOACompany", "txtContactHOACell", "txtContactHOAWork");
            InitializeContact("txtContactRentalName", "txtContactRentalCompany", "txtContactRentalCell", "txtContactRentalWork");
            InitializeContact("txtContactPest", "txtContactPestCompany", "txtContactPestCell", "txtContactPestWork");
            InitializeContact("txtContactPropInspectName", "txtContactPropInspectCompany", "txtContactPropInspectCell", "txtContactPropInspectWork");
            InitializeContact("txtContactPropMgtName", "txtContactPropMgtCompany", "txtContactPropMgtCell", "txtContactPropMgtWork");
            InitializeContact("txtContactRefferralName", "txtContactRefferralCompany", "txtContactRefferralCell", "txtContactRefferralWork");
            InitializeContact("txtContactTitleName", "txtContactTitleCompany", "txtContactTitleCell", "txtContactTitleWork");
            InitializeContact("txtContact1Name", "txtContact1Company", "txtContact1Cell", "txtContact1Work");
            InitializeContact("txtContact2Name", "txtContact2Company", "txtContact2Cell", "txtContact2Work");
            InitializeContact("txtContact3Name", "txtContact3Company", "txtContact3Cell", "txtContact3Work");
            InitializeContact("txtContact4Name", "txtContact4Company", "txtContact4Cell", "txtContact4Work");
            InitializeContact("txtContact5Name", "txtContact5Company", "txtContact5Cell", "txtContact5Work");
            InitializeContact("txtContact6Name", "txtContact6Company", "txtContact6Cell", "txtContact6Work");
            InitializeTenant("txtContactTenantName", "txtContactTenantHome", "txtContactTenantCell", "txtContactTenantWork");
        }

        /// <summary>
        /// Locks the name and company boxes with a button-face background, so they change only
        /// through lookup and clear. When both Tags are set, it opens the folder by ID and scans
        /// its items for the contact's EntryID. Items that are not contacts are released and
        /// non-matching contacts closed as the scan goes. A found contact's name, company and phone
        /// numbers refresh the four boxes before it is closed. Missing Tags leave the boxes as they
        /// are.
        /// </summary>
        private void InitializeContact(string fieldName, string fieldCompany, string fieldMobilePhone, string fieldBusinessPhone)
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::InitializeContact()");
            Control c = null;
            ControlClass cField = null;
            TextBox txtField = null;

            c = ufContacts.Controls._GetItemByName(fieldName);
            cField = c as ControlClass;
            txtField = c as TextBox;
            txtField.Locked = true;
            txtField.BackColor = SystemColors.ButtonFace.ToArgb() & 0x00ffffff;
            string strContactField = cField.Tag;

            c = ufContacts.Controls._GetItemByName(fieldCompany);
            cField = c as ControlClass;
            txtField = c as TextBox;
            txtField.Locked = true;
            txtField.BackColor = SystemColors.ButtonFace.ToArgb() & 0x00ffffff;
            string strFolder = cField.Tag;

            if (!string.IsNullOrEmpty(strContactField) && !string.IsNullOrEmpty(strFolder))
            {
                MAPIFolder customFolder = Inspector.Application.Session.GetFolderFromID(strFolder, null);
                ContactItem contactItem = null;

                // A linear scan over the folder. If no item matches, the boxes keep the values
                // saved with the form.
                foreach (var item in customFolder.Items)
                {
                    ContactItem cItem = item as ContactItem;
                    if (cItem == null)
                    {
                        Globals.ReleaseComObject(item);
                        continue;
                    }
                    if (cItem.EntryID == strContactField)
                    {
                        contactItem = cItem;
                        break;
                    }
                    Utils.CloseItem(cItem, true);
                }

                if (contactItem != null)
                {
                    c = ufContacts.Controls._GetItemByName(fieldName);
                    txtField = c as TextBox;
                    txtField.Text = contactItem.FullName;

                    c = ufContacts.Controls._GetItemByName(fieldCompany);
                    txtField = c as TextBox;
                    txtField.Text = contactItem.CompanyName;

                    c = ufContacts.Controls._GetItemByName(fieldMobilePhone);
                    txtField = c as TextBox;
                    txtField.Text = contactItem.MobileTelephoneNumber;

                    c = ufContacts.Controls._GetItemByName(fieldBusinessPhone);
                    txtField = c as TextBox;
                    txtField.Text = contactItem.BusinessTelephoneNumber;

                    Utils.CloseItem(contactItem, true);
                }
            }
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::InitializeContact()");
        }

        /// <summary>
        /// Same as InitializeContact for the tenant row: the folder ID comes from the home phone
        /// box's Tag, and a found contact refreshes the home, mobile and business numbers.
        /// </summary>
        private void InitializeTenant(string fieldName, string fieldHomePhone, string fieldMobilePhone, string fieldBusinessPhone)
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::InitializeTenant()");
            Control c = null;
            ControlClass cField = null;
            TextBox txtField = null;

            c = ufContacts.Controls._GetItemByName(fieldName);
            cField = c as ControlClass;
            txtField = c as TextBox;
            txtField.Locked = true;
            txtField.BackColor = SystemColors.ButtonFace.ToArgb() & 0x00ffffff;
            string strTenantField = cField.Tag;

            c = ufContacts.Controls._GetItemByName(fieldHomePhone);
            cField = c as ControlClass;
            txtField = c as TextBox;
            txtField.Locked = true;
            txtField.BackColor = SystemColors.ButtonFace.ToArgb() & 0x00ffffff;
            string strFolder = cField.Tag;

            if (!string.IsNullOrEmpty(strTenantField) && !string.IsNullOrEmpty(strFolder))
            {
                MAPIFolder customFolder = Inspector.Application.Session.GetFolderFromID(strFolder, null);
                ContactItem contactItem = null;

                foreach (var item in customFolder.Items)
                {
                    ContactItem cItem = item as ContactItem;
                    if (cItem == null)
                    {
                        Globals.ReleaseComObject(item);
                        continue;
                    }
                    if (cItem.EntryID == strTenantField)
                    {
                        contactItem = cItem;
                        break;
                    }
                    Utils.CloseItem(cItem, true);
                }

                if (contactItem != null)
                {
                    c = ufContacts.Controls._GetItemByName(fieldName);
                    txtField = c as TextBox;
                    txtField.Text = contactItem.FullName;

                    c = ufContacts.Controls._GetItemByName(fieldHomePhone);
                    txtField = c as TextBox;
                    txtField.Text = contactItem.HomeTelephoneNumber;

                    c = ufContacts.Controls._GetItemByName(fieldMobilePhone);
                    txtField = c as TextBox;
                    txtField.Text = contactItem.MobileTelephoneNumber;

                    c = ufContacts.Controls._GetItemByName(fieldBusinessPhone);
                    txtField = c as TextBox;
                    txtField.Text = contactItem.BusinessTelephoneNumber;

                    Utils.CloseItem(contactItem, true);
                }
            }
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::InitializeTenant()");
        }

        /// <summary>
        /// Opens the contact whose EntryID is in the name box's Tag, without blocking the form, and
        /// then releases the COM reference. An empty Tag, or an ID that GetItemFromID rejects,
        /// gives null and nothing happens.
        /// </summary>
        private void OpenContact(string fieldName, string fieldCompany)
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::OpenContact()");
            Control c = null;
            ControlClass cField = null;

            c = ufContacts.Controls._GetItemByName(fieldName);
            cField = c as ControlClass;

            string listingContactEntryID = cField.Tag;
            ContactItem contactItem = null;
            try
            {
                contactItem = CurrentItem.Session.GetItemFromID(listingContactEntryID, Type.Missing) as ContactItem;
            }
            catch
            {
                contactItem = null;
            }

            if (contactItem != null)
            {
                contactItem.Display(false);
                Globals.ReleaseComObject(contactItem);
            }
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::OpenContact()");
        }

        /// <summary>
        /// Starts a new all-day appointment for today in the default calendar with the subject
        /// 'label name', and shows it unsaved for the user to complete. The listing must be saved
        /// and the row must have been looked up, so that the name Tag is set. Unlike the deadline
        /// reminders, its EntryID is not stored, so each click opens a fresh appointment. Example:
        /// label Attorney and a name box reading X Y give 'Attorney X Y'.
        /// </summary>
        private void AddContactAppointment(string fieldName, string subject)
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::AddContactAppointment()");
            MAPIFolder callFolder = Inspector.Application.Session.GetDefaultFolder(
              OlDefaultFolders.olFolderCalendar);
            ContactItem contactItem = Inspector.CurrentItem as ContactItem;
            string sEntryID = contactItem.EntryID;
            if (sEntryID == null)
            {
                MessageBox.Show("You have to save the purchase first!", "RECM",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::AddContactAppointment()");
                return;
            }

            Control control = ufContacts.Controls._GetItemByName(fieldName);
            ControlClass cField = control as ControlClass;
            TextBox txtField = control as TextBox;

            if (string.IsNullOrEmpty(cField.Tag))
            {
                MessageBox.Show("Lookup contact first!", "RECM",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::AddContactAppointment()");
                return;
            }

            AppointmentItem item = (AppointmentItem)callFolder.Items.Add(OlItemType.olAppointmentItem);
            item.Subject = string.Format("{0} {1}", subject, txtField.Text);
            item.Start = DateTime.Now;
            item.AllDayEvent = true;
            item.Display(false);
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::AddContactAppointment()");
        }

        /// <summary>
        /// Empties the text and Tag of all four boxes. With the Tags gone, InitializeContact no
        /// longer reloads the row, OpenContact finds nothing, and AddContactAppointment asks for a
        /// lookup first.
        /// </summary>
        private void ClearContact(string fieldName, string fieldCompany, string fieldMobilePhone, string fieldBusinessPhone)
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::ClearContact()");
            Control c = null;
            TextBox txtField = null;
            ControlClass cField = null;

            c = ufContacts.Controls._GetItemByName(fieldName);
            txtField = c as TextBox;
            txtField.Text = string.Empty;
            cField = c as ControlClass;
            cField.Tag = null;

            c = ufContacts.Controls._GetItemByName(fieldCompany);
            txtField = c as TextBox;
            txtField.Text = string.Empty;
            cField = c as ControlClass;
            cField.Tag = null;

            c = ufContacts.Controls._GetItemByName(fieldMobilePhone);
            txtField = c as TextBox;
            txtField.Text = string.Empty;
            cField = c as ControlClass;
            cField.Tag = null;

            c = ufContacts.Controls._GetItemByName(fieldBusinessPhone);
            txtField = c as TextBox;
            txtField.Text = string.Empty;
            cField = c as ControlClass;
            cField.Tag = null;
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::ClearContact()");
        }

        /// <summary>
        /// Tenant counterpart of ClearContact; it also clears the home phone box's Tag, which held
        /// the folder ID.
        /// </summary>
        private void ClearTenant(string fieldName, string fieldHomePhone, string fieldMobilePhone, string fieldBusinessPhone)
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::ClearTenant()");
            Control c = null;
            TextBox txtField = null;
            ControlClass cField = null;

            c = ufContacts.Controls._GetItemByName(fieldName);
            txtField = c as TextBox;
            txtField.Text = string.Empty;
            cField = c as ControlClass;
            cField.Tag = null;

            c = ufContacts.Controls._GetItemByName(fieldHomePhone);
            txtField = c as TextBox;
            txtField.Text = string.Empty;
            cField = c as ControlClass;
            cField.Tag = null;

            c = ufContacts.Controls._GetItemByName(fieldMobilePhone);
            txtField = c as TextBox;
            txtField.Text = string.Empty;
            cField = c as ControlClass;
            cField.Tag = null;

            c = ufContacts.Controls._GetItemByName(fieldBusinessPhone);
            txtField = c as TextBox;
            txtField.Text = string.Empty;
            cField = c as ControlClass;
            cField.Tag = null;
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::ClearTenant()");
        }

        #endregion

        /// <summary>
        /// Deletes the appointment with the given EntryID from the default calendar. A null or
        /// empty ID, or an ID that no appointment has, does nothing. The search is a linear scan
        /// over the calendar.
        /// </summary>
        protected void DeleteCallendarEntry(string entryID)
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::DeleteCallendarEntry()");
            ContactItem contactItem = CurrentItem;
            bool bExists;
            MAPIFolder callFolder = Inspector.Application.Session.GetDefaultFolder(
              OlDefaultFolders.olFolderCalendar);
            string oldEntryID = entryID;
            bExists = !string.IsNullOrEmpty(oldEntryID);
            AppointmentItem item = null;
            if (bExists)
            {
                foreach (AppointmentItem ai in callFolder.Items)
                {
                    if (ai.EntryID == oldEntryID)
                    {
                        item = ai;
                        break;
                    }
                }
                if (item == null)
                {
                    bExists = false;
                }
            }

            if (bExists)
            {
                item.Delete();
            }
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::DeleteCallendarEntry()");
        }

        #region RealtyTools Fields (Offers, Deadlines, etc.) Picking

        /// <summary>
        /// Each deadline button passes the property name that AddAppointmentOffer and
        /// BtnClearOffer_Click also use for the same deadline.
        /// </summary>
        private void BtnDeadlineOther4_Click()
        {
            const string fieldName = "Deadline Other 4";
            PickDate(fieldName);
        }

        private void BtnDeadlineOther3_Click()
        {
            const string fieldName = "Deadline Other 3";
            PickDate(fieldName);
        }

        private void BtnDeadlineOther2_Click()
        {
            const string fieldName = "Deadline Other 2";
            PickDate(fieldName);
        }

        private void BtnDeadlineOther1_Click()
        {
            const string fieldName = "Deadline Other 1";
            PickDate(fieldName);
        }

        private void BtnDeadlineClosing_Click()
        {
            const string fieldName = "Deadline Closing";
            PickDate(fieldName);
        }

        private void BtnDeadlineLoanDenial_Click()
        {
            const string fieldName = "Deadline Loan Denial";
            PickDate(fieldName);
        }

        private void BtnDeadlineAppraisal_Click()
        {
            const string fieldName = "Deadline Appraisal";
            PickDate(fieldName);
        }

        private void BtnDeadlineInspections_Click()
        {
            const string fieldName = "Deadline Inspections";
            PickDate(fieldName);
        }

        private void BtnDeadlineDisclosuresToBuyer_Click()
        {
            const string fieldName = "Deadline Disclosures To Buyer";
            PickDate(fieldName);
        }

        private void BtnDeadlineAttorneyReview_Click()
        {
            const string fieldName = "Deadline Attorney Review";
            PickDate(fieldName);
        }

        private void BtnDeadlineEarnestMoney_Click()
        {
            const string fieldName = "Deadline Earnest Money";
            PickDate(fieldName);
        }

        private void BtnDeadlineSellerResponse_Click()
        {
            const string fieldName = "Deadline Seller Response";
            PickDate(fieldName);
        }

        /// <summary>
        /// After the user answers Yes, empties the offer fields on the current item, sets
        /// Contingent On Financing Type to 'None', and sets all twelve deadline dates to clearDate,
        /// which the reminder methods treat as no date. It then deletes each deadline's calendar
        /// appointment and clears the stored EntryIDs. The item is not saved here.
        /// </summary>
        private void BtnClearOffer_Click()
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::BtnClearOffer_Click()");
            StringBuilder messageBuilder = new StringBuilder();
            messageBuilder.AppendLine("This action will delete all appointmenrs associated to that offer and it cannot be reverted.");
            messageBuilder.AppendLine("Are you sure you want to continue?");
            DialogResult result = MessageBox.Show(
              messageBuilder.ToString(),
              "RECM", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                ContactItem cItem = Inspector.CurrentItem as ContactItem;
                cItem.ItemProperties["Purchase Price - Current"].Value = null;
                cItem.ItemProperties["Earnest Money"].Value = null;
                cItem.ItemProperties["Loan Amount"].Value = null;
                cItem.ItemProperties["Cash"].Value = null;
                cItem.ItemProperties["Financing Seller"].Value = null;
                cItem.ItemProperties["Financing Other"].Value = null;
                cItem.ItemProperties["Offer Accepted"].Value = null;
                cItem.ItemProperties["Contingent On Appraisal"].Value = null;
                cItem.ItemProperties["Contingent On Financing"].Value = null;
                cItem.ItemProperties["Contingent On Financing Type"].Value = "None";
                cItem.ItemProperties["Contingent On Financing Terms"].Value = null;
                cItem.ItemProperties["Contingent On Seller Disclosures"].Value = null;
                cItem.ItemProperties["Contingent On Property Condition"].Value = null;
                cItem.ItemProperties["Contingent On Home Insurance"].Value = null;
                cItem.ItemProperties["Contingency 1"].Value = null;
                cItem.ItemProperties["Contingency Note 1"].Value = null;
                cItem.ItemProperties["Contingency Note 2"].Value = null;
                cItem.ItemProperties["Contingency 2"].Value = null;
                cItem.ItemProperties["Seller Paid Closing Costs"].Value = null;
                cItem.ItemProperties["Deadline Seller Response"].Value = clearDate;
                cItem.ItemProperties["Deadline Earnest Money"].Value = clearDate;
                cItem.ItemProperties["Deadline Attorney Review"].Value = clearDate;
                cItem.ItemProperties["Deadline Disclosures To Buyer"].Value = clearDate;
                cItem.ItemProperties["Deadline Inspections"].Value = clearDate;
                cItem.ItemProperties["Deadline Appraisal"].Value = clearDate;
                cItem.ItemProperties["Deadline Loan Denial"].Value = clearDate;
                cItem.ItemProperties["Deadline Closing"].Value = clearDate;
                cItem.ItemProperties["Deadline Other 1"].Value = clearDate;
                cItem.ItemProperties["Deadline Other 2"].Value = clearDate;
                cItem.ItemProperties["Deadline Other 3"].Value = clearDate;
                cItem.ItemProperties["Deadline Other 4"].Value = clearDate;
                cItem.ItemProperties["Deadline Other 1 Note"].Value = null;
                cItem.ItemProperties["Deadline Other 2 Note"].Value = null;
                cItem.ItemProperties["Deadline Other 3 Note"].Value = null;
                cItem.ItemProperties["Deadline Other 4 Note"].Value = null;
                cItem.ItemProperties["Seller Concessions"].Value = null;
                cItem.ItemProperties["Offer Inclusions"].Value = null;
                cItem.ItemProperties["Offer Exclusions"].Value = null;
                // The deletions must run before the IDs are set to null, because
                // DeleteCallendarEntry finds each appointment by its ID. The (string) casts accept
                // null, which DeleteCallendarEntry ignores. These names must be exactly the
                // strings AddAppointmentOffer stores into.
                DeleteCallendarEntry((string)cItem.ItemProperties["dateDeadlineSellerResponseEntryI"].Value);
                DeleteCallendarEntry((string)cItem.ItemProperties["dateDeadlineEarnestMoneyEntryID"].Value);
                DeleteCallendarEntry((string)cItem.ItemProperties["dateDeadlineAttorneyReviewEntryI"].Value);
                DeleteCallendarEntry((string)cItem.ItemProperties["dateDeadlineSellerDisclosuresEnt"].Value);
                DeleteCallendarEntry((string)cItem.ItemProperties["dateDeadlineInspectionsEntryID"].Value);
                DeleteCallendarEntry((string)cItem.ItemProperties["dateDeadlineAppraisalEntryID"].Value);
                DeleteCallendarEntry((string)cItem.ItemProperties["dateDeadlineLoanDenialEntryID"].Value);
                DeleteCallendarEntry((string)cItem.ItemProperties["dateDeadlineClosingEntryID"].Value);
                DeleteCallendarEntry((string)cItem.ItemProperties["dateDeadlineOther1EntryID"].Value);
                DeleteCallendarEntry((string)cItem.ItemProperties["dateDeadlineOther2EntryID"].Value);
                DeleteCallendarEntry((string)cItem.ItemProperties["dateDeadlineOther3EntryID"].Value);
                DeleteCallendarEntry((string)cItem.ItemProperties["dateDeadlineOther4EntryID"].Value);

                cItem.ItemProperties["dateDeadlineSellerResponseEntryI"].Value = null;
                cItem.ItemProperties["dateDeadlineEarnestMoneyEntryID"].Value = null;
                cItem.ItemProperties["dateDeadlineAttorneyReviewEntryI"].Value = null;
                cItem.ItemProperties["dateDeadlineSellerDisclosuresEnt"].Value = null;
                cItem.ItemProperties["dateDeadlineInspectionsEntryID"].Value = null;
                cItem.ItemProperties["dateDeadlineAppraisalEntryID"].Value = null;
                cItem.ItemProperties["dateDeadlineLoanDenialEntryID"].Value = null;
                cItem.ItemProperties["dateDeadlineClosingEntryID"].Value = null;
                cItem.ItemProperties["dateDeadlineOther1EntryID"].Value = null;
                cItem.ItemProperties["dateDeadlineOther2EntryID"].Value = null;
                cItem.ItemProperties["dateDeadlineOther3EntryID"].Value = null;
                cItem.ItemProperties["dateDeadlineOther4EntryID"].Value = null;
            }
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::BtnClearOffer_Click()");
        }

        /// <summary>
        /// Each deadline reminder button passes the date property, the offer-page textbox for that
        /// date, the EntryID property and a fixed label. The four Other rows pass null as the label
        /// and name a note textbox instead.
        /// </summary>
        private void BtnRemindDeadlineSellerResponse_Click()
        {
            try
            {
                AddAppointmentOffer("Deadline Seller Response", "dateDeadlineSellerResponse", "dateDeadlineSellerResponseEntryI", "Seller Response Deadline", null);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        private void BtnRemindDeadlineEarnestMoney_Click()
        {
            try
            {
                AddAppointmentOffer("Deadline Earnest Money", "dateDeadlineEarnestMoney", "dateDeadlineEarnestMoneyEntryID", "Earnest Money Deposit", null);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        private void BtnRemindDeadlineAttorneyReview_Click()
        {
            try
            {
                AddAppointmentOffer("Deadline Attorney Review", "dateDeadlineAttorneyReview", "dateDeadlineAttorneyReviewEntryI", "Attorney Review", null);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        private void BtnRemindDeadlineSellerDisclosures_Click()
        {
            try
            {
                AddAppointmentOffer("Deadline Disclosures To Buyer", "dateDeadlineSellerDisclosures", "dateDeadlineSellerDisclosuresEnt", "Seller Disclosures To Buyer", null);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        private void BtnRemindDeadlineInspections_Click()
        {
            try
            {
                AddAppointmentOffer("Deadline Inspections", "dateDeadlineInspections", "dateDeadlineInspectionsEntryID", "Inspections Deadline", null);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        private void BtnRemindDeadlineAppraisal_Click()
        {
            try
            {
                AddAppointmentOffer("Deadline Appraisal", "dateDeadlineAppraisal", "dateDeadlineAppraisalEntryID", "Appraisal Deadline", null);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        private void BtnRemindDeadlineLoanDenial_Click()
        {
            try
            {
                AddAppointmentOffer("Deadline Loan Denial", "dateDeadlineLoanDenial", "dateDeadlineLoanDenialEntryID", "Loan Denial Deadline", null);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        private void BtnRemindDeadlineClosing_Click()
        {
            try
            {
                AddAppointmentOffer("Deadline Closing", "dateDeadlineClosing", "dateDeadlineClosingEntryID", "Closing Deadline", null);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        private void BtnRemindDeadlineOther1_Click()
        {
            try
            {
                AddAppointmentOffer("Deadline Other 1", "dateDeadlineOther1", "dateDeadlineOther1EntryID", null, "txtDeadlineOther1Note");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        private void BtnRemindDeadlineOther2_Click()
        {
            try
            {
                AddAppointmentOffer("Deadline Other 2", "dateDeadlineOther2", "dateDeadlineOther2EntryID", null, "txtDeadlineOther2Note");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        private void BtnRemindDeadlineOther3_Click()
        {
            try
            {
                AddAppointmentOffer("Deadline Other 3", "dateDeadlineOther3", "dateDeadlineOther3EntryID", null, "txtDeadlineOther3Note");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex);
            }
        }

        private void BtnRemindDeadlineOther4_Click()
        {
            try
            {
                AddAppointmentOffer("Deadline Other 4", "dateDeadlineOther4", "dateDeadlineOther4EntryID", null, "txtDeadlineOther4Note");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.LogError(GeneralCategory, ex.Message);
            }
        }

        /// <summary>
        /// Creates or updates a deadline reminder, with the same checks and calendar lookup as
        /// AddTourAppointment, but the date textbox is on the offer page and an unsaved listing is
        /// refused without offering a save. For the Other deadlines the label comes from the note
        /// textbox and must not be empty. A single appointment becomes all-day on the date, and
        /// recurring ones are adjusted as in the tour code. The EntryID written to
        /// callendarEntryIDField is what lets BtnClearOffer_Click delete the appointment later.
        /// </summary>
        private void AddAppointmentOffer(string field, string textBoxDate,
          string callendarEntryIDField, string deadlineType, string deadlineTextBox)
        {
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::AddAppointmentOffer()");
            bool bExists = false;
            MAPIFolder callFolder = Inspector.Application.Session.GetDefaultFolder(
              OlDefaultFolders.olFolderCalendar);
            ContactItem contactItem = CurrentItem;
            string sEntryID = contactItem.EntryID;
            if (sEntryID == null)
            {
                MessageBox.Show("You have to save the listing first!", "RECM",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::AddAppointmentOffer()");
                return;
            }

            Control t_b1 = ufOffer.Controls._GetItemByName(textBoxDate);
            TextBox tbDate = t_b1 as TextBox;

            // The property must hold a DateTime once it is non-null, since it is cast below. A
            // date set to clearDate passes this check and is stopped by the marker test that
            // follows.
            object oDate = contactItem.ItemProperties[field].Value;
            if (oDate == null || tbDate.Text == "None")
            {
                MessageBox.Show("Enter date first!", "RECM",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::AddAppointmentOffer()");
                return;
            }
            DateTime date = (DateTime)oDate;

            // check spec value...
            DateTime emptyDateMarker = new DateTime(4501, 1, 1);
            if (date == emptyDateMarker)
            {
                MessageBox.Show("Enter date first!", "RECM",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::AddAppointmentOffer()");
                return;
            }

            object oOldCallEntryID = contactItem.ItemProperties[callendarEntryIDField].Value;
            string oldEntryID = null;
            if (oOldCallEntryID != null)
            {
                oldEntryID = oOldCallEntryID.ToString();
                bExists = !string.IsNullOrEmpty(oldEntryID);
            }
            else
            {
                bExists = false;
            }
            AppointmentItem item = null;
            if (bExists)
            {
                // A linear scan comparing EntryIDs over the default calendar. A stored ID that no
                // longer matches any appointment leads to a new one.
                foreach (AppointmentItem ai in callFolder.Items)
                {
                    if (ai.EntryID == oldEntryID)
                    {
                        item = ai;
                        break;
                    }
                }
                if (item == null)
                {
                    bExists = false;
                }
            }

            if (!bExists)
            {
                item = (AppointmentItem)callFolder.Items.Add(OlItemType.olAppointmentItem);
            }
            string sFullName, propertyName;

            Control t_b2 = ufPropertyInformation.Controls._GetItemByName("txtTransactionName");
            TextBox tb = t_b2 as TextBox;
            propertyName = tb.Text;
            if (string.IsNullOrEmpty(propertyName))
            {
                MessageBox.Show("Enter transaction name first", "RECM",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::AddAppointmentOffer()");
                return;
            }
            ContactItem client = GetAssosiatedClient();
            if (client == null)
            {
                MessageBox.Show("You have to associated to a client first", "RECM",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::AddAppointmentOffer()");
                return;
            }
            sFullName = client.FullName;
            // The note is read only when no fixed label was passed; when a label is given it is
            // kept and the note is ignored.
            if (string.IsNullOrEmpty(deadlineType) && !string.IsNullOrEmpty(deadlineTextBox))
            {
                t_b1 = ufOffer.Controls._GetItemByName(deadlineTextBox);
                TextBox cApp = t_b1 as TextBox;
                deadlineType = cApp.Text;
                if (string.IsNullOrEmpty(deadlineType))
                {
                    MessageBox.Show("Enter deadline description first!", "RECM",
                      MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::AddAppointmentOffer()");
                    return;
                }
            }

            // Example: client A, transaction B and the label Closing Deadline give 'A - B:Closing
            // Deadline', with no space after the colon.
            item.Subject = string.Format("{0} - {1}:{2}", sFullName, propertyName, deadlineType);
            if (!item.IsRecurring)
            {
                item.Start = date;
                item.AllDayEvent = true;
            }
            else
            {
                RecurrencePattern pattern = item.GetRecurrencePattern();
                if (pattern.RecurrenceType == OlRecurrenceType.olRecursYearly)
                {
                    pattern.MonthOfYear = date.Month;
                }
                if (pattern.RecurrenceType == OlRecurrenceType.olRecursYearly ||
                  pattern.RecurrenceType == OlRecurrenceType.olRecursMonthly)
                {
                    pattern.DayOfMonth = date.Day;
                }
            }
            // Save gives a new appointment its EntryID, which is read right after and stored on
            // the item so the next click updates this appointment.
            item.Save();
            item.Display(false);

            // store call entry id in contact
            contactItem.ItemProperties[callendarEntryIDField].Value = item.EntryID;
            // Saving the listing keeps the ID, so BtnClearOffer_Click and later reminder clicks
            // can find this appointment.
            contactItem.Save();

            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::AddAppointmentOffer()");
        }
        #endregion
    }
}
