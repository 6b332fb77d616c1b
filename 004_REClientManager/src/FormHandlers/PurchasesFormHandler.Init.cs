/*
 * Sets up the Outlook purchase form's custom pages when an inspector opens, and holds the first
 * handlers behind them. Init finds the Requirements, Contacts, Candidate Properties and Offer
 * pages and caches their controls in fields. It then restores control tags, attaches the item's
 * Write handlers and the control events, and loads the candidate property list, attachments,
 * template and lookup combos and saved contacts. Candidate properties live in a model collection
 * keyed by Guid, mirrored row for row in a list view, with currentPropertyGuid marking the entry
 * being edited. Inspector_Close detaches the Write handlers before closing, and two helpers append
 * template paths to their lists and combos without duplicates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Vbe.Interop.Forms;
using mscomctl;
using REClientManager.CandidateProperties;
using REClientManager.Common;
using ComboBox = Microsoft.Vbe.Interop.Forms.ComboBox;
using ListBox = Microsoft.Vbe.Interop.Forms.ListBox;
using ListItem = mscomctl.ListItem;
using ListView = mscomctl.ListView;
using TextBox = Microsoft.Vbe.Interop.Forms.TextBox;

namespace REClientManager.FormHandlers
{
    /// <summary>
    /// The start of the Purchases form handler: it looks up the form's pages and controls, hooks their events and the
    /// item's, and loads what the form shows. Control Tags (the contacts' EntryIDs, the candidate properties' XML) are
    /// kept in item properties named after the control, written on each save and read back here.
    /// </summary>
    internal partial class PurchasesFormHandler
    {
        /// <summary>
        /// Names of the controls whose Tag values are saved with the item and restored when it
        /// opens. There is a name box and a company box for each of the eleven contact roles and
        /// the six numbered contacts, 34 in all, plus the candidate properties XML box.
        /// TaggedControl resolves each name to a page, and it looks on the Contacts page for every
        /// name except txtCandidatePropertiesXML. A tagged control added here from any other page
        /// therefore needs a matching change there.
        /// </summary>
        protected override string[] TaggedControls { get; } = new string[]
        {
            "txtContactBuyerAgentName",
            "txtContactBuyerAgentCompany",
            "txtContactAttorneyName",
            "txtContactAttorneyCompany",
            "txtContactLoanOfficerName",
            "txtContactLoanOfficerCompany",
            "txtContactAppraiserName",
            "txtContactAppraiserCompany",
            "txtContactHOAName",
            "txtContactHOACompany",
            "txtContactRentalName",
            "txtContactRentalCompany",
            "txtContactPest",
            "txtContactPestCompany",
            "txtContactPropInspectName",
            "txtContactPropInspectCompany",
            "txtContactPropMgtName",
            "txtContactPropMgtCompany",
            "txtContactRefferralName",
            "txtContactRefferralCompany",
            "txtContactTitleName",
            "txtContactTitleCompany",
            "txtContact1Name",
            "txtContact1Company",
            "txtContact2Name",
            "txtContact2Company",
            "txtContact3Name",
            "txtContact3Company",
            "txtContact4Name",
            "txtContact4Company",
            "txtContact5Name",
            "txtContact5Company",
            "txtContact6Name",
            "txtContact6Company",
            "txtCandidatePropertiesXML"
        };

        #region Initialization and events

        /// <summary>
        /// Called for each opened inspector, and its order matters. Pages and controls must be
        /// found before their events are hooked, and tags must be restored before
        /// LoadCandidateProperties reads the XML box's Tag. The combos must also be filled before
        /// their current texts are copied into the *Last fields. A page or control missing from the
        /// form, or of another type than its cast expects, leaves a null field, and the first event
        /// hookup or Fill on that field throws.
        /// </summary>
        public override void Init(Inspector inspector)
        {
            // Entry and exit are both logged, so a failure partway through Init shows up as an
            // entry with no matching exit.
            Log.LogInfo(GeneralCategory, "Entering PurchasesFormHandler::Init()");
            // The base setup runs first; CurrentItem and Inspector, which this class later uses
            // for the Write events and the calendar, are read only after it.
            base.Init(inspector);
            // ModifiedFormPages is indexed by page caption. The as casts give null instead of
            // throwing when a page is not a UserForm, and the lookups that follow then fail on
            // that null.
            Pages pages = inspector.ModifiedFormPages;
            ufReqiurments = pages["Requirements"] as UserForm;
            ufContacts = pages["Contacts"] as UserForm;
            ufCandidateProperties = pages["Candidate Properties"] as UserForm;
            ufOffer = pages["Offer"] as UserForm;

            // FullName is kept as a TextBox because its Text heads the subject of candidate
            // showing appointments; it is looked up again below for RestoreTags.
            txtFullName = ufReqiurments.Controls._GetItemByName("FullName") as TextBox;
            // Combos and text boxes that need both kinds of event are held twice. The untyped
            // Control reference gives Name, used as the ComboHelper key, and the Exit event. The
            // typed ComboBox or TextBox reference gives Text, Change and KeyDown.
            cboReqAreaControl = ufReqiurments.Controls._GetItemByName("cboReqArea");
            cboReqArea = cboReqAreaControl as ComboBox;
            cboReqListingTypeControl = ufReqiurments.Controls._GetItemByName("cboReqListingType");
            cboReqListingType = cboReqListingTypeControl as ComboBox;
            cboReqListingStyleControl = ufReqiurments.Controls._GetItemByName("cboReqListingStyle");
            cboReqListingStyle = cboReqListingStyleControl as ComboBox;
            btnSelectClient = ufReqiurments.Controls._GetItemByName("btnSelectClient") as CommandButton;
            // The Contacts page has four buttons per contact, for lookup, open, appointment and
            // clear, across seventeen contacts: eleven roles and six numbered contacts.
            btnContactLookupSellerAgent = ufContacts.Controls._GetItemByName("btnContactLookupSellerAgent") as CommandButton;
            btnContactLookupAttorney = ufContacts.Controls._GetItemByName("btnContactLookupAttorney") as CommandButton;
            btnContactLookupLoanOfficer = ufContacts.Controls._GetItemByName("btnContactLookupLoanOfficer") as CommandButton;
            btnContactLookupAppraiser = ufContacts.Controls._GetItemByName("btnContactLookupAppraiser") as CommandButton;
            btnContactLookupHOA = ufContacts.Controls._GetItemByName("btnContactLookupHOA") as CommandButton;
            btnContactLookupRental = ufContacts.Controls._GetItemByName("btnContactLookupRental") as CommandButton;
            btnContactLookupPestInspector = ufContacts.Controls._GetItemByName("btnContactLookupPestInspector") as CommandButton;
            btnContactLookupPropertyInspector = ufContacts.Controls._GetItemByName("btnContactLookupPropertyInspector") as CommandButton;
            btnContactLookupPropMgt = ufContacts.Controls._GetItemByName("btnContactLookupPropMgt") as CommandButton;
            btnContactLookupRefferal = ufContacts.Controls._GetItemByName("btnContactLookupRefferal") as CommandButton;
            btnContactLookupTitle = ufContacts.Controls._GetItemByName("btnContactLookupTitle") as CommandButton;
            btnContactLookupContact1 = ufContacts.Controls._GetItemByName("btnContactLookupContact1") as CommandButton;
            btnContactLookupContact2 = ufContacts.Controls._GetItemByName("btnContactLookupContact2") as CommandButton;
            btnContactLookupContact3 = ufContacts.Controls._GetItemByName("btnContactLookupContact3") as CommandButton;
            btnContactLookupContact4 = ufContacts.Controls._GetItemByName("btnContactLookupContact4") as CommandButton;
            btnContactLookupContact5 = ufContacts.Controls._GetItemByName("btnContactLookupContact5") as CommandButton;
            btnContactLookupContact6 = ufContacts.Controls._GetItemByName("btnContactLookupContact6") as CommandButton;
            btnContactOpenSellerAgent = ufContacts.Controls._GetItemByName("btnContactOpenSellerAgent") as CommandButton;
            btnContactOpenAttorney = ufContacts.Controls._GetItemByName("btnContactOpenAttorney") as CommandButton;
            btnContactOpenLoanOfficer = ufContacts.Controls._GetItemByName("btnContactOpenLoanOfficer") as CommandButton;
            btnContactOpenAppraiser = ufContacts.Controls._GetItemByName("btnContactOpenAppraiser") as CommandButton;
            btnContactOpenHOA = ufContacts.Controls._GetItemByName("btnContactOpenHOA") as CommandButton;
            btnContactOpenRental = ufContacts.Controls._GetItemByName("btnContactOpenRental") as CommandButton;
            btnContactOpenPest = ufContacts.Controls._GetItemByName("btnContactOpenPest") as CommandButton;
            btnContactOpenPropInspector = ufContacts.Controls._GetItemByName("btnContactOpenPropInspector") as CommandButton;
            btnContactOpenPropMgt = ufContacts.Controls._GetItemByName("btnContactOpenPropMgt") as CommandButton;
            btnContactOpenRefferral = ufContacts.Controls._GetItemByName("btnContactOpenRefferral") as CommandButton;
            btnContactOpenTitle = ufContacts.Controls._GetItemByName("btnContactOpenTitle") as CommandButton;
            btnContactOpenContact1 = ufContacts.Controls._GetItemByName("btnContactOpenContact1") as CommandButton;
            btnContactOpenContact2 = ufContacts.Controls._GetItemByName("btnContactOpenContact2") as CommandButton;
            btnContactOpenContact3 = ufContacts.Controls._GetItemByName("btnContactOpenContact3") as CommandButton;
            btnContactOpenContact4 = ufContacts.Controls._GetItemByName("btnContactOpenContact4") as CommandButton;
            btnContactOpenContact5 = ufContacts.Controls._GetItemByName("btnContactOpenContact5") as CommandButton;
            btnContactOpenContact6 = ufContacts.Controls._GetItemByName("btnContactOpenContact6") as CommandButton;
            btnContactApptSellerAgent = ufContacts.Controls._GetItemByName("btnContactApptSellerAgent") as CommandButton;
            btnContactApptAttorney = ufContacts.Controls._GetItemByName("btnContactApptAttorney") as CommandButton;
            btnContactApptLoanOfficer = ufContacts.Controls._GetItemByName("btnContactApptLoanOfficer") as CommandButton;
            btnContactApptAppraiser = ufContacts.Controls._GetItemByName("btnContactApptAppraiser") as CommandButton;
            btnContactApptHOA = ufContacts.Controls._GetItemByName("btnContactApptHOA") as CommandButton;
            btnContactApptRental = ufContacts.Controls._GetItemByName("btnContactApptRental") as CommandButton;
            btnContactApptPest = ufContacts.Controls._GetItemByName("btnContactApptPest") as CommandButton;
            btnContactApptPropInspector = ufContacts.Controls._GetItemByName("btnContactApptPropInspector") as CommandButton;
            btnContactApptPropMgt = ufContacts.Controls._GetItemByName("btnContactApptPropMgt") as CommandButton;
            btnContactApptRefferral = ufContacts.Controls._GetItemByName("btnContactApptRefferral") as CommandButton;
            btnContactApptTitle = ufContacts.Controls._GetItemByName("btnContactApptTitle") as CommandButton;
            btnContactApptContact1 = ufContacts.Controls._GetItemByName("btnContactApptContact1") as CommandButton;
            btnContactApptContact2 = ufContacts.Controls._GetItemByName("btnContactApptContact2") as CommandButton;
            btnContactApptContact3 = ufContacts.Controls._GetItemByName("btnContactApptContact3") as CommandButton;
            btnContactApptContact4 = ufContacts.Controls._GetItemByName("btnContactApptContact4") as CommandButton;
            btnContactApptContact5 = ufContacts.Controls._GetItemByName("btnContactApptContact5") as CommandButton;
            btnContactApptContact6 = ufContacts.Controls._GetItemByName("btnContactApptContact6") as CommandButton;
            // The clear buttons use PestInspector, PropertyInspector and Refferal in their names,
            // where the open and appointment buttons use Pest, PropInspector and Refferral. Each
            // name must match the form exactly, so check it against the form when editing.
            btnContactClearSellerAgent = ufContacts.Controls._GetItemByName("btnContactClearSellerAgent") as CommandButton;
            btnContactClearAttorney = ufContacts.Controls._GetItemByName("btnContactClearAttorney") as CommandButton;
            btnContactClearLoanOfficer = ufContacts.Controls._GetItemByName("btnContactClearLoanOfficer") as CommandButton;
            btnContactClearAppraiser = ufContacts.Controls._GetItemByName("btnContactClearAppraiser") as CommandButton;
            btnContactClearHOA = ufContacts.Controls._GetItemByName("btnContactClearHOA") as CommandButton;
            btnContactClearRental = ufContacts.Controls._GetItemByName("btnContactClearRental") as CommandButton;
            btnContactClearPestInspector = ufContacts.Controls._GetItemByName("btnContactClearPestInspector") as CommandButton;
            btnContactClearPropertyInspector = ufContacts.Controls._GetItemByName("btnContactClearPropertyInspector") as CommandButton;
            btnContactClearPropMgt = ufContacts.Controls._GetItemByName("btnContactClearPropMgt") as CommandButton;
            btnContactClearRefferal = ufContacts.Controls._GetItemByName("btnContactClearRefferal") as CommandButton;
            btnContactClearTitle = ufContacts.Controls._GetItemByName("btnContactClearTitle") as CommandButton;
            btnContactClearContact1 = ufContacts.Controls._GetItemByName("btnContactClearContact1") as CommandButton;
            btnContactClearContact2 = ufContacts.Controls._GetItemByName("btnContactClearContact2") as CommandButton;
            btnContactClearContact3 = ufContacts.Controls._GetItemByName("btnContactClearContact3") as CommandButton;
            btnContactClearContact4 = ufContacts.Controls._GetItemByName("btnContactClearContact4") as CommandButton;
            btnContactClearContact5 = ufContacts.Controls._GetItemByName("btnContactClearContact5") as CommandButton;
            btnContactClearContact6 = ufContacts.Controls._GetItemByName("btnContactClearContact6") as CommandButton;
            // Candidate Properties page: the list view of saved properties, the box for a new MLS
            // ID, the buttons that act on the selected row, and the XML box.
            btnCandidateAddMLSID = ufCandidateProperties.Controls._GetItemByName("btnCandidateAddMLSID") as CommandButton;
            btnCandidateRemoveProperty = ufCandidateProperties.Controls._GetItemByName("btnCandidateRemoveProperty") as CommandButton;
            btnCandidateBrowseProperty = ufCandidateProperties.Controls._GetItemByName("btnCandidateBrowseProperty") as CommandButton;
            btnCandidateShowings = ufCandidateProperties.Controls._GetItemByName("btnCandidateShowings") as CommandButton;
            btnConfigMLSURL = ufCandidateProperties.Controls._GetItemByName("btnConfigMLSURL") as CommandButton;
            btnSaveLog = ufCandidateProperties.Controls._GetItemByName("btnSaveLog") as CommandButton;
            lvCandidateProperties = ufCandidateProperties.Controls._GetItemByName("lvCandidateProperties") as ListView;
            txtCandidateAddMLSID = ufCandidateProperties.Controls._GetItemByName("txtCandidateAddMLSID") as TextBox;
            // Only the Tag of txtCandidatePropertiesXML is used here, so it is held as
            // ControlClass; LoadCandidateProperties reads the serialized candidate properties from
            // that Tag.
            txtCandidatePropertiesXML = ufCandidateProperties.Controls._GetItemByName("txtCandidatePropertiesXML") as ControlClass;
            // The seller response date control is kept untyped, and Init hooks no event on it.
            dateDeadlineSellerResponse = ufOffer.Controls._GetItemByName("dateDeadlineSellerResponse");
            // Each of the eleven Offer page deadlines has a set button here and a remind button in
            // the group that follows, in the same order.
            btnDeadlineSellerResponse = ufOffer.Controls._GetItemByName("btnDeadlineSellerResponse") as CommandButton;
            btnDeadlineEarnestMoney = ufOffer.Controls._GetItemByName("btnDeadlineEarnestMoney") as CommandButton;
            btnDeadlineAttorneyReview = ufOffer.Controls._GetItemByName("btnDeadlineAttorneyReview") as CommandButton;
            btnDeadlineSellerDisclosures = ufOffer.Controls._GetItemByName("btnDeadlineSellerDisclosures") as CommandButton;
            btnDeadlineInspections = ufOffer.Controls._GetItemByName("btnDeadlineInspections") as CommandButton;
            btnDeadlineAppraisal = ufOffer.Controls._GetItemByName("btnDeadlineAppraisal") as CommandButton;
            btnDeadlineLoanDenial = ufOffer.Controls._GetItemByName("btnDeadlineLoanDenial") as CommandButton;
            btnDeadlineClosing = ufOffer.Controls._GetItemByName("btnDeadlineClosing") as CommandButton;
            btnDeadlineOther1 = ufOffer.Controls._GetItemByName("btnDeadlineOther1") as CommandButton;
            btnDeadlineOther2 = ufOffer.Controls._GetItemByName("btnDeadlineOther2") as CommandButton;
            btnDeadlineOther3 = ufOffer.Controls._GetItemByName("btnDeadlineOther3") as CommandButton;
            btnRemindDeadlineSellerResponse = ufOffer.Controls._GetItemByName("btnRemindDeadlineSellerResponse") as CommandButton;
            btnRemindDeadlineEarnestMoney = ufOffer.Controls._GetItemByName("btnRemindDeadlineEarnestMoney") as CommandButton;
            btnRemindDeadlineAttorneyReview = ufOffer.Controls._GetItemByName("btnRemindDeadlineAttorneyReview") as CommandButton;
            btnRemindDeadlineSellerDisclosures = ufOffer.Controls._GetItemByName("btnRemindDeadlineSellerDisclosures") as CommandButton;
            btnRemindDeadlineInspections = ufOffer.Controls._GetItemByName("btnRemindDeadlineInspections") as CommandButton;
            btnRemindDeadlineAppraisal = ufOffer.Controls._GetItemByName("btnRemindDeadlineAppraisal") as CommandButton;
            btnRemindDeadlineLoanDenial = ufOffer.Controls._GetItemByName("btnRemindDeadlineLoanDenial") as CommandButton;
            btnRemindDeadlineClosing = ufOffer.Controls._GetItemByName("btnRemindDeadlineClosing") as CommandButton;
            btnRemindDeadlineOther1 = ufOffer.Controls._GetItemByName("btnRemindDeadlineOther1") as CommandButton;
            btnRemindDeadlineOther2 = ufOffer.Controls._GetItemByName("btnRemindDeadlineOther2") as CommandButton;
            btnRemindDeadlineOther3 = ufOffer.Controls._GetItemByName("btnRemindDeadlineOther3") as CommandButton;
            // btnClearOffer is the one Offer page button outside the deadline groups.
            btnClearOffer = ufOffer.Controls._GetItemByName("btnClearOffer") as CommandButton;
            // The Offer page combos follow the same double-reference pattern. The area combo's
            // text also chooses which subdivision list is loaded further down.
            cboAreaControl = ufOffer.Controls._GetItemByName("cboArea");
            cboArea = cboAreaControl as ComboBox;
            cboSubdivisionControl = ufOffer.Controls._GetItemByName("cboSubdivision");
            cboSubdivision = cboSubdivisionControl as ComboBox;
            cboListingTypeControl = ufOffer.Controls._GetItemByName("cboListingType");
            cboListingType = cboListingTypeControl as ComboBox;
            cboListingStyleControl = ufOffer.Controls._GetItemByName("cboListingStyle");
            cboListingStyle = cboListingStyleControl as ComboBox;
            cboSquareFeetSourceControl = ufOffer.Controls._GetItemByName("cboSquareFeetSource");
            cboSquareFeetSource = cboSquareFeetSourceControl as ComboBox;
            cboOfferStatusControl = ufOffer.Controls._GetItemByName("cboOfferStatus");
            cboOfferStatus = cboOfferStatusControl as ComboBox;
            // Price, commission and fee boxes come in percent and dollar pairs; their Control
            // references carry the Exit handlers hooked below.
            txtPurchasePriceCurrentControl = ufOffer.Controls._GetItemByName("txtPurchasePriceCurrent");
            txtPurchasePriceCurrent = txtPurchasePriceCurrentControl as TextBox;
            txtCommissionSAPercentControl = ufOffer.Controls._GetItemByName("txtCommissionSAPercent");
            txtCommissionSAPercent = txtCommissionSAPercentControl as TextBox;
            txtCommissionSADollarControl = ufOffer.Controls._GetItemByName("txtCommissionSADollar");
            txtCommissionSADollar = txtCommissionSADollarControl as TextBox;
            txtCommissionBAPercentControl = ufOffer.Controls._GetItemByName("txtCommissionBAPercent");
            txtCommissionBAPercent = txtCommissionBAPercentControl as TextBox;
            txtCommissionBADollarControl = ufOffer.Controls._GetItemByName("txtCommissionBADollar");
            txtCommissionBADollar = txtCommissionBADollarControl as TextBox;
            txtFeeReferalPercentControl = ufOffer.Controls._GetItemByName("txtFeeReferalPercent");
            txtFeeReferalPercent = txtFeeReferalPercentControl as TextBox;
            txtFeeReferralDollarControl = ufOffer.Controls._GetItemByName("txtFeeReferralDollar");
            txtFeeReferralDollar = txtFeeReferralDollarControl as TextBox;
            txtFeeOfficePercentControl = ufOffer.Controls._GetItemByName("txtFeeOfficePercent");
            txtFeeOfficePercent = txtFeeOfficePercentControl as TextBox;
            txtFeeOfficeDollarControl = ufOffer.Controls._GetItemByName("txtFeeOfficeDollar");
            txtFeeOfficeDollar = txtFeeOfficeDollarControl as TextBox;
            txtFeeFranchisePercentControl = ufOffer.Controls._GetItemByName("txtFeeFranchisePercent");
            txtFeeFranchisePercent = txtFeeFranchisePercentControl as TextBox;
            txtFeeFranchiseDollarControl = ufOffer.Controls._GetItemByName("txtFeeFranchiseDollar");
            txtFeeFranchiseDollar = txtFeeFranchiseDollarControl as TextBox;
            // The marketing document, listing report and attachment controls are looked up on the
            // Requirements page.
            btnBrowseMarketingDoc = ufReqiurments.Controls._GetItemByName("btnBrowseMarketingDoc") as CommandButton;
            btnGenerateMarketingDoc = ufReqiurments.Controls._GetItemByName("btnGenerateMarketingDoc") as CommandButton;
            btnBrowseListingReports = ufReqiurments.Controls._GetItemByName("btnBrowseListingReports") as CommandButton;
            btnGenerateListingReports = ufReqiurments.Controls._GetItemByName("btnGenerateListingReports") as CommandButton;
            btnAttach = ufReqiurments.Controls._GetItemByName("btnAttach") as CommandButton;
            btnRemoveAttachment = ufReqiurments.Controls._GetItemByName("btnRemoveAttachment") as CommandButton;
            listboxAttachments = ufReqiurments.Controls._GetItemByName("listboxAttachments") as ListBox;
            // Field names and control names differ here. cmbSelectMarketingTemplate is the control
            // named cmbMarketingTemplate, and cmbSelectReportsTemplate is the one named
            // cmbSelectReport.
            cmbSelectMarketingTemplateControl = ufReqiurments.Controls._GetItemByName("cmbMarketingTemplate");
            cmbSelectMarketingTemplate = cmbSelectMarketingTemplateControl as ComboBox;
            cmbSelectReportsTemplateControl = ufReqiurments.Controls._GetItemByName("cmbSelectReport");
            cmbSelectReportsTemplate = cmbSelectReportsTemplateControl as ComboBox;

            // Tags are restored before the Write handlers are attached and before
            // LoadCandidateProperties reads the XML box's Tag.
            RestoreTags(ufReqiurments.Controls._GetItemByName("FullName") as ControlClass);

            // The current item is viewed through ItemEvents_10_Event to reach its Write event.
            // Inspector_Close removes exactly the two handlers attached here, so any Write handler
            // added here must also be removed there.
            ciEvents = CurrentItem as ItemEvents_10_Event;
            ciEvents.Write += new ItemEvents_10_WriteEventHandler(CiEvents_Write);
            ciEvents.Write += new ItemEvents_10_WriteEventHandler(StoreTags);

            // Change handlers for the Requirements page combos.
            cboReqArea.Change += new MdcComboEvents_ChangeEventHandler(CboReqArea_Change);
            cboReqListingType.Change += new MdcComboEvents_ChangeEventHandler(CboReqListingType_Change);
            cboReqListingStyle.Change += new MdcComboEvents_ChangeEventHandler(CboReqListingStyle_Change);
            btnSelectClient.Click += new CommandButtonEvents_ClickEventHandler(BtnSelectClient_Click);
            // Each contact button gets its own handler. The lookup, open, appointment and clear
            // groups below each cover the seventeen contacts in the same order as the lookups
            // above.
            btnContactLookupSellerAgent.Click += new CommandButtonEvents_ClickEventHandler(BtnContactLookupSellerAgent_Click);
            btnContactLookupAttorney.Click += new CommandButtonEvents_ClickEventHandler(BtnContactLookupAttorney_Click);
            btnContactLookupLoanOfficer.Click += new CommandButtonEvents_ClickEventHandler(BtnContactLookupLoanOfficer_Click);
            btnContactLookupAppraiser.Click += new CommandButtonEvents_ClickEventHandler(BtnContactLookupAppraiser_Click);
            btnContactLookupHOA.Click += new CommandButtonEvents_ClickEventHandler(BtnContactLookupHOA_Click);
            btnContactLookupRental.Click += new CommandButtonEvents_ClickEventHandler(BtnContactLookupRental_Click);
            btnContactLookupPestInspector.Click += new CommandButtonEvents_ClickEventHandler(BtnContactLookupPestInspector_Click);
            btnContactLookupPropertyInspector.Click += new CommandButtonEvents_ClickEventHandler(BtnContactLookupPropertyInspector_Click);
            btnContactLookupPropMgt.Click += new CommandButtonEvents_ClickEventHandler(BtnContactLookupPropMgt_Click);
            btnContactLookupRefferal.Click += new CommandButtonEvents_ClickEventHandler(BtnContactLookupRefferal_Click);
            btnContactLookupTitle.Click += new CommandButtonEvents_ClickEventHandler(BtnContactLookupTitle_Click);
            btnContactLookupContact1.Click += new CommandButtonEvents_ClickEventHandler(BtnContactLookupContact1_Click);
            btnContactLookupContact2.Click += new CommandButtonEvents_ClickEventHandler(BtnContactLookupContact2_Click);
            btnContactLookupContact3.Click += new CommandButtonEvents_ClickEventHandler(BtnContactLookupContact3_Click);
            btnContactLookupContact4.Click += new CommandButtonEvents_ClickEventHandler(BtnContactLookupContact4_Click);
            btnContactLookupContact5.Click += new CommandButtonEvents_ClickEventHandler(BtnContactLookupContact5_Click);
            btnContactLookupContact6.Click += new CommandButtonEvents_ClickEventHandler(BtnContactLookupContact6_Click);
            btnContactOpenSellerAgent.Click += new CommandButtonEvents_ClickEventHandler(BtnContactOpenSellerAgent_Click);
            btnContactOpenAttorney.Click += new CommandButtonEvents_ClickEventHandler(BtnContactOpenAttorney_Click);
            btnContactOpenLoanOfficer.Click += new CommandButtonEvents_ClickEventHandler(BtnContactOpenLoanOfficer_Click);
            btnContactOpenAppraiser.Click += new CommandButtonEvents_ClickEventHandler(BtnContactOpenAppraiser_Click);
            btnContactOpenHOA.Click += new CommandButtonEvents_ClickEventHandler(BtnContactOpenHOA_Click);
            btnContactOpenRental.Click += new CommandButtonEvents_ClickEventHandler(BtnContactOpenRental_Click);
            btnContactOpenPest.Click += new CommandButtonEvents_ClickEventHandler(BtnContactOpenPest_Click);
            btnContactOpenPropInspector.Click += new CommandButtonEvents_ClickEventHandler(BtnContactOpenPropInspector_Click);
            btnContactOpenPropMgt.Click += new CommandButtonEvents_ClickEventHandler(BtnContactOpenPropMgt_Click);
            btnContactOpenRefferral.Click += new CommandButtonEvents_ClickEventHandler(BtnContactOpenRefferral_Click);
            btnContactOpenTitle.Click += new CommandButtonEvents_ClickEventHandler(BtnContactOpenTitle_Click);
            btnContactOpenContact1.Click += new CommandButtonEvents_ClickEventHandler(BtnContactOpenContact1_Click);
            btnContactOpenContact2.Click += new CommandButtonEvents_ClickEventHandler(BtnContactOpenContact2_Click);
            btnContactOpenContact3.Click += new CommandButtonEvents_ClickEventHandler(BtnContactOpenContact3_Click);
            btnContactOpenContact4.Click += new CommandButtonEvents_ClickEventHandler(BtnContactOpenContact4_Click);
            btnContactOpenContact5.Click += new CommandButtonEvents_ClickEventHandler(BtnContactOpenContact5_Click);
            btnContactOpenContact6.Click += new CommandButtonEvents_ClickEventHandler(BtnContactOpenContact6_Click);
            btnContactApptSellerAgent.Click += new CommandButtonEvents_ClickEventHandler(BtnContactApptSellerAgent_Click);
            btnContactApptAttorney.Click += new CommandButtonEvents_ClickEventHandler(BtnContactApptAttorney_Click);
            btnContactApptLoanOfficer.Click += new CommandButtonEvents_ClickEventHandler(BtnContactApptLoanOfficer_Click);
            btnContactApptAppraiser.Click += new CommandButtonEvents_ClickEventHandler(BtnContactApptAppraiser_Click);
            btnContactApptHOA.Click += new CommandButtonEvents_ClickEventHandler(BtnContactApptHOA_Click);
            btnContactApptRental.Click += new CommandButtonEvents_ClickEventHandler(BtnContactApptRental_Click);
            btnContactApptPest.Click += new CommandButtonEvents_ClickEventHandler(BtnContactApptPest_Click);
            btnContactApptPropInspector.Click += new CommandButtonEvents_ClickEventHandler(BtnContactApptPropInspector_Click);
            btnContactApptPropMgt.Click += new CommandButtonEvents_ClickEventHandler(BtnContactApptPropMgt_Click);
            btnContactApptRefferral.Click += new CommandButtonEvents_ClickEventHandler(BtnContactApptRefferral_Click);
            btnContactApptTitle.Click += new CommandButtonEvents_ClickEventHandler(BtnContactApptTitle_Click);
            btnContactApptContact1.Click += new CommandButtonEvents_ClickEventHandler(BtnContactApptContact1_Click);
            btnContactApptContact2.Click += new CommandButtonEvents_ClickEventHandler(BtnContactApptContact2_Click);
            btnContactApptContact3.Click += new CommandButtonEvents_ClickEventHandler(BtnContactApptContact3_Click);
            btnContactApptContact4.Click += new CommandButtonEvents_ClickEventHandler(BtnContactApptContact4_Click);
            btnContactApptContact5.Click += new CommandButtonEvents_ClickEventHandler(BtnContactApptContact5_Click);
            btnContactApptContact6.Click += new CommandButtonEvents_ClickEventHandler(BtnContactApptContact6_Click);
            btnContactClearSellerAgent.Click += new CommandButtonEvents_ClickEventHandler(BtnContactClearSellerAgent_Click);
            btnContactClearAttorney.Click += new CommandButtonEvents_ClickEventHandler(BtnContactClearAttorney_Click);
            btnContactClearLoanOfficer.Click += new CommandButtonEvents_ClickEventHandler(BtnContactClearLoanOfficer_Click);
            btnContactClearAppraiser.Click += new CommandButtonEvents_ClickEventHandler(BtnContactClearAppraiser_Click);
            btnContactClearHOA.Click += new CommandButtonEvents_ClickEventHandler(BtnContactClearHOA_Click);
            btnContactClearRental.Click += new CommandButtonEvents_ClickEventHandler(BtnContactClearRental_Click);
            btnContactClearPestInspector.Click += new CommandButtonEvents_ClickEventHandler(BtnContactClearPestInspector_Click);
            btnContactClearPropertyInspector.Click += new CommandButtonEvents_ClickEventHandler(BtnContactClearPropertyInspector_Click);
            btnContactClearPropMgt.Click += new CommandButtonEvents_ClickEventHandler(BtnContactClearPropMgt_Click);
            btnContactClearRefferal.Click += new CommandButtonEvents_ClickEventHandler(BtnContactClearRefferal_Click);
            btnContactClearTitle.Click += new CommandButtonEvents_ClickEventHandler(BtnContactClearTitle_Click);
            btnContactClearContact1.Click += new CommandButtonEvents_ClickEventHandler(BtnContactClearContact1_Click);
            btnContactClearContact2.Click += new CommandButtonEvents_ClickEventHandler(BtnContactClearContact2_Click);
            btnContactClearContact3.Click += new CommandButtonEvents_ClickEventHandler(BtnContactClearContact3_Click);
            btnContactClearContact4.Click += new CommandButtonEvents_ClickEventHandler(BtnContactClearContact4_Click);
            btnContactClearContact5.Click += new CommandButtonEvents_ClickEventHandler(BtnContactClearContact5_Click);
            btnContactClearContact6.Click += new CommandButtonEvents_ClickEventHandler(BtnContactClearContact6_Click);
            // Candidate Properties page buttons. BtnSaveLog_Click and
            // BtnCandidateRemoveProperty_Click appear further down in this file.
            btnCandidateAddMLSID.Click += new CommandButtonEvents_ClickEventHandler(BtnCandidateAddMLSID_Click);
            btnCandidateRemoveProperty.Click += new CommandButtonEvents_ClickEventHandler(BtnCandidateRemoveProperty_Click);
            btnCandidateBrowseProperty.Click += new CommandButtonEvents_ClickEventHandler(BtnCandidateBrowseProperty_Click);
            btnCandidateShowings.Click += new CommandButtonEvents_ClickEventHandler(BtnCandidateShowings_Click);
            btnConfigMLSURL.Click += new CommandButtonEvents_ClickEventHandler(BtnConfigMLSURL_Click);
            btnSaveLog.Click += new CommandButtonEvents_ClickEventHandler(BtnSaveLog_Click);
            // A click on a list view row chooses which candidate property the log editor shows and
            // which one an appointment is made for.
            lvCandidateProperties.ItemClick += new ListViewEvents_ItemClickEventHandler(LvCandidateProperties_ItemClick);
            // Deadline set buttons, one handler each; the remind buttons follow in the same order.
            btnDeadlineSellerResponse.Click += new CommandButtonEvents_ClickEventHandler(BtnDeadlineSellerResponse_Click);
            btnDeadlineEarnestMoney.Click += new CommandButtonEvents_ClickEventHandler(BtnDeadlineEarnestMoney_Click);
            btnDeadlineAttorneyReview.Click += new CommandButtonEvents_ClickEventHandler(BtnDeadlineAttorneyReview_Click);
            btnDeadlineSellerDisclosures.Click += new CommandButtonEvents_ClickEventHandler(BtnDeadlineSellerDisclosures_Click);
            btnDeadlineInspections.Click += new CommandButtonEvents_ClickEventHandler(BtnDeadlineInspections_Click);
            btnDeadlineAppraisal.Click += new CommandButtonEvents_ClickEventHandler(BtnDeadlineAppraisal_Click);
            btnDeadlineLoanDenial.Click += new CommandButtonEvents_ClickEventHandler(BtnDeadlineLoanDenial_Click);
            btnDeadlineClosing.Click += new CommandButtonEvents_ClickEventHandler(BtnDeadlineClosing_Click);
            btnDeadlineOther1.Click += new CommandButtonEvents_ClickEventHandler(BtnDeadlineOther1_Click);
            btnDeadlineOther2.Click += new CommandButtonEvents_ClickEventHandler(BtnDeadlineOther2_Click);
            btnDeadlineOther3.Click += new CommandButtonEvents_ClickEventHandler(BtnDeadlineOther3_Click);
            btnRemindDeadlineSellerResponse.Click += new CommandButtonEvents_ClickEventHandler(BtnRemindDeadlineSellerResponse_Click);
            btnRemindDeadlineEarnestMoney.Click += new CommandButtonEvents_ClickEventHandler(BtnRemindDeadlineEarnestMoney_Click);
            btnRemindDeadlineAttorneyReview.Click += new CommandButtonEvents_ClickEventHandler(BtnRemindDeadlineAttorneyReview_Click);
            btnRemindDeadlineSellerDisclosures.Click += new CommandButtonEvents_ClickEventHandler(BtnRemindDeadlineSellerDisclosures_Click);
            btnRemindDeadlineInspections.Click += new CommandButtonEvents_ClickEventHandler(BtnRemindDeadlineInspections_Click);
            btnRemindDeadlineAppraisal.Click += new CommandButtonEvents_ClickEventHandler(BtnRemindDeadlineAppraisal_Click);
            btnRemindDeadlineLoanDenial.Click += new CommandButtonEvents_ClickEventHandler(BtnRemindDeadlineLoanDenial_Click);
            btnRemindDeadlineClosing.Click += new CommandButtonEvents_ClickEventHandler(BtnRemindDeadlineClosing_Click);
            btnRemindDeadlineOther1.Click += new CommandButtonEvents_ClickEventHandler(BtnRemindDeadlineOther1_Click);
            btnRemindDeadlineOther2.Click += new CommandButtonEvents_ClickEventHandler(BtnRemindDeadlineOther2_Click);
            btnRemindDeadlineOther3.Click += new CommandButtonEvents_ClickEventHandler(BtnRemindDeadlineOther3_Click);
            btnClearOffer.Click += new CommandButtonEvents_ClickEventHandler(BtnClearOffer_Click);
            // Change handlers for the Offer page combos.
            cboArea.Change += new MdcComboEvents_ChangeEventHandler(CboArea_Change);
            cboSubdivision.Change += new MdcComboEvents_ChangeEventHandler(CboSubdivision_Change);
            cboListingType.Change += new MdcComboEvents_ChangeEventHandler(CboListingType_Change);
            cboListingStyle.Change += new MdcComboEvents_ChangeEventHandler(CboListingStyle_Change);
            cboSquareFeetSource.Change += new MdcComboEvents_ChangeEventHandler(CboSquareFeetSource_Change);
            cboOfferStatus.Change += new MdcComboEvents_ChangeEventHandler(CboOfferStatus_Change);
            // Exit is raised on the untyped Control reference, which is why each amount box is
            // held twice. Each box has its own handler, which runs when focus leaves that box.
            txtPurchasePriceCurrentControl.Exit += new ControlEvents_ExitEventHandler(TxtPurchasePriceCurrentControl_Exit);
            txtCommissionSAPercentControl.Exit += new ControlEvents_ExitEventHandler(TxtCommissionSAPercentControl_Exit);
            txtCommissionSADollarControl.Exit += new ControlEvents_ExitEventHandler(TxtCommissionSADollarControl_Exit);
            txtCommissionBAPercentControl.Exit += new ControlEvents_ExitEventHandler(TxtCommissionBAPercentControl_Exit);
            txtCommissionBADollarControl.Exit += new ControlEvents_ExitEventHandler(TxtCommissionBADollarControl_Exit);
            txtFeeReferalPercentControl.Exit += new ControlEvents_ExitEventHandler(TxtFeeReferalPercentControl_Exit);
            txtFeeReferralDollarControl.Exit += new ControlEvents_ExitEventHandler(TxtFeeReferralDollarControl_Exit);
            txtFeeOfficePercentControl.Exit += new ControlEvents_ExitEventHandler(TxtFeeOfficePercentControl_Exit);
            txtFeeOfficeDollarControl.Exit += new ControlEvents_ExitEventHandler(TxtFeeOfficeDollarControl_Exit);
            txtFeeFranchisePercentControl.Exit += new ControlEvents_ExitEventHandler(TxtFeeFranchisePercentControl_Exit);
            txtFeeFranchiseDollarControl.Exit += new ControlEvents_ExitEventHandler(TxtFeeFranchiseDollarControl_Exit);
            // Only txtFeeFranchiseDollar gets a KeyDown handler, attached through its typed
            // TextBox reference.
            txtFeeFranchiseDollar.KeyDown += new MdcTextEvents_KeyDownEventHandler(TxtFeeFranchiseDollar_KeyDown);
            // Buttons for marketing documents, listing reports and attachments on the Requirements
            // page.
            btnBrowseMarketingDoc.Click += new CommandButtonEvents_ClickEventHandler(BtnBrowseMarketingDoc_Click);
            btnGenerateMarketingDoc.Click += new CommandButtonEvents_ClickEventHandler(BtnGenerateMarketingDoc_Click);
            btnBrowseListingReports.Click += new CommandButtonEvents_ClickEventHandler(BtnBrowseListingReports_Click);
            btnGenerateListingReports.Click += new CommandButtonEvents_ClickEventHandler(BtnGenerateListingReports_Click);
            btnAttach.Click += new CommandButtonEvents_ClickEventHandler(BtnAttach_Click);
            btnRemoveAttachment.Click += new CommandButtonEvents_ClickEventHandler(BtnRemoveAttachment_Click);
            // A double-click on an entry in the attachment list box goes to
            // ListboxAttachments_DoubleClick.
            listboxAttachments.DblClick += new MdcListEvents_DblClickEventHandler(ListboxAttachments_DoubleClick);
            // Template combo changes. These combos get their items from FillTemplateCombo during
            // Init and from the AddTo...Cbo helpers at the end of this file.
            cmbSelectMarketingTemplate.Change += new MdcComboEvents_ChangeEventHandler(CmbMarketingTemplate_Change);
            cmbSelectReportsTemplate.Change += new MdcComboEvents_ChangeEventHandler(CmbSelectReport_Change);

            // Data is loaded only after all handlers are attached. LoadCandidateProperties builds
            // the model and the list view rows from the tag restored above.
            LoadCandidateProperties();
            // Attachments are deserialized first and then shown in the list box.
            DeserializeAttachments();
            FillListBoxAttachments();
            // DeserializeCombosValues runs before the two template combos are filled from
            // marketingFiles and reportsFiles.
            DeserializeCombosValues();
            FillTemplateCombo(cmbSelectMarketingTemplate, marketingFiles);
            FillTemplateCombo(cmbSelectReportsTemplate, reportsFiles);
            // Each lookup combo is filled from a list keyed by its control name.
            ComboHelper.Fill(cboReqArea, cboReqAreaControl.Name);
            ComboHelper.Fill(cboReqListingType, cboReqListingTypeControl.Name);
            ComboHelper.Fill(cboReqListingStyle, cboReqListingStyleControl.Name);
            ComboHelper.Fill(cboArea, cboAreaControl.Name);
            // The subdivision list is keyed by ComboHelper.DetailID of the area combo's name and
            // its current text, so it follows the area the form shows at this point. For example,
            // an area text of "North" gives the key DetailID("cboArea", "North"). If the area is
            // empty, the key is built from an empty text.
            ComboHelper.Fill(cboSubdivision, ComboHelper.DetailID(cboAreaControl.Name, cboArea.Text));
            ComboHelper.Fill(cboListingType, cboListingTypeControl.Name);
            ComboHelper.Fill(cboListingStyle, cboListingStyleControl.Name);
            ComboHelper.Fill(cboSquareFeetSource, cboSquareFeetSourceControl.Name);
            ComboHelper.Fill(cboOfferStatus, cboOfferStatusControl.Name);
            // Each combo's text is copied only after all the Fill calls, so the *Last fields start
            // out equal to what the form shows once loading ends.
            cboReqAreaLast = cboReqArea.Text;
            cboReqListingTypeLast = cboReqListingType.Text;
            cboReqListingStyleLast = cboReqListingStyle.Text;
            cboAreaLast = cboArea.Text;
            cboSubdivisionLast = cboSubdivision.Text;
            cboListingTypeLast = cboListingType.Text;
            cboListingStyleLast = cboListingStyle.Text;
            cboSquareFeetSourceLast = cboSquareFeetSource.Text;
            cboOfferStatusLast = cboOfferStatus.Text;
            // Saved contacts are set up last among the loads.
            InitializeSavedContacts();
            // The candidate property log editor starts disabled because no row is selected yet. A
            // row click enables it, and removing a row disables it again.
            EnableDisableCandidatePropertyLog(false);
            Log.LogInfo(GeneralCategory, "Exiting PurchasesFormHandler::Init()");
        }

        /// <summary>
        /// Runs when the inspector closes. The item's two Write handlers are detached before Close,
        /// so later writes of the item no longer reach this handler.
        /// </summary>
        protected override void Inspector_Close()
        {
            // These are new delegates to the same methods. Delegates with the same target and
            // method compare equal, so the removal takes off the handlers attached in Init.
            ciEvents.Write -= new ItemEvents_10_WriteEventHandler(CiEvents_Write);
            ciEvents.Write -= new ItemEvents_10_WriteEventHandler(StoreTags);
            Close();
        }

        /// <summary>
        /// Maps a tagged control name to its control. txtCandidatePropertiesXML is looked up on the
        /// Candidate Properties page and every other name on the Contacts page. A name that is not
        /// found, or whose control is not a ControlClass, gives null.
        /// </summary>
        protected override ControlClass TaggedControl(string name)
        {
            UserForm page = name == "txtCandidatePropertiesXML" ? ufCandidateProperties : ufContacts;
            return page.Controls._GetItemByName(name) as ControlClass;
        }

        #endregion

        #region Candidate Properties Tab

        /// <summary>
        /// Rebuilds candidateProperties from the XML in the Tag of txtCandidatePropertiesXML and
        /// adds one list view row per entry. A null or empty Tag gives a new, empty collection, so
        /// a fresh item starts with no rows. Any other text is passed to ObjectXMLSerializer.Load.
        /// </summary>
        private void LoadCandidateProperties()
        {
            string clientXML = txtCandidatePropertiesXML.Tag;
            candidateProperties = string.IsNullOrEmpty(clientXML)
                ? new CandidateProperties.CandidateProperties()
                : ObjectXMLSerializer<CandidateProperties.CandidateProperties>.Load(clientXML);
            // Each row is keyed by its entry's Guid string, which the click, save and remove
            // handlers use to find the row again. Rows are inserted at index 1, so each new row
            // goes on top and the list shows entries in reverse. For example, stored entries A
            // then B appear as B above A.
            foreach (CandidatePropertyLog logEntry in candidateProperties.Properties)
            {
                // The COM Add methods take their optional arguments by reference as objects, so
                // the values are held in object locals. They are index, key and text, with 0
                // passed for both trailing arguments.
                object mandatoryTmp = 0;
                object indexTmp = 1;
                object strTmp = logEntry.Guid.ToString();
                object defaultTmp = string.Empty;
                // The row itself gets empty text. A Guid key already present in the list would
                // make this Add fail, since list view keys must be unique.
                ListItem candidateListItem = lvCandidateProperties.ListItems.Add(ref indexTmp, ref strTmp, ref defaultTmp, ref mandatoryTmp, ref mandatoryTmp);

                // The key is cleared so the sub-items get no key. Sub-item 1 holds the street
                // address and sub-item 2 the property ID, with null fields shown as empty text.
                // BtnSaveLog_Click writes to these same two positions.
                strTmp = string.Empty;
                defaultTmp = logEntry.StreetAddress ?? string.Empty;
                candidateListItem.ListSubItems.Add(ref indexTmp, ref strTmp, ref defaultTmp, ref mandatoryTmp, ref mandatoryTmp);

                // indexTmp moves from 1 to 2 so the property ID lands in the second sub-item slot;
                // the other locals are reused unchanged.
                indexTmp = 2;
                defaultTmp = logEntry.PropertyID ?? string.Empty;
                candidateListItem.ListSubItems.Add(ref indexTmp, ref strTmp, ref defaultTmp, ref mandatoryTmp, ref mandatoryTmp);
            }
        }

        /// <summary>
        /// Deselects every row of the candidate list view. It touches only the view, not
        /// currentPropertyGuid, the model or the editor.
        /// </summary>
        private void ClearCandidatePropertiesListViewSelection()
        {
            foreach (ListItem candidateListItem in lvCandidateProperties.ListItems)
            {
                candidateListItem.Selected = false;
            }
        }

        /// <summary>
        /// Makes the clicked row the current property. Its key is parsed back into the Guid written
        /// by LoadCandidateProperties, and that Guid becomes currentPropertyGuid, which
        /// AddCandidatePropertyAppointment reads. The entry's values fill the log editor, which is
        /// then enabled.
        /// </summary>
        private void LvCandidateProperties_ItemClick(ListItem Item)
        {
            // new Guid throws on a key that is not in Guid format; the keys written by
            // LoadCandidateProperties are Guid strings.
            currentPropertyGuid = new Guid(Item.Key);
            CandidatePropertyLog logEntry = candidateProperties.Get(currentPropertyGuid);
            SetCandidatePropertyLog(logEntry);
            EnableDisableCandidatePropertyLog(true);
            // The browse button is enabled only when the entry has a non-empty property ID.
            btnCandidateBrowseProperty.Enabled = !string.IsNullOrEmpty(logEntry.PropertyID);
        }

        /// <summary>
        /// Reads the editor back into an entry and passes it to candidateProperties.Update. Only
        /// when Update returns true is the row updated. If it returns false, the view is left as it
        /// was.
        /// </summary>
        private void BtnSaveLog_Click()
        {
            CandidatePropertyLog logEntry = GetCandidatePropertyLog();

            if (candidateProperties.Update(logEntry))
            {
                // The row is found by indexing ListItems with the entry's Guid key, not by
                // position. Sub-items 1 and 2 are refreshed, and the browse button follows whether
                // the property ID is now empty.
                ListItem candidateListItem = lvCandidateProperties.ListItems[logEntry.Guid.ToString()];
                candidateListItem.ListSubItems[1].Text = logEntry.StreetAddress ?? string.Empty;
                candidateListItem.ListSubItems[2].Text = logEntry.PropertyID ?? string.Empty;
                btnCandidateBrowseProperty.Enabled = !string.IsNullOrEmpty(logEntry.PropertyID);
            }
        }

        /// <summary>
        /// Does nothing when no row is selected. The model is changed first, and the row leaves the
        /// view only if candidateProperties.Remove returns true, which keeps the view and the model
        /// in step.
        /// </summary>
        private void BtnCandidateRemoveProperty_Click()
        {
            ListItem candidateListItem = lvCandidateProperties.SelectedItem;

            if (candidateListItem != null && candidateProperties.Remove(new Guid(candidateListItem.Key)))
            {
                // ListItems.Remove also takes its argument by reference as an object, so the key
                // is copied into a local first.
                object key = candidateListItem.Key;
                lvCandidateProperties.ListItems.Remove(ref key);
                // currentPropertyGuid goes back to Guid.Empty, and the editor is cleared and
                // disabled, so the removed entry is no longer current or shown.
                currentPropertyGuid = Guid.Empty;
                ClearCandidatePropertyLog();
                EnableDisableCandidatePropertyLog(false);
            }
        }

        /// <summary>
        /// Creates a showing appointment for the current candidate property. If candidateProperties
        /// has no entry for currentPropertyGuid, the user is warned and nothing is created.
        /// </summary>
        private void AddCandidatePropertyAppointment()
        {
            // In this file currentPropertyGuid is set by a row click and reset to Guid.Empty by a
            // removal; the result of Get decides whether an appointment can be made.
            CandidatePropertyLog logEntry = candidateProperties.Get(currentPropertyGuid);

            if (logEntry == null)
            {
                MessageBox.Show("Select a candidate property first!", "RECM", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The appointment is created in the session's default calendar folder.
            MAPIFolder calendarFolder = Inspector.Application.Session.GetDefaultFolder(OlDefaultFolders.olFolderCalendar);
            AppointmentItem calendarItem = (AppointmentItem)calendarFolder.Items.Add(OlItemType.olAppointmentItem);
            // The subject joins the client's full name and the street address. For example, "Buyer
            // A" and "12 Oak St" give "Buyer A: Showing 12 Oak St"; a null address leaves the text
            // after "Showing " empty.
            calendarItem.Subject = string.Format("{0}: Showing {1}", txtFullName.Text, logEntry.StreetAddress);
            calendarItem.Start = DateTime.Now;
            // The start is set to the current time, and Display(false) opens the appointment
            // without blocking the form. Nothing here saves it, so it is kept only if the user
            // saves that window.
            calendarItem.Display(false);
        }

        #endregion

        #region Documents Tab

        /// <summary>
        /// Appends pathMarketingTemplate to marketingFiles and to the marketing combo, unless
        /// marketingFiles already contains it. Choosing the same template twice therefore adds only
        /// one entry.
        /// </summary>
        private void AddToBrowseMarketingCbo()
        {
            if (!marketingFiles.Contains(pathMarketingTemplate))
            {
                marketingFiles.Add(pathMarketingTemplate);
                object item = pathMarketingTemplate;
                // The combo index is its ListCount, so the new path goes last. With two entries it
                // becomes the third, just as the list appends it at its end.
                object index = cmbSelectMarketingTemplate.ListCount;
                cmbSelectMarketingTemplate.AddItem(ref item, ref index);
            }
        }

        /// <summary>
        /// Same as AddToBrowseMarketingCbo, for pathListingTemplate, reportsFiles and the report
        /// combo. A path already in reportsFiles is skipped.
        /// </summary>
        private void AddToBrowseReportCbo()
        {
            if (!reportsFiles.Contains(pathListingTemplate))
            {
                reportsFiles.Add(pathListingTemplate);
                object item = pathListingTemplate;
                // With the index at ListCount, a new report path becomes the last combo row.
                object index = cmbSelectReportsTemplate.ListCount;
                cmbSelectReportsTemplate.AddItem(ref item, ref index);
            }
        }

        #endregion
    }
}
