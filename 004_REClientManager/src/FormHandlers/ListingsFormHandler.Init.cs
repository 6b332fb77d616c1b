/*
 * Prepares the Listings contact form when its inspector opens and unwinds it when the inspector
 * closes. Init lets the base class bind the inspector and contact, finds the four form pages,
 * fetches each control it handles by name into fields, restores saved Tags, hooks the item's Write
 * and PropertyChange and the control events, then loads attachments, template and lookup combos,
 * saved contacts, photos and the transaction name. Inspector_Close disposes the pictures, removes
 * the item hooks and closes the handler. Photo buttons pass their slot's names and handler to
 * shared helpers.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Vbe.Interop.Forms;
using CheckBox = Microsoft.Vbe.Interop.Forms.CheckBox;
using ComboBox = Microsoft.Vbe.Interop.Forms.ComboBox;
using ListBox = Microsoft.Vbe.Interop.Forms.ListBox;
using TextBox = Microsoft.Vbe.Interop.Forms.TextBox;

namespace REClientManager.FormHandlers
{
    /// <summary>
    /// The start of the Listings form handler: it looks up the form's pages and controls, hooks their events and the
    /// item's, and loads what the form shows. The contacts' EntryIDs and the photo paths that the controls keep in
    /// their Tags go into item properties "<control>Tag" on each save and come back here; the client's EntryID (the
    /// FullName Tag) comes back from "AssociatedClient", written when the client is linked.
    /// </summary>
    internal partial class ListingsFormHandler
    {
        /// <summary>
        /// Forty-four names: seventeen contact roles times two boxes on the Contacts page is 34,
        /// plus one image for each of ten photo slots. StoreTags writes each control's Tag into the
        /// item property named after the control plus "Tag", so imgListingPhoto1 is kept in
        /// imgListingPhoto1Tag and txtContactTitleName in txtContactTitleNameTag, and RestoreTags
        /// reads the same properties back. A name added here needs that item property and a control
        /// TaggedControl can find; names starting with "img" are looked up on Property Information,
        /// all others on Contacts.
        /// </summary>
        protected override string[] TaggedControls { get; } = new string[]
        {
            "txtContactBuyerAgentName",
            "txtContactBuyerAgentCompany",
            "txtContactAttorneyName",
            "txtContactAttorneyCompany",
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
            "txtContactTenantName",
            "txtContactTenantHome",
            "imgListingPhoto1",
            "imgListingPhoto2",
            "imgListingPhoto3",
            "imgListingPhoto4",
            "imgListingPhoto5",
            "imgListingPhoto6",
            "imgListingPhoto7",
            "imgListingPhoto8",
            "imgListingPhoto9",
            "imgListingPhoto10"
        };

        #region Initialization and events

        /// <summary>
        /// Steps must stay in this order. base.Init sets Inspector and CurrentItem, which
        /// everything after it reads. Pages and controls are fetched before RestoreTags, because
        /// TaggedControl looks names up on ufPropertyInformation and ufContacts, and before the
        /// hooks, because each hook dereferences its field. Data loading comes last, once every
        /// handler is in place. The inspector is expected to show an item of this form: a control
        /// missing from a page, or of another type than its cast, makes Init fail at the lookup or
        /// at the first use of the null field.
        /// </summary>
        public override void Init(Inspector inspector)
        {
            // Entry and exit are logged under the General category, so a log that holds the entry
            // line without the exit line shows Init stopped partway.
            Log.LogInfo(GeneralCategory, "Entering ListingsFormHandler::Init()");
            // Besides setting CurrentItem, this hooks the inspector's Close to the Inspector_Close
            // override below.
            base.Init(inspector);
            // Pages are looked up by caption, and each cast leaves null for a page that is not a
            // UserForm.
            Pages pages = inspector.ModifiedFormPages;
            // Property Information supplies the client, address, photo, date, lookup combo, price,
            // commission and fee controls.
            ufPropertyInformation = pages["Property Information"] as UserForm;
            // Agreements supplies the template, attachment and tour scheduling controls.
            ufAgreerments = pages["Agreements"] as UserForm;
            // Offer supplies the purchase price, the deadline and reminder buttons and the clear
            // button.
            ufOffer = pages["Offer"] as UserForm;
            // Contacts supplies the four buttons of each contact role and the tagged name and
            // company boxes.
            ufContacts = pages["Contacts"] as UserForm;

            // Each control is fetched by the exact name it has on its page and cast with as, so a
            // control of another type is stored as null and the event hook for it further down
            // throws.
            btnBrowseMarketingDoc = ufAgreerments.Controls._GetItemByName("btnBrowseMarketingDoc") as CommandButton;
            btnGenerateMarketingDoc = ufAgreerments.Controls._GetItemByName("btnGenerateMarketingDoc") as CommandButton;
            btnBrowseListingReports = ufAgreerments.Controls._GetItemByName("btnBrowseListingReports") as CommandButton;
            btnGenerateListingReports = ufAgreerments.Controls._GetItemByName("btnGenerateListingReports") as CommandButton;
            btnAttach = ufAgreerments.Controls._GetItemByName("btnAttach") as CommandButton;
            btnRemoveAttachment = ufAgreerments.Controls._GetItemByName("btnRemoveAttachment") as CommandButton;
            listboxAttachments = ufAgreerments.Controls._GetItemByName("listboxAttachments") as ListBox;
            // Template combos are kept twice: the raw control object, and the same object cast to
            // ComboBox for Change and for the AddItem and ListCount calls.
            cmbSelectMarketingTemplateControl = ufAgreerments.Controls._GetItemByName("cmbSelectMarketingTemplate");
            cmbSelectMarketingTemplate = cmbSelectMarketingTemplateControl as ComboBox;
            cmbSelectReportsTemplateControl = ufAgreerments.Controls._GetItemByName("cmbSelectReportsTemplate");
            cmbSelectReportsTemplate = cmbSelectReportsTemplateControl as ComboBox;
            // Both address checkboxes feed Change handlers, and chkUseStreetAddress's value is
            // read again at the very end of Init.
            chkUseStreetAddress = ufPropertyInformation.Controls._GetItemByName("chkUseStreetAddress") as CheckBox;
            ckbListingUseHomeAddress = ufPropertyInformation.Controls._GetItemByName("ckbListingUseHomeAddress") as CheckBox;
            btnSelectClient = ufPropertyInformation.Controls._GetItemByName("btnSelectClient") as CommandButton;
            btnBrowsePropertyWebsite = ufPropertyInformation.Controls._GetItemByName("btnBrowsePropertyWebsite") as CommandButton;
            btnBrowseVirtualTour = ufPropertyInformation.Controls._GetItemByName("btnBrowseVirtualTour") as CommandButton;
            btnBrowseVideoTour = ufPropertyInformation.Controls._GetItemByName("btnBrowseVideoTour") as CommandButton;
            btnReminderExpirationDate = ufPropertyInformation.Controls._GetItemByName("btnReminderExpirationDate") as CommandButton;
            // Browse and delete buttons for each of the ten photo slots, numbered like the
            // imgListingPhoto and txtListingPhoto controls they serve.
            btnBrowseListingPhoto1 = ufPropertyInformation.Controls._GetItemByName("btnBrowseListingPhoto1") as CommandButton;
            btnDeleteImage1 = ufPropertyInformation.Controls._GetItemByName("btnDeleteImage1") as CommandButton;
            btnBrowseListingPhoto2 = ufPropertyInformation.Controls._GetItemByName("btnBrowseListingPhoto2") as CommandButton;
            btnDeleteImage2 = ufPropertyInformation.Controls._GetItemByName("btnDeleteImage2") as CommandButton;
            btnBrowseListingPhoto3 = ufPropertyInformation.Controls._GetItemByName("btnBrowseListingPhoto3") as CommandButton;
            btnDeleteImage3 = ufPropertyInformation.Controls._GetItemByName("btnDeleteImage3") as CommandButton;
            btnBrowseListingPhoto4 = ufPropertyInformation.Controls._GetItemByName("btnBrowseListingPhoto4") as CommandButton;
            btnDeleteImage4 = ufPropertyInformation.Controls._GetItemByName("btnDeleteImage4") as CommandButton;
            btnBrowseListingPhoto5 = ufPropertyInformation.Controls._GetItemByName("btnBrowseListingPhoto5") as CommandButton;
            btnDeleteImage5 = ufPropertyInformation.Controls._GetItemByName("btnDeleteImage5") as CommandButton;
            btnBrowseListingPhoto6 = ufPropertyInformation.Controls._GetItemByName("btnBrowseListingPhoto6") as CommandButton;
            btnDeleteImage6 = ufPropertyInformation.Controls._GetItemByName("btnDeleteImage6") as CommandButton;
            btnBrowseListingPhoto7 = ufPropertyInformation.Controls._GetItemByName("btnBrowseListingPhoto7") as CommandButton;
            btnDeleteImage7 = ufPropertyInformation.Controls._GetItemByName("btnDeleteImage7") as CommandButton;
            btnBrowseListingPhoto8 = ufPropertyInformation.Controls._GetItemByName("btnBrowseListingPhoto8") as CommandButton;
            btnDeleteImage8 = ufPropertyInformation.Controls._GetItemByName("btnDeleteImage8") as CommandButton;
            btnBrowseListingPhoto9 = ufPropertyInformation.Controls._GetItemByName("btnBrowseListingPhoto9") as CommandButton;
            btnDeleteImage9 = ufPropertyInformation.Controls._GetItemByName("btnDeleteImage9") as CommandButton;
            btnBrowseListingPhoto10 = ufPropertyInformation.Controls._GetItemByName("btnBrowseListingPhoto10") as CommandButton;
            btnDeleteImage10 = ufPropertyInformation.Controls._GetItemByName("btnDeleteImage10") as CommandButton;
            // Kept only as the raw control: no event is hooked on it below.
            txtListDate = ufPropertyInformation.Controls._GetItemByName("txtListDate");
            btnListDate = ufPropertyInformation.Controls._GetItemByName("btnListDate") as CommandButton;
            btnListingSaleDate = ufPropertyInformation.Controls._GetItemByName("btnListingSaleDate") as CommandButton;
            btnListingExpirationDate = ufPropertyInformation.Controls._GetItemByName("btnListingExpirationDate") as CommandButton;
            // Lookup combos and price boxes are kept as pairs. The raw control gives Name, used to
            // key each combo's list, and Exit, hooked for the price boxes; the typed object gives
            // Change, Text and the list calls.
            cboAreaControl = ufPropertyInformation.Controls._GetItemByName("cboArea");
            cboArea = cboAreaControl as ComboBox;
            cboSubdivisionControl = ufPropertyInformation.Controls._GetItemByName("cboSubdivision");
            cboSubdivision = cboSubdivisionControl as ComboBox;
            cboListingTypeControl = ufPropertyInformation.Controls._GetItemByName("cboListingType");
            cboListingType = cboListingTypeControl as ComboBox;
            cboListingStyleControl = ufPropertyInformation.Controls._GetItemByName("cboListingStyle");
            cboListingStyle = cboListingStyleControl as ComboBox;
            cboSquareFeetSourceControl = ufPropertyInformation.Controls._GetItemByName("cboSquareFeetSource");
            cboSquareFeetSource = cboSquareFeetSourceControl as ComboBox;
            txtListPriceControl = ufPropertyInformation.Controls._GetItemByName("txtListPrice");
            txtListPrice = txtListPriceControl as TextBox;
            txtSalePriceControl = ufPropertyInformation.Controls._GetItemByName("txtSalePrice");
            txtSalePrice = txtSalePriceControl as TextBox;
            // Kept as the raw control like the list date; the tour and photo buttons next to it
            // also come from the Agreements page.
            txtScheduleOfficeTour = ufAgreerments.Controls._GetItemByName("txtScheduleOfficeTour");
            btnScheduleOfficeTour = ufAgreerments.Controls._GetItemByName("btnScheduleOfficeTour") as CommandButton;
            btnScheduleRealtorTour = ufAgreerments.Controls._GetItemByName("btnScheduleRealtorTour") as CommandButton;
            btnTakePropertyPhotos = ufAgreerments.Controls._GetItemByName("btnTakePropertyPhotos") as CommandButton;
            // The three remind buttons pair with the three schedule buttons above, in the same
            // order.
            btnRemindScheduleOfficeTour = ufAgreerments.Controls._GetItemByName("btnRemindScheduleOfficeTour") as CommandButton;
            btnRemindScheduleRealtorTour = ufAgreerments.Controls._GetItemByName("btnRemindScheduleRealtorTour") as CommandButton;
            btnRemindTakePropertyPhotos = ufAgreerments.Controls._GetItemByName("btnRemindTakePropertyPhotos") as CommandButton;
            // Five percent and dollar pairs, for two commissions and three fees, each kept as raw
            // control plus TextBox like the price boxes.
            txtCommissionSAPercentControl = ufPropertyInformation.Controls._GetItemByName("txtCommissionSAPercent");
            txtCommissionSAPercent = txtCommissionSAPercentControl as TextBox;
            txtCommissionSADollarControl = ufPropertyInformation.Controls._GetItemByName("txtCommissionSADollar");
            txtCommissionSADollar = txtCommissionSADollarControl as TextBox;
            txtCommissionBAPercentControl = ufPropertyInformation.Controls._GetItemByName("txtCommissionBAPercent");
            txtCommissionBAPercent = txtCommissionBAPercentControl as TextBox;
            txtCommissionBADollarControl = ufPropertyInformation.Controls._GetItemByName("txtCommissionBADollar");
            txtCommissionBADollar = txtCommissionBADollarControl as TextBox;
            txtFeeReferalPercentControl = ufPropertyInformation.Controls._GetItemByName("txtFeeReferalPercent");
            txtFeeReferalPercent = txtFeeReferalPercentControl as TextBox;
            // Lookup names must match the form's control names letter for letter, as with
            // txtFeeReferalPercent beside txtFeeReferralDollar.
            txtFeeReferralDollarControl = ufPropertyInformation.Controls._GetItemByName("txtFeeReferralDollar");
            txtFeeReferralDollar = txtFeeReferralDollarControl as TextBox;
            txtFeeOfficePercentControl = ufPropertyInformation.Controls._GetItemByName("txtFeeOfficePercent");
            txtFeeOfficePercent = txtFeeOfficePercentControl as TextBox;
            txtFeeOfficeDollarControl = ufPropertyInformation.Controls._GetItemByName("txtFeeOfficeDollar");
            txtFeeOfficeDollar = txtFeeOfficeDollarControl as TextBox;
            txtFeeFranchisePercentControl = ufPropertyInformation.Controls._GetItemByName("txtFeeFranchisePercent");
            txtFeeFranchisePercent = txtFeeFranchisePercentControl as TextBox;
            txtFeeFranchiseDollarControl = ufPropertyInformation.Controls._GetItemByName("txtFeeFranchiseDollar");
            txtFeeFranchiseDollar = txtFeeFranchiseDollarControl as TextBox;
            // The one control fetched from the Offer page as a TextBox; its Exit is hooked like
            // the other price boxes.
            txtPurchasePriceCurrentControl = ufOffer.Controls._GetItemByName("txtPurchasePriceCurrent");
            txtPurchasePriceCurrent = txtPurchasePriceCurrentControl as TextBox;
            // Contact buttons come in four rows of seventeen, one button per role in each row:
            // lookup here, then open, appointment and clear, all in the same role order of ten
            // named roles, six numbered contacts and the tenant.
            btnContactLookupBuyerAgent = ufContacts.Controls._GetItemByName("btnContactLookupBuyerAgent") as CommandButton;
            btnContactLookupAttorney = ufContacts.Controls._GetItemByName("btnContactLookupAttorney") as CommandButton;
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
            // Tenant is the seventeenth role, after the six numbered contacts.
            btnContactLookupTenant = ufContacts.Controls._GetItemByName("btnContactLookupTenant") as CommandButton;
            // Open buttons, one per role in the same order.
            btnContactOpenBuyerAgent = ufContacts.Controls._GetItemByName("btnContactOpenBuyerAgent") as CommandButton;
            btnContactOpenAttorney = ufContacts.Controls._GetItemByName("btnContactOpenAttorney") as CommandButton;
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
            btnContactOpenTenant = ufContacts.Controls._GetItemByName("btnContactOpenTenant") as CommandButton;
            // Appointment buttons, one per role in the same order.
            btnContactApptBuyerAgent = ufContacts.Controls._GetItemByName("btnContactApptBuyerAgent") as CommandButton;
            btnContactApptAttorney = ufContacts.Controls._GetItemByName("btnContactApptAttorney") as CommandButton;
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
            btnContactApptTenant = ufContacts.Controls._GetItemByName("btnContactApptTenant") as CommandButton;
            // Clear buttons, one per role in the same order.
            btnContactClearBuyerAgent = ufContacts.Controls._GetItemByName("btnContactClearBuyerAgent") as CommandButton;
            btnContactClearAttorney = ufContacts.Controls._GetItemByName("btnContactClearAttorney") as CommandButton;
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
            btnContactClearTenant = ufContacts.Controls._GetItemByName("btnContactClearTenant") as CommandButton;
            // Offer page: the seller response deadline is kept as the raw control only, followed
            // by twelve deadline buttons and twelve reminder buttons for the same deadlines.
            dateDeadlineSellerResponse = ufOffer.Controls._GetItemByName("dateDeadlineSellerResponse");
            btnDeadlineSellerResponse = ufOffer.Controls._GetItemByName("btnDeadlineSellerResponse") as CommandButton;
            btnDeadlineEarnestMoney = ufOffer.Controls._GetItemByName("btnDeadlineEarnestMoney") as CommandButton;
            btnDeadlineAttorneyReview = ufOffer.Controls._GetItemByName("btnDeadlineAttorneyReview") as CommandButton;
            btnDeadlineDisclosuresToBuyer = ufOffer.Controls._GetItemByName("btnDeadlineDisclosuresToBuyer") as CommandButton;
            btnDeadlineInspections = ufOffer.Controls._GetItemByName("btnDeadlineInspections") as CommandButton;
            btnDeadlineAppraisal = ufOffer.Controls._GetItemByName("btnDeadlineAppraisal") as CommandButton;
            btnDeadlineLoanDenial = ufOffer.Controls._GetItemByName("btnDeadlineLoanDenial") as CommandButton;
            btnDeadlineClosing = ufOffer.Controls._GetItemByName("btnDeadlineClosing") as CommandButton;
            btnDeadlineOther1 = ufOffer.Controls._GetItemByName("btnDeadlineOther1") as CommandButton;
            btnDeadlineOther2 = ufOffer.Controls._GetItemByName("btnDeadlineOther2") as CommandButton;
            btnDeadlineOther3 = ufOffer.Controls._GetItemByName("btnDeadlineOther3") as CommandButton;
            btnDeadlineOther4 = ufOffer.Controls._GetItemByName("btnDeadlineOther4") as CommandButton;
            // Reminders follow the deadline order, with SellerDisclosures in the place of
            // DisclosuresToBuyer.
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
            btnRemindDeadlineOther4 = ufOffer.Controls._GetItemByName("btnRemindDeadlineOther4") as CommandButton;
            // Last lookup; from here on every field used below has been assigned.
            btnClearOffer = ufOffer.Controls._GetItemByName("btnClearOffer") as CommandButton;

            // The FullName box on Property Information receives the item's AssociatedClient value
            // as text, for example an EntryID string becomes its Tag unchanged; each tagged
            // control then gets its saved "<name>Tag" value the same way. A property holding no
            // value gives a null Tag, and any other value is stored through ToString.
            RestoreTags(ufPropertyInformation.Controls._GetItemByName("FullName") as ControlClass);

            // The contact seen through its event interface; Inspector_Close removes the three
            // handlers added here through this same reference.
            ciEvents = CurrentItem as ItemEvents_10_Event;
            // StoreTags writes the Tags of all forty-four controls on every save, whether or not
            // they changed.
            ciEvents.Write += new ItemEvents_10_WriteEventHandler(StoreTags);
            // CiEvents_Write is a separate, second handler on the same Write event.
            ciEvents.Write += new ItemEvents_10_WriteEventHandler(CiEvents_Write);
            // Outlook passes the name of each changed item property to CurrentItem_PropertyChange.
            ciEvents.PropertyChange += new ItemEvents_10_PropertyChangeEventHandler(CurrentItem_PropertyChange);

            // Agreements page: marketing and report document buttons, attachment add and remove,
            // and a double-click on the attachment list.
            btnBrowseMarketingDoc.Click += new CommandButtonEvents_ClickEventHandler(BtnBrowseMarketingDoc_Click);
            btnGenerateMarketingDoc.Click += new CommandButtonEvents_ClickEventHandler(BtnGenerateMarketingDoc_Click);
            btnBrowseListingReports.Click += new CommandButtonEvents_ClickEventHandler(BtnBrowseListingReports_Click);
            btnGenerateListingReports.Click += new CommandButtonEvents_ClickEventHandler(BtnGenerateListingReports_Click);
            btnAttach.Click += new CommandButtonEvents_ClickEventHandler(BtnAttach_Click);
            btnRemoveAttachment.Click += new CommandButtonEvents_ClickEventHandler(BtnRemoveAttachment_Click);
            listboxAttachments.DblClick += new MdcListEvents_DblClickEventHandler(ListboxAttachments_DoubleClick);
            // The template combos and the two address checkboxes are watched through their Change
            // events.
            cmbSelectMarketingTemplate.Change += new MdcComboEvents_ChangeEventHandler(CmbMarketingTemplate_Change);
            cmbSelectReportsTemplate.Change += new MdcComboEvents_ChangeEventHandler(CmbSelectReport_Change);
            chkUseStreetAddress.Change += new MdcCheckBoxEvents_ChangeEventHandler(ChkUseStreetAddress_Change);
            ckbListingUseHomeAddress.Change += new MdcCheckBoxEvents_ChangeEventHandler(CkbListingUseHomeAddress_Change);
            // Property Information buttons: client selection, website and tour browsing, and the
            // expiration reminder.
            btnSelectClient.Click += new CommandButtonEvents_ClickEventHandler(BtnSelectClient_Click);
            btnBrowsePropertyWebsite.Click += new CommandButtonEvents_ClickEventHandler(BtnBrowsePropertyWebsite_Click);
            btnBrowseVirtualTour.Click += new CommandButtonEvents_ClickEventHandler(BtnBrowseVirtualTour_Click);
            btnBrowseVideoTour.Click += new CommandButtonEvents_ClickEventHandler(BtnBrowseVideoTour_Click);
            btnReminderExpirationDate.Click += new CommandButtonEvents_ClickEventHandler(BtnReminderExpirationDate_Click);
            // Each photo slot's browse and delete buttons get handlers of their own, whose bodies
            // appear at the end, one pair per slot.
            btnBrowseListingPhoto1.Click += new CommandButtonEvents_ClickEventHandler(BtnBrowseListingPhoto1_Click);
            btnDeleteImage1.Click += new CommandButtonEvents_ClickEventHandler(BtnDeleteImage1_Click);
            btnBrowseListingPhoto2.Click += new CommandButtonEvents_ClickEventHandler(BtnBrowseListingPhoto2_Click);
            btnDeleteImage2.Click += new CommandButtonEvents_ClickEventHandler(BtnDeleteImage2_Click);
            btnBrowseListingPhoto3.Click += new CommandButtonEvents_ClickEventHandler(BtnBrowseListingPhoto3_Click);
            btnDeleteImage3.Click += new CommandButtonEvents_ClickEventHandler(BtnDeleteImage3_Click);
            btnBrowseListingPhoto4.Click += new CommandButtonEvents_ClickEventHandler(BtnBrowseListingPhoto4_Click);
            btnDeleteImage4.Click += new CommandButtonEvents_ClickEventHandler(BtnDeleteImage4_Click);
            btnBrowseListingPhoto5.Click += new CommandButtonEvents_ClickEventHandler(BtnBrowseListingPhoto5_Click);
            btnDeleteImage5.Click += new CommandButtonEvents_ClickEventHandler(BtnDeleteImage5_Click);
            btnBrowseListingPhoto6.Click += new CommandButtonEvents_ClickEventHandler(BtnBrowseListingPhoto6_Click);
            btnDeleteImage6.Click += new CommandButtonEvents_ClickEventHandler(BtnDeleteImage6_Click);
            btnBrowseListingPhoto7.Click += new CommandButtonEvents_ClickEventHandler(BtnBrowseListingPhoto7_Click);
            btnDeleteImage7.Click += new CommandButtonEvents_ClickEventHandler(BtnDeleteImage7_Click);
            btnBrowseListingPhoto8.Click += new CommandButtonEvents_ClickEventHandler(BtnBrowseListingPhoto8_Click);
            btnDeleteImage8.Click += new CommandButtonEvents_ClickEventHandler(BtnDeleteImage8_Click);
            btnBrowseListingPhoto9.Click += new CommandButtonEvents_ClickEventHandler(BtnBrowseListingPhoto9_Click);
            btnDeleteImage9.Click += new CommandButtonEvents_ClickEventHandler(BtnDeleteImage9_Click);
            btnBrowseListingPhoto10.Click += new CommandButtonEvents_ClickEventHandler(BtnBrowseListingPhoto10_Click);
            btnDeleteImage10.Click += new CommandButtonEvents_ClickEventHandler(BtnDeleteImage10_Click);
            // Date buttons for the list, sale and expiration dates.
            btnListDate.Click += new CommandButtonEvents_ClickEventHandler(BtnListDate_Click);
            btnListingSaleDate.Click += new CommandButtonEvents_ClickEventHandler(BtnListingSaleDate_Click);
            btnListingExpirationDate.Click += new CommandButtonEvents_ClickEventHandler(BtnListingExpirationDate_Click);
            // The five lookup combos report edits through the typed object's Change event.
            cboArea.Change += new MdcComboEvents_ChangeEventHandler(CboArea_Change);
            cboSubdivision.Change += new MdcComboEvents_ChangeEventHandler(CboSubdivision_Change);
            cboListingType.Change += new MdcComboEvents_ChangeEventHandler(CboListingType_Change);
            cboListingStyle.Change += new MdcComboEvents_ChangeEventHandler(CboListingStyle_Change);
            cboSquareFeetSource.Change += new MdcComboEvents_ChangeEventHandler(CboSquareFeetSource_Change);
            // Price boxes, and the commission and fee boxes below, use the raw control's Exit,
            // which fires when focus leaves the box, so their handlers run when an entry is
            // finished rather than on each keystroke.
            txtListPriceControl.Exit += new ControlEvents_ExitEventHandler(TxtListPriceControl_Exit);
            txtSalePriceControl.Exit += new ControlEvents_ExitEventHandler(TxtSalePriceControl_Exit);
            // Schedule and remind buttons for the office tour, realtor tour and property photos.
            btnScheduleOfficeTour.Click += new CommandButtonEvents_ClickEventHandler(BtnScheduleOfficeTour_Click);
            btnScheduleRealtorTour.Click += new CommandButtonEvents_ClickEventHandler(BtnScheduleRealtorTour_Click);
            btnTakePropertyPhotos.Click += new CommandButtonEvents_ClickEventHandler(BtnTakePropertyPhotos_Click);
            btnRemindScheduleOfficeTour.Click += new CommandButtonEvents_ClickEventHandler(BtnRemindScheduleOfficeTour_Click);
            btnRemindScheduleRealtorTour.Click += new CommandButtonEvents_ClickEventHandler(BtnRemindScheduleRealtorTour_Click);
            btnRemindTakePropertyPhotos.Click += new CommandButtonEvents_ClickEventHandler(BtnRemindTakePropertyPhotos_Click);
            // Both halves of each percent and dollar pair have their own Exit handler.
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
            // Only the franchise dollar box also has a KeyDown handler, hooked on the typed
            // TextBox, whose event set carries KeyDown.
            txtFeeFranchiseDollar.KeyDown += new MdcTextEvents_KeyDownEventHandler(TxtFeeFranchiseDollar_KeyDown);
            txtPurchasePriceCurrentControl.Exit += new ControlEvents_ExitEventHandler(TxtPurchasePriceCurrentControl_Exit);
            // Role buttons are hooked row by row, lookup, open, appointment and clear, each row in
            // the role order used when fetching.
            btnContactLookupBuyerAgent.Click += new CommandButtonEvents_ClickEventHandler(BtnContactLookupBuyerAgent_Click);
            btnContactLookupAttorney.Click += new CommandButtonEvents_ClickEventHandler(BtnContactLookupAttorneyt_Click);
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
            btnContactLookupTenant.Click += new CommandButtonEvents_ClickEventHandler(BtnContactLookupTenant_Click);
            // Open buttons, same role order.
            btnContactOpenBuyerAgent.Click += new CommandButtonEvents_ClickEventHandler(BtnContactOpenBuyerAgent_Click);
            btnContactOpenAttorney.Click += new CommandButtonEvents_ClickEventHandler(BtnContactOpenAttorney_Click);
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
            btnContactOpenTenant.Click += new CommandButtonEvents_ClickEventHandler(BtnContactOpenTenant_Click);
            // Appointment buttons, same role order.
            btnContactApptBuyerAgent.Click += new CommandButtonEvents_ClickEventHandler(BtnContactApptBuyerAgent_Click);
            btnContactApptAttorney.Click += new CommandButtonEvents_ClickEventHandler(BtnContactApptAttorney_Click);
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
            btnContactApptTenant.Click += new CommandButtonEvents_ClickEventHandler(BtnContactApptTenant_Click);
            // Clear buttons, same role order.
            btnContactClearBuyerAgent.Click += new CommandButtonEvents_ClickEventHandler(BtnContactClearBuyerAgent_Click);
            btnContactClearAttorney.Click += new CommandButtonEvents_ClickEventHandler(BtnContactClearAttorneyt_Click);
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
            btnContactClearTenant.Click += new CommandButtonEvents_ClickEventHandler(BtnContactClearTenant_Click);
            // Offer page: twelve deadline buttons, their twelve reminders, and the clear button.
            btnDeadlineSellerResponse.Click += new CommandButtonEvents_ClickEventHandler(BtnDeadlineSellerResponse_Click);
            btnDeadlineEarnestMoney.Click += new CommandButtonEvents_ClickEventHandler(BtnDeadlineEarnestMoney_Click);
            btnDeadlineAttorneyReview.Click += new CommandButtonEvents_ClickEventHandler(BtnDeadlineAttorneyReview_Click);
            btnDeadlineDisclosuresToBuyer.Click += new CommandButtonEvents_ClickEventHandler(BtnDeadlineDisclosuresToBuyer_Click);
            btnDeadlineInspections.Click += new CommandButtonEvents_ClickEventHandler(BtnDeadlineInspections_Click);
            btnDeadlineAppraisal.Click += new CommandButtonEvents_ClickEventHandler(BtnDeadlineAppraisal_Click);
            btnDeadlineLoanDenial.Click += new CommandButtonEvents_ClickEventHandler(BtnDeadlineLoanDenial_Click);
            btnDeadlineClosing.Click += new CommandButtonEvents_ClickEventHandler(BtnDeadlineClosing_Click);
            btnDeadlineOther1.Click += new CommandButtonEvents_ClickEventHandler(BtnDeadlineOther1_Click);
            btnDeadlineOther2.Click += new CommandButtonEvents_ClickEventHandler(BtnDeadlineOther2_Click);
            btnDeadlineOther3.Click += new CommandButtonEvents_ClickEventHandler(BtnDeadlineOther3_Click);
            btnDeadlineOther4.Click += new CommandButtonEvents_ClickEventHandler(BtnDeadlineOther4_Click);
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
            btnRemindDeadlineOther4.Click += new CommandButtonEvents_ClickEventHandler(BtnRemindDeadlineOther4_Click);
            btnClearOffer.Click += new CommandButtonEvents_ClickEventHandler(BtnClearOffer_Click);

            // The attachment list box is filled right after DeserializeAttachments runs, and both
            // run only once all hooks are in place.
            DeserializeAttachments();
            FillListBoxAttachments();
            // DeserializeCombosValues runs before the template combos are filled.
            // FillTemplateCombo then appends one entry per path in marketingFiles and
            // reportsFiles, in list order, each at index ListCount; with three marketing paths and
            // an empty combo the entries land at indexes 0, 1 and 2.
            DeserializeCombosValues();
            FillTemplateCombo(cmbSelectMarketingTemplate, marketingFiles);
            FillTemplateCombo(cmbSelectReportsTemplate, reportsFiles);
            // Each lookup combo's list is keyed by its control name, so cboArea's list comes from
            // the key "cboArea".
            ComboHelper.Fill(cboArea, cboAreaControl.Name);
            // The subdivision list is keyed instead by ComboHelper.DetailID of the area combo's
            // name and its text as it stands after the area fill, so the subdivisions offered
            // depend on the area the item holds, and this call has to follow the area fill.
            ComboHelper.Fill(cboSubdivision, ComboHelper.DetailID(cboAreaControl.Name, cboArea.Text));
            ComboHelper.Fill(cboListingType, cboListingTypeControl.Name);
            ComboHelper.Fill(cboListingStyle, cboListingStyleControl.Name);
            ComboHelper.Fill(cboSquareFeetSource, cboSquareFeetSourceControl.Name);
            // Each lookup combo's text is recorded once all five are filled, so the *Last fields
            // start out equal to what the form shows.
            cboAreaLast = cboArea.Text;
            cboSubdivisionLast = cboSubdivision.Text;
            cboListingTypeLast = cboListingType.Text;
            cboListingStyleLast = cboListingStyle.Text;
            cboSquareFeetSourceLast = cboSquareFeetSource.Text;
            // Runs after RestoreTags, so the contact boxes already carry their restored Tags when
            // it starts.
            InitializeSavedContacts();
            // Every photo slot passes its image control, its path box, its own double-click
            // handler and its number from 1 to 10; the browse and delete handlers at the end pass
            // the same names and handler method for that slot.
            InitPicture("imgListingPhoto1", "txtListingPhoto1", new ImageEvents_DblClickEventHandler(Image1_DblClick), 1);
            InitPicture("imgListingPhoto2", "txtListingPhoto2", new ImageEvents_DblClickEventHandler(Image2_DblClick), 2);
            InitPicture("imgListingPhoto3", "txtListingPhoto3", new ImageEvents_DblClickEventHandler(Image3_DblClick), 3);
            InitPicture("imgListingPhoto4", "txtListingPhoto4", new ImageEvents_DblClickEventHandler(Image4_DblClick), 4);
            InitPicture("imgListingPhoto5", "txtListingPhoto5", new ImageEvents_DblClickEventHandler(Image5_DblClick), 5);
            InitPicture("imgListingPhoto6", "txtListingPhoto6", new ImageEvents_DblClickEventHandler(Image6_DblClick), 6);
            InitPicture("imgListingPhoto7", "txtListingPhoto7", new ImageEvents_DblClickEventHandler(Image7_DblClick), 7);
            InitPicture("imgListingPhoto8", "txtListingPhoto8", new ImageEvents_DblClickEventHandler(Image8_DblClick), 8);
            InitPicture("imgListingPhoto9", "txtListingPhoto9", new ImageEvents_DblClickEventHandler(Image9_DblClick), 9);
            InitPicture("imgListingPhoto10", "txtListingPhoto10", new ImageEvents_DblClickEventHandler(Image10_DblClick), 10);
            // Runs last, after combos, contacts and photos are loaded. Convert.ToBoolean turns a
            // null checkbox value into false, so a box with no value counts as unchecked.
            SetTransactionName(Convert.ToBoolean(chkUseStreetAddress.Value), true);
            Log.LogInfo(GeneralCategory, "Exiting ListingsFormHandler::Init()");
        }

        /// <summary>
        /// Runs from the inspector Close hook that base.Init added. The pictures are disposed
        /// first; the three item handlers are then removed through ciEvents, where a new delegate
        /// for the same method on this instance matches the one added, since delegates compare by
        /// target and method.
        /// </summary>
        protected override void Inspector_Close()
        {
            DisposePictures();
            // Once removed, later saves of the item no longer run StoreTags or CiEvents_Write.
            ciEvents.Write -= new ItemEvents_10_WriteEventHandler(StoreTags);
            ciEvents.Write -= new ItemEvents_10_WriteEventHandler(CiEvents_Write);
            ciEvents.PropertyChange -= new ItemEvents_10_PropertyChangeEventHandler(CurrentItem_PropertyChange);
            // Close runs after the item hooks are gone; it drops the inspector hook and raises
            // InspectorClosed.
            Close();
        }

        /// <summary>
        /// Picks the page by name prefix: imgListingPhoto3 is looked up on Property Information,
        /// txtContactTitleName on Contacts. The result is cast with as, so an object that is not a
        /// ControlClass comes back null and the RestoreTags or StoreTags step using it throws.
        /// </summary>
        protected override ControlClass TaggedControl(string name)
        {
            UserForm page = name.StartsWith("img") ? ufPropertyInformation : ufContacts;
            return page.Controls._GetItemByName(name) as ControlClass;
        }

        #endregion

        #region Attach, Export and Combo Box events

        /// <summary>
        /// Adds pathMarketingTemplate to marketingFiles and to the end of the marketing combo only
        /// when the list lacks it, so list and combo grow together and a template chosen twice is
        /// listed once. List&lt;string&gt;.Contains compares ordinally, so two paths that differ
        /// only in letter case both get entries. With two entries the combo's ListCount is 2 and
        /// the new path goes in at index 2.
        /// </summary>
        private void AddToBrowseMarketingCbo()
        {
            if (!marketingFiles.Contains(pathMarketingTemplate))
            {
                marketingFiles.Add(pathMarketingTemplate);
                // AddItem takes both arguments by ref as object, hence the boxed locals.
                object item = pathMarketingTemplate;
                object index = cmbSelectMarketingTemplate.ListCount;
                cmbSelectMarketingTemplate.AddItem(ref item, ref index);
            }
        }

        /// <summary>
        /// Same rule as the marketing version, for pathListingTemplate, reportsFiles and the
        /// reports combo.
        /// </summary>
        private void AddToBrowseListingCbo()
        {
            if (!reportsFiles.Contains(pathListingTemplate))
            {
                reportsFiles.Add(pathListingTemplate);
                object item = pathListingTemplate;
                object index = cmbSelectReportsTemplate.ListCount;
                cmbSelectReportsTemplate.AddItem(ref item, ref index);
            }
        }

        #endregion

        #region Listing photos

        /// <summary>
        /// Slot 1 browse: PickImage gets the slot's image and path box names with the double-click
        /// handler InitPicture hooked for the slot, passed as a new delegate for the same method.
        /// </summary>
        private void BtnBrowseListingPhoto1_Click()
        {
            PickImage("imgListingPhoto1", "txtListingPhoto1", new ImageEvents_DblClickEventHandler(Image1_DblClick));
        }

        /// <summary>
        /// Slot 1 delete hands DeleteImage the same names and handler as the browse button.
        /// </summary>
        private void BtnDeleteImage1_Click()
        {
            DeleteImage("imgListingPhoto1", "txtListingPhoto1", new ImageEvents_DblClickEventHandler(Image1_DblClick));
        }

        /// <summary>
        /// Slots 2 to 9 repeat slot 1 with their own number in every name and handler; a copied
        /// pair must change all three together to stay consistent with the InitPicture call for
        /// that slot.
        /// </summary>
        private void BtnBrowseListingPhoto2_Click()
        {
            PickImage("imgListingPhoto2", "txtListingPhoto2", new ImageEvents_DblClickEventHandler(Image2_DblClick));
        }

        private void BtnDeleteImage2_Click()
        {
            DeleteImage("imgListingPhoto2", "txtListingPhoto2", new ImageEvents_DblClickEventHandler(Image2_DblClick));
        }

        private void BtnBrowseListingPhoto3_Click()
        {
            PickImage("imgListingPhoto3", "txtListingPhoto3", new ImageEvents_DblClickEventHandler(Image3_DblClick));
        }

        private void BtnDeleteImage3_Click()
        {
            DeleteImage("imgListingPhoto3", "txtListingPhoto3", new ImageEvents_DblClickEventHandler(Image3_DblClick));
        }

        private void BtnBrowseListingPhoto4_Click()
        {
            PickImage("imgListingPhoto4", "txtListingPhoto4", new ImageEvents_DblClickEventHandler(Image4_DblClick));
        }

        private void BtnDeleteImage4_Click()
        {
            DeleteImage("imgListingPhoto4", "txtListingPhoto4", new ImageEvents_DblClickEventHandler(Image4_DblClick));
        }

        private void BtnBrowseListingPhoto5_Click()
        {
            PickImage("imgListingPhoto5", "txtListingPhoto5", new ImageEvents_DblClickEventHandler(Image5_DblClick));
        }

        private void BtnDeleteImage5_Click()
        {
            DeleteImage("imgListingPhoto5", "txtListingPhoto5", new ImageEvents_DblClickEventHandler(Image5_DblClick));
        }

        private void BtnBrowseListingPhoto6_Click()
        {
            PickImage("imgListingPhoto6", "txtListingPhoto6", new ImageEvents_DblClickEventHandler(Image6_DblClick));
        }

        private void BtnDeleteImage6_Click()
        {
            DeleteImage("imgListingPhoto6", "txtListingPhoto6", new ImageEvents_DblClickEventHandler(Image6_DblClick));
        }

        private void BtnBrowseListingPhoto7_Click()
        {
            PickImage("imgListingPhoto7", "txtListingPhoto7", new ImageEvents_DblClickEventHandler(Image7_DblClick));
        }

        private void BtnDeleteImage7_Click()
        {
            DeleteImage("imgListingPhoto7", "txtListingPhoto7", new ImageEvents_DblClickEventHandler(Image7_DblClick));
        }

        private void BtnBrowseListingPhoto8_Click()
        {
            PickImage("imgListingPhoto8", "txtListingPhoto8", new ImageEvents_DblClickEventHandler(Image8_DblClick));
        }

        private void BtnDeleteImage8_Click()
        {
            DeleteImage("imgListingPhoto8", "txtListingPhoto8", new ImageEvents_DblClickEventHandler(Image8_DblClick));
        }

        private void BtnBrowseListingPhoto9_Click()
        {
            PickImage("imgListingPhoto9", "txtListingPhoto9", new ImageEvents_DblClickEventHandler(Image9_DblClick));
        }

        private void BtnDeleteImage9_Click()
        {
            DeleteImage("imgListingPhoto9", "txtListingPhoto9", new ImageEvents_DblClickEventHandler(Image9_DblClick));
        }

        /// <summary>
        /// Slot 10 is the last; InitPicture, TaggedControls and these handlers all cover ten photo
        /// slots.
        /// </summary>
        private void BtnBrowseListingPhoto10_Click()
        {
            PickImage("imgListingPhoto10", "txtListingPhoto10", new ImageEvents_DblClickEventHandler(Image10_DblClick));
        }

        private void BtnDeleteImage10_Click()
        {
            DeleteImage("imgListingPhoto10", "txtListingPhoto10", new ImageEvents_DblClickEventHandler(Image10_DblClick));
        }

        #endregion
    }
}
