/*
 * Handles the events of the purchase pages for an Outlook contact item open in an inspector, where
 * the purchase data lives in the contact's user properties. CiEvents_Write gates each save on a
 * licence check, a linked client and a transaction name, and puts the candidate list's XML into a
 * control Tag. Contact rows keep a contact EntryID and a folder EntryID in the Tags of their name
 * and company boxes, and the lookup, open, appointment, clear and refresh helpers share that
 * state. Offer handlers keep commission and fee dollars and percents in step, store picked
 * deadline dates, and create or update calendar appointments whose EntryIDs are written back onto
 * the item. Document handlers pick template files, fill them through WordTemplates from a data
 * dictionary, and keep the attachment and template lists as XML files under the common application
 * data folder.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Vbe.Interop.Forms;
using mscomctl;
using REClientManager.CandidateProperties;
using REClientManager.Common;
using REClientManager.WindowsForms;
using Attachment = REClientManager.Common.Attachment;
using ComboBox = Microsoft.Vbe.Interop.Forms.ComboBox;
using Configuration = System.Configuration.Configuration;
using Control = Microsoft.Vbe.Interop.Forms.Control;
using DataFormats = System.Windows.Forms.DataFormats;
using Exception = System.Exception;
using Font = System.Drawing.Font;
using ListBox = Microsoft.Vbe.Interop.Forms.ListBox;
using ListItem = mscomctl.ListItem;
using ListView = mscomctl.ListView;
using SystemColors = System.Drawing.SystemColors;
using TextBox = Microsoft.Vbe.Interop.Forms.TextBox;

#endregion

namespace REClientManager.FormHandlers
{
    /// <summary>
    /// Контроллер, для обработки событий на форме
    /// </summary>
    internal partial class PurchasesFormHandler : BaseFormHandler
    {
        #region Fields

        /// <summary>
        /// Page holding the "FullName" and "txtTransactionName" boxes. CiEvents_Write,
        /// GetAssosiatedClient, BtnSelectClient_Click and AddAppointment look these controls up by
        /// name, so the names on the form must match these strings exactly.
        /// </summary>
        private UserForm ufReqiurments;
        /// <summary>
        /// Page holding the "frmCandidatePropertyLog" frame, which
        /// EnableDisableCandidatePropertyLog switches on and off.
        /// </summary>
        private UserForm ufCandidateProperties;
        /// <summary>
        /// Offer page. AddAppointment reads the deadline date boxes and the "Other" note boxes from
        /// it, using the names that the reminder handlers pass in.
        /// </summary>
        private UserForm ufOffer;
        /// <summary>
        /// Contacts page with seventeen contact rows. In each row the name box Tag stores the
        /// chosen contact's EntryID and the company box Tag stores the EntryID of the folder it
        /// came from. LookupContact writes both Tags, ClearContact empties them, and
        /// InitializeContact, OpenContact and AddContactAppointment read them.
        /// </summary>
        private UserForm ufContacts;

        private TextBox txtFullName;
        /// <summary>
        /// Item event source. CiEvents_Write has the shape of its Write handler, whose ref bool
        /// lets a handler cancel the save.
        /// </summary>
        private ItemEvents_10_Event ciEvents;

        // Контролы формы "Основная информация"
        private Control cboReqAreaControl;
        /// <summary>
        /// The combo, its Control view and the "Last" string form a triple that recurs for every
        /// combo here. The Change handler passes ComboHelper the combo, the "Last" field by ref,
        /// and the Control's Name, so the helper can read and replace the value remembered between
        /// Change events.
        /// </summary>
        private ComboBox cboReqArea;
        /// <summary>
        /// Starts null. In this class it changes only through the ref parameter of the ComboHelper
        /// calls.
        /// </summary>
        private string cboReqAreaLast;

        private Control cboReqListingTypeControl;
        private ComboBox cboReqListingType;
        private string cboReqListingTypeLast;

        private Control cboReqListingStyleControl;
        private ComboBox cboReqListingStyle;
        private string cboReqListingStyleLast;

        //Кнопки формы "Основная инфориация"
        private CommandButton btnSelectClient;
        /// <summary>
        /// Lookup buttons, one per contact row. Each Click handler calls LookupContact with the
        /// four box names of its row, in the order name, company, mobile phone, business phone.
        /// </summary>
        private CommandButton btnContactLookupSellerAgent;
        private CommandButton btnContactLookupAttorney;
        private CommandButton btnContactLookupLoanOfficer;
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

        /// <summary>
        /// Open buttons. Their handlers pass only the name and company box names of the row.
        /// </summary>
        private CommandButton btnContactOpenSellerAgent;
        private CommandButton btnContactOpenAttorney;
        private CommandButton btnContactOpenLoanOfficer;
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

        /// <summary>
        /// Appointment buttons. Each handler passes the row's name box and a label that starts the
        /// appointment subject. The six numbered rows read that label from their
        /// txtContactDescription box.
        /// </summary>
        private CommandButton btnContactApptSellerAgent;
        private CommandButton btnContactApptAttorney;
        private CommandButton btnContactApptLoanOfficer;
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

        /// <summary>
        /// Clear buttons. Each handler empties the text and the Tag of all four boxes in its row.
        /// </summary>
        private CommandButton btnContactClearSellerAgent;
        private CommandButton btnContactClearAttorney;
        private CommandButton btnContactClearLoanOfficer;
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

        //Кнопки формы "Кандидаты на покупку"        
        private CommandButton btnCandidateAddMLSID;
        /// <summary>
        /// Candidate buttons. Add builds a new candidate from the business address fields and the
        /// MLS id box. Browse opens the configured URL for the selected candidate. Showings acts
        /// only when the list view has rows.
        /// </summary>
        private CommandButton btnCandidateRemoveProperty;
        private CommandButton btnCandidateBrowseProperty;
        private CommandButton btnCandidateShowings;
        private CommandButton btnConfigMLSURL;
        private CommandButton btnSaveLog;

        // Элементы формы "Кандидаты на покупку"
        private ListView lvCandidateProperties;
        /// <summary>
        /// BtnCandidateAddMLSID_Click reads this text as the new candidate's PropertyID. An empty
        /// box gives an empty PropertyID, and that disables browsing.
        /// </summary>
        private TextBox txtCandidateAddMLSID;
        /// <summary>
        /// On each successful save its Tag receives candidateProperties, serialized to XML by
        /// ObjectXMLSerializer.
        /// </summary>
        private ControlClass txtCandidatePropertiesXML;

        // Объект, содержащий информацию о кандидатах на покупку
        private CandidateProperties.CandidateProperties candidateProperties;

        // Текущий выделенный объект кандидата на покупку
        private Guid currentPropertyGuid;

        // Контролы формы "Сроки Выполнения Условий"

        private Control dateDeadlineSellerResponse;
        /// <summary>
        /// Deadline pick buttons. Each handler calls PickDate with the name of one "Deadline ..."
        /// user property. AddAppointment reads the same property names and BtnClearOffer_Click
        /// resets them.
        /// </summary>
        private CommandButton btnDeadlineSellerResponse;

        private CommandButton btnDeadlineEarnestMoney;

        private CommandButton btnDeadlineAttorneyReview;

        private CommandButton btnDeadlineSellerDisclosures;

        private CommandButton btnDeadlineInspections;

        private CommandButton btnDeadlineAppraisal;

        private CommandButton btnDeadlineLoanDenial;

        private CommandButton btnDeadlineClosing;

        private CommandButton btnDeadlineOther1;

        private CommandButton btnDeadlineOther2;

        private CommandButton btnDeadlineOther3;

        /// <summary>
        /// Reminder buttons. Each handler calls AddAppointment with five arguments: the deadline
        /// property, a subject (null for the three "Other" rows), the offer-page date box, the
        /// property that keeps the calendar EntryID, and a note box used by the "Other" rows.
        /// </summary>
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

        /// <summary>
        /// Clear offer button. Its handler resets the offer properties and deletes the calendar
        /// entries recorded for the deadlines.
        /// </summary>
        private CommandButton btnClearOffer;

        private Control cboAreaControl;
        /// <summary>
        /// Area and Subdivision are a linked pair. CboArea_Change uses ComboHelper.CboMasterChange
        /// together with the subdivision combo and its last value. CboSubdivision_Change uses
        /// CboDetailChange together with the area combo and the area control's Name.
        /// </summary>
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

        private Control cboOfferStatusControl;
        private ComboBox cboOfferStatus;
        private string cboOfferStatusLast;

        /// <summary>
        /// The price, commission and fee fields each come as a Control and a TextBox over the same
        /// form control. The Exit handlers below recompute the paired dollar or percent user
        /// property. The KeyDown handler uses the Control half to move focus.
        /// </summary>
        private Control txtPurchasePriceCurrentControl;
        private TextBox txtPurchasePriceCurrent;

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

        /// <summary>
        /// Full path of the template last picked with the reports browse button. While it is
        /// non-empty, BtnGenerateListingReports_Click calls AddToBrowseReportCbo, and
        /// GenerateTemplate saves reportsFiles after a successful save of the document.
        /// </summary>
        private string pathListingTemplate;

        /// <summary>
        /// Marketing counterpart of pathListingTemplate. BtnBrowseMarketingDoc_Click sets it, and
        /// while it is non-empty AddToBrowseMarketingCbo and SerializeMarketingCombosValues run.
        /// </summary>
        private string pathMarketingTemplate;

        /// <summary>
        /// Marketing template list. DeserializeCombosValues loads it from "PurchaseMarketingsCbo"
        /// and SerializeMarketingCombosValues writes it back. The browse handler creates it empty
        /// if it is still null.
        /// </summary>
        private List<string> marketingFiles;

        /// <summary>
        /// Report template list with the same life cycle as marketingFiles, stored in
        /// "PurchaseReportsCbo".
        /// </summary>
        private List<string> reportsFiles;

        /// <summary>
        /// Attachments shown in listboxAttachments. Position i in this list matches row i of the
        /// list box: both are appended in the same order, FillListBoxAttachments adds entry j at
        /// index j, and BtnRemoveAttachment_Click removes the same index from both.
        /// </summary>
        private List<Attachment> attachments;

        /// <summary>
        /// WordTemplates instance that GenerateTemplate creates anew for the current item on each
        /// run. The attachment double-click uses its own local instance instead.
        /// </summary>
        private WordTemplates template;

        private CommandButton btnBrowseMarketingDoc;

        private CommandButton btnGenerateMarketingDoc;

        private CommandButton btnBrowseListingReports;

        private CommandButton btnGenerateListingReports;

        private CommandButton btnAttach;

        private CommandButton btnRemoveAttachment;

        /// <summary>
        /// List box of attachment file names. Its rows mirror the attachments list by index.
        /// </summary>
        private ListBox listboxAttachments;

        private Control cmbSelectMarketingTemplateControl;
        /// <summary>
        /// Its Text is the marketing template path given to GenerateTemplate. Its control Name,
        /// "cmbMarketingTemplate", selects the marketing branch there.
        /// </summary>
        private ComboBox cmbSelectMarketingTemplate;
        private string cmbSelectMarketingTemplateLast;

        private Control cmbSelectReportsTemplateControl;
        /// <summary>
        /// Its Text is the report template path. Its control Name, "cmbSelectReport", selects the
        /// report branch in GenerateTemplate.
        /// </summary>
        private ComboBox cmbSelectReportsTemplate;
        private string cmbSelectReportsTemplateLast;

        /// <summary>
        /// BtnClearOffer_Click writes this date into every "Deadline ..." property. AddAppointment
        /// treats a deadline equal to the same date as not entered and asks for a date.
        /// </summary>
        private DateTime clearDate = new DateTime(4501, 1, 1);

        private string initialDirectory = string.Empty;
        #endregion

        #region Methods

        #region Handler routines

        /// <summary>
        /// Runs before the purchase item is saved and checks, in order: licence validity, a
        /// non-empty AssociatedClient property, that the clients folder can be found, that the
        /// client in the FullName box still resolves, and a non-empty transaction name. The first
        /// check that fails sets cancelSave, so the save does not happen, logs the exit and
        /// returns. Only when all checks pass does it build FileAs, copy ActualClientName and
        /// serialize the candidate list.
        /// </summary>
        private void CiEvents_Write(ref bool cancelSave)
        {
            Log.LogInfo(GeneralCategory, "Entering PurchasesFormHandler::CiEvents_Write()");

            // The licence check comes first, so an invalid licence blocks the save before any
            // item, property or folder is touched.
            if (!Validator.DoValidation())
            {
                MessageBox.Show(@"Your licence is invalid. You cannot save the purchase", @"RECM", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                cancelSave = true;
                Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::CiEvents_Write()");
                return;
            }

            // The purchase data lives in the user properties of the inspector's ContactItem. Every
            // later step reads or writes that item.
            ContactItem contact = Inspector.CurrentItem as ContactItem;

            // AssociatedClient holds the client's EntryID, written by BtnSelectClient_Click. A
            // null or empty value means no client was ever linked.
            object clientValue = contact.ItemProperties["AssociatedClient"].Value;

            if (clientValue == null || string.IsNullOrEmpty(clientValue.ToString()))
            {
                cancelSave = true;
                // Clearing the FullName text makes the missing link visible on the form together
                // with the message.
                object txtControl = ufReqiurments.Controls._GetItemByName("FullName");
                TextBox txtBox2 = txtControl as TextBox;
                txtBox2.Text = string.Empty;
                MessageBox.Show(@"Please link to client", @"RECM", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::CiEvents_Write()");
                return;
            }

            // Globals.FindClientsFolder starts from the folder that contains the default Inbox. A
            // null result cancels the save without any message.
            MAPIFolder folder = Inspector.Application.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox).Parent as MAPIFolder;
            MAPIFolder clientsFolder = Globals.FindClientsFolder(folder);

            if (clientsFolder == null)
            {
                cancelSave = true;
                Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::CiEvents_Write()");
                return;
            }

            // если связанный клиент неакутален, объявляем об этом
            ContactItem client = GetAssosiatedClient();

            // A null client means GetAssosiatedClient found no EntryID in the FullName box Tag,
            // found no clients folder, or could not get a ContactItem for the EntryID. The link is
            // then reported as removed and the box is cleared.
            if (client == null)
            {
                cancelSave = true;
                object txtControl = ufReqiurments.Controls._GetItemByName("FullName");
                TextBox txtBox2 = txtControl as TextBox;
                txtBox2.Text = string.Empty;
                MessageBox.Show("The contact associated with this purchase has been removed.", "RECM", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::CiEvents_Write()");
                return;
            }

            // From here on clientValue holds the client's current FullName instead of the stored
            // EntryID. FileAs and ActualClientName therefore pick up a renamed client at the next
            // save.
            clientValue = client.FullName;

            // если транзакция не указана, объявляем об этом
            object transactionValue = contact.ItemProperties["Purchase Transaction Name"] != null
                                          ? contact.ItemProperties["Purchase Transaction Name"].Value
                                          : null;
            // The property lookup above is guarded against null, because the item may not carry a
            // transaction property. A missing property and an empty value both cancel the save.
            if (transactionValue == null || string.IsNullOrEmpty(transactionValue.ToString()))
            {
                cancelSave = true;
                StringBuilder message = new StringBuilder();
                message.Append("Please enter transaction name");
                MessageBox.Show(message.ToString(), "RECM", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // The client obtained from GetAssosiatedClient goes to Utils.CloseItem on this
                // exit and on the success path. These are the only two exits after the client was
                // obtained.
                Utils.CloseItem(client, true);
                Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::CiEvents_Write()");
                return;
            }

            // FileAs joins the client name and the transaction name with one space. For example,
            // client "Client A" and transaction "Main St" give "Client A Main St".
            contact.FileAs = $"{clientValue} {transactionValue}";

            // ActualClientName is optional on the item. When it exists, it receives the same
            // current client name.
            var actualClientNameProperty = contact.ItemProperties["ActualClientName"];

            if (actualClientNameProperty != null)
            {
                actualClientNameProperty.Value = clientValue.ToString();
            }

            // сохраняем кандидатов на покупку
            string clientXML = ObjectXMLSerializer<CandidateProperties.CandidateProperties>.Save(candidateProperties);
            // The Tag receives the XML of the in-memory candidate list on every save that passes
            // the checks, so candidates added since the form opened are included.
            txtCandidatePropertiesXML.Tag = clientXML;
            Utils.CloseItem(client, true);
            Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::CiEvents_Write()");
        }

        /// <summary>
        /// Resolves the client linked to this purchase from the EntryID in the FullName box Tag,
        /// not from the AssociatedClient property. It returns null in four cases: the Tag is empty,
        /// no clients folder is found, GetItemFromID throws (for example when no item has that
        /// EntryID), or the item is not a ContactItem. The clients folder is only tested for
        /// existence; the item itself is fetched through the session by EntryID.
        /// </summary>
        private ContactItem GetAssosiatedClient()
        {
            Log.LogInfo(GeneralCategory, "Entering PurchasesFormHandler::GetAssosiatedClient()");

            ContactItem contact = GetCurrentItem();

            object txtControl = ufReqiurments.Controls._GetItemByName("FullName");
            ControlClass txtBox = txtControl as ControlClass;
            object entryID = txtBox.Tag;

            if (entryID == null || string.IsNullOrEmpty(entryID.ToString()))
            {
                Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::GetAssosiatedClient()");
                return null;
            }

            MAPIFolder folder = Inspector.Application.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox).Parent as MAPIFolder;
            MAPIFolder clientsFolder = Globals.FindClientsFolder(folder);

            if (clientsFolder == null)
            {
                Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::GetAssosiatedClient()");
                return null;
            }

            ContactItem assosiatedClient = null;

            try
            {
                // Any exception from the lookup becomes null. Callers treat that the same as a
                // client that was never linked or has been removed.
                assosiatedClient = folder.Application.Session.GetItemFromID(entryID.ToString()) as ContactItem;
            }
            catch
            {
                assosiatedClient = null;
            }

            Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::GetAssosiatedClient()");
            return assosiatedClient;
        }

        #region Requirements Tab

        /// <summary>
        /// Each single-combo Change handler has the same shape: it hands ComboHelper.CboChange the
        /// combo, its remembered last value by ref, and the control's Name. The requirements combos
        /// here and the listing, square feet and offer status combos below all follow it.
        /// </summary>
        private void CboReqArea_Change()
        {
            ComboHelper.CboChange(this.cboReqArea, ref this.cboReqAreaLast, this.cboReqAreaControl.Name);
        }

        private void CboReqListingType_Change()
        {
            ComboHelper.CboChange(this.cboReqListingType, ref this.cboReqListingTypeLast, this.cboReqListingTypeControl.Name);
        }

        private void CboReqListingStyle_Change()
        {
            ComboHelper.CboChange(this.cboReqListingStyle, ref this.cboReqListingStyleLast, this.cboReqListingStyleControl.Name);
        }

        /// <summary>
        /// Opens the client picker. On OK it writes the client's name into the FullName box and the
        /// client's EntryID both into that box's Tag and into the AssociatedClient property. Both
        /// places are needed: CiEvents_Write checks the property, while GetAssosiatedClient
        /// resolves the client from the Tag. Cancel leaves all three unchanged.
        /// </summary>
        private void BtnSelectClient_Click()
        {
            Log.LogInfo(GeneralCategory, "Entering PurchasesFormHandler::BtnSelectClient_Click()");

            // The using block disposes the picker whether the user pressed OK or cancelled.
            using (FormClientsList frm = new FormClientsList(Inspector.Application))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    object txtControl = ufReqiurments.Controls._GetItemByName("FullName");
                    TextBox txtBox2 = txtControl as TextBox;
                    ControlClass txtBox = txtControl as ControlClass;
                    txtBox2.Text = frm.SelectedClientName;
                    txtBox.Tag = frm.SelectedEntryID;
                    // The item is fetched by the selected EntryID, and the EntryID of that fetched
                    // item is what gets stored in AssociatedClient.
                    var contactClient = Inspector.Application.Session.GetItemFromID(frm.SelectedEntryID, Type.Missing) as ContactItem;
                    GetCurrentItem().ItemProperties["AssociatedClient"].Value = contactClient.EntryID;
                }
            }
            Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::BtnSelectClient_Click()");
        }

        #endregion

        #region Contacts Tab

        /// <summary>
        /// Every contact-row handler in this region has the same shape: it calls a helper with the
        /// row's control names and shows any exception's message in a box, so an error in one row
        /// does not leave the form event. The seller agent handlers use the txtContactBuyerAgent*
        /// boxes, and the pest inspector row's name box is "txtContactPest".
        /// </summary>
        private void BtnContactLookupSellerAgent_Click() {
            try {
                LookupContact("txtContactBuyerAgentName", "txtContactBuyerAgentCompany", "txtContactBuyerAgentCell",
                    "txtContactBuyerAgentWork");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactLookupAttorney_Click() {
            try {
                LookupContact("txtContactAttorneyName", "txtContactAttorneyCompany", "txtContactAttorneyCell",
                    "txtContactAttorneyWork");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactLookupLoanOfficer_Click() {
            try {
                LookupContact("txtContactLoanOfficerName", "txtContactLoanOfficerCompany", "txtContactLoanOfficerCell",
                    "txtContactLoanOfficerWork");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactLookupAppraiser_Click() {
            try {
                LookupContact("txtContactAppraiserName", "txtContactAppraiserCompany", "txtContactAppraiserCell",
                    "txtContactAppraiserWork");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactLookupHOA_Click() {
            try {
                LookupContact("txtContactHOAName", "txtContactHOACompany", "txtContactHOACell", "txtContactHOAWork");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactLookupRental_Click() {
            try {
                LookupContact("txtContactRentalName", "txtContactRentalCompany", "txtContactRentalCell",
                    "txtContactRentalWork");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactLookupPestInspector_Click() {
            try {
                LookupContact("txtContactPest", "txtContactPestCompany", "txtContactPestCell", "txtContactPestWork");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactLookupPropertyInspector_Click() {
            try {
                LookupContact("txtContactPropInspectName", "txtContactPropInspectCompany", "txtContactPropInspectCell",
                    "txtContactPropInspectWork");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactLookupPropMgt_Click() {
            try {
                LookupContact("txtContactPropMgtName", "txtContactPropMgtCompany", "txtContactPropMgtCell",
                    "txtContactPropMgtWork");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactLookupRefferal_Click() {
            try {
                LookupContact("txtContactRefferralName", "txtContactRefferralCompany", "txtContactRefferralCell",
                    "txtContactRefferralWork");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactLookupTitle_Click() {
            try {
                LookupContact("txtContactTitleName", "txtContactTitleCompany", "txtContactTitleCell",
                    "txtContactTitleWork");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactLookupContact1_Click() {
            try {
                LookupContact("txtContact1Name", "txtContact1Company", "txtContact1Cell", "txtContact1Work");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactLookupContact2_Click() {
            try {
                LookupContact("txtContact2Name", "txtContact2Company", "txtContact2Cell", "txtContact2Work");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactLookupContact3_Click() {
            try {
                LookupContact("txtContact3Name", "txtContact3Company", "txtContact3Cell", "txtContact3Work");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactLookupContact4_Click() {
            try {
                LookupContact("txtContact4Name", "txtContact4Company", "txtContact4Cell", "txtContact4Work");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactLookupContact5_Click() {
            try {
                LookupContact("txtContact5Name", "txtContact5Company", "txtContact5Cell", "txtContact5Work");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactLookupContact6_Click() {
            try {
                LookupContact("txtContact6Name", "txtContact6Company", "txtContact6Cell", "txtContact6Work");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }

        /// <summary>
        /// Open handlers pass the row's name and company boxes. OpenContact reads only the name box
        /// Tag, so a row that was never looked up opens nothing.
        /// </summary>
        private void BtnContactOpenSellerAgent_Click() {
            try {
                OpenContact("txtContactBuyerAgentName", "txtContactBuyerAgentCompany");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactOpenAttorney_Click() {
            try {
                OpenContact("txtContactAttorneyName", "txtContactAttorneyCompany");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactOpenLoanOfficer_Click() {
            try {
                OpenContact("txtContactLoanOfficerName", "txtContactLoanOfficerCompany");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactOpenAppraiser_Click() {
            try {
                OpenContact("txtContactAppraiserName", "txtContactAppraiserCompany");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactOpenHOA_Click() {
            try {
                OpenContact("txtContactHOAName", "txtContactHOACompany");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactOpenRental_Click() {
            try {
                OpenContact("txtContactRentalName", "txtContactRentalCompany");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactOpenPest_Click() {
            try {
                OpenContact("txtContactPest", "txtContactPestCompany");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactOpenPropInspector_Click() {
            try {
                OpenContact("txtContactPropInspectName", "txtContactPropInspectCompany");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactOpenPropMgt_Click() {
            try {
                OpenContact("txtContactPropMgtName", "txtContactPropMgtCompany");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactOpenRefferral_Click() {
            try {
                OpenContact("txtContactRefferralName", "txtContactRefferralCompany");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactOpenTitle_Click() {
            try {
                OpenContact("txtContactTitleName", "txtContactTitleCompany");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactOpenContact1_Click() {
            try {
                OpenContact("txtContact1Name", "txtContact1Company");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactOpenContact2_Click() {
            try {
                OpenContact("txtContact2Name", "txtContact2Company");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactOpenContact3_Click() {
            try {
                OpenContact("txtContact3Name", "txtContact3Company");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactOpenContact4_Click() {
            try {
                OpenContact("txtContact4Name", "txtContact4Company");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactOpenContact5_Click() {
            try {
                OpenContact("txtContact5Name", "txtContact5Company");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactOpenContact6_Click() {
            try {
                OpenContact("txtContact6Name", "txtContact6Company");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }

        /// <summary>
        /// The label given here starts the appointment subject. For example, "Attorney" with "Name"
        /// in the box gives "Attorney Name".
        /// </summary>
        private void BtnContactApptSellerAgent_Click() {
            try {
                AddContactAppointment("txtContactBuyerAgentName", "Seller's Agent");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactApptLoanOfficer_Click() {
            try {
                AddContactAppointment("txtContactLoanOfficerName", "Loan Officer");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactApptAttorney_Click() {
            try {
                AddContactAppointment("txtContactAttorneyName", "Attorney");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactApptAppraiser_Click() {
            try {
                AddContactAppointment("txtContactAppraiserName", "Appraiser");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactApptHOA_Click() {
            try {
                AddContactAppointment("txtContactHOAName", "HOA Contact");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactApptRental_Click() {
            try {
                AddContactAppointment("txtContactRentalName", "Rental Company");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactApptPest_Click() {
            try {
                AddContactAppointment("txtContactPest", "Pest Inspector");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactApptPropInspector_Click() {
            try {
                AddContactAppointment("txtContactPropInspectName", "Property Inspector");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactApptPropMgt_Click() {
            try {
                AddContactAppointment("txtContactPropMgtName", "Property Mgt Company");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactApptRefferral_Click() {
            try {
                AddContactAppointment("txtContactRefferralName", "Refferring Agent");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactApptTitle_Click() {
            try {
                AddContactAppointment("txtContactTitleName", "Title/Escrow Officer");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        /// <summary>
        /// The numbered rows have no fixed role, so the label is read from the row's description
        /// box. An empty description gives a subject that starts with a space.
        /// </summary>
        private void BtnContactApptContact1_Click() {
            try {
                object txtControl = ufContacts.Controls._GetItemByName("txtContactDescription1");
                TextBox txtBox = txtControl as TextBox;
                AddContactAppointment("txtContact1Name", txtBox.Text);
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactApptContact2_Click() {
            try {
                object txtControl = ufContacts.Controls._GetItemByName("txtContactDescription2");
                TextBox txtBox = txtControl as TextBox;
                AddContactAppointment("txtContact2Name", txtBox.Text);
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactApptContact3_Click() {
            try {
                object txtControl = ufContacts.Controls._GetItemByName("txtContactDescription3");
                TextBox txtBox = txtControl as TextBox;
                AddContactAppointment("txtContact3Name", txtBox.Text);
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactApptContact4_Click() {
            try {
                object txtControl = ufContacts.Controls._GetItemByName("txtContactDescription4");
                TextBox txtBox = txtControl as TextBox;
                AddContactAppointment("txtContact4Name", txtBox.Text);
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactApptContact5_Click() {
            try {
                object txtControl = ufContacts.Controls._GetItemByName("txtContactDescription5");
                TextBox txtBox = txtControl as TextBox;
                AddContactAppointment("txtContact5Name", txtBox.Text);
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactApptContact6_Click() {
            try {
                object txtControl = ufContacts.Controls._GetItemByName("txtContactDescription6");
                TextBox txtBox = txtControl as TextBox;
                AddContactAppointment("txtContact6Name", txtBox.Text);
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }

        /// <summary>
        /// Clear handlers empty all four boxes of a row, both text and Tag.
        /// </summary>
        private void BtnContactClearSellerAgent_Click() {
            try {
                ClearContact("txtContactBuyerAgentName", "txtContactBuyerAgentCompany", "txtContactBuyerAgentCell",
                    "txtContactBuyerAgentWork");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactClearAttorney_Click() {
            try {
                ClearContact("txtContactAttorneyName", "txtContactAttorneyCompany", "txtContactAttorneyCell",
                    "txtContactAttorneyWork");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactClearLoanOfficer_Click() {
            try {
                ClearContact("txtContactLoanOfficerName", "txtContactLoanOfficerCompany", "txtContactLoanOfficerCell",
                    "txtContactLoanOfficerWork");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactClearAppraiser_Click() {
            try {
                ClearContact("txtContactAppraiserName", "txtContactAppraiserCompany", "txtContactAppraiserCell",
                    "txtContactAppraiserWork");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactClearHOA_Click() {
            try {
                ClearContact("txtContactHOAName", "txtContactHOACompany", "txtContactHOACell", "txtContactHOAWork");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactClearRental_Click() {
            try {
                ClearContact("txtContactRentalName", "txtContactRentalCompany", "txtContactRentalCell",
                    "txtContactRentalWork");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactClearPestInspector_Click() {
            try {
                ClearContact("txtContactPest", "txtContactPestCompany", "txtContactPestCell", "txtContactPestWork");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactClearPropertyInspector_Click() {
            try {
                ClearContact("txtContactPropInspectName", "txtContactPropInspectCompany", "txtContactPropInspectCell",
                    "txtContactPropInspectWork");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactClearPropMgt_Click() {
            try {
                ClearContact("txtContactPropMgtName", "txtContactPropMgtCompany", "txtContactPropMgtCell",
                    "txtContactPropMgtWork");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactClearRefferal_Click() {
            try {
                ClearContact("txtContactRefferralName", "txtContactRefferralCompany", "txtContactRefferralCell",
                    "txtContactRefferralWork");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactClearTitle_Click() {
            try {
                ClearContact("txtContactTitleName", "txtContactTitleCompany", "txtContactTitleCell",
                    "txtContactTitleWork");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactClearContact1_Click() {
            try {
                ClearContact("txtContact1Name", "txtContact1Company", "txtContact1Cell", "txtContact1Work");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactClearContact2_Click() {
            try {
                ClearContact("txtContact2Name", "txtContact2Company", "txtContact2Cell", "txtContact2Work");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactClearContact3_Click() {
            try {
                ClearContact("txtContact3Name", "txtContact3Company", "txtContact3Cell", "txtContact3Work");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactClearContact4_Click() {
            try {
                ClearContact("txtContact4Name", "txtContact4Company", "txtContact4Cell", "txtContact4Work");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactClearContact5_Click() {
            try {
                ClearContact("txtContact5Name", "txtContact5Company", "txtContact5Cell", "txtContact5Work");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        private void BtnContactClearContact6_Click() {
            try {
                ClearContact("txtContact6Name", "txtContact6Company", "txtContact6Cell", "txtContact6Work");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }
        /// <summary>
        /// Вывод Формы поиска Контакта
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="fieldCompany"></param>
        private void LookupContact(string fieldName, string fieldCompany, string fieldMobilePhone, string fieldBusinessPhone) {
            // Shows the contact picker and, on OK, fills one contact row. The name and company
            // text come from the chosen contact, and the phone boxes get its mobile and business
            // numbers. The contact's EntryID goes into the name box Tag and the folder's EntryID
            // into the company box Tag. InitializeContact needs both Tags to refresh the row
            // later; OpenContact and AddContactAppointment need the name Tag. Cancel leaves the
            // row as it was.
            Log.LogInfo( GeneralCategory, "Entering PurchasesFormHandler::LookupContact()" );

            // The picker is built over the running Outlook application and disposed when the block
            // ends.
            using( var frm = new FormContactsList( Inspector.Application ) ) {
                if( frm.ShowDialog() == DialogResult.OK ) {
                    var contact = frm.SelectedContact;
                    object txtControl;
                    TextBox txtBox;
                    ControlClass txtBoxExt;

                    // The same form control is viewed twice: as ControlClass to set its Tag and as
                    // TextBox to set its text.
                    txtControl =      ufContacts.Controls._GetItemByName( fieldName );
                    txtBoxExt = txtControl as ControlClass;
                    txtBoxExt.Tag = frm.SelectedContactEntryID;
                    txtBox = txtControl as TextBox;
                    txtBox.Text = ( contact as ContactItem ).FullName;

                    txtControl                = ufContacts.Controls._GetItemByName( fieldCompany );
                    txtBoxExt                 = txtControl as ControlClass;
                    // InitializeContact opens the folder by this ID and searches only that
                    // folder's items for the stored contact.
                    txtBoxExt.Tag             = frm.SelectedFolderEntryID;
                    txtBox                    = txtControl as TextBox;
                    txtBox.Text               = ( contact as ContactItem ).CompanyName;

                    // The phone boxes get text only. Their Tags are not set here, although
                    // ClearContact still clears them.
                    txtControl                = ufContacts.Controls._GetItemByName( fieldMobilePhone );
                    txtBox                    = txtControl as TextBox;
                    txtBox.Text               = ( contact as ContactItem ).MobileTelephoneNumber;

                    txtControl                = ufContacts.Controls._GetItemByName( fieldBusinessPhone );
                    txtBox                    = txtControl as TextBox;
                    txtBox.Text               = ( contact as ContactItem ).BusinessTelephoneNumber;
                }
            }

            Log.LogInfo( GeneralCategory, "Exiting PurchasesFormHandler::LookupContact()" );
        }
        /// <summary>
        /// Инициализация Контакта
        /// </summary>
        private void InitializeSavedContacts() {
            // Refreshes all seventeen contact rows from their saved Tags, in the same row order as
            // the buttons. A row without both Tags is only locked and greyed.
            InitializeContact( "txtContactBuyerAgentName", "txtContactBuyerAgentCompany", "txtContactBuyerAgentCell", "txtContactBuyerAgentWork" );
            InitializeContact( "txtContactAttorneyName", "txtContactAttorneyCompany", "txtContactAttorneyCell", "txtContactAttorneyWork" );
            InitializeContact( "txtContactLoanOfficerName", "txtContactLoanOfficerCompany", "txtContactLoanOfficerCell", "txtContactLoanOfficerWork" );
            InitializeContact( "txtContactAppraiserName", "txtContactAppraiserCompany", "txtContactAppraiserCell", "txtContactAppraiserWork" );
            InitializeContact( "txtContactHOAName", "txtContactHOACompany", "txtContactHOACell", "txtContactHOAWork" );
            InitializeContact( "txtContactRentalName", "txtContactRentalCompany", "txtContactRentalCell", "txtContactRentalWork" );
            InitializeContact( "txtContactPest", "txtContactPestCompany", "txtContactPestCell", "txtContactPestWork" );
            InitializeContact( "txtContactPropInspectName", "txtContactPropInspectCompany", "txtContactPropInspectCell", "txtContactPropInspectWork" );
            InitializeContact( "txtContactPropMgtName", "txtContactPropMgtCompany", "txtContactPropMgtCell", "txtContactPropMgtWork" );
            InitializeContact( "txtContactRefferralName", "txtContactRefferralCompany", "txtContactRefferralCell", "txtContactRefferralWork" );
            InitializeContact( "txtContactTitleName", "txtContactTitleCompany", "txtContactTitleCell", "txtContactTitleWork" );
            InitializeContact( "txtContact1Name", "txtContact1Company", "txtContact1Cell", "txtContact1Work" );
            InitializeContact( "txtContact2Name", "txtContact2Company", "txtContact2Cell", "txtContact2Work" );
            InitializeContact( "txtContact3Name", "txtContact3Company", "txtContact3Cell", "txtContact3Work" );
            InitializeContact( "txtContact4Name", "txtContact4Company", "txtContact4Cell", "txtContact4Work" );
            InitializeContact( "txtContact5Name", "txtContact5Company", "txtContact5Cell", "txtContact5Work" );
            InitializeContact( "txtContact6Name", "txtContact6Company", "txtContact6Cell", "txtContact6Work" );
        }
        /// <summary>
        /// Инициализация
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="fieldCompany"></param>
        private void InitializeContact(string fieldName, string fieldCompany, string fieldMobilePhone, string fieldBusinessPhone) {
            // Locks the name and company boxes of one row against typing and paints them with the
            // button face color. If both Tags are set, it opens the stored folder, scans its items
            // for the stored contact EntryID and, on a match, rewrites all four boxes from the
            // contact's current data. With no match, the saved texts stay as they were.
            Log.LogInfo( GeneralCategory, "Entering PurchasesFormHandler::InitializeContact()" );

            #region Contact Name
            object txtControl;

            txtControl                     = ufContacts.Controls._GetItemByName( fieldName );
            ControlClass txtBoxExt         = txtControl as ControlClass;
            TextBox txtBox                 = txtControl as TextBox;
            txtBox.Locked                  = true;
            // ToArgb puts alpha in the top byte. The mask keeps only the low three bytes, so for
            // example 0xFFF0F0F0 becomes 0x00F0F0F0 before it goes to BackColor.
            txtBox.BackColor               = SystemColors.ButtonFace.ToArgb() & 0x00FFFFFF;
            // An empty name Tag means the row was never looked up or has been cleared.
            string sEntryID                = txtBoxExt.Tag;
            #endregion

            #region Contact Folder

            txtControl                     = ufContacts.Controls._GetItemByName( fieldCompany );
            txtBoxExt                      = txtControl as ControlClass;
            txtBox                         = txtControl as TextBox;
            txtBox.Locked                  = true;
            txtBox.BackColor               = SystemColors.ButtonFace.ToArgb() & 0x00FFFFFF;
            string sFolderEntryID          = txtBoxExt.Tag;

            #endregion

            // Both IDs are needed: the folder ID to open the folder and the contact ID to find the
            // contact inside it.
            if( !string.IsNullOrEmpty( sEntryID ) && !string.IsNullOrEmpty( sFolderEntryID ) ) {
                // The folder is opened by the EntryID from the company box Tag, with null passed
                // for the store ID.
                MAPIFolder contactsFolder = Inspector.Application.Session.GetFolderFromID( sFolderEntryID, null ) as
                                            MAPIFolder;
                ContactItem contact = null;

                #region Search Contact

                // Linear scan of the folder. Non-contact items are released at once and
                // non-matching contacts go to Utils.CloseItem. The matching contact stays open
                // until the row has been refreshed, and is then closed as well.
                foreach( object item in contactsFolder.Items )
                {
                    var itemContact = item as ContactItem;
                    if ( itemContact == null )
                    {
                        Globals.ReleaseComObject( item );
                        continue;
                    }
                
                    if( itemContact.EntryID == sEntryID ) {
                        contact = itemContact;
                        break;
                    }
                    Utils.CloseItem( itemContact, true );
                }

                #endregion

                #region Refresh Display For Contact

                // Refreshing overwrites the saved texts, so changes to the contact's name, company
                // or phone numbers show up in the row after this runs.
                if( contact != null ) {
                    txtControl                = ufContacts.Controls._GetItemByName( fieldName );
                    txtBox                    = txtControl as TextBox;
                    txtBox.Text               = contact.FullName;

                    txtControl                = ufContacts.Controls._GetItemByName( fieldCompany );
                    txtBox                    = txtControl as TextBox;
                    txtBox.Text               = contact.CompanyName;

                    txtControl                = ufContacts.Controls._GetItemByName( fieldMobilePhone );
                    txtBox                    = txtControl as TextBox;
                    txtBox.Text               = contact.MobileTelephoneNumber;

                    txtControl                = ufContacts.Controls._GetItemByName( fieldBusinessPhone );
                    txtBox                    = txtControl as TextBox;
                    txtBox.Text               = contact.BusinessTelephoneNumber;

                    Utils.CloseItem( contact, true );
                }

                #endregion
            }

            Log.LogInfo( GeneralCategory, "Exiting PurchasesFormHandler::InitializeContact()" );
        }
        /// <summary>
        /// Открытие Контакта
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="fieldCompany"></param>
        private void OpenContact( string fieldName, string fieldCompany ) {
            // Opens, in a non-modal window, the contact whose EntryID is in the row's name box
            // Tag. A failed lookup, such as an empty Tag or an EntryID whose item is gone, is
            // swallowed and nothing opens. fieldCompany is not read.
            Log.LogInfo( GeneralCategory, "Entering PurchasesFormHandler::OpenContact()" );

            object txtControl             = ufContacts.Controls._GetItemByName( fieldName );
            ControlClass txtBoxExt        = txtControl as ControlClass;
            string sEntryID               = txtBoxExt.Tag;

            ContactItem contact = null;
           
            try {
                // CurrentItem.Session is the same session that LookupContact's picker used, so an
                // EntryID stored there resolves here.
                contact = CurrentItem.Session.GetItemFromID( sEntryID ) as ContactItem;
            }
            catch {
               contact = null;
            }
            

            if ( contact != null )
            {
                contact.Display( false );
                // The reference held here is released right after Display.
                Globals.ReleaseComObject( contact );
            }

            Log.LogInfo( GeneralCategory, "Exiting PurchasesFormHandler::OpenContact()" );
        }
        /// <summary>
        /// Создание встречи в календаре для выбранного контакта
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="subject"></param>
        private void AddContactAppointment( string fieldName, string subject ) {
            // Creates an all-day appointment for today in the default calendar with the subject
            // "<label> <contact name>" and shows it without saving it. Two things must come first:
            // the purchase must have been saved, since its EntryID is null before that, and the
            // row must have been looked up, so the name Tag is non-empty. If either is missing, a
            // message names the missing step. The appointment is not recorded on the purchase.
            Log.LogInfo( GeneralCategory, "Entering PurchasesFormHandler::AddContactAppointment()" );

            MAPIFolder calenderFolder     = Inspector.Application.Session.GetDefaultFolder(
                                            OlDefaultFolders.olFolderCalendar );
            ContactItem contact           = ( ContactItem ) Inspector.CurrentItem;
            string entryId                = contact.EntryID;

            if( entryId == null ) {
                MessageBox.Show( "You have to save the purchase first!", "RECM", MessageBoxButtons.OK, MessageBoxIcon.Hand );
            } else {
                object txtControl         = ufContacts.Controls._GetItemByName( fieldName );
                ControlClass txtBoxExt = txtControl as ControlClass;
                TextBox txtBox            = txtControl as TextBox;

                if( string.IsNullOrEmpty( txtBoxExt.Tag ) ) {
                    MessageBox.Show( "Lookup contact first!", "RECM", MessageBoxButtons.OK, MessageBoxIcon.Hand );
                } else {
                    // The new item is added to the default calendar folder fetched above.
                    AppointmentItem calendarItem = (AppointmentItem)calenderFolder.Items.Add(OlItemType.olAppointmentItem);

                    calendarItem.Subject  = string.Format( "{0} {1}", subject, txtBox.Text );
                    // Start is the current time, and AllDayEvent marks the appointment as all-day
                    // for that date.
                    calendarItem.Start    = DateTime.Now;
                    calendarItem.AllDayEvent = true; 
                    // Display(false) shows the appointment non-modally and returns at once.
                    calendarItem.Display( false );
                    Log.LogInfo( GeneralCategory, "Exiting PurchasesFormHandler::AddContactAppointment()" );
                }
            }
        }

        /// <summary>
        /// Empties the text and Tag of the row's four boxes. Clearing the Tags is what unlinks the
        /// row: after this, InitializeContact skips it, OpenContact finds nothing, and
        /// AddContactAppointment asks for a lookup first.
        /// </summary>
        private void ClearContact( string fieldName, string fieldCompany , string fieldMobilePhone, string fieldBusinessPhone) {
            Log.LogInfo( GeneralCategory, "Entering PurchasesFormHandler::ClearContact()" );

            #region Clear contact name
            object txtControl = ufContacts.Controls._GetItemByName( fieldName );
            TextBox txtBox = txtControl as TextBox;
            txtBox.Text = string.Empty;
            ControlClass txtBoxExt = txtControl as ControlClass;
            txtBoxExt.Tag = null;
            #endregion

            #region Clear contact company

            txtControl = ufContacts.Controls._GetItemByName( fieldCompany );
            txtBox = txtControl as TextBox;
            txtBox.Text = string.Empty;
            txtBoxExt = txtControl as ControlClass;
            txtBoxExt.Tag = null;

            #endregion

            #region Clear Contact's Mobile Phone

            txtControl = ufContacts.Controls._GetItemByName( fieldMobilePhone );
            txtBox = txtControl as TextBox;
            txtBox.Text = string.Empty;
            txtBoxExt = txtControl as ControlClass;
            txtBoxExt.Tag = null;

            #endregion

            #region Clear Contact's Business Phone

            txtControl = ufContacts.Controls._GetItemByName( fieldBusinessPhone );
            txtBox = txtControl as TextBox;
            txtBox.Text = string.Empty;
            txtBoxExt = txtControl as ControlClass;
            txtBoxExt.Tag = null;

            #endregion

            Log.LogInfo( GeneralCategory, "Exiting PurchasesFormHandler::ClearContact()" );
        }
        #endregion

        #region Candidate Properties Tab

        /// <summary>
        /// Builds a log entry from the candidate fields shown on the form and stamps it with
        /// currentPropertyGuid, so it refers to the selected candidate. OtherAddressStreet and
        /// OtherAddress carry the candidate's address, and the MLSID and "Candidate ..." user
        /// properties carry the rest, each turned into a string. SetCandidatePropertyLog writes
        /// these fields back, and ClearCandidatePropertyLog empties them.
        /// </summary>
        private CandidatePropertyLog GetCandidatePropertyLog()
        {
            Log.LogInfo(GeneralCategory, "Entering PurchasesFormHandler::GetCandidatePropertyLog()");
            
            CandidatePropertyLog logEntry = new CandidatePropertyLog();
            ContactItem currentContact = Inspector.CurrentItem as ContactItem;

            // The Guid is not read from the item. It comes from the handler's current selection,
            // which BtnCandidateAddMLSID_Click sets.
            logEntry.Guid = currentPropertyGuid;
            logEntry.StreetAddress = currentContact.OtherAddressStreet;
            logEntry.Address = currentContact.OtherAddress;
            logEntry.PropertyID = currentContact.ItemProperties["MLSID"].Value.ToString();
            logEntry.ListPrice = currentContact.ItemProperties["Candidate List Price"].Value.ToString();
            logEntry.Ranking = currentContact.ItemProperties["Candidate Ranking"].Value.ToString();
            logEntry.Features = currentContact.ItemProperties["Candidate Features"].Value.ToString();
            logEntry.Likes = currentContact.ItemProperties["Candidate Likes"].Value.ToString();
            logEntry.Dislikes = currentContact.ItemProperties["Candidate Dislikes"].Value.ToString();
            logEntry.YourThoughts = currentContact.ItemProperties["Candidate Your Thoughts"].Value.ToString();

            Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::GetCandidatePropertyLog()");

            return logEntry;
        }

        /// <summary>
        /// Copies a log entry onto the item's candidate fields. Only OtherAddress is written, not
        /// the street, and the Guid is not stored on the item. A null ListPrice becomes 0 through
        /// the "0" fallback; "250000" becomes 250000.0. Parsing uses the current culture, and
        /// Double.Parse throws FormatException on non-numeric text.
        /// </summary>
        private void SetCandidatePropertyLog(CandidatePropertyLog propertyLog)
        {
            Log.LogInfo(GeneralCategory, "Entering PurchasesFormHandler::SetCandidatePropertyLog()");

            ContactItem currentContact = Inspector.CurrentItem as ContactItem;

            currentContact.OtherAddress = propertyLog.Address;
            currentContact.ItemProperties["MLSID"].Value = propertyLog.PropertyID;
            // The list price is stored as a number, while GetCandidatePropertyLog turns it back
            // into a string with ToString.
            currentContact.ItemProperties["Candidate List Price"].Value = Double.Parse(propertyLog.ListPrice ?? "0");
            currentContact.ItemProperties["Candidate Ranking"].Value = propertyLog.Ranking;
            currentContact.ItemProperties["Candidate Features"].Value = propertyLog.Features;
            currentContact.ItemProperties["Candidate Likes"].Value = propertyLog.Likes;
            currentContact.ItemProperties["Candidate Dislikes"].Value = propertyLog.Dislikes;
            currentContact.ItemProperties["Candidate Your Thoughts"].Value = propertyLog.YourThoughts;

            Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::SetCandidatePropertyLog()");
        }

        /// <summary>
        /// Sets every field that SetCandidatePropertyLog writes to null, so no earlier candidate's
        /// details remain on the form.
        /// </summary>
        private void ClearCandidatePropertyLog()
        {
            Log.LogInfo(GeneralCategory, "Entering PurchasesFormHandler::ClearCandidatePropertyLog()");

            ContactItem currentContact = Inspector.CurrentItem as ContactItem;

            currentContact.OtherAddress = null;
            currentContact.ItemProperties["MLSID"].Value = null;
            currentContact.ItemProperties["Candidate List Price"].Value = null;
            currentContact.ItemProperties["Candidate Ranking"].Value = null;
            currentContact.ItemProperties["Candidate Features"].Value = null;
            currentContact.ItemProperties["Candidate Likes"].Value = null;
            currentContact.ItemProperties["Candidate Dislikes"].Value = null;
            currentContact.ItemProperties["Candidate Your Thoughts"].Value = null;

            Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::ClearCandidatePropertyLog()");
        }

        /// <summary>
        /// Switches the candidate detail frame and the browse button with the same flag.
        /// </summary>
        private void EnableDisableCandidatePropertyLog(bool enabled)
        {
            Log.LogInfo(GeneralCategory, "Entering PurchasesFormHandler::EnableDisableCandidatePropertyLog()");

            object txtControl = ufCandidateProperties.Controls._GetItemByName("frmCandidatePropertyLog");
            UserForm candidateFrame = txtControl as UserForm;

            candidateFrame.Enabled = enabled;
            btnCandidateBrowseProperty.Enabled = enabled;

            Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::EnableDisableCandidatePropertyLog()");
        }

        private void BtnConfigMLSURL_Click()
        {
            // Shows FormMLSURLConfig as a modal dialog.
            FormMLSURLConfig mlsConfig = new FormMLSURLConfig();
            DialogResult result = mlsConfig.ShowDialog();
        }

        /// <summary>
        /// Adds a candidate from the address typed into the contact's business address fields and
        /// from the MLS id box. A blank street shows "Street address is required." If
        /// candidateProperties.Add refuses the entry, "Address already exists." is shown; the only
        /// change left behind is the log fields that were cleared first. On success a list row is
        /// inserted at the top and selected, the business address is blanked, and the new entry
        /// becomes the current candidate shown in the log fields.
        /// </summary>
        private void BtnCandidateAddMLSID_Click()
        {
            ContactItem currentContact = Inspector.CurrentItem as ContactItem;

            if (!string.IsNullOrEmpty(currentContact.BusinessAddressStreet))
            {
                // The log fields are cleared before the entry is built, so the previous
                // candidate's details are not shown next to the new row.
                ClearCandidatePropertyLog();
                object itemIndex = lvCandidateProperties.ListItems.Count;
                object mlsIDText = txtCandidateAddMLSID.Text;

                CandidatePropertyLog logEntry = new CandidatePropertyLog();
                // The candidate's address comes from the business address fields, which serve as
                // the input area for a new candidate.
                logEntry.StreetAddress = currentContact.BusinessAddressStreet;
                logEntry.Address = currentContact.BusinessAddress;
                logEntry.PropertyID = mlsIDText.ToString();

                // Add's return value chooses between inserting and the duplicate message. The
                // entry's Guid read after Add becomes both the new row's key and the current
                // candidate.
                if (candidateProperties.Add(logEntry))
                {
                    // COM optional arguments are passed by ref as objects. Index 1 inserts at the
                    // top, the Guid string is the row Key, the empty string is the row Text, and 0
                    // fills both icon slots.
                    object mandatoryTmp = 0;
                    object indexTmp = 1;
                    object strTmp = logEntry.Guid.ToString();
                    object defaultTmp = string.Empty;

                    ListItem candidateListItem = lvCandidateProperties.ListItems.Add(ref indexTmp, ref strTmp, ref defaultTmp, ref mandatoryTmp, ref mandatoryTmp);

                    strTmp = string.Empty;
                    // Sub-item 1 is the street address and sub-item 2 is the property id. The null
                    // fallback keeps each sub-item text a string.
                    indexTmp = 1;
                    defaultTmp = logEntry.StreetAddress;
                    defaultTmp = defaultTmp ?? string.Empty;
                    candidateListItem.ListSubItems.Add(ref indexTmp, ref strTmp, ref defaultTmp, ref mandatoryTmp, ref mandatoryTmp);

                    indexTmp = 2;
                    defaultTmp = logEntry.PropertyID;
                    defaultTmp = defaultTmp ?? string.Empty;
                    candidateListItem.ListSubItems.Add(ref indexTmp, ref strTmp, ref defaultTmp, ref mandatoryTmp, ref mandatoryTmp);

                    // The earlier selection is cleared first, so only the new row ends up
                    // selected.
                    ClearCandidatePropertiesListViewSelection();

                    lvCandidateProperties.SelectedItem = candidateListItem;

                    // Setting BusinessAddress to null empties the input fields for the next
                    // candidate.
                    currentContact.BusinessAddress = null;
                    // From now on Browse and GetCandidatePropertyLog refer to this entry.
                    currentPropertyGuid = logEntry.Guid;
                    SetCandidatePropertyLog(logEntry);

                    // Browsing needs an MLS id.
                    if (string.IsNullOrEmpty(logEntry.PropertyID))
                    {
                        btnCandidateBrowseProperty.Enabled = false;
                    }
                }
                else
                {
                    MessageBox.Show("Address already exists.", "RECM", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show("Street address is required.", "RECM", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Opens the selected candidate's listing. AppConfiguration.MLSURL is a format string whose
        /// {0} receives the PropertyID: for example "search?id={0}" with "12345" gives
        /// "search?id=12345". Process.Start hands the result to the shell. An empty PropertyID does
        /// nothing.
        /// </summary>
        private void BtnCandidateBrowseProperty_Click()
        {
            // The candidate is found by currentPropertyGuid, which the add handler sets.
            CandidatePropertyLog logEntry = candidateProperties.Get(currentPropertyGuid);

            if (!string.IsNullOrEmpty(logEntry.PropertyID))
            {
                Process.Start(string.Format(REClientManager.Common.Configuration.AppConfiguration.MLSURL, logEntry.PropertyID));
            }
        }

        /// <summary>
        /// Showing appointments are created only when the candidate list has at least one row.
        /// </summary>
        private void BtnCandidateShowings_Click()
        {
            Log.LogInfo(GeneralCategory, "Entering PurchasesFormHandler::BtnCandidateShowings_Click()");
            if (lvCandidateProperties.ListItems.Count > 0)
            {
                Log.LogInfo(GeneralCategory, "lvCandidateProperties.ListItems.Count > 0");
                AddCandidatePropertyAppointment();
            }
            Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::BtnCandidateShowings_Click()");
        }

        #endregion

        #region Offer Tab

        /// <summary>
        /// Each reminder handler passes AddAppointment five arguments: the deadline property, the
        /// subject label, the offer-page date box, the property that stores the appointment's
        /// EntryID, and a note box (null here). Errors are shown as a message.
        /// </summary>
        private void BtnRemindDeadlineSellerResponse_Click() {
            try {
                AddAppointment("Deadline Seller Response", "Seller Response Deadline", "dateDeadlineSellerResponse", "DeadlineSellerResponseEntryID", null );
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }

        private void BtnRemindDeadlineEarnestMoney_Click() {
            try {
                AddAppointment("Deadline Earnest Money", "Earnest Money Deposit", "dateDeadlineEarnestMoney", "DeadlineEarnestMoneyEntryID",  null );
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }

        private void BtnRemindDeadlineAttorneyReview_Click() {
            try {
                AddAppointment("Deadline Attorney Review", "Attorney Review", "dateDeadlineAttorneyReview", "DeadlineAttorneyReviewEntryID",  null );
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }

        private void BtnRemindDeadlineSellerDisclosures_Click() {
            try {
                AddAppointment("Deadline Disclosures To Buyer", "Seller Disclosures To Buyer", "dateDeadlineSellerDisclosures", "DeadlineSellerDisclosuresEntryID",  null );
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }

        private void BtnRemindDeadlineInspections_Click() {
            try {
                AddAppointment("Deadline Inspections", "Inspections Deadline", "dateDeadlineInspections", "DeadlineInspectionsEntryID", null );
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }

        private void BtnRemindDeadlineAppraisal_Click() {
            try {
                AddAppointment("Deadline Appraisal", "Appraisal Deadline", "dateDeadlineAppraisal", "DeadlineAppraisalEntryID", null );
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }

        private void BtnRemindDeadlineLoanDenial_Click() {
            try {
                AddAppointment("Deadline Loan Denial", "Loan Denial Deadline", "dateDeadlineLoanDenial", "DeadlineLoanDenialEntryID", null );
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }

        private void BtnRemindDeadlineClosing_Click() {
            try {
                AddAppointment("Deadline Closing", "Closing Deadline", "dateDeadlineClosing", "DeadlineClosingEntryID", null );
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }

        /// <summary>
        /// The "Other" rows pass a null subject, so AddAppointment takes the subject from the note
        /// box and stops if that note is empty.
        /// </summary>
        private void BtnRemindDeadlineOther1_Click() {
            try {
                AddAppointment("Deadline Other 1", null, "dateDeadlineOther1", "DeadlineOther1EntryID", "txtDeadlineOther1Note");
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }

        private void BtnRemindDeadlineOther2_Click() {
            try {
                AddAppointment("Deadline Other 2", null, "dateDeadlineOther2", "DeadlineOther2EntryID", "txtDeadlineOther2Note" );
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }

        private void BtnRemindDeadlineOther3_Click() {
            try {
                AddAppointment("Deadline Other 3", null, "dateDeadlineOther3", "DeadlineOther3EntryID", "txtDeadlineOther3Note" );
            } catch( Exception err ) {
                MessageBox.Show( err.Message );
            }
        }

        //Функция событий на изменение полей Цены Покупки, Комиссии и Сборов

        private void TxtPurchasePriceCurrentControl_Exit(ReturnBoolean exit)
        {
            // A new purchase price refreshes both agents' dollar commissions from their stored
            // percents, and through those setters the fee dollars as well.
            SetCommisionSADollarValue();
            SetCommissionBADollarValue();
        }

        /// <summary>
        /// Percent and dollar fields work in pairs. Leaving a percent box recomputes its dollar
        /// property, and leaving a dollar box recomputes its percent property, so whichever was
        /// edited last drives the other.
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

        /// <summary>
        /// The fee boxes follow the same pairing, but for each of them the base is the "Commission
        /// Buyer Agent $" property.
        /// </summary>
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
        /// Tab, line feed and Enter are swallowed by setting the key code to 0 (Keys.None), and
        /// focus moves to the franchise percent box instead of following the normal tab order.
        /// </summary>
        private void TxtFeeFranchiseDollar_KeyDown(ReturnInteger keyCode, short shift)
        {
            switch (keyCode.Value)
            {
                case (int) Keys.Tab:
                case (int) Keys.LineFeed:
                case (int) Keys.Return:
                    keyCode.Value = (int) Keys.None;
                    txtFeeFranchisePercentControl.SetFocus();
                    break;
            }
        }

        /// <summary>
        /// Writes the seller agent dollar commission, then recomputes the three fee dollars. Every
        /// Set method here checks CurrentItem and does nothing when there is no item.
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
        /// Writes the seller agent percent derived from its dollar amount, then recomputes the
        /// three fee percents.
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
        /// Buyer agent counterpart. Because this dollar value is the base of all three fee
        /// calculations, the fee dollars recomputed afterwards use the value just written.
        /// </summary>
        private void SetCommissionBADollarValue()
        {
            if (CurrentItem != null)
            {
                CurrentItem.ItemProperties["Commission Buyer Agent $"].Value = CalcCommisionBADollar();
                SetReferalDollarValue();
                SetOfficeDollarValue();
                SetFranchiseDollarValue();
            }
        }

        private void SetCommisionBAPercentValue()
        {
            if (CurrentItem != null)
            {
                CurrentItem.ItemProperties["Commission Buyer Agent %"].Value = CalcCommisionBAPercent();
                SetReferalPercentValue();
                SetOfficePercentValue();
                SetFranchisePercentValue();
            }
        }

        /// <summary>
        /// Each single-fee setter writes one property from its Calc method and calls nothing else,
        /// so fee updates never feed back into the commissions.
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

        private double CalcCommisionSADollar()
        {
            double purchasePrice = Convert.ToDouble(CurrentItem.ItemProperties["Purchase Price - Current"].Value);
            double commissionPercentage = Convert.ToDouble(CurrentItem.ItemProperties["Commission Seller Agent %"].Value);

            if (purchasePrice > 0)
            {
                return purchasePrice * commissionPercentage;
            }
            else
            {
                return Convert.ToDouble(CurrentItem.ItemProperties["Commission Seller Agent $"].Value);
            }
        }

        /// <summary>
        /// Inverse of CalcCommisionSADollar: 9000 / 300000 gives 0.03. Without a positive price the
        /// stored percent is returned, which also avoids dividing by zero.
        /// </summary>
        private double CalcCommisionSAPercent()
        {
            double purchasePrice = Convert.ToDouble(CurrentItem.ItemProperties["Purchase Price - Current"].Value);
            double commissionDollar = Convert.ToDouble(CurrentItem.ItemProperties["Commission Seller Agent $"].Value);
            double commissionPercentage = 0;

            if (purchasePrice > 0)
            {
                commissionPercentage = commissionDollar/purchasePrice;
            }
            else
            {
                commissionPercentage = Convert.ToDouble(CurrentItem.ItemProperties["Commission Seller Agent %"].Value);
            }

            return commissionPercentage;
        }

        /// <summary>
        /// Same rule for the buyer agent: price × percent when the price is positive, otherwise the
        /// stored dollar amount.
        /// </summary>
        private double CalcCommisionBADollar()
        {
            double purchasePrice = Convert.ToDouble(CurrentItem.ItemProperties["Purchase Price - Current"].Value);
            double commissionPercentage = Convert.ToDouble(CurrentItem.ItemProperties["Commission Buyer Agent %"].Value);

            if (purchasePrice > 0)
            {
                return purchasePrice*commissionPercentage;
            }
            else 
            {
                return Convert.ToDouble(CurrentItem.ItemProperties["Commission Buyer Agent $"].Value);
            }
        }

        /// <summary>
        /// Buyer agent percent = dollar / price, for example 6000 / 300000 = 0.02. Without a
        /// positive price the stored percent is kept.
        /// </summary>
        private double CalcCommisionBAPercent()
        {
            double purchasePrice = Convert.ToDouble(CurrentItem.ItemProperties["Purchase Price - Current"].Value);
            double commissionDollar = Convert.ToDouble(CurrentItem.ItemProperties["Commission Buyer Agent $"].Value);

            if (purchasePrice > 0)
            {
                return commissionDollar/purchasePrice;
            }
            else
            {
                return Convert.ToDouble(CurrentItem.ItemProperties["Commission Buyer Agent %"].Value);
            }
        }

        /// <summary>
        /// Referral dollars are a share of the "Commission Buyer Agent $" value, for example 9000 ×
        /// 0.25 = 2250. When that base is exactly 0 the stored referral dollars are returned. The
        /// test is != 0, so a negative base still multiplies.
        /// </summary>
        private double CalcReferalDollar()
        {
            double commissionSADollar = Convert.ToDouble(CurrentItem.ItemProperties["Commission Buyer Agent $"].Value);
            double feeReferralPercent = Convert.ToDouble(CurrentItem.ItemProperties["Fee Referral Percent"].Value);

            if (commissionSADollar != 0)
            {
                return commissionSADollar*feeReferralPercent;
            }
            else
            {
                return Convert.ToDouble(CurrentItem.ItemProperties["Fee Refferal Dollar"].Value);
            }
        }

        /// <summary>
        /// Referral percent = referral dollars / base, for example 2250 / 9000 = 0.25. A base of
        /// zero or less returns the stored percent.
        /// </summary>
        private double CalcReferalPercent()
        {
            double commissionSADollar = Convert.ToDouble(CurrentItem.ItemProperties["Commission Buyer Agent $"].Value);
            double referalDollar = Convert.ToDouble(CurrentItem.ItemProperties["Fee Refferal Dollar"].Value);

            if (commissionSADollar > 0)
            {
                return referalDollar / commissionSADollar;
            }
            else
            {
                return Convert.ToDouble(CurrentItem.ItemProperties["Fee Referral Percent"].Value);
            }
        }

        /// <summary>
        /// Office dollars = base × office percent, for example 9000 × 0.1 = 900. A zero base keeps
        /// the stored dollars.
        /// </summary>
        private double CalcOfficeDollar()
        {
            double commissionSADollar = Convert.ToDouble(CurrentItem.ItemProperties["Commission Buyer Agent $"].Value);
            double officePercentage = Convert.ToDouble(CurrentItem.ItemProperties["Fee Office Percentage"].Value);

            if (commissionSADollar != 0)
            {
                return commissionSADollar*officePercentage;
            }
            else
            {
                return Convert.ToDouble(CurrentItem.ItemProperties["Fee Office Dollar"].Value);
            }
        }

        /// <summary>
        /// Office percent = office dollars / base, for example 900 / 9000 = 0.1. A base of zero or
        /// less keeps the stored percent.
        /// </summary>
        private double CalcOfficePercent()
        {
            double commissionSADollar = Convert.ToDouble(CurrentItem.ItemProperties["Commission Buyer Agent $"].Value);
            double officeDollar = Convert.ToDouble(CurrentItem.ItemProperties["Fee Office Dollar"].Value);

            if (commissionSADollar > 0)
            {
                return officeDollar/commissionSADollar;
            }
            else
            {
                return Convert.ToDouble(CurrentItem.ItemProperties["Fee Office Percentage"].Value);
            }
        }

        /// <summary>
        /// Franchise dollars = base × franchise percent, for example 9000 × 0.06 = 540. A zero base
        /// keeps the stored dollars.
        /// </summary>
        private double CalcFranchiseDollar()
        {
            double commissionSADollar = Convert.ToDouble(CurrentItem.ItemProperties["Commission Buyer Agent $"].Value);
            double franchisePercentage = Convert.ToDouble(CurrentItem.ItemProperties["Fee Franchise Percent"].Value);

            if (commissionSADollar != 0)
            {
                return commissionSADollar*franchisePercentage;
            }
            else
            {
                return Convert.ToDouble(CurrentItem.ItemProperties["Fee Franchise Dollar"].Value);
            }
        }

        /// <summary>
        /// Franchise percent = franchise dollars / base, for example 540 / 9000 = 0.06. A base of
        /// zero or less keeps the stored percent.
        /// </summary>
        private double CalcFranchisePercent()
        {
            double commissionSADollar = Convert.ToDouble(CurrentItem.ItemProperties["Commission Buyer Agent $"].Value);
            double franchiseDollar = Convert.ToDouble(CurrentItem.ItemProperties["Fee Franchise Dollar"].Value);

            if (commissionSADollar > 0)
            {
                return franchiseDollar/commissionSADollar;
            }
            else
            {
                return Convert.ToDouble(CurrentItem.ItemProperties["Fee Franchise Percent"].Value);
            }
        }

        /// <summary>
        /// After a Yes confirmation it does four things in order: empties the offer's user
        /// properties, sets each deadline date to clearDate, deletes each calendar entry whose
        /// EntryID is stored for a deadline, and clears those EntryIDs. Any other answer leaves
        /// everything as it was. The item is not saved here.
        /// </summary>
        private void BtnClearOffer_Click()
        {
            StringBuilder message = new StringBuilder();
            message.AppendLine("This action will delete all appointmenrs assosiated to that offer and it cannot be reverted.");
            message.AppendLine("Are you sure you want to continue?");
            
            DialogResult result =  MessageBox.Show(message.ToString(), "RECM", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                var contact = Inspector.CurrentItem as ContactItem;

                // Each of these property names must exist on the item, because the indexer result
                // is used directly.
                contact.ItemProperties["Purchase Price - Current"].Value = null;
                contact.ItemProperties["Address Selected"].Value = null;
                contact.ItemProperties["Offer Status"].Value = null;
                contact.ItemProperties["Price List"].Value = null;
                contact.ItemProperties["Area"].Value = null;
                contact.ItemProperties["Subdivision"].Value= null;
                contact.ItemProperties["MLS ID"].Value = null;
                contact.ItemProperties["Tax ID"].Value = null;
                contact.ItemProperties["Taxes"].Value = null;
                contact.ItemProperties["Tax Year"].Value = null;
                contact.ItemProperties["Listing Type"].Value = null;
                contact.ItemProperties["Square Feet"].Value = null;
                contact.ItemProperties["Square Feet Source"].Value = null;
                contact.ItemProperties["Lot Size"].Value = null;
                contact.ItemProperties["Lot Size Type"].Value = null;
                contact.ItemProperties["Year Built"].Value = null;
                contact.ItemProperties["Listing Style"].Value = null;
                contact.ItemProperties["Garage"].Value = null;
                contact.ItemProperties["Additional Parking"].Value = null;
                contact.ItemProperties["HOA Dues"].Value = null;
                contact.ItemProperties["HOA Dues Frequency"].Value = null;
                contact.ItemProperties["Bedrooms"].Value = null;
                contact.ItemProperties["Living Room"].Value = null;
                contact.ItemProperties["Fireplace"].Value = null;
                contact.ItemProperties["Attic"].Value = null;
                contact.ItemProperties["Bath Full"].Value = null;
                contact.ItemProperties["Family Room"].Value = null;
                contact.ItemProperties["Office"].Value = null;
                contact.ItemProperties["Media Room"].Value = null;
                contact.ItemProperties["Bath Three Quarter"].Value = null;
                contact.ItemProperties["Great Room"].Value = null;
                contact.ItemProperties["Study or Den"].Value = null;
                contact.ItemProperties["Fitness Center"].Value = null;
                contact.ItemProperties["Bath Half"].Value = null;
                contact.ItemProperties["Kitchen"].Value = null;
                contact.ItemProperties["Loft"].Value = null;
                contact.ItemProperties["Pool"].Value = null;
                contact.ItemProperties["Bath Total"].Value = null;
                contact.ItemProperties["Laundry"].Value = null;
                contact.ItemProperties["Tenant Occupied"].Value = null;
                contact.ItemProperties["Nightly Rentals Allowed"].Value = null;
                contact.ItemProperties["Pet Restrictions"].Value = null;
                contact.ItemProperties["Listing Assessment"].Value = null;
                contact.ItemProperties["Assessment Amount"].Value = null;
                contact.ItemProperties["Assessment Purpose"].Value = null;
                contact.ItemProperties["Other Restrictions"].Value = null;
                contact.ItemProperties["Other Restrictions Text"].Value = null;
                contact.ItemProperties["Earnest Money"].Value = null;
                contact.ItemProperties["Loan Amount"].Value = null;
                contact.ItemProperties["Cash"].Value = null;
                contact.ItemProperties["Financing Seller"].Value = null;
                contact.ItemProperties["Financing Other"].Value = null;
                contact.ItemProperties["Purchase Price Total"].Value = null;
                contact.ItemProperties["Seller Paid Closing Costs"].Value = null;
                contact.ItemProperties["Contingent On Appraisal"].Value = null;
                contact.ItemProperties["Contingent On Financing"].Value = null;
                contact.ItemProperties["Contingent On Financing Type"].Value = null;
                contact.ItemProperties["Contingent On Financing Terms"].Value = null;
                contact.ItemProperties["Contingent On Seller Disclosures"].Value = null;
                contact.ItemProperties["Contingent On Property Condition"].Value = null;
                contact.ItemProperties["Contingent On Home Insurance"].Value = null;
                contact.ItemProperties["Contingency Note 1"].Value = null;
                contact.ItemProperties["Contingency 1"].Value = null;
                contact.ItemProperties["Contingency Note 2"].Value = null;
                contact.ItemProperties["Contingency 2"].Value = null;
                contact.ItemProperties["Seller Concessions"].Value = null;
                contact.ItemProperties["Offer Inclusions"].Value = null;
                
                // Deadlines get clearDate instead of null. AddAppointment rejects that value as
                // "no date", and PickDate can still unbox it as a DateTime.
                contact.ItemProperties["Deadline Seller Response"].Value = clearDate;
                contact.ItemProperties["Deadline Earnest Money"].Value = clearDate;
                contact.ItemProperties["Deadline Attorney Review"].Value = clearDate;
                contact.ItemProperties["Deadline Disclosures To Buyer"].Value = clearDate;
                contact.ItemProperties["Deadline Inspections"].Value = clearDate;
                contact.ItemProperties["Deadline Appraisal"].Value = clearDate;
                contact.ItemProperties["Deadline Loan Denial"].Value = clearDate;
                contact.ItemProperties["Deadline Closing"].Value = clearDate;
                contact.ItemProperties["Deadline Other 1"].Value = clearDate;
                contact.ItemProperties["Deadline Other 2"].Value = clearDate;
                contact.ItemProperties["Deadline Other 3"].Value = clearDate;
                // The three "Other" notes are emptied, so a new reminder for those rows needs a
                // fresh description.
                contact.ItemProperties["Deadline Other 1 Note"].Value = null;
                contact.ItemProperties["Deadline Other 2 Note"].Value = null;
                contact.ItemProperties["Deadline Other 3 Note"].Value = null;

                contact.ItemProperties["Offer Exclusions"].Value = null;
                
                // The EntryIDs are read for deletion before they are nulled below. A null or empty
                // ID makes DeleteCallendarEntry do nothing.
                DeleteCallendarEntry((string)contact.ItemProperties["DeadlineSellerResponseEntryID"].Value);
                DeleteCallendarEntry((string)contact.ItemProperties["DeadlineEarnestMoneyEntryID"].Value);
                DeleteCallendarEntry((string)contact.ItemProperties["DeadlineAttorneyReviewEntryID"].Value);
                DeleteCallendarEntry((string)contact.ItemProperties["DeadlineSellerDisclosuresEntryID"].Value);
                DeleteCallendarEntry((string)contact.ItemProperties["DeadlineInspectionsEntryID"].Value);
                DeleteCallendarEntry((string)contact.ItemProperties["DeadlineAppraisalEntryID"].Value);
                DeleteCallendarEntry((string)contact.ItemProperties["DeadlineLoanDenialEntryID"].Value);
                DeleteCallendarEntry((string)contact.ItemProperties["DeadlineClosingEntryID"].Value);
                DeleteCallendarEntry((string)contact.ItemProperties["DeadlineOther1EntryID"].Value);
                DeleteCallendarEntry((string)contact.ItemProperties["DeadlineOther2EntryID"].Value);
                DeleteCallendarEntry((string)contact.ItemProperties["DeadlineOther3EntryID"].Value);

                // Once the IDs are cleared, the next reminder for any deadline creates a new
                // appointment instead of looking for the deleted one.
                contact.ItemProperties["DeadlineSellerResponseEntryID"].Value = null;
                contact.ItemProperties["DeadlineEarnestMoneyEntryID"].Value = null;
                contact.ItemProperties["DeadlineAttorneyReviewEntryID"].Value = null;
                contact.ItemProperties["DeadlineSellerDisclosuresEntryID"].Value = null;
                contact.ItemProperties["DeadlineInspectionsEntryID"].Value = null;
                contact.ItemProperties["DeadlineAppraisalEntryID"].Value = null;
                contact.ItemProperties["DeadlineLoanDenialEntryID"].Value = null;
                contact.ItemProperties["DeadlineClosingEntryID"].Value = null;
                contact.ItemProperties["DeadlineOther1EntryID"].Value = null;
                contact.ItemProperties["DeadlineOther2EntryID"].Value= null;
                contact.ItemProperties["DeadlineOther3EntryID"].Value = null;
            }
        }

        /// <summary>
        /// Deletes the default-calendar appointment with the given EntryID by scanning the folder's
        /// items. A null or empty ID, or no matching item, leaves the calendar untouched.
        /// </summary>
        private void DeleteCallendarEntry(string entryID)
        {
            ContactItem contact = GetCurrentItem();

            bool ok;

            MAPIFolder calendarFolder = Inspector.Application.Session.GetDefaultFolder(OlDefaultFolders.olFolderCalendar);

            var sEntryID = entryID;
            ok = (!(string.IsNullOrEmpty(sEntryID)));

            AppointmentItem appttOfFolder = null;
            if (ok)
            {
                foreach (AppointmentItem appt in calendarFolder.Items)
                {

                    if (appt.EntryID == sEntryID)
                    {
                        appttOfFolder = appt;
                        break;
                    }

                }
                // No match turns ok off, so nothing is deleted.
                if (appttOfFolder == null) ok = false;
            }
            // - Удаление Дедлайна из календарного события
            if (ok)
            {

                appttOfFolder.Delete();

            }
        }

        /// <summary>
        /// Returns the inspector's item as a ContactItem, or null if it is of another type.
        /// </summary>
        private ContactItem GetCurrentItem()
        {
            return Inspector.CurrentItem as ContactItem;
        }

        /// <summary>
        /// The area combo is the master. ComboHelper receives the subdivision combo and its
        /// remembered value along with the area's own state.
        /// </summary>
        private void CboArea_Change()
        {
            ComboHelper.CboMasterChange(this.cboArea, this.cboSubdivision, ref this.cboAreaLast, this.cboAreaControl.Name,
                                        this.cboSubdivisionLast);
        }

        /// <summary>
        /// The subdivision combo is the detail. It is passed with the area combo and the area
        /// control's Name.
        /// </summary>
        private void CboSubdivision_Change()
        {
            ComboHelper.CboDetailChange(this.cboSubdivision, this.cboArea, ref this.cboSubdivisionLast,
                                        this.cboAreaControl.Name);
        }

        private void CboListingType_Change()
        {
            ComboHelper.CboChange(this.cboListingType, ref this.cboListingTypeLast, this.cboListingTypeControl.Name);
        }

        private void CboListingStyle_Change()
        {
            ComboHelper.CboChange(this.cboListingStyle, ref this.cboListingStyleLast, this.cboListingStyleControl.Name);
        }

        private void CboSquareFeetSource_Change()
        {
            ComboHelper.CboChange(this.cboSquareFeetSource, ref this.cboSquareFeetSourceLast,
                                  this.cboSquareFeetSourceControl.Name);
        }

        private void CboOfferStatus_Change()
        {
            ComboHelper.CboChange(this.cboOfferStatus, ref this.cboOfferStatusLast, this.cboOfferStatusControl.Name);
        }

        /// <summary>
        /// Creates or updates the calendar appointment for one deadline and records its EntryID on
        /// the purchase. It requires three things, each with its own message on failure: a saved
        /// purchase, a deadline property that is set and not clearDate, and a date box whose text
        /// is not "None". An appointment found by the stored EntryID is updated; otherwise a new
        /// one is added, so a deleted appointment is recreated. The appointment is then saved and
        /// shown, its EntryID is written back, and the purchase is saved.
        /// </summary>
        private void AddAppointment(string field, string subject, string textBoxDate, string entryIDField, string deadlineTextBox)
        {
            Log.LogInfo(GeneralCategory, "Entering PurchasesFormHandler::AddAppointment");

            MAPIFolder calendarFolder = Inspector.Application.Session.GetDefaultFolder(OlDefaultFolders.olFolderCalendar);
            ContactItem contact = (ContactItem)Inspector.CurrentItem;
            string entryId = contact.EntryID;
            bool ok = false;

            if (entryId == null)
            {
                MessageBox.Show("You have to save the purchase first!", "RECM", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::AddAppointment");
            }
            else
            {
                // The date box is only checked for the text "None". The date itself comes from the
                // user property.
                object txtDate = ufOffer.Controls._GetItemByName(textBoxDate);
                TextBox txtBoxDate = txtDate as TextBox;

                // The client name and the transaction name from the requirements page form the
                // start of the subject.
                object txtName = ufReqiurments.Controls._GetItemByName("FullName");
                TextBox txtBoxName = txtName as TextBox;

                object txtProject = ufReqiurments.Controls._GetItemByName("txtTransactionName");
                TextBox txtBoxProject = txtProject as TextBox;

                object getValue = contact.ItemProperties[field].Value;
                if (getValue == null || txtBoxDate.Text == "None")
                {
                    MessageBox.Show("Enter date first!", "RECM", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::AddAppointment");
                }
                else
                {
                    // The property value is unboxed as a DateTime, so the deadline properties must
                    // hold dates.
                    DateTime xDate = (DateTime)getValue;
                    // This local has the same value as the clearDate field written by
                    // BtnClearOffer_Click.
                    DateTime clearDate = new DateTime(4501, 01, 01);
                    if (xDate == clearDate)
                    {
                        MessageBox.Show("Enter date first!", "RECM", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::AddAppointment");
                    }
                    else
                    {
                        // A null or empty stored ID means no appointment has been recorded for
                        // this deadline yet.
                        object getEntryID = contact.ItemProperties[entryIDField].Value;
                        string sEntryID=null;

                        if (getEntryID != null)
                        {
                            sEntryID = getEntryID.ToString();
                            ok = (!(string.IsNullOrEmpty(sEntryID)));
                        }
                        else
                        {
                            ok = false;
                        }

                        AppointmentItem appttOfFolder = null;
                        if (ok)
                        {
                            // Scans the default calendar for the stored ID. If nothing matches, ok
                            // turns false and a new appointment is added below.
                            foreach (AppointmentItem appt in calendarFolder.Items)
                            {

                                if (appt.EntryID == sEntryID)
                                {
                                    appttOfFolder = appt;
                                    break;
                                }

                            }
                            if (appttOfFolder == null) ok = false;
                        }
                        // - Если Событие календаря не сохранено - создать его (или воссоздать если удалено)
                        if (!ok)
                        {
                            // A new appointment is added when none was recorded or the recorded
                            // one is no longer in the calendar.
                            appttOfFolder = (AppointmentItem)calendarFolder.Items.Add(OlItemType.olAppointmentItem);
                        }

                        // Rows without a fixed subject take it from their note box. An empty note
                        // shows a message and returns before anything is saved or written back.
                        if (string.IsNullOrEmpty(subject) && !string.IsNullOrEmpty(deadlineTextBox))
                        {
                            var txtDescription = ufOffer.Controls._GetItemByName(deadlineTextBox);
                            var txtBoxDescription = txtDescription as TextBox;
                            subject = txtBoxDescription.Text;
                            if (string.IsNullOrEmpty(subject))
                            {
                                MessageBox.Show("Enter deadline description first!", "RECM", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return;
                            }
                        }

                        // The subject has the form "<client name> - <transaction>: <label>", for
                        // example "Client A - Main St: Closing Deadline".
                        appttOfFolder.Subject = string.Format("{0} - {1}: {2}", txtBoxName.Text, txtBoxProject.Text, subject);

                        // A single appointment becomes an all-day event on the deadline date. For
                        // a recurring one only the pattern changes: yearly patterns get the
                        // deadline's month, and yearly or monthly patterns get its day of month.
                        if (!appttOfFolder.IsRecurring)
                        {
                            appttOfFolder.Start = xDate;
                            appttOfFolder.AllDayEvent = true;
                        }
                        else
                        {
                            RecurrencePattern myPattern = appttOfFolder.GetRecurrencePattern();
                            if (myPattern.RecurrenceType == OlRecurrenceType.olRecursYearly)
                            {
                                myPattern.MonthOfYear = xDate.Month;
                            }
                            if (myPattern.RecurrenceType == OlRecurrenceType.olRecursYearly || myPattern.RecurrenceType == OlRecurrenceType.olRecursMonthly)
                            {
                                myPattern.DayOfMonth = xDate.Day;
                            }
                        }

                        // The appointment is saved before its EntryID is read, since a new Outlook
                        // item gets its EntryID when it is first saved. The purchase is then saved
                        // at once, so the stored link does not depend on a later save of the form.
                        appttOfFolder.Save();
                        appttOfFolder.Display(false);
                        contact.ItemProperties[entryIDField].Value = appttOfFolder.EntryID;
                        contact.Save();
                        Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::AddAppointment");
                    }
                }
            }
        }

        /// <summary>
        /// Each pick handler names one deadline property for PickDate. The names match those used
        /// by BtnClearOffer_Click and the reminder handlers.
        /// </summary>
        private void BtnDeadlineOther3_Click()
        {
            string property ="Deadline Other 3";
            PickDate(property);             
        }

        private void BtnDeadlineOther2_Click()
        {
            string property = "Deadline Other 2";
            PickDate(property); 
        }

        private void BtnDeadlineOther1_Click()
        {
            string property = "Deadline Other 1";
            PickDate(property); 
        }

        private void BtnDeadlineClosing_Click()
        {
            string property = "Deadline Closing";
            PickDate(property); 
        }

        private void BtnDeadlineLoanDenial_Click()
        {
            string property="Deadline Loan Denial";
            PickDate(property); 
        }

        private void BtnDeadlineAppraisal_Click()
        {
            string property="Deadline Appraisal";
            PickDate(property); 
        }

        private void BtnDeadlineInspections_Click()
        {
            string property="Deadline Inspections";
            PickDate(property); 
        }

        private void BtnDeadlineSellerDisclosures_Click()
        {
            string property = "Deadline Disclosures To Buyer";
            PickDate(property); 
        }

        private void BtnDeadlineAttorneyReview_Click()
        {
            string property="Deadline Attorney Review";
            PickDate(property); 
        }

        private void BtnDeadlineEarnestMoney_Click()
        {
            string property="Deadline Earnest Money";
            PickDate(property); 
        }

        private void BtnDeadlineSellerResponse_Click()
        {
            string property="Deadline Seller Response";
            PickDate(property);             
        }

        /// <summary>
        /// Shows the calendar picker set to the property's current date and writes the picked value
        /// back on OK. The item is not saved here, and the cast requires the property to hold a
        /// DateTime.
        /// </summary>
        private void PickDate(string property)
        {
            Log.LogInfo(GeneralCategory, "Entering PurchasesFormHandler::PickDate");

            DateTime value = (DateTime) GetCurrentItem().ItemProperties[property].Value;

            using (CalendarForm frm = new CalendarForm(value))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    GetCurrentItem().ItemProperties[property].Value = frm.Value;
                }
            }

            Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::PickDate");
        }

        #endregion

        #region Documents Tab

        /// <summary>
        /// Lets the user pick a marketing template. The filter adds .dotx and .docx patterns when
        /// WordTemplates reports DocX support. The dialog starts in "RECM Templates\Purchase
        /// Templates" under the user's documents folder, which is created if missing. On OK the
        /// path is stored in pathMarketingTemplate and shown in the marketing combo, and
        /// marketingFiles is created empty if it was still null.
        /// </summary>
        private void BtnBrowseMarketingDoc_Click()
        {
            Log.LogInfo(GeneralCategory, "Entering PurchasesFormHandler::BtnBrowseMarketingDoc_Click()");

            OpenFileDialog openDialog = new OpenFileDialog();
            WordTemplates tmpTemplate = new WordTemplates();
            // Filter strings alternate description and pattern, separated by "|", which gives
            // three choices: templates, documents and all files.
            string filterString = "Template files (*.dot;)|*.dot; |Document files (*.doc;)|*.doc;|All files (*.*)|*.*";

            if (tmpTemplate.IsDocXSupported)
            {
                filterString = "Template files (*.dot; *.dotx)|*.dot; *dotx|Document files (*.doc; *docx)|*.doc; *.docx;|All files (*.*)|*.*";
            }

            openDialog.Filter = filterString;

            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            path = Path.Combine(path, "RECM Templates");
            path = Path.Combine(path, "Purchase Templates");
            openDialog.InitialDirectory = path;

            // The folder is created before the dialog opens, so InitialDirectory points to an
            // existing folder.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            DialogResult resultOpen = openDialog.ShowDialog();

            if (resultOpen == DialogResult.OK)
            {
                if (marketingFiles == null)
                {
                    marketingFiles = new List<string>();
                }

                FileInfo savedFiles = new FileInfo(openDialog.FileName);
                pathMarketingTemplate = openDialog.FileName;
                // Writing the combo Text is what GenerateTemplate later opens. The path is not
                // added to the combo's list here.
                cmbSelectMarketingTemplate.Text = pathMarketingTemplate;
            }

            Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::BtnBrowseMarketingDoc_Click()");
        }

        /// <summary>
        /// Generates a marketing document from the template path in the marketing combo, first
        /// passing a freshly browsed path to AddToBrowseMarketingCbo. The data dictionary is loaded
        /// from "RECM\DataDictionary\Purchases" under the common application data folder. The
        /// DataDictionary folder path goes to GenerateTemplate, which takes its parent to find
        /// where the template list is saved.
        /// </summary>
        private void BtnGenerateMarketingDoc_Click()
        {
            Log.LogInfo(GeneralCategory, "Entering PurchasesFormHandler::BtnGenerateMarketingDoc_Click()");

            if (!string.IsNullOrEmpty(pathMarketingTemplate))
            {
                AddToBrowseMarketingCbo();
            }
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RECM");
            path = Path.Combine(path, "DataDictionary");
            string filePath = Path.Combine(path, "Purchases");
            // The dictionary is reloaded from disk on every click, so edits to that file take
            // effect without reopening the form.
            List<DictionaryRecord> listDic = ObjectXMLSerializer<List<DictionaryRecord>>.Load(filePath, SerializedFormat.Document);
            GenerateTemplate(path, listDic, cmbSelectMarketingTemplate);

            Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::BtnGenerateMarketingDoc_Click()");
        }

        /// <summary>
        /// Same as the marketing browse, but the chosen path goes to pathListingTemplate and the
        /// reports combo, and reportsFiles is the list created if it is null.
        /// </summary>
        private void BtnBrowseListingReports_Click()
        {
            Log.LogInfo(GeneralCategory, "Entering PurchasesFormHandler::BtnBrowseListingReports_Click()");

            OpenFileDialog openDialog = new OpenFileDialog();
            WordTemplates tmpTemplate = new WordTemplates();
            string filterString = "Template files (*.dot;)|*.dot; |Document files (*.doc;)|*.doc;|All files (*.*)|*.*";

            if (tmpTemplate.IsDocXSupported)
            {
                filterString = "Template files (*.dot; *.dotx)|*.dot; *dotx|Document files (*.doc; *docx)|*.doc; *.docx;|All files (*.*)|*.*";
            }

            openDialog.Filter = filterString;

            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            path = Path.Combine(path, "RECM Templates");
            path = Path.Combine(path, "Purchase Templates");
            openDialog.InitialDirectory = path;

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            DialogResult resultOpen = openDialog.ShowDialog();

            if (resultOpen == DialogResult.OK)
            {
                if (reportsFiles == null)
                {
                    reportsFiles = new List<string>();
                }

                FileInfo savedFiles = new FileInfo(openDialog.FileName);
                pathListingTemplate = openDialog.FileName;
                cmbSelectReportsTemplate.Text = pathListingTemplate;
            }

            Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::BtnBrowseListingReports_Click()");
        }

        /// <summary>
        /// Report counterpart of BtnGenerateMarketingDoc_Click. It uses the same dictionary file
        /// and folder, but the reports combo and AddToBrowseReportCbo.
        /// </summary>
        private void BtnGenerateListingReports_Click()
        {
            Log.LogInfo(GeneralCategory, "Entering PurchasesFormHandler::BtnGenerateListingReports_Click()");

            if (!string.IsNullOrEmpty(pathListingTemplate))
            {
                AddToBrowseReportCbo();
            }
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RECM");
            path = Path.Combine(path, "DataDictionary");
            string filePath = Path.Combine(path, "Purchases");
            List<DictionaryRecord> listDic = ObjectXMLSerializer<List<DictionaryRecord>>.Load(filePath, SerializedFormat.Document);
            GenerateTemplate(path, listDic, cmbSelectReportsTemplate);

            Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::BtnGenerateListingReports_Click()"); 
        }

        /// <summary>
        /// Adds a file as an attachment. The picker starts in "RECM Documents\Purchases" under the
        /// user's documents folder, created if missing. On OK an Attachment with the file name and
        /// full path is appended to attachments, the name is appended to the list box at index
        /// ListCount (the end), and the whole list is saved.
        /// </summary>
        private void BtnAttach_Click()
        {
            Log.LogInfo(GeneralCategory, "Entering PurchasesFormHandler::BtnAttach_Click()");

            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = "doc files (*.doc)|*.doc|All files (*.*)|*.*";
            openDialog.Title = "Select a document";
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            path = Path.Combine(path, "RECM Documents");
            path = Path.Combine(path, "Purchases");
            openDialog.InitialDirectory = path;

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            DialogResult result = openDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                // SafeFileName is the name without its folder: "C:\Docs\Offer.doc" gives
                // "Offer.doc". That name is what the list box shows and what the double-click
                // matches on.
                object filespath = openDialog.FileName;
                object filesname = openDialog.SafeFileName;
                Attachment attachMe = new Attachment();
                attachMe.FileName = filesname.ToString();
                attachMe.FilePath = filespath.ToString();
                attachments.Add(attachMe);
                // Adding at index ListCount places the new row last, matching the Add to the end
                // of attachments just above.
                object index = listboxAttachments.ListCount;
                listboxAttachments.AddItem(ref filesname, ref index);
                SerializeAttachments();
            }

            Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::BtnAttach_Click()");
        }

        /// <summary>
        /// Removes the selected attachment from the list box and from attachments at the same
        /// index, which keeps the two aligned. ListIndex is -1 when nothing is selected, and then
        /// nothing is removed. The list is saved in either case.
        /// </summary>
        private void BtnRemoveAttachment_Click()
        {
            object itemLoc = listboxAttachments.ListIndex;

            if ((int) itemLoc >= 0)
            {
                listboxAttachments.RemoveItem(ref itemLoc);
                attachments.RemoveAt((int) itemLoc);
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
        /// Opens the first attachment whose FileName is the selected text.
        /// </summary>
        private void ListboxAttachments_DoubleClick(ReturnBoolean cancel)
        {
            // Matches the list box Value, the text of the selected row, against each attachment's
            // FileName.
            Log.LogInfo(GeneralCategory, "Entering PurchasesFormHandler::ListboxAttachments_DoubleClick()");

            // A local WordTemplates instance, separate from the template field used by
            // GenerateTemplate.
            WordTemplates template = new WordTemplates();
            object attachName = listboxAttachments.Value;

            foreach (Attachment attach in attachments)
            {
                if (attach.FileName == attachName.ToString())
                {
                    template.Open(attach.FilePath, true);
                    break;
                }
            }

            Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::ListboxAttachments_DoubleClick()");
        }

        /// <summary>
        /// Fills the list box from attachments, adding entry j at index j so the list box rows
        /// match the list positions. An empty list adds nothing.
        /// </summary>
        private void FillListBoxAttachments()
        {
            if (attachments.Count > 0)
            {
                for (int j = 0; j < attachments.Count; j++)
                {
                    object attachName = attachments[j].FileName;
                    object count = j;
                    listboxAttachments.AddItem(ref attachName, ref count);
                }
            }
        }

        /// <summary>
        /// Opens the template named by the combo's Text with a WordTemplates built from the data
        /// dictionary and the current item, and has it replace its fields. On success the user
        /// picks where to save, starting in "RECM Documents\Purchases" with the template's file
        /// name. After a successful SaveAs the matching template list is saved and a message is
        /// shown. The document is closed whenever Open succeeded, whatever Replace or the save
        /// dialog returned.
        /// </summary>
        private void GenerateTemplate(string folderPath, List<DictionaryRecord> listDic, ComboBox comboBox)
        {
            Log.LogInfo(GeneralCategory, "Entering PurchasesFormHandler::GenerateTemplate()");

            // Each run replaces the template field with a new instance tied to the item currently
            // in the inspector.
            template = new WordTemplates(listDic, GetCurrentItem());

            if (template.Open(comboBox.Text, false))
            {
                if (template.Replace())
                {
                    SaveFileDialog saveDialog = new SaveFileDialog();
                    saveDialog.DefaultExt = "doc";
                    string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                                               "RECM Documents");
                    path = Path.Combine(path, "Purchases");
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    saveDialog.InitialDirectory = path;
                    // FileInfo.Name keeps only the file name, so "C:\T\Offer.dot" gives
                    // "Offer.dot" as the suggested save name.
                    FileInfo fileInfo = new FileInfo(comboBox.Text);
                    saveDialog.FileName = fileInfo.Name;
                    saveDialog.Filter = "doc files (*.doc)|*.doc|All files (*.*)|*.*";
                    saveDialog.Title = @"Save As";
                    DialogResult result = saveDialog.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        if (template.SaveAs(saveDialog.FileName))
                        {
                            // The combo is cast to ControlClass to read its control Name. The list
                            // for that combo is saved only while the matching browsed path is
                            // non-empty.
                            switch (((object) comboBox as ControlClass).Name)
                            {
                                case "cmbMarketingTemplate":
                                    if (!string.IsNullOrEmpty(pathMarketingTemplate))
                                    {
                                        SerializeMarketingCombosValues(folderPath);
                                    }

                                    break;
                                case "cmbSelectReport":
                                    if (!string.IsNullOrEmpty(pathListingTemplate))
                                    {
                                        SerializeReportCombosValues(folderPath);
                                    }

                                    break;
                            }

                            MessageBox.Show("The report has beed succesfully generated.", "Convert Reporting template",
                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }

                // Reached after any outcome of Replace or the save dialog, as long as Open
                // succeeded.
                template.CloseDocument();
            }

            Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::GenerateTemplate()");
        }

        /// <summary>
        /// Saves attachments as XML to "RECM\Purchases\PurchaseAttachments" under the common
        /// application data folder, creating the folder if needed. The path does not depend on the
        /// current item, so every purchase handled here reads and writes the same file.
        /// </summary>
        private void SerializeAttachments()
        {
            Log.LogInfo(GeneralCategory, "Entering PurchasesFormHandler::SerializeAttachments()");

            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RECM");
            path = Path.Combine(path, "Purchases");

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            string filePath = Path.Combine(path, "PurchaseAttachments");
            ObjectXMLSerializer<List<Attachment>>.Save(attachments, filePath, SerializedFormat.Document);

            Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::SerializeAttachments()");
        }

        private void DeserializeAttachments()
        {
            Log.LogInfo(GeneralCategory, "Entering PurchasesFormHandler::DeserializeAttachments()");

            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RECM");
            path = Path.Combine(path, "Purchases");
            string filePath = Path.Combine(path, "PurchaseAttachments");

            // A missing file or folder starts an empty list, and the folder is created. Any other
            // error is shown and logged, and starts an empty list too.
            try
            {
                attachments = ObjectXMLSerializer<List<Attachment>>.Load(filePath, SerializedFormat.Document);
            }
            catch (FileNotFoundException)
            {
                attachments = new List<Attachment>();
            }
            catch (DirectoryNotFoundException)
            {
                // FileInfo is used only for its folder part, the "Purchases" folder, which is then
                // created.
                FileInfo note = new FileInfo(filePath);
                Directory.CreateDirectory(note.Directory.ToString());
                attachments = new List<Attachment>();
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(ex.ToString()), "RECM", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Log.LogError(GeneralCategory, ex);
                attachments = new List<Attachment>();
            }

            Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::DeserializeAttachments()");
        }

        /// <summary>
        /// Loads both template lists from "PurchaseMarketingsCbo" and "PurchaseReportsCbo" in
        /// "RECM\Purchases" under the common application data folder. A missing file gives an empty
        /// list, and a missing folder is created. Any other error is shown and logged, and the list
        /// keeps the value it had before the call.
        /// </summary>
        private void DeserializeCombosValues()
        {
            Log.LogInfo(GeneralCategory, "Entering PurchasesFormHandler::DeserializeCombosValues()");

            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RECM");
            path = Path.Combine(path, "Purchases");
            string marketingFolderPath = Path.Combine(path, "PurchaseMarketingsCbo");
            string reportsFolderPath = Path.Combine(path, "PurchaseReportsCbo");

            try
            {
                marketingFiles = ObjectXMLSerializer<List<string>>.Load(marketingFolderPath, SerializedFormat.Document);
            }
            catch (FileNotFoundException)
            {
                marketingFiles = new List<string>();
            }
            catch (DirectoryNotFoundException)
            {
                // FileInfo is used only to get the folder part of the path, here "RECM\Purchases",
                // which is then created.
                FileInfo note = new FileInfo(marketingFolderPath);
                Directory.CreateDirectory(note.Directory.ToString());
                marketingFiles = new List<string>();
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, is shown and then logged.
                // marketingFiles is not reset in this branch.
                MessageBox.Show(string.Format(ex.ToString()), "RECM", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Log.LogError(GeneralCategory, ex);
            }

            try
            {
                reportsFiles = ObjectXMLSerializer<List<string>>.Load(reportsFolderPath, SerializedFormat.Document);
            }
            catch (FileNotFoundException)
            {
                reportsFiles = new List<string>();
            }
            catch (DirectoryNotFoundException)
            {
                FileInfo note = new FileInfo(reportsFolderPath);
                Directory.CreateDirectory(note.Directory.ToString());
                reportsFiles = new List<string>();
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(ex.ToString()), "RECM", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Log.LogError(GeneralCategory, ex);
            }

            Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::DeserializeCombosValues()");
        }

        /// <summary>
        /// Saves reportsFiles in the same place DeserializeCombosValues reads from. folderPath is
        /// the DataDictionary folder, so its parent is the RECM folder, and the file ends up at
        /// "RECM\Purchases\PurchaseReportsCbo". For example, "C:\ProgramData\RECM\DataDictionary"
        /// gives "C:\ProgramData\RECM\Purchases\PurchaseReportsCbo".
        /// </summary>
        private void SerializeReportCombosValues(string folderPath)
        {
            Log.LogInfo(GeneralCategory, "Entering PurchasesFormHandler::SerializeReportCombosValues()");

            DirectoryInfo info = Directory.GetParent(folderPath);
            string path = info.ToString();
            path = Path.Combine(path, "Purchases");

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            path = Path.Combine(path, "PurchaseReportsCbo");
            ObjectXMLSerializer<List<string>>.Save(reportsFiles, path, SerializedFormat.Document);

            Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::SerializeReportCombosValues()");
        }

        /// <summary>
        /// Marketing counterpart of SerializeReportCombosValues: it goes from the DataDictionary
        /// folder's parent to "Purchases\PurchaseMarketingsCbo", the file DeserializeCombosValues
        /// loads into marketingFiles.
        /// </summary>
        private void SerializeMarketingCombosValues(string folderPath)
        {
            Log.LogInfo(GeneralCategory, "Entering PurchasesFormHandler::SerializeMarketingCombosValues()");

            DirectoryInfo info = Directory.GetParent(folderPath);
            string path = info.ToString();
            path = Path.Combine(path, "Purchases");

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            path = Path.Combine(path, "PurchaseMarketingsCbo");
            ObjectXMLSerializer<List<string>>.Save(marketingFiles, path, SerializedFormat.Document);

            Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::SerializeMarketingCombosValues()");
        }

        #endregion

        #endregion
        #endregion
    }
}
