/*
 * Runs a three-page web flow that creates billing accounts for a builder at a set of chosen
 * addresses. On the contact page the user picks a builder type (company or individual), searches
 * for or enters the builder's identity, and picks or enters a contact address. On the address page
 * the user searches addresses, optionally limited to one route, ticks some of them and generates
 * accounts. On the summary page tabs show created accounts, excluded addresses and totals. The
 * Account, Contact, ContactIdentity and Route components live in CompList for the whole flow. The
 * current page name, builder type and result table are kept as applet state values, so each
 * handler reads what earlier handlers left behind.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.Business;
using Welririx.Resources;
using Welririx.Property;
using Welririx.MeterManagement;
using Welririx.MeterManagement.Water;

using Welririx.UI;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.ServerControls;

namespace Welririx.Billing
{
	/// <summary>
	/// Summary description for CreateBuilderAccounts.
	/// </summary>
	public class CreateBuilderAccountsApplet : VisualApplet
	{
		/// <summary>
		/// Failure codes placed in the Error-severity Results this applet builds, so the Result
		/// records which kind of step failed: missing component, failed operation, missing grid
		/// state, failed load, no data, missing control, or an unreadable resource string.
		/// </summary>
		public struct ResultCodesApplet
		{
			public static long NULLComponent						=0;
			public static long FAILEDOperation                      =1;
			public static long NULLGridState     					=2;
			public static long FAILEDLoad                           =3;
			public static long NODATAFound                          =4;
			public static long NOTFOUNDControl						=5;
			public static long UNABLEToReadResourceFile				=6;
		}

		/// <summary>
		/// Stored in state by OnClickBuilderTypeCompany/Individual and read back by
		/// RenderBuilderAccountsContact through Enum.Parse on its name, so renaming a member would
		/// break that round trip for any value already saved.
		/// </summary>
		private enum BuilderType { Company = 0, Individual = 1 };

		/// <summary>
		/// Keys under which SetDefaultValues registers the shared components in CompList; every
		/// handler looks the components up again by these keys instead of holding its own
		/// references.
		/// </summary>
		private const string m_ACCOUNT                              = "Account";
		private const string m_CONTACT								= "Contact";
		private const string m_CONTACTIDENTITY						= "ContactIdentity";
		private const string m_ROUTE								= "Route";

		/// <summary>
		/// Monikers handed to NewComponent to create components; the collection monikers make a
		/// fresh result set for each builder search.
		/// </summary>
		private const string m_ACCOUNTMoniker                       = "Welririx.Billing.Account";
		private const string m_CONTACTIDENTITYMoniker				= "Welririx.Resources.ContactIdentity";
		private const string m_CONTACTIDENTITIESMoniker				= "Welririx.Resources.ContactIdentityCollection";
		private const string m_CONTACTMoniker						= "Welririx.Resources.Contact";
		private const string m_CONTACTSMoniker						= "Welririx.Resources.ContactCollection";
		private const string m_ROUTEMoniker							= "Welririx.MeterManagement.Water.Route";

		private const string m_ADDRESSMoniker						= "Welririx.Property.Address";
		/// <summary>
		/// The address search applet is located with FindChild and supplies the search columns and
		/// conditions; the route applet is opened as a popup whose selection returns through
		/// OnSelectAddressSelectionAddressRoute.
		/// </summary>
		private const string m_ADDRESSSEARCHApplet					= "Welririx.Property.AddressSearchApplet";
		private const string m_ROUTESEARCHApplet                    = "Welririx.Billing.BillRunRoutePopupApplet";

		/// <summary>
		/// Applet state keys: current page, chosen builder type, and the result table shown on the
		/// summary page. CleanUpStateSettings removes all three.
		/// </summary>
		private const string m_SVPAGENAME                           = "PageName";
		private const string m_SVBUILDERTYPE						= "BuilderType";
		private const string m_SVBUILDERACCOUNTSSUMMARY             = "BuilderAccountsSummary";

		/// <summary>
		/// Product family names used to qualify column paths in search operatives and the tables
		/// added to the address query.
		/// </summary>
		private const string m_PROPERTYProductFamily				= "Property";
		private const string m_RESOURCESProductFamily				= "Resources";
		private const string m_METERMANAGEMENTWATERProductFamily    = "MeterManagement.Water";
		
		/// <summary>
		/// The three pages of the flow; the current one is saved under m_SVPAGENAME, and
		/// InitialLoad switches on that saved value.
		/// </summary>
		private const string m_PAGE                                 = "CreateBuilderAccountsContact.aspx";
		private const string m_SELECTADDRESSPage                    = "CreateBuilderAccountsSelectAddresses.aspx";
		private const string m_SUMMARYPage                          = "CreateBuilderAccountsSummary.aspx";
		
		/// <summary>
		/// User controls loaded into the named containers by SwapView; the blank control is used to
		/// empty a container.
		/// </summary>
		private const string m_BLANKPage							= "CreateBuilderAccountsBlank.ascx";
		private const string m_BUILDERCONTACTSINFORMATIONPage		= "CreateBuilderAccountsBuilderContactsInformation.ascx";
		private const string m_COMPANYBUILDERIDENTIFICATIONPage		= "CreateBuilderAccountsCompanyBuilderIdentification.ascx";
		private const string m_COMPANYBUILDERIDENTITIESPage			= "CreateBuilderAccountsCompanyBuilderIdentities.ascx";
		private const string m_COMPANYSEARCHPARAMSPage				= "CreateBuilderAccountsCompanySearchParams.ascx";
		private const string m_CONTACTINFORMATIONPage				= "CreateBuilderAccountsContactInformation.ascx";
		private const string m_CONTACTINFORMATIONTITLEPage			= "CreateBuilderAccountsContactInformationTitle.ascx";
		private const string m_INDIVIDUALBUILDERIDENTIFICATIONPage	= "CreateBuilderAccountsIndividualBuilderIdentification.ascx";
		private const string m_INDIVIDUALBUILDERIDENTITIESPage		= "CreateBuilderAccountsIndividualBuilderIdentities.ascx";
		private const string m_INDIVIDUALSEARCHPARAMSPage			= "CreateBuilderAccountsIndividualSearchParams.ascx";
		private const string m_SUMMARYCREATEDACCOUNTSPage			= "CreateBuilderAccountsSummaryCreatedAccounts.ascx";
		private const string m_SUMMARYEXCLUDEDADDRESSESPage			= "CreateBuilderAccountsSummaryExcludedAddresses.ascx";
		private const string m_SUMMARYFINALIZEDPage					= "CreateBuilderAccountsSummaryFinalized.ascx";
		
		/// <summary>
		/// Containers on the contact page, filled from top to bottom: search parameters, search
		/// results, builder identification, information title, existing contacts, and the contact
		/// form.
		/// </summary>
		private const string m_SEARCHPARAMETERSUserControlContainer = "uccSearchParameters";
		private const string m_EXISTINGBUILDERSUserControlContainer	= "uccExistingBuilders";
		private const string m_BUILDERIDENTIFICATIONUserControlContainer = "uccBuilderIdentification";
		private const string m_BUILDERINFORMATIONUserControlContainer = "uccBuilderInformation";
		private const string m_EXISTINGBUILDERCONTACTSUserControlContainer = "uccExistingBuilderContacts";
		private const string m_BUILDERCONTACTUserControlContainer	= "uccBuilderContact";

		/// <summary>
		/// Grid that lists the contacts of the chosen builder; its selected key is a contact key.
		/// </summary>
		private const string m_BUILDERCONTACTSINFORMATIONGrid		= "gdBuilderContactsInformation";

		/// <summary>
		/// Container disabled once an existing contact is loaded, and the label whose prompt is
		/// switched off when the company type is chosen.
		/// </summary>
		private const string m_BUILDERCONTACTINFORMATIONGroupArea	= "gbContactInformation";
		private const string m_BUILDERCOMPANYLabel					= "lblBuilderCompany";

		/// <summary>
		/// Controls of the company identification control: three search boxes and the grid of
		/// matching identities, whose selected key is an identity key.
		/// </summary>
		private const string m_COMPANYBUILDERIDENTIFICATIONGroupArea= "gaCompanyBuilderIdentification";
		private const string m_COMPANYBUILDERNAMEEditBox			= "ebCompanyName";
		private const string m_COMPANYBUILDERALTERNATENAMEEditBox	= "ebCompanyAlternateName";
		private const string m_COMPANYBUILDERFEDERALTAXIDEditBox	= "ebCompanyFederalTaxID";
		private const string m_COMPANYBUILDERIDENTITIESGrid			= "gdCompanyBuilderIdentities";

		/// <summary>
		/// Label whose prompt is switched off when the individual type is chosen.
		/// </summary>
		private const string m_BUILDERINDIVIDUALLabel				= "lblBuilderIndividual";

		/// <summary>
		/// Controls of the individual identification control; its grid's selected key is a contact
		/// key, not an identity key.
		/// </summary>
		private const string m_INDIVIDUALBUILDERIDENTIFICATIONGroupArea = "gaIndividualBuilderIdentification";
		private const string m_INDIVIDUALBUILDERLASTNAMEEditBox		= "ebIndividualLastName";
		private const string m_INDIVIDUALBUILDERFIRSTNAMEEditBox	= "ebIndividualFirstName";
		private const string m_INDIVIDUALBUILDERSSNEditBox			= "ebIndividualSSN";
		private const string m_INDIVIDUALBUILDERIDENTITIESGrid		= "gdIndividualBuilderIdentities";

		/// <summary>
		/// Address grid and its key column name. The key column is read from each selected row and
		/// is also the first column of the empty grid built in ClearAddressSearch.
		/// </summary>
		private const string m_ADDRESSGrid							= "grdAddress";
		private const string m_ROUTEIDEditbox						= "ebRouteId";
		private const string m_gcAddressKey							= "Address.AddressKey";
		/// <summary>
		/// The generate button is disabled whenever the address grid is cleared or a search returns
		/// no rows.
		/// </summary>
		private const string m_GENERATEACCOUNTSButton				= "btnGenerateAccounts";

		/// <summary>
		/// Summary page controls: two group areas rebuilt by RenderSummaryFinalized and two grids
		/// bound from the stored result table.
		/// </summary>
		private const string m_SUMMARYFINALIZEDGroupArea            = "gaSummaryFinalized";
		private const string m_SUMMARYEXCLUSIONREASONGroupArea      = "gaSummaryExclusionReasons";
		private const string m_SUMMARYCREATEDACCOUNTSGrid			= "gdSummaryCreatedAccounts";
		private const string m_SUMMARYEXCLUDEDADDRESSESGrid			= "gdSummaryExcludedAddresses";

		/// <summary>
		/// The contact page is the applet's entry page; InitView and
		/// OnClickAddressSelectionPrevious both return here.
		/// </summary>
		protected override string PageUrl { get {return(PagePath + "/"+m_PAGE);} }

		/// <summary>
		/// Constructor
		/// </summary>
		public CreateBuilderAccountsApplet(){}

		#region " Set Default Values "

		/// <summary>
		/// This method will set the default values for the Component Objects
		/// </summary>
		protected override Result SetDefaultValues()
		{
			// Creates the four shared components after base defaults succeed.
			Result result = Result.Success;

			result += base.SetDefaultValues();
			if(result.IsSuccess)
			{
                // A component that cannot be created, or does not cast to its interface, is simply
                // not added. Later lookups by key then find null and report NULLComponent.
                IAccount objAccount = NewComponent(m_ACCOUNTMoniker, CurrentUser) as IAccount;
				if(objAccount!=null)
				{
					CompList.Add(objAccount, m_ACCOUNT);
				}

				IContact objContact = NewComponent(m_CONTACTMoniker, CurrentUser) as IContact;
				if(objContact!=null)
				{
					CompList.Add(objContact, m_CONTACT);
				}

				IContactIdentity objContactIdentity	= NewComponent(m_CONTACTIDENTITYMoniker, CurrentUser) as IContactIdentity;
				if(objContactIdentity!=null)
				{
					CompList.Add(objContactIdentity, m_CONTACTIDENTITY);
				}

				IRoute objRoute	= NewComponent(m_ROUTEMoniker, CurrentUser) as IRoute;
				if(objRoute!=null)
				{
					CompList.Add(objRoute, m_ROUTE);
				}
			}

			// Base defaults run first; if they fail, no components are created.
			return result;
		}

		#endregion

		#region " Applet functions "

		/// <summary>
		/// This method will remove applet specific state values before page return
		/// </summary>
		protected override void CleanUpStateSettings() 
		{ 
			// Runs the base cleanup before clearing the three state values this applet owns, so no
			// page, builder type or summary table from this run remains for the next one.
			base.CleanUpStateSettings();

			ClearStateValue(m_SVPAGENAME);
			ClearStateValue(m_SVBUILDERTYPE);
			ClearStateValue(m_SVBUILDERACCOUNTSSUMMARY);
		}

		/// <summary>
		/// This function sets the default page for the
		/// applet and initializes some of the variables
		/// </summary>
		public override Result InitView()
		{
			Result result = Result.Success;
			// Sets the entry page and records it as the current page, so that InitialLoad's switch
			// takes the contact-page branch.
			result += SetViewPage(PageUrl);

			// save the default page state
			// save the state before initializing page
			// to account for a page with multiple sub pages
			SaveStateValue(m_SVPAGENAME, m_PAGE);

			return result;
		}

		/// <summary>
		/// This method will set the tab that the titlebar will be associated with
		/// initially the page will load
		/// </summary>
		protected override Result InitialLoad() 
		{
			Result result = Result.Success;

			// Sets the tab title only after the base load succeeds, then dispatches on the saved
			// page name.
			result += base.InitialLoad();

			if(result.IsSuccess)
			{ result += SetViewTabTitle(ServerApplication.Strings.LoadLocalString("CreateBuilderAccountsTitle", this)); }

			if(result.IsSuccess)
			{
				// InitView or a page change saves this value, so null here means the flow state
				// was lost and is reported as a failed operation.
				object objPageName = GetStateValue(m_SVPAGENAME);
				if(objPageName!=null)
				{
                    // Only the contact page is rebuilt here. The address and summary pages need no
                    // setup at this point, and an unknown name matches no case and does nothing.
                    switch (objPageName.ToString())
                    {
                   
                        case m_SELECTADDRESSPage:
                            break;
						case m_SUMMARYPage:
                            break;
                        case m_PAGE:
                            result += RenderBuilderAccountsContact();
                            break;
                    }
				}
				else
				{
					result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, 
						"Could not retrieve state value in InitialLoad()."); 
				}
			}

			return result;
		}

		/// <summary>
		/// This function displays a message in a msg box or next to a control
		/// </summary>
		/// <param name="p_sMsgID">Message ID</param>
		/// <param name="p_sControlID">Control Name</param>
		/// <returns>Result</returns>
		private Result DisplayMessage(string p_sMsgID, string p_sControlID)
		{
			// The message ID also serves as the initial text; LoadLocalString replaces it by
			// reference with the localized string.
			Result result = Result.Success;
			string sMsg = p_sMsgID;

			result += ServerApplication.Strings.LoadLocalString(ref sMsg, 
				this, p_sMsgID); 

			// The message is shown only if loading succeeded and produced text. Otherwise an error
			// about the resource file is added, so a missing resource entry turns into a failed
			// Result rather than an empty message.
			if(result.IsSuccess && sMsg!=null && sMsg.Length>NullDefault.IntDefault)
			{
				// Passing NullDefault.StringDefault as the control ID selects a modal info box.
				// Any other ID attaches the text as a validation message beside that control.
				if(p_sControlID.Equals(NullDefault.StringDefault))
				{
					result += OpenMessageBox(
						sMsg,
						CmdShowMessageBox.MessageBoxType.Info, 
						"Create Builder Accounts");
				}
				else
				{
					result += Page.AddCommand(new CmdSetValidationMsg(p_sControlID, sMsg));
				}
			}
			else
			{
				result += new Result(this, ResultCodesApplet.UNABLEToReadResourceFile,
					ResultSeverity.Error,
					"Unable to read resource file in DisplayMessage().");
			}

			return result;
		}

		/// <summary>
		/// This method creates a new contact by clearing the 
		/// builder contact component and swapping the appropriate 
		/// user control from there
		/// </summary>
		public Result OnClickAddBuilderContact()
		{
			Result result = Result.Success;

			// Clearing the shared contact gives the contact form empty fields.
			// OnClickSelectAddresses later checks this same component for a full address.
			IContact objBuilderContact = CompList.GetByID(m_CONTACT) as IContact;
			if(objBuilderContact != null)
			{ result += objBuilderContact.Clear(); }
			else
			{ result += new Result(this, ResultCodesApplet.NULLComponent, 
				  ResultSeverity.Error, "NULL Contact component in OnClickAddBuilderContact()."); }

			// The form is swapped in only after the clear succeeds, so it never shows the previous
			// contact's values.
			if(result.IsSuccess)
			{ result += SwapView(m_BUILDERCONTACTUserControlContainer,PagePath+"/"+m_CONTACTINFORMATIONPage); }

			return result;
		}

		/// <summary>
		/// This method creates a new builder identification by clearing
		/// the contact identity component and reloading the appropriate user 
		/// control from there
		/// </summary>
		public Result OnClickAddCompanyBuilderIdentity()
		{
			Result result = Result.Success;

			// Both the identity and the contact are cleared, so a new company builder starts with
			// no identity and no contact carried over from an earlier selection.
			IContactIdentity objBuilderContactIdentity = CompList.GetByID(m_CONTACTIDENTITY) as IContactIdentity;
			if(objBuilderContactIdentity != null)
			{ result += objBuilderContactIdentity.Clear(); }
			else
			{ result += new Result(this, ResultCodesApplet.NULLComponent, 
				  ResultSeverity.Error, "NULL ContactIdentity component in OnClickAddCompanyBuilderIdentity()."); }

			IContact objBuilderContact = CompList.GetByID(m_CONTACT) as IContact;
			if(objBuilderContact != null)
			{ result += objBuilderContact.Clear(); }
			else
			{ result += new Result(this, ResultCodesApplet.NULLComponent, 
				  ResultSeverity.Error, "NULL Contact component in OnClickAddCompanyBuilderIdentity()."); }

			// Each swap runs only if everything before it succeeded. The order is: empty
			// identification form, information title, blank existing-contacts list (a new builder
			// has none), then an empty contact form.
			if(result.IsSuccess)
			{ result += SwapView(m_BUILDERIDENTIFICATIONUserControlContainer, PagePath+"/"+m_COMPANYBUILDERIDENTIFICATIONPage); }

			if(result.IsSuccess)
			{ result += SwapView(m_BUILDERINFORMATIONUserControlContainer, PagePath+"/"+m_CONTACTINFORMATIONTITLEPage); }

			if(result.IsSuccess)
			{ result += SwapView(m_EXISTINGBUILDERCONTACTSUserControlContainer, PagePath+"/"+m_BLANKPage); }

			if(result.IsSuccess)
			{ result += SwapView(m_BUILDERCONTACTUserControlContainer, PagePath+"/"+m_CONTACTINFORMATIONPage); }

			return result;
		}

		/// <summary>
		/// This method creates a new builder identification by clearing the 
		/// contact identity component and swapping the appropriate user control 
		/// from there
		/// </summary>
		public Result OnClickAddIndividualBuilderIdentity()
		{
			Result result = Result.Success;

			// Same steps as the company case, but the individual identification form is loaded
			// instead.
			IContactIdentity objBuilderContactIdentity = CompList.GetByID(m_CONTACTIDENTITY) as IContactIdentity;
			if(objBuilderContactIdentity != null)
			{ result += objBuilderContactIdentity.Clear(); }
			else
			{ result += new Result(this, ResultCodesApplet.NULLComponent, 
				  ResultSeverity.Error, "NULL ContactIdentity component in OnClickAddIndividualBuilderIdentity()."); }

			IContact objBuilderContact = CompList.GetByID(m_CONTACT) as IContact;
			if(objBuilderContact != null)
			{ result += objBuilderContact.Clear(); }
			else
			{ result += new Result(this, ResultCodesApplet.NULLComponent, 
				  ResultSeverity.Error, "NULL Contact component in OnClickAddIndividualBuilderIdentity()."); }

			// After the identity and contact are cleared, the four containers are filled in the
			// same order as for a company builder.
			if(result.IsSuccess)
			{ result += SwapView(m_BUILDERIDENTIFICATIONUserControlContainer, PagePath+"/"+m_INDIVIDUALBUILDERIDENTIFICATIONPage); }

			if(result.IsSuccess)
			{ result += SwapView(m_BUILDERINFORMATIONUserControlContainer, PagePath+"/"+m_CONTACTINFORMATIONTITLEPage); }

			if(result.IsSuccess)
			{ result += SwapView(m_EXISTINGBUILDERCONTACTSUserControlContainer, PagePath+"/"+m_BLANKPage); }

			if(result.IsSuccess)
			{ result += SwapView(m_BUILDERCONTACTUserControlContainer, PagePath+"/"+m_CONTACTINFORMATIONPage); }

			return result;
		}

		/// <summary>
		/// This method changes the Builder Type to Company
		/// </summary>
		public Result OnClickBuilderTypeCompany()
		{
			Result result = Result.Success;

			// The type is saved before anything is rendered, so RenderBuilderAccountsContact
			// restores the company type even if a later step fails.
			SaveStateValue(m_SVBUILDERTYPE, BuilderType.Company);

			// Switches off the prompt on the company label, then loads the company search
			// parameters.
			result += SelectBuilderTypePrompt(BuilderType.Company);

			if(result.IsSuccess)
			{ result += RenderBuilderSearchParams(BuilderType.Company); }

			// Blanks the five containers below the search parameters, so results and forms left
			// over from the other builder type disappear.
			if(result.IsSuccess)
			{ result += SwapView(m_EXISTINGBUILDERSUserControlContainer, PagePath+"/"+m_BLANKPage); }

			if(result.IsSuccess)
			{ result += SwapView(m_BUILDERIDENTIFICATIONUserControlContainer, PagePath+"/"+m_BLANKPage); }

			if(result.IsSuccess)
			{ result += SwapView(m_BUILDERINFORMATIONUserControlContainer, PagePath+"/"+m_BLANKPage); }

			if(result.IsSuccess)
			{ result += SwapView(m_EXISTINGBUILDERCONTACTSUserControlContainer, PagePath+"/"+m_BLANKPage); }

			if(result.IsSuccess)
			{ result += SwapView(m_BUILDERCONTACTUserControlContainer, PagePath+"/"+m_BLANKPage); }

			return result;
		}

		/// <summary>
		/// This method changes the Builder Type to Individual
		/// </summary>
		public Result OnClickBuilderTypeIndividual()
		{
			Result result = Result.Success;

			// Mirror of OnClickBuilderTypeCompany for individual builders: saves the type,
			// switches the prompts, loads the individual search parameters and blanks the five
			// lower containers.
			SaveStateValue(m_SVBUILDERTYPE, BuilderType.Individual);

			result += SelectBuilderTypePrompt(BuilderType.Individual);
			if(result.IsSuccess)
			{ result += RenderBuilderSearchParams(BuilderType.Individual); }

			if(result.IsSuccess)
			{ result += SwapView(m_EXISTINGBUILDERSUserControlContainer, 
				  PagePath+"/"+m_BLANKPage); }

			if(result.IsSuccess)
			{ result += SwapView(m_BUILDERIDENTIFICATIONUserControlContainer, 
				  PagePath+"/"+m_BLANKPage); }

			if(result.IsSuccess)
			{ result += SwapView(m_BUILDERINFORMATIONUserControlContainer, 
				  PagePath+"/"+m_BLANKPage); }

			if(result.IsSuccess)
			{ result += SwapView(m_EXISTINGBUILDERCONTACTSUserControlContainer, 
				  PagePath+"/"+m_BLANKPage); }

			if(result.IsSuccess)
			{ result += SwapView(m_BUILDERCONTACTUserControlContainer, 
				  PagePath+"/"+m_BLANKPage); }

			return result;
		}

		/// <summary>
		/// This method renders the company builder User Control and starts the
		/// building process
		/// </summary>
		public Result OnClickCompanyBuilderStartSearch()
		{
			Result result = Result.Success;

			// Each value is null if its control is not on the page. All three boxes must exist for
			// the search to run.
			object objCompanyName = GetControlValueContaining(m_COMPANYBUILDERNAMEEditBox);
			object objCompanyAlternateName = GetControlValueContaining(m_COMPANYBUILDERALTERNATENAMEEditBox);
			object objCompanyFederalTaxID = GetControlValueContaining(m_COMPANYBUILDERFEDERALTAXIDEditBox);

			if(objCompanyName != null
			   && objCompanyAlternateName != null
			   && objCompanyFederalTaxID != null)
			{
				string sCompanyName = Converter.CastToString(objCompanyName);
				string sCompanyAlternateName = Converter.CastToString(objCompanyAlternateName);
				string sCompanyFederalTaxID = Converter.CastToString(objCompanyFederalTaxID);

				// At least one box must contain non-blank text. For example, only a tax ID of
				// "12-%" is enough, while three blank or space-only boxes show SearchParamRequired
				// beside the name box.
				if(sCompanyName.Trim().Length>0
				   || sCompanyAlternateName.Trim().Length>0
				   || sCompanyFederalTaxID.Trim().Length>0)
				{
					// Shows the results grid control and blanks the identification, title,
					// contacts and contact containers, so no builder from an earlier search stays
					// on screen while the new results are listed.
					result += SwapView(m_EXISTINGBUILDERSUserControlContainer, 
						PagePath+"/"+m_COMPANYBUILDERIDENTITIESPage);

					if(result.IsSuccess)
					{ result += SwapView(m_BUILDERIDENTIFICATIONUserControlContainer, 
						  PagePath+"/"+m_BLANKPage); }

					if(result.IsSuccess)
					{ result += SwapView(m_BUILDERINFORMATIONUserControlContainer, 
						  PagePath+"/"+m_BLANKPage); }

					if(result.IsSuccess)
					{ result += SwapView(m_EXISTINGBUILDERCONTACTSUserControlContainer, 
						  PagePath+"/"+m_BLANKPage); }

					if(result.IsSuccess)
					{ result += SwapView(m_BUILDERCONTACTUserControlContainer, 
						  PagePath+"/"+m_BLANKPage); }

					if(result.IsSuccess)
					{
					    // A new collection is created for each search, so results never pile up
					    // across searches.
					    IContactIdentityCollection objBuilderIdentities = 
						    ServerApplication.NewComponent(m_CONTACTIDENTITIESMoniker, CurrentUser) as IContactIdentityCollection;
						if(objBuilderIdentities!=null)
						{
							// Searches stored identities using the conditions built from the three
							// boxes; blank boxes add no condition.
							result += objBuilderIdentities.FindIdentity(CurrentUser.GetProvider(), 
								BuildCompanyIdentitySearchDBOperative(
								   sCompanyName, sCompanyAlternateName, sCompanyFederalTaxID));
						}
						else
						{ result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error,
							  "NULL ContactIdentityCollection component in OnClickCompanyBuilderStartSearch()."); }

					    if(result.IsSuccess)
						{
							DataTable dtCompanyBuilderIdentities = null;

							result += CreateCompanyBuilderIdentities(out dtCompanyBuilderIdentities);

							if(result.IsSuccess)
							{
								// One localized "Select" text is loaded once and placed in every
								// row's select column.
								string sSelect = ServerApplication.Strings.LoadLocalString("Select", this);

								IContactIdentity objBuilderIdentity;
								System.Collections.IEnumerator objBuilderIdentities_enum = objBuilderIdentities.GetEnumerator();
								while(objBuilderIdentities_enum.MoveNext())
								{
									objBuilderIdentity = (IContactIdentity)objBuilderIdentities_enum.Current;

									// Values must follow the column order of
									// CreateCompanyBuilderIdentities: identity key, select text,
									// company name (held in LastName), alternate name (held in
									// RequestedName).
									dtCompanyBuilderIdentities.Rows.Add(new object[]{  
										objBuilderIdentity.IdentityKey, 
										sSelect,
									    objBuilderIdentity.LastName, 
										objBuilderIdentity.RequestedName });
								}
							}

							// The grid is bound even when no identity matched, so an empty search
							// shows an empty grid.
							if(result.IsSuccess)
							{ result += BindGridToDataTable(m_COMPANYBUILDERIDENTITIESGrid, dtCompanyBuilderIdentities); }
						}
					}
				}
				else
				{ result += DisplayMessage("SearchParamRequired",  
					  GetDecoratedName(m_COMPANYBUILDERNAMEEditBox)); }
			}
			else
			{ result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, 
				  "NULL Builder Identification controls in OnClickCompanyBuilderStartSearch()."); }

			return result;
		}

		/// <summary>
		/// This method renders the individual builder User Control and starts the
		/// building process
		/// </summary>
		public Result OnClickIndividualBuilderStartSearch()
		{
			Result result = Result.Success;

			// Individual search mirrors the company search, but the conditions run against
			// contacts and each result row is a contact, not an identity.
			object objLastName = GetControlValueContaining(m_INDIVIDUALBUILDERLASTNAMEEditBox);
			object objFirstName = GetControlValueContaining(m_INDIVIDUALBUILDERFIRSTNAMEEditBox);
			object objSSN = GetControlValueContaining(m_INDIVIDUALBUILDERSSNEditBox);

			if(objLastName != null
			   && objFirstName != null
			   && objSSN != null)
			{
				string sLastName = Converter.CastToString(objLastName);
				string sFirstName = Converter.CastToString(objFirstName);
				string sSSN = Converter.CastToString(objSSN);

				// At least one of last name, first name or the SSN box must be non-blank;
				// otherwise SearchParamRequired is shown beside the last-name box.
				if(sLastName.Trim().Length>0
				   || sFirstName.Trim().Length>0
				   || sSSN.Trim().Length>0)
				{

					// Shows the results grid control and blanks the four containers below it
					// before the search runs.
					result += SwapView(m_EXISTINGBUILDERSUserControlContainer, 
						PagePath+"/"+m_INDIVIDUALBUILDERIDENTITIESPage);

					if(result.IsSuccess)
					{ result += SwapView(m_BUILDERIDENTIFICATIONUserControlContainer, 
						  PagePath+"/"+m_BLANKPage); }

					if(result.IsSuccess)
					{ result += SwapView(m_BUILDERINFORMATIONUserControlContainer, 
						  PagePath+"/"+m_BLANKPage); }

					if(result.IsSuccess)
					{ result += SwapView(m_EXISTINGBUILDERCONTACTSUserControlContainer, 
						  PagePath+"/"+m_BLANKPage); }

					if(result.IsSuccess)
					{ result += SwapView(m_BUILDERCONTACTUserControlContainer, 
						  PagePath+"/"+m_BLANKPage); }

					if(result.IsSuccess)
					{
						// Individual builders are found through the contact collection, so the
						// grid key is a ContactKey; OnClickSelectIndividualBuilderIdentity loads a
						// contact by it.
						IContactCollection objBuilders = ServerApplication.NewComponent
							(m_CONTACTSMoniker, CurrentUser)
							as IContactCollection;
						if(objBuilders!=null)
						{
							result += objBuilders.FindContactIdentity(CurrentUser.GetProvider(), 
								BuildIndividualIdentitySearchDBOperative(sLastName, sFirstName, sSSN));
						}
						else
						{ result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error,
							  "NULL ContactCollection component in OnClickIndividualBuilderStartSearch()."); }

					    if(result.IsSuccess)
						{
							DataTable dtIndividualBuilderIdentities = null;

							result += CreateIndividualBuilderIdentities(out dtIndividualBuilderIdentities);

							if(result.IsSuccess)
							{
								string sSelect = ServerApplication.Strings.LoadLocalString("Select", this);

								IContact objBuilder;
								System.Collections.IEnumerator objBuilders_enum = objBuilders.GetEnumerator();
								while(objBuilders_enum.MoveNext())
								{
									objBuilder = (IContact)objBuilders_enum.Current;

									// Eight values in the column order of
									// CreateIndividualBuilderIdentities. The two address lines are
									// joined with one space, so for example "12 Main St" and ""
									// give "12 Main St " with a trailing space.
									dtIndividualBuilderIdentities.Rows.Add(new object[]{
																objBuilder.ContactKey, 
																sSelect, 
																objBuilder.Identity.FullName,
																objBuilder.Identity.IDLast4, 
																objBuilder.AddressLine1+" "+objBuilder.AddressLine2,
																objBuilder.City, 
																objBuilder.State, 
																objBuilder.PostalCode });
								}
							}

							// Binds the result rows, which may be empty, to the individual
							// identities grid.
							if(result.IsSuccess)
							{ result += BindGridToDataTable(m_INDIVIDUALBUILDERIDENTITIESGrid, dtIndividualBuilderIdentities); }
						}
					}
				}
				else
				{ result += DisplayMessage("SearchParamRequired",  
					  GetDecoratedName(m_INDIVIDUALBUILDERLASTNAMEEditBox)); }
			}
			else
			{ result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, 
				  "NULL Builder Identification controls in OnClickIndividualBuilderStartSearch()."); }

			return result;
		}

		/// <summary>
		/// This method checks if the required builder information
		/// has been supplied and pushes the builder information to the 
		/// address search screen where we can select the addresses we want 
		/// the accounts to be associated to
		/// </summary>
		public Result OnClickSelectAddresses()
		{
			Result result = Result.Success;

			// If page validation fails, nothing else runs and the method returns success; the
			// page's own validators are expected to show the messages.
			if(ValidatePageControls())
			{
				// Cleared by either check below. While false, the page does not change, even
				// though the Result still counts as success.
				bool bBuilderInformationSelectionOK = true;

				IContactIdentity objBuilderIdentity = CompList.GetByID(m_CONTACTIDENTITY) as IContactIdentity;
				if(objBuilderIdentity != null)
				{
					// A builder must have a name before addresses are chosen. Companies keep their
					// name in LastName, and individuals keep their last name there too.
					if(objBuilderIdentity.LastName.Trim().Length<=0)
					{
						bBuilderInformationSelectionOK = false;
						result += DisplayMessage("BuilderIdentityRequired",  
							NullDefault.StringDefault);
					}
				}
				else
				{ result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error,
					  "NULL ContactIdentity component in OnClickSelectAddresses()."); }

				if(result.IsSuccess)
				{
					if(bBuilderInformationSelectionOK)
					{
						IContact objBuilderContact = CompList.GetByID(m_CONTACT) as IContact;
						if(objBuilderContact != null)
						{
							if(objBuilderContact.AddressLine1.Trim().Length>0
								&& objBuilderContact.City.Trim().Length>0
								&& objBuilderContact.State.Trim().Length>0
								&& objBuilderContact.PostalCode.Trim().Length>0)
							{
								// Copies the chosen identity into the contact's own identity.
								// OnClickGenerateAccounts later passes only the contact to
								// CreateBuilderAccounts, so this link carries the builder identity
								// forward.
								result += objBuilderContact.Identity.CopyFrom(objBuilderIdentity);
							}
							else
							{
								bBuilderInformationSelectionOK = false;
								result += DisplayMessage("BuilderContactRequired", 
									NullDefault.StringDefault);
							}
						}
						else
						{
							result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error,
								"NULL Contact component in OnClickSelectAddresses().");
						}
					}
				}

				if(result.IsSuccess)
				{
					if(bBuilderInformationSelectionOK)
					{
						// The new page name is saved before the page switch, so InitialLoad takes
						// the address-page branch, which does nothing.
						SaveStateValue(m_SVPAGENAME, m_SELECTADDRESSPage);
						result += SetViewPage(PagePath+"/"+m_SELECTADDRESSPage);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// This method will select the company builder contact
		/// </summary>
		public Result OnClickSelectBuilderContact()
		{
			Result result = Result.Success;

			// The grid's posted state holds the selected row; its selected key is the contact key
			// put there by CreateBuilderContacts.
			GridState objGridState = GetControlValueContaining(m_BUILDERCONTACTSINFORMATIONGrid) 
				as GridState;
			if(objGridState!=null)
			{
				if(objGridState.SelectedRows.Count > 0)
				{
					IContact objBuilder = CompList.GetByID(m_CONTACT) as IContact;
					if(objBuilder != null)
					{
						// Loads the chosen existing contact into the shared contact component,
						// replacing any values the user typed.
						objBuilder.ContactKey = Converter.CastToInt(objGridState.SelectedKey);
						result += objBuilder.LoadByKey();
					}
					else
					{ result += new Result(this, ResultCodesApplet.NULLComponent, 
						  ResultSeverity.Error, "NULL Contact component in OnClickSelectBuilderContact()."); }

					// Shows the contact form filled from the loaded contact, then disables it so
					// an existing contact is not edited here.
					if(result.IsSuccess)
					{ result += SwapView(m_BUILDERCONTACTUserControlContainer, 
                          PagePath + "/" + m_CONTACTINFORMATIONPage); }

					if(result.IsSuccess)
					{ result += DisablePageControls(m_BUILDERCONTACTINFORMATIONGroupArea); }
				}
				else
				{ result += new Result(this, ResultCodesApplet.FAILEDOperation, 
					  ResultSeverity.Error, "Could not retrieve the selcted contact in OnClickSelectBuilderContact()."); }
			}
			else
			{ result += new Result(this, ResultCodesApplet.NULLGridState, ResultSeverity.Error, 
				  "NULL Builder Contacts(GridState) in OnClickSelectBuilderContact()."); }

			return result;
		}

		/// <summary>
		/// This method renders the company builder identification controls
		/// with the data selected from the seach screen
		/// </summary>
		public Result OnClickSelectCompanyBuilderIdentity()
		{
			Result result = Result.Success;

			GridState objGridState = GetControlValueContaining(m_COMPANYBUILDERIDENTITIESGrid) 
				as GridState;
			if(objGridState!=null)
			{
				if(objGridState.SelectedRows.Count > 0)
				{
					// For companies the grid key is an IdentityKey, so the shared identity is
					// loaded directly. Its Contacts then feed the contact list below.
					IContactIdentity objBuilder = CompList.GetByID(m_CONTACTIDENTITY) as IContactIdentity;
					if(objBuilder != null)
					{
						objBuilder.IdentityKey = Converter.CastToInt(objGridState.SelectedKey);
						result += objBuilder.LoadByKey();
					}
					else
					{ result += new Result(this, ResultCodesApplet.NULLComponent, 
						  ResultSeverity.Error, "NULL ContactIdentity component in OnClickSelectCompanyBuilderIdentity()."); }

					// The contact of an earlier builder is cleared so that it is not taken for this
					// builder's contact.
					IContact objContact = CompList.GetByID(m_CONTACT) as IContact;
					if(objContact != null)
					{ result += objContact.Clear(); }
					else
					{ result += new Result(this, ResultCodesApplet.NULLComponent, 
						  ResultSeverity.Error, "NULL Contact component in OnClickSelectCompanyBuilderIdentity()."); }

					// Loads and then disables the company form, because it now shows a stored
					// identity. The title and the list of that builder's contacts are shown, and
					// the contact form is blanked until a contact is chosen or added.
					if(result.IsSuccess)
					{ result += SwapView(m_BUILDERIDENTIFICATIONUserControlContainer, 
                            PagePath + "/" + m_COMPANYBUILDERIDENTIFICATIONPage); }

					if(result.IsSuccess)
					{ result += DisablePageControls(m_COMPANYBUILDERIDENTIFICATIONGroupArea); }

					if(result.IsSuccess)
					{ result += SwapView(m_BUILDERINFORMATIONUserControlContainer,  
                          PagePath + "/" + m_CONTACTINFORMATIONTITLEPage); }

					if(result.IsSuccess)
					{ result += SwapView(m_EXISTINGBUILDERCONTACTSUserControlContainer, 
                           PagePath + "/" + m_BUILDERCONTACTSINFORMATIONPage); }

					if(result.IsSuccess)
					{ result += SwapView(m_BUILDERCONTACTUserControlContainer,  
                           PagePath + "/" + m_BLANKPage); }

					// Builds one grid row for each contact already attached to the chosen
					// identity, using the column order of CreateBuilderContacts.
					if(result.IsSuccess)
					{
						DataTable dtBuilderContacts = null;

						result += CreateBuilderContacts(out dtBuilderContacts);

						if(result.IsSuccess)
						{
							string sSelect = ServerApplication.Strings.LoadLocalString("Select", this);

							System.Collections.IEnumerator objBuilders_enum = 
								objBuilder.Contacts.GetEnumerator();
							while(objBuilders_enum.MoveNext())
							{
								IContact objBuilderContact = (IContact)objBuilders_enum.Current;

								// Row values: contact key, select text, the two address lines
								// joined with a space, city, state and postal code.
								dtBuilderContacts.Rows.Add(new object[]{
									objBuilderContact.ContactKey, 
									sSelect, 
									objBuilderContact.AddressLine1+" "+objBuilderContact.AddressLine2,
									objBuilderContact.City, 
									objBuilderContact.State, 
									objBuilderContact.PostalCode });
							}
						}

						if(result.IsSuccess)
						{ result += BindGridToDataTable(m_BUILDERCONTACTSINFORMATIONGrid, dtBuilderContacts); }
					}
				}
				else
				{ result += new Result(this, ResultCodesApplet.FAILEDOperation, 
					  ResultSeverity.Error, "Could not retrieve the selected builder in OnClickSelectCompanyBuilderIdentity()."); }
			}
			else
			{ result += new Result(this, ResultCodesApplet.NULLGridState, 
				  ResultSeverity.Error, "NULL Builder Identity(GridState) in OnClickSelectCompanyBuilderIdentity()."); }

			return result;
		}

		/// <summary>
		/// This method will render the individual builder identification 
		/// controls with the data selected from the seach screen
		/// </summary>
		public Result OnClickSelectIndividualBuilderIdentity()
		{
			Result result = Result.Success;

			GridState objGridState = GetControlValueContaining(m_INDIVIDUALBUILDERIDENTITIESGrid) 
				as GridState;
			if(objGridState!=null)
			{
				if(objGridState.SelectedRows.Count>0)
				{
					// For individuals the grid key is a ContactKey, so the contact is loaded first
					// and its identity comes from it.
					IContact objBuilder = CompList.GetByID(m_CONTACT) as IContact;
					if(objBuilder != null)
					{
						objBuilder.ContactKey = Converter.CastToInt(objGridState.SelectedKey);
						result += objBuilder.LoadByKey();
					}
					else
					{ result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error,
						  "NULL Contact component in OnClickSelectIndividualBuilderIdentity()."); }

					if(result.IsSuccess)
					{
						// Copying the contact's identity into the shared identity component lets
						// OnClickSelectAddresses and RenderBuilderAccountsContact work the same
						// way for both builder types.
						IContactIdentity objBuilderIdentity = 
							CompList.GetByID(m_CONTACTIDENTITY) as IContactIdentity;
						if(objBuilderIdentity != null)
						{
							result += objBuilderIdentity.CopyFrom(objBuilder.Identity);
						}
						else
						{ result += new Result(this, ResultCodesApplet.NULLComponent, 
							  ResultSeverity.Error, "NULL ContactIdentity component in OnClickSelectIndividualBuilderIdentity()."); }
					}

					// Same container sequence as the company case, with the individual form
					// disabled because it shows a stored identity.
					if(result.IsSuccess)
					{ result += SwapView(m_BUILDERIDENTIFICATIONUserControlContainer, 
						  PagePath+"/"+m_INDIVIDUALBUILDERIDENTIFICATIONPage); }

					if(result.IsSuccess)
					{ result += DisablePageControls(m_INDIVIDUALBUILDERIDENTIFICATIONGroupArea); }

					if(result.IsSuccess)
					{ result += SwapView(m_BUILDERINFORMATIONUserControlContainer,  
						  PagePath+"/"+m_CONTACTINFORMATIONTITLEPage); }

					if(result.IsSuccess)
					{ result += SwapView(m_EXISTINGBUILDERCONTACTSUserControlContainer, 
						  PagePath+"/"+m_BUILDERCONTACTSINFORMATIONPage); }

					if(result.IsSuccess)
					{ result += SwapView(m_BUILDERCONTACTUserControlContainer, 
						  PagePath+"/"+m_BLANKPage); }

					if(result.IsSuccess)
					{
						DataTable dtBuilderContacts = null;

						// An individual builder's only known contact is the one just loaded, so
						// the contacts grid gets exactly one row.
						result += CreateBuilderContacts(out dtBuilderContacts);

						if(result.IsSuccess)
						{
							string sSelect = ServerApplication.Strings.LoadLocalString("Select", this);

							dtBuilderContacts.Rows.Add(new object[]{
								objBuilder.ContactKey, 
								sSelect, 
								objBuilder.AddressLine1+" "+objBuilder.AddressLine2,
								objBuilder.City, 
								objBuilder.State, 
								objBuilder.PostalCode });
						}

						if(result.IsSuccess)
						{ result += BindGridToDataTable(m_BUILDERCONTACTSINFORMATIONGrid, dtBuilderContacts); }
					}
				}
				else
				{ result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, 
					  "Could not retrieve the selected builder identity in OnClickSelectIndividualBuilderIdentity()."); }
			}
			else
			{ result += new Result(this, ResultCodesApplet.NULLGridState, ResultSeverity.Error, 
				  "NULL Builder Identity(GridState) in OnClickSelectIndividualBuilderIdentity()."); }

			return result;
		}

		#endregion

		#region " Private functions "

		/// <summary>
		/// This function binds the contents of a datatable to a Grid.
		/// </summary>
		/// <param name="p_sGridName">Grid Name</param>
		/// <param name="dtDataTable">Datatable to be bound to the grid</param>
		/// <returns>Result</returns>
		private Result BindGridToDataTable(string p_sGridName, DataTable dtDataTable)
		{
			Result result = Result.Success;

			// The grid is found by control name; if it is missing, NOTFOUNDControl is reported and
			// nothing is bound.
			Grid objGrid = FindControl(p_sGridName) as Grid;
			if(objGrid != null)
			{
				result += objGrid.AddData(dtDataTable);
			}
			else
			{ result += new Result(this, ResultCodesApplet.NOTFOUNDControl, 
				  ResultSeverity.Error, "NULL Grid control in BindGridToDataTable()."); }

			return result;
		}

		#region " Identification DB Operatives "

		/// <summary>
		/// This function builds the search parameters for searching the
		/// ContactIdentity Table for Company Builders.
		/// </summary>
		/// <param name="p_sCompanyName">Builder name</param>
		/// <param name="p_sCompanyAlternateName">Builder AlternateName</param>
		/// <param name="p_sCompanyFederalTaxID">Builder FederalTaxID</param>
		/// <returns>Search operatives</returns>
		private DBOperativeCollection BuildCompanyIdentitySearchDBOperative(
			string p_sCompanyName, string p_sCompanyAlternateName,
			string p_sCompanyFederalTaxID)
		{
			// Adds one condition per non-blank argument, so three blank inputs give an empty
			// collection. A value containing % uses Like and keeps % as a wildcard; any other
			// value must match exactly.
			DBOperativeCollection objSearchDBOperatives = new DBOperativeCollection();

			// The % test comes before the blank test, so a lone "%" still adds a Like condition
			// that matches every name. The value is passed untrimmed in both branches.
			if(p_sCompanyName.Contains("%"))
			{
				objSearchDBOperatives.Add(new IDOperativeByCommonID(
					m_RESOURCESProductFamily, "ContactIdentity.LastName", ComparisonOperator.Like,
					p_sCompanyName));
			} 
			else if(p_sCompanyName.Trim().Length>0)
			{
				objSearchDBOperatives.Add(new IDOperativeByCommonID(
					m_RESOURCESProductFamily, "ContactIdentity.LastName", ComparisonOperator.Equal,
					p_sCompanyName)); 
			}

			// The alternate name is searched in RequestedName, the same field that fills the
			// grid's alternate-name column.
			if(p_sCompanyAlternateName.Contains("%"))
			{
				objSearchDBOperatives.Add(new IDOperativeByCommonID(
					m_RESOURCESProductFamily, "ContactIdentity.RequestedName", ComparisonOperator.Like,
					p_sCompanyAlternateName));
			} 
			else if(p_sCompanyAlternateName.Trim().Length>0)
			{
				objSearchDBOperatives.Add(new IDOperativeByCommonID(
					m_RESOURCESProductFamily, "ContactIdentity.RequestedName", ComparisonOperator.Equal,
					p_sCompanyAlternateName)); 
			}

			// Example: a tax ID of "98%" gives a Like condition, "98-1" gives Equal, and "  "
			// gives no condition.
			if(p_sCompanyFederalTaxID.Contains("%"))
			{
				objSearchDBOperatives.Add(new IDOperativeByCommonID(
					m_RESOURCESProductFamily, "ContactIdentity.FederalTaxID", ComparisonOperator.Like,
					p_sCompanyFederalTaxID));
			} 
			else if(p_sCompanyFederalTaxID.Trim().Length>0)
			{
				objSearchDBOperatives.Add(new IDOperativeByCommonID(
					m_RESOURCESProductFamily, "ContactIdentity.FederalTaxID", ComparisonOperator.Equal,
					p_sCompanyFederalTaxID)); 
			}

			return objSearchDBOperatives;
		}

		/// <summary>
		/// This function builds the search parameters for searching the
		/// Contact Table for Individual Builders.
		/// </summary>
		/// <param name="p_sLastName">Builder Last name</param>
		/// <param name="p_sFirstName">Builder First name</param>
		/// <param name="p_sSSN">Builder SSN</param>
		/// <returns>Search operatives</returns>
		private DBOperativeCollection BuildIndividualIdentitySearchDBOperative(
			string p_sLastName, string p_sFirstName,
			string p_sSSN)
		{
			// Same rules as the company builder, but the paths go through Contact.Identity,
			// because the search runs over contacts.
			DBOperativeCollection objSearchDBOperatives = new DBOperativeCollection();

			if(p_sLastName.Contains("%"))
			{
				objSearchDBOperatives.Add(new IDOperativeByCommonID(
					m_RESOURCESProductFamily, "Contact.Identity.LastName", ComparisonOperator.Like,
					p_sLastName));
			} 
			else if(p_sLastName.Trim().Length>0)
			{
				objSearchDBOperatives.Add(new IDOperativeByCommonID(
					m_RESOURCESProductFamily, "Contact.Identity.LastName", ComparisonOperator.Equal,
					p_sLastName)); 
			}

			if(p_sFirstName.Contains("%"))
			{
				objSearchDBOperatives.Add(new IDOperativeByCommonID(
					m_RESOURCESProductFamily, "Contact.Identity.FirstName", ComparisonOperator.Like,
					p_sFirstName));
			} 
			else if(p_sFirstName.Trim().Length>0)
			{
				objSearchDBOperatives.Add(new IDOperativeByCommonID(
					m_RESOURCESProductFamily, "Contact.Identity.FirstName", ComparisonOperator.Equal,
					p_sFirstName)); 
			}

			// The SSN box is matched against IDLast4, the value shown in the grid's SSN column.
			if(p_sSSN.Contains("%"))
			{
				objSearchDBOperatives.Add(new IDOperativeByCommonID(
					m_RESOURCESProductFamily, "Contact.Identity.IDLast4", ComparisonOperator.Like,
					p_sSSN));
			} 
			else if(p_sSSN.Trim().Length>0)
			{
				objSearchDBOperatives.Add(new IDOperativeByCommonID(
					m_RESOURCESProductFamily, "Contact.Identity.IDLast4", ComparisonOperator.Equal,
					p_sSSN)); 
			}

			return objSearchDBOperatives;
		}

		#endregion

		#region " Contact DataTables "
		
		/// <summary>
		/// This function builds an empty DataTable object to store Builder 
		/// Contact information.
		/// </summary>
		/// <param name="p_dtBuilderContacts">Empty DataTable</param>
		/// <returns>Result</returns>
		private Result CreateBuilderContacts(out DataTable p_dtBuilderContacts)
		{
			Result result = Result.Success;

			// The table is created before the try, so the caller gets a usable object even if
			// adding a column fails and an error Result is returned.
			p_dtBuilderContacts = new DataTable();

			try
			{
				/// Column gcBuilderContactKey (Integer|ContactKey)
				/// Column gcBuilderAddress (String|Address)
				/// Column gcBuilderCity (String|City)
				/// Column gcBuilderState (String|State)
				/// Column gcBuilderZIP (String|Zip)
				
				p_dtBuilderContacts.Columns.Add(new DataColumn("gcBuilderContactKey", typeof (System.Int32)));
				// Six columns: key, select text, address, city, state, ZIP. The row arrays built
				// in the selection handlers must list values in this order.
				p_dtBuilderContacts.Columns.Add(new DataColumn("gcBuilderSelect", typeof(string)));
				p_dtBuilderContacts.Columns.Add(new DataColumn("gcBuilderAddress", typeof (System.String)));
				p_dtBuilderContacts.Columns.Add(new DataColumn("gcBuilderCity", typeof (System.String)));
				p_dtBuilderContacts.Columns.Add(new DataColumn("gcBuilderState", typeof (System.String)));
				p_dtBuilderContacts.Columns.Add(new DataColumn("gcBuilderZIP", typeof (System.String)));
			}
			catch(Exception exc)
			{
				result += new Result(this, ResultCodesApplet.FAILEDOperation, 
					ResultSeverity.Error, exc.Message, exc);
			}

			return result;
		}

		/// <summary>
		/// This function builds an empty DataTable object to store the
		/// Company Builder Identity
		/// </summary>
		/// <param name="p_dtCompanyBuilderIdentities">Empty DataTable</param>
		/// <returns>Result</returns>
		private Result CreateCompanyBuilderIdentities(out DataTable p_dtCompanyBuilderIdentities)
        {
            Result result = Result.Success;

			// Created before the try, so the out parameter is always assigned.
			p_dtCompanyBuilderIdentities = new DataTable();

            try
            {
				/// Column gcCompanyBuilderIdentityKey (Integer|IdentityKey)
				/// Column gcCompanyBuilderName (String|Name)
				/// Column gcCompanyBuilderAlternateName (String|AlternateName)
				
				p_dtCompanyBuilderIdentities.Columns.Add(new DataColumn("gcCompanyBuilderIdentityKey", typeof (System.Int32)));
				// Four columns: identity key, select text, name, alternate name. The company
				// search fills rows in this order.
				p_dtCompanyBuilderIdentities.Columns.Add(new DataColumn("gcCompanyBuilderSelect", typeof(string)));
				p_dtCompanyBuilderIdentities.Columns.Add(new DataColumn("gcCompanyBuilderName", typeof (System.String)));
				p_dtCompanyBuilderIdentities.Columns.Add(new DataColumn("gcCompanyBuilderAlternateName", typeof (System.String)));
            }
            catch(Exception exc)
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, 
					ResultSeverity.Error, exc.Message, exc);
            }

			return result;
        }

		/// <summary>
		/// This function builds an empty DataTable object to store the
		/// Individual Builder Identity
		/// </summary>
		/// <param name="p_dtIndividualBuilderIdentities">Empty DataTable</param>
		/// <returns>Result</returns>
		private Result CreateIndividualBuilderIdentities(out DataTable p_dtIndividualBuilderIdentities)
		{
			Result result = Result.Success;

			// Created before the try, so the out parameter is always assigned.
			p_dtIndividualBuilderIdentities = new DataTable();

			try
			{
				/// Column gcIndividualBuilderContactKey (Integer|ContactKey)
				/// Column gcIndividualBuilderName (String|Name)
				/// Column gcIndividualBuilderAddress (String|Address)
				/// Column gcIndividualBuilderCity (String|City)
				/// Column gcIndividualBuilderState (String|State)
				/// Column gcIndividualBuilderZIP (String|ZIP)

				p_dtIndividualBuilderIdentities.Columns.Add(new DataColumn("gcIndividualBuilderContactKey", typeof (System.Int32)));
				// Eight columns; the SSN column receives Identity.IDLast4 from the individual
				// search.
				p_dtIndividualBuilderIdentities.Columns.Add(new DataColumn("gcIndividualBuilderSelect", typeof(string)));
				p_dtIndividualBuilderIdentities.Columns.Add(new DataColumn("gcIndividualBuilderName", typeof (System.String)));
				p_dtIndividualBuilderIdentities.Columns.Add(new DataColumn("gcIndividualBuilderSSN", typeof (System.String)));
				p_dtIndividualBuilderIdentities.Columns.Add(new DataColumn("gcIndividualBuilderAddress", typeof (System.String)));
				p_dtIndividualBuilderIdentities.Columns.Add(new DataColumn("gcIndividualBuilderCity", typeof (System.String)));
				p_dtIndividualBuilderIdentities.Columns.Add(new DataColumn("gcIndividualBuilderState", typeof (System.String)));
				p_dtIndividualBuilderIdentities.Columns.Add(new DataColumn("gcIndividualBuilderZIP", typeof (System.String)));
			}
			catch(Exception exc)
			{
				result += new Result(this, ResultCodesApplet.FAILEDOperation, 
					ResultSeverity.Error, exc.Message, exc);
			}

			return result;
		}

		#endregion

		#region " DisablePageControls "

		/// <summary>
		/// This function disables the page controls.
		/// </summary>
		/// <param name="controlName">Name of the control</param>
		/// <returns>result</returns>
		private Result DisablePageControls(string controlName)
		{
			Result result = Result.Success;

            // Finds the container by name. A GroupArea goes to the GroupArea overload and anything
            // else is handled as a GroupBox.
            Control controlObj = FindControl(controlName);

			if(controlObj!=null)
			{
				if(controlObj is GroupArea)
				{
					result += DisablePageControls((GroupArea)controlObj);
				}
				else
				{
					result += DisablePageControls((GroupBox)controlObj);
				}
			}
			else
			{ result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, 
				  "Group Area control not found in DisablePageControls()."); }

			return result;
		}
		
		/// <summary>
		/// This function disables the page controls passed in before rendering the page
		/// </summary>
		/// <param name="groupArea">GroupArea Control</param>
		/// <returns>result</returns>
		private Result DisablePageControls(GroupArea groupArea)
		{
			Result result = Result.Success;

			// Walks only direct children, descending into nested GroupAreas. A child of any other
			// container type is passed to DisableNonContainerControls, which leaves it unchanged.
			foreach(Control control in groupArea.Controls)
			{
				if (control is GroupArea)
				{
					result += DisablePageControls((GroupArea)control);
				}
				else
				{
					DisableNonContainerControls(control);
				}
			}

			return result;
		}

		/// <summary>
		/// This function disables the page controls passed in before rendering the page
		/// </summary>
		/// <param name="groupBox">GroupBox Control</param>
		/// <returns>result</returns>
		private Result DisablePageControls(GroupBox groupBox)
		{			
			Result result = Result.Success;

			// GroupBox version of the same walk, descending only into nested GroupBoxes.
			foreach(Control control in groupBox.Controls)
			{
				if (control is GroupBox)
				{
					result += DisablePageControls((GroupBox)control);
				}
				else
				{
					DisableNonContainerControls(control);
				}
			}

			return result;
		}

		/// <summary>
		/// This function disables individual page controls
		/// </summary>
		/// <param name="objControl">Object Control to be disabled</param>
		private void DisableNonContainerControls(System.Web.UI.Control objControl)
		{
			// Only edit boxes, drop-downs, check boxes and HTMLComments are disabled. The checks
			// are independent, so any other control type is left as it is.
			if (objControl is EditBox)
			{
				((EditBox)objControl).Enabled = false;
			}

			if(objControl is DropDownBox)
			{
				((DropDownBox)objControl).Enabled = false;
			}
			
			if (objControl is Welririx.UI.Web.Controls.CheckBox)
			{
				((Welririx.UI.Web.Controls.CheckBox)objControl).Enabled = false;
			}
			
			if(objControl is HTMLComments)
			{
				((HTMLComments)objControl).Enabled = false;
			}
		}

		#endregion

		#region " Rendering "

		/// <summary>
		/// This function loads the screen when the applet is being
		/// created from the account creation screen.
		/// </summary>
		private Result RenderBuilderAccountsContact()
		{
			Result result = Result.Success;

			// Company is the default type when none has been saved.
			BuilderType eBuilderType = BuilderType.Company;
			object objBuilderType = GetStateValue(m_SVBUILDERTYPE);
			// Without a saved type, this is the first render: Company is saved and only the search
			// parameters are shown, with no forms below them.
			if(objBuilderType != null)
			{
				// The saved value is read back by name, for example "Individual" gives
				// BuilderType.Individual, and the matching label prompt is switched off again.
				eBuilderType = (BuilderType)Enum.Parse(typeof(BuilderType),Converter.CastToString(objBuilderType));
				result += SelectBuilderTypePrompt(eBuilderType);
			}
			else
			{
				SaveStateValue(m_SVBUILDERTYPE, eBuilderType);
			}

			if(result.IsSuccess)
			{ result += RenderBuilderSearchParams(eBuilderType); }

			// When a type was saved, the user is returning to this page, so the builder forms are
			// rebuilt from the components as they stand.
			if(objBuilderType != null)
			{
				IContactIdentity objBuilderIdentity = CompList.GetByID(m_CONTACTIDENTITY) as IContactIdentity;
				IContact objBuilderContact = CompList.GetByID(m_CONTACT) as IContact;

				if(objBuilderIdentity == null)
				{ result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, 
					  "NULL ContactIdentity component in RenderBuilderAccountsContact()."); }

				if(objBuilderContact == null)
				{ result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, 
					  "NULL Contact component in RenderBuilderAccountsContact().");}

				if(result.IsSuccess)
				{ result += SwapView(m_EXISTINGBUILDERSUserControlContainer, PagePath+"/"+m_BLANKPage); }

				if(result.IsSuccess)
				{
					if(eBuilderType==BuilderType.Company)
					{
						result += SwapView(m_BUILDERIDENTIFICATIONUserControlContainer, 
                            PagePath + "/" + m_COMPANYBUILDERIDENTIFICATIONPage);
						// A key above 1 means the identity was loaded from storage, so its form is
						// locked, as in the selection handlers. For example, key 57 is locked,
						// while a newly entered identity whose key is 1 or less stays editable.
						if(result.IsSuccess && objBuilderIdentity.IdentityKey > 1)
						{
							result += DisablePageControls(m_COMPANYBUILDERIDENTIFICATIONGroupArea);
						}
					}
					else
					{
						result += SwapView(m_BUILDERIDENTIFICATIONUserControlContainer, 
                            PagePath + "/" + m_INDIVIDUALBUILDERIDENTIFICATIONPage);
						if(result.IsSuccess && objBuilderIdentity.IdentityKey > 1)
						{
							result += DisablePageControls(m_INDIVIDUALBUILDERIDENTIFICATIONGroupArea);
						}
					}
				}

				if(result.IsSuccess)
				{ result += SwapView(m_BUILDERINFORMATIONUserControlContainer, 
                      PagePath + "/" + m_CONTACTINFORMATIONTITLEPage); }

				if(result.IsSuccess)
				{ result += SwapView(m_EXISTINGBUILDERCONTACTSUserControlContainer, 
                       PagePath + "/" + m_BLANKPage); }

				// The contact form always comes back, locked only when its ContactKey is above 1,
				// meaning an existing contact was chosen.
				if(result.IsSuccess)
				{ result += SwapView(m_BUILDERCONTACTUserControlContainer, 
					  PagePath+"/"+m_CONTACTINFORMATIONPage); }

				if(result.IsSuccess)
				{
					if(objBuilderContact.ContactKey > 1)
					{
						result += DisablePageControls(m_BUILDERCONTACTINFORMATIONGroupArea);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// This function will bring forward the respective Builder User
		/// Control along with its required parameters:
		/// 1. Company
		/// 2. Individual
		/// </summary>
		/// <param name="p_eBuilderType">Builder Type</param>
		private Result RenderBuilderSearchParams(BuilderType p_eBuilderType)
		{
			Result result = Result.Success;

			// One container receives the company or individual search parameter control, chosen by
			// the type.
			result += SwapView(m_SEARCHPARAMETERSUserControlContainer, 
				string.Concat(PagePath, "/", p_eBuilderType == BuilderType.Company ? 
				m_COMPANYSEARCHPARAMSPage : m_INDIVIDUALSEARCHPARAMSPage));

			return result;
		}

		/// <summary>
		/// This function will render a prompt for the selected Builder Type.
		/// </summary>
		/// <param name="p_eBuilderType">Builder Type</param>
		/// <returns>Result</returns>
		private Result SelectBuilderTypePrompt(BuilderType p_eBuilderType)
		{
			Result result = Result.Success;

			// The selected type's label gets InfoViewerEnable false and the other gets true.
			// Company gives company false, individual true, and Individual gives the reverse.
			result += Page.AddCommand(new CmdSetControlAttribute(
                m_BUILDERCOMPANYLabel, "InfoViewerEnable", (p_eBuilderType == BuilderType.Company ? false : true)));

			result += Page.AddCommand(new CmdSetControlAttribute(
				m_BUILDERINDIVIDUALLabel, "InfoViewerEnable", (p_eBuilderType == BuilderType.Individual ? false : true)));

			return result;
		}

		#endregion

		#endregion

		#region " Address Search "

		#region " On Key Events "

		/// <summary>
		/// This function returns information about the address selected
		/// </summary>
		public Result OnViewAddress(object address)
		{
			Result result = Result.Success;

			// A null argument keeps the default key. Only a key above 1 opens the viewer, so
			// anything else returns success without opening it.
			int iAddressKey = NullDefault.IntDefault;
			if(address != null)
			{
				iAddressKey = Converter.CastToInt(address);
			}

			if(iAddressKey > 1)
			{
                result += this.CallChildApplet("Welririx.Property.AddressViewerApplet", null, iAddressKey);
			}

			return result;
		}

		/// <summary>
		/// This function calls the Route Ppup Applet
		/// and sets the appropriate state to manage the 
		/// lookup search criteria.
		/// </summary>
		/// <returns>Result</returns>
		public Result OnClickAddressSelectionAddressRoutePopup()
		{
			Result result = Result.Success;

			// Passes the RouteId currently held and registers OnSelectAddressSelectionAddressRoute
			// as the callback that receives the popup's grid state.
			IRoute objRoute = CompList.GetByID(m_ROUTE) as IRoute;
			if(objRoute != null)
			{
				result += CallChildApplet(m_ROUTESEARCHApplet, 
					new EventDelegate(OnSelectAddressSelectionAddressRoute), 
					objRoute.RouteId);
			}
			else
			{
				result += new Result(this, ResultCodesApplet.NULLComponent, 
					ResultSeverity.Error, "Null object Route in CompList in OnClickAddressSelectionAddressRoutePopup().");
			}

			return result;
		}

		/// <summary>
		/// This function clears the Address Selection data.
		/// </summary>
		/// <returns>Result</returns>
		public Result OnClickAddressSelectionClear()
		{
			Result result = Result.Success;

			// The route is cleared first, and the criteria and grid only if that succeeds. Passing
			// true also empties every search edit box.
			result += ClearBillingRoute();

			if(result.IsSuccess)
			{ result += ClearAddressSearch(true); }

			return result;
		}

		/// <summary>
		/// This function generates Builder Accounts for all Addresses
		/// selected and displays a summary.
		/// </summary>
		/// <returns>Result</returns>
		public Result OnClickGenerateAccounts()
		{
			Result result = Result.Success;

			DataTable dtBuilderAccounts = null;

			// Builds the empty result table, then adds one row per ticked address before any
			// account is created.
			result += CreateBuilderAccounts(out dtBuilderAccounts);

			if(result.IsSuccess)
			{ result += GetSelectedAddresses(ref dtBuilderAccounts); }

			if(result.IsSuccess)
			{
				// With no ticked address the table is empty; AddressRequired is shown and the page
				// stays.
				if(dtBuilderAccounts.Rows.Count > 0)
				{
					IAccount objAccount = CompList.GetByID(m_ACCOUNT) as IAccount;
					IContact objContact = CompList.GetByID(m_CONTACT) as IContact;

					if(objAccount != null && objContact != null)
					{
						// The shared contact, which carries the builder identity copied in
						// OnClickSelectAddresses, is passed with the table so the account
						// component can fill each row's account columns.
						result += objAccount.CreateBuilderAccounts(objContact, ref dtBuilderAccounts);

						// Adds a readable reason text to every row whose account key is still 1 or
						// less.
						if(result.IsSuccess)
						{ result += SetAddressExclusionReasonDescription(ref dtBuilderAccounts); }

						if(result.IsSuccess)
						{
							// The filled table is saved before the page changes, because every
							// summary tab reads it back from this state value.
							SaveStateValue(m_SVBUILDERACCOUNTSSUMMARY, dtBuilderAccounts);

							SaveStateValue(m_SVPAGENAME, m_SUMMARYPage);

							result += SetViewPage(PagePath+"/"+m_SUMMARYPage);
						}
					}
					else
					{ result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, 
						  "NULL Account/Contact component in OnClickGenerateAccounts()."); }
				}
				else
				{ result += DisplayMessage("AddressRequired", NullDefault.StringDefault); }
			}

			return result;
		}

		/// <summary>
		/// This function takes the user back to the account creation 
		/// screen where they can modify the builder parameters.
		/// </summary>
		/// <returns>Result</returns>
		public Result OnClickAddressSelectionPrevious()
		{
			Result result = Result.Success;

			// Returns to the contact page without clearing the builder type or components.
			// RenderBuilderAccountsContact rebuilds the saved forms when InitialLoad runs for that
			// page.
			result += SetViewPage(PageUrl);

			SaveStateValue(m_SVPAGENAME, m_PAGE);

			return result;
		}

        /// <summary>
        /// This function causes to search for addresses based on user
        /// entered search criteria.
        /// </summary>
        /// <returns>Result</returns>
        public Result OnClickAddressSelectionSearch()
		{
			Result result = Result.Success;

			// Nothing is searched unless the page validators pass.
			if (ValidatePageControls())
			{
				int iRouteKey = NullDefault.IntDefault;
				IRoute objRoute = CompList.GetByID(m_ROUTE) as IRoute;
				if(objRoute != null)
				{
					// ValidateAddressRoute reloads the route from the typed RouteId before its key
					// is read, so the key reflects what is in the box rather than an earlier popup
					// choice.
					result += ValidateAddressRoute(objRoute);
					iRouteKey = objRoute.RouteKey;
				}
				else
				{
					result += new Result(this, ResultCodesApplet.NULLComponent, 
						ResultSeverity.Error, "Null object Route in CompList in OnClickAddressSelectionSearch().");
				}

				if(result.IsSuccess)
				{
					DataSetPager dsMatchingAddresses = null;	
					// The pager comes back through ref; a null pager leaves the grid and button
					// untouched.
					result += SearchAddresses(iRouteKey, ref dsMatchingAddresses);
					if (result.IsSuccess && dsMatchingAddresses!=null)
					{
						// No tables in the result disables generation. With a table, only its
						// first table is shown, replacing the previous grid contents.
						if (dsMatchingAddresses.Tables.Count > 0)
						{
							// Set the grids with the addresses.
							GridState objGridAddress = GetControlValue(m_ADDRESSGrid) as GridState;
							if (objGridAddress!=null)
							{
								// The old rows are cleared before the new ones are added, so
								// results from earlier searches do not remain.
								result += objGridAddress.ClearData();
								if(result.IsSuccess)
								{ result += objGridAddress.AddData(dsMatchingAddresses.Tables[0]); }
							}
							else
							{ result += new Result(this, ResultCodesApplet.NULLGridState, 
								  ResultSeverity.Error, "Null Control gsAddress (GridState) in OnClickAddressSelectionSearch()"); }

							// Enable the "Generate Accounts" button if there are addresses listed
							if (result.IsSuccess & dsMatchingAddresses.Tables[0].Rows.Count > 0)
							{ result += Page.AddCommand(new CmdSetInternalButtonDisabled(m_GENERATEACCOUNTSButton,false)); }
							else
							{ result += Page.AddCommand(new CmdSetInternalButtonDisabled(m_GENERATEACCOUNTSButton,true)); }
						}
						else 
						{
							// Disable the "Generate Accounts" button
							result += Page.AddCommand(new CmdSetInternalButtonDisabled(m_GENERATEACCOUNTSButton,true));
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// This function Selects the Route for the selected Grid Row in the 
		/// Popup Form.
		/// </summary>
		/// <param name="p_objAddressRoute">Grid State of the dialog form.</param>
		/// <returns>Result</returns>
		public Result OnSelectAddressSelectionAddressRoute(params object[] p_objAddressRoute)
		{
			Result result = Result.Success;

			// The popup passes its grid state as the first argument. If there is no argument, it
			// is not a GridState, or no row is selected, nothing changes.
			if(p_objAddressRoute.Length>0 && p_objAddressRoute[0] is GridState)
			{
				GridState objData = p_objAddressRoute[0] as GridState;
				if(objData!=null && objData.SelectedRows.Count > 0)
				{
					// Only the first selected row is used, even if the popup allowed several.
					GridState.GridRow selected = objData.SelectedRows[0];

					IRoute objRoute = CompList.GetByID(m_ROUTE) as IRoute;
					if(objRoute != null)
					{
						// The cell value is turned into a string and then into an int, then the
						// route is loaded by that key so RouteId matches the chosen route.
						objRoute.RouteKey = Converter.CastToInt(Converter.CastToString(
							selected.Cells["Route.RouteKey"].Value));
						result += objRoute.LoadByKey();
					}
					else
					{
						result += new Result(this, ResultCodesApplet.NULLComponent, 
							ResultSeverity.Error, "NULL object Route in CompList in OnSelectAddressSelectionAddressRoute().");
					}
				}
			}

			return result;
		}

		#endregion

		/// <summary>
		/// This function clears the GUI for the Address Selection.
		/// </summary>
		/// <param name="p_bClearCriteria">Clear the search parameters.</param>
		/// <returns>Result</returns>
		private Result ClearAddressSearch(bool p_bClearCriteria)
		{
			Result result = Result.Success;

			// Disable the "Generate Accounts" button
			result += Page.AddCommand(new CmdSetInternalButtonDisabled(m_GENERATEACCOUNTSButton,true));

			if(p_bClearCriteria)
			{
				// Matching keys are gathered into a list first and changed afterwards. If setting
				// a value writes into ControlValues, doing it while its enumerator is live would
				// invalidate the enumerator.
				IDictionaryEnumerator de = VContext.ControlValues.GetEnumerator();
				ArrayList alSearchEditKeys = new ArrayList();
				while(de.MoveNext())
				{
					if(Converter.CastToString(de.Key).IndexOf("SearchEdit_") != -1)
						alSearchEditKeys.Add(Converter.CastToString(de.Key));
				}				
		
				foreach(object objSearchEditKey in alSearchEditKeys)
				{
					if(Converter.CastToString(objSearchEditKey).IndexOf("SearchEdit_") != -1)
					{
						result += SetControlValueContaining(Converter.CastToString(objSearchEditKey), NullDefault.StringDefault);
					}
				}
			}

			GridState objGridAddress;

			if(result.IsSuccess)
			{
				// If the grid has posted state, only its data is cleared.
				objGridAddress = GetControlValueContaining(m_ADDRESSGrid) as GridState;
				if(objGridAddress!=null)
				{
					result += objGridAddress.ClearData();
				}
				else
				{
					// Without grid state, an empty table with the address key and street columns
					// is bound, so the grid still renders its columns with no rows.
					DataTable dtTemp = new DataTable();
					dtTemp.Columns.Add(m_gcAddressKey, typeof(int));
					dtTemp.Columns.Add("STNO", typeof(int));
					dtTemp.Columns.Add("PREDIR", typeof(string));
					dtTemp.Columns.Add("STNAME", typeof(string));
					dtTemp.Columns.Add("SUFFIX", typeof(string));
					dtTemp.Columns.Add("POSTDIR", typeof(string));
					dtTemp.Columns.Add("STSUB", typeof(string));
					dtTemp.Columns.Add("CITY", typeof(string));
					dtTemp.Columns.Add("STATE", typeof(string));
					dtTemp.Columns.Add("ZIP", typeof(string));

					// The grid is bound only if it is found; a missing grid is skipped without an
					// error.
					Grid grdTemp = (Grid)FindControl(m_ADDRESSGrid);
					if(grdTemp!=null)
						result += grdTemp.AddData(dtTemp);
				}
			}

			return result;
		}

		/// <summary>
		/// This function clears the Billing Route Component.
		/// </summary>
		/// <returns>Result</returns>
		private Result ClearBillingRoute()
		{
			Result result = Result.Success;

			// Clears the route component, then empties and focuses the route ID box, so the next
			// search has no route filter.
			IRoute objRoute = CompList.GetByID(m_ROUTE) as IRoute;
			if(objRoute != null)
			{
				result += objRoute.Clear();
			}
			else
			{
				result += new Result(this, ResultCodesApplet.NULLComponent, 
					ResultSeverity.Error, "Null object Route in CompList in ClearBillingRoute().");
			}

			if(result.IsSuccess)
			{
				result += Page.AddCommand(new CmdSetFocus(m_ROUTEIDEditbox));
				result += SetControlValueContaining(m_ROUTEIDEditbox, NullDefault.StringDefault);
			}

			return result;
		}

		/// <summary>
		/// This method builds the DataTable to keep track of builder 
		/// accounts created.
		/// </summary>
		/// <param name="p_dtBuilderAccounts">Builder account definition</param>
		/// <returns>Result</returns>
		private Result CreateBuilderAccounts(out DataTable p_dtBuilderAccounts)
		{
			Result result = Result.Success;

			// Created before the try, so the out parameter is always assigned even when an error
			// Result is returned.
			p_dtBuilderAccounts = new DataTable();

			try
			{
				/// Column gcAddressKey (Integer|AddressKey)
				/// Column gcAddress (String|Address)
				/// Column gcAccountKey (Integer|AccountKey)
				/// Column gcAccountNumber (String|AccountNumber)
				/// Column gcExclusionReason (String|ExclusionReason)
				/// Column gcExclusionReasonDescription (String|ExclusionReasonDescription)

				DataColumn[] PKBuilderAccounts = new DataColumn[1];

				DataColumn iAddressKeyColumn = new DataColumn("gcAddressKey", typeof (System.Int32));
				p_dtBuilderAccounts.Columns.Add(iAddressKeyColumn);
				// gcAddressKey is the primary key, so the table rejects a second row for the same
				// address.
				PKBuilderAccounts[0] = iAddressKeyColumn;
				p_dtBuilderAccounts.Columns.Add(new DataColumn("gcAddress", typeof (System.String)));

				DataColumn iAccountKeyColumn = new DataColumn("gcAccountKey", typeof (System.Int32));
				// Every row starts with account key 1. Rows that keep a key of 1 or less count as
				// excluded in the summary and rows above 1 as created. For example, keys 1, 1 and
				// 204 give two exclusions and one account.
				iAccountKeyColumn.DefaultValue = 1;
				p_dtBuilderAccounts.Columns.Add(iAccountKeyColumn);
				p_dtBuilderAccounts.Columns.Add(new DataColumn("gcAccountNumber", typeof (System.String)));

				p_dtBuilderAccounts.Columns.Add(new DataColumn("gcExclusionReason", typeof (System.String)));
				// The reason column holds an exclusion reason name; its description is filled
				// later by SetAddressExclusionReasonDescription.
				p_dtBuilderAccounts.Columns.Add(new DataColumn("gcExclusionReasonDescription", typeof (System.String)));

				p_dtBuilderAccounts.PrimaryKey = PKBuilderAccounts;
			}
			catch(Exception exc)
			{
				result += new Result(this, ResultCodesApplet.FAILEDOperation, 
					ResultSeverity.Error, exc.Message, exc);
			}

			return result;
		}

		/// <summary>
		/// This function fills the DataTable with Address Keys and Addresses.
		/// </summary>
		/// <param name="p_dtBuilderAccounts">Data For Processing</param>
		/// <returns>Result</returns>
		private Result GetSelectedAddresses(ref DataTable p_dtBuilderAccounts)
		{
			Result result = Result.Success;

			// The grid's posted state is read by its decorated name. If it is missing,
			// NULLGridState is reported.
			GridState objAddresses = GetControlValue(GetDecoratedName(m_ADDRESSGrid)) as GridState;
			if(objAddresses!=null)
			{
				//Checked Grid has data?
				if(objAddresses.SelectedRows.Count>0)
				{
					// One address component is reused for every row and cleared first, so fields
					// from the previous address cannot leak into the next one.
					IAddress objAddress = ServerApplication.NewComponent(m_ADDRESSMoniker, CurrentUser) as IAddress;
					if(objAddress!=null)
					{
						foreach(GridState.GridRow gridrow in objAddresses.SelectedRows)
						{
							result += objAddress.Clear();

							if(result.IsSuccess)
							{
								// The key comes from the "Address.AddressKey" cell of each ticked
								// row.
								objAddress.AddressKey = Converter.CastToInt(gridrow.Cells[m_gcAddressKey].Value);

								result += objAddress.LoadByKey();
							}

							if(result.IsSuccess)
							{
								string sAddress = NullDefault.StringDefault;

								// AsString supplies the display text stored in gcAddress; a row is
								// added only if this succeeds.
								result += objAddress.AsString(ref sAddress);

								if(result.IsSuccess)
								{
									// Only key and address text are set here; the account columns
									// keep their defaults until CreateBuilderAccounts fills them.
									DataRow dtRow = p_dtBuilderAccounts.NewRow();
									dtRow.BeginEdit();

									dtRow["gcAddressKey"] = objAddress.AddressKey;
									dtRow["gcAddress"] = sAddress;
									
									dtRow.EndEdit();

									p_dtBuilderAccounts.Rows.Add(dtRow);
								}
							}
						}

						// Marks all added rows unchanged before the table is passed on.
						p_dtBuilderAccounts.AcceptChanges();
					}
					else
					{
						result += new Result(this, ResultCodesApplet.NULLComponent, 
							ResultSeverity.Error, "NULL Address component in GetSelectedAddresses().");
					}
				}
			}
			else
			{ 
				result += new Result(this, ResultCodesApplet.NULLGridState, 
					ResultSeverity.Error, "Null Control grdAddress (gridState) in GetSelectedAddresses()."); 
			}

			return result;
		}

		/// <summary>
		/// This function calls the AddressSearchApplet to search
		/// for addresses.
		/// </summary>
		/// <param name="p_iRouteKey">Route Key</param>
		/// <param name="p_dsMatchingAddresses">Results of query</param>
		/// <returns>Result</returns>
		private Result SearchAddresses(int p_iRouteKey, ref DataSetPager p_dsMatchingAddresses)
		{
			Result result = Result.Success;

			// Set up the query
			DBOperativeCollection objColumns = new DBOperativeCollection();
			DBOperativeCollection objWhereClause = new DBOperativeCollection();

			// The child applet must exist. Without it, FAILEDOperation is reported and no query
			// runs.
			VisualDelegate objAddressSearchApplet = FindChild(m_ADDRESSSEARCHApplet);
			if(objAddressSearchApplet!=null)
			{
				result += CallChildApplet(objAddressSearchApplet, "GetSearchParams", 
					objColumns, objWhereClause, false); }
			else
			{ result += new Result(this, ResultCodesApplet.FAILEDOperation, 
				  ResultSeverity.Error, "Welririx.Property.AddressSearchApplet not found in SearchAddresses()"); }

			if(result.IsSuccess)
			{
				// Builds the query for the current user's data provider.
				SqlBuilder objSqlBuilder = new SqlBuilder(Context.CurrentUser.GetProvider());
				objSqlBuilder.InitializeQuery();

				// A route key of 0 means no route filter. The route key is -1 after a failed route
				// validation; its message does not make the result unsuccessful, so the search
				// runs, and no route has that key, so it finds no addresses.
				if(p_iRouteKey != 0)
				{
					// If the search applet already added conditions, the route filter is joined
					// with AND. For example, route key 12 after two conditions appends " AND
					// ADDRESS.ADDRKEY IN ( ... ROUTEKEY = 12 ) ".
					if(objWhereClause.Count>0)
					{
						objWhereClause.Add(new IDOpFreeForm(string.Concat(" AND ADDRESS.ADDRKEY IN ( SELECT RTADDR.ADDRKEY FROM METERMANAGEMENT_WATER.RTADDR RTADDR WHERE RTADDR.ROUTEKEY = ",p_iRouteKey," ) ")));
					}
					else
					{
                        objWhereClause.Add(new IDOpFreeForm(string.Concat(" ADDRESS.ADDRKEY IN ( SELECT RTADDR.ADDRKEY FROM METERMANAGEMENT_WATER.RTADDR RTADDR WHERE RTADDR.ROUTEKEY = ", p_iRouteKey, " ) ")));
					}
				}

				if(result.IsSuccess)
				{
					// The base Address table is added first, then lookup tables that depend on the
					// culture, then AddressStatus.
					result += objSqlBuilder.AddTableToQuery(m_PROPERTYProductFamily, "Address");

					// The culture name is lower-cased, so "en-AU" and "en-au" both pick the
					// StreetType table.
					switch(ServerApplication.SysConfig.Culture.Name.ToLower())
					{
						case ("en-au"):
						case ("en-nz"):
							result += objSqlBuilder.AddTableToQuery(m_PROPERTYProductFamily, "Address.StreetType");
							break;
						case ("en-ca"):
							result += objSqlBuilder.AddTableToQuery(m_PROPERTYProductFamily, "Address.PreDirection");
							break;
						default:
							// Every culture not listed adds both the PreDirection and the Suffix
							// tables.
							result += objSqlBuilder.AddTableToQuery(m_PROPERTYProductFamily, "Address.PreDirection");
							result += objSqlBuilder.AddTableToQuery(m_PROPERTYProductFamily, "Address.Suffix");				
							break;
					}

					result += objSqlBuilder.AddTableToQuery(m_PROPERTYProductFamily, "Address.AddressStatus");

					// Columns and conditions from the search applet, plus any route filter, are
					// applied before the query runs, and the results come back through the ref
					// pager.
					objSqlBuilder.SetAllSelectColumns(objColumns);
					objSqlBuilder.SetAllWhereOperatives(objWhereClause);

					result += objSqlBuilder.ExecuteSql(ref p_dsMatchingAddresses);
				}
			}

			return result;
		}

		/// <summary>
		/// This function determines the appropriate descriptions
		/// for each of the exclusion reasons.
		/// </summary>
		/// <returns>Result</returns>
		private Result SetAddressExclusionReasonDescription(ref DataTable p_dtBuilderAccounts)
		{
			Result result = Result.Success;

			try
			{
				// Maps every BuilderAccountExclusionReason name to its localized text, loaded once
				// per call.
				Hashtable htExclusionReasons = new Hashtable();

				string[] sExclusionReasons = Enum.GetNames(typeof(BuilderAccountExclusionReason));
				for(int i=0; i<sExclusionReasons.Length;i++)
				{
					htExclusionReasons.Add(sExclusionReasons[i], 
						ServerApplication.Strings.LoadLocalString(sExclusionReasons[i], this));
				}

				// Only excluded rows (account key 1 or less) get a description. Rows with a
				// created account keep an empty description.
				DataRow[] dtRows = p_dtBuilderAccounts.Select("gcAccountKey <= 1");
				foreach(DataRow oRow in dtRows)
				{
					// The reason is looked up by its name string. A reason that is not an enum
					// name has no entry in the table.
					object objExclusionReasonKey = oRow["gcExclusionReason"];

					oRow["gcExclusionReasonDescription"] = 
						Converter.CastToString(htExclusionReasons[objExclusionReasonKey]);
					
					// Changes are accepted row by row and then for the whole table, so the table
					// saved in state has no pending edits.
					oRow.AcceptChanges();
				}

				p_dtBuilderAccounts.AcceptChanges();
			}
			catch(Exception exc)
			{
				result += new Result(this, ResultCodesApplet.FAILEDOperation, 
					ResultSeverity.Error, exc.Message, exc);
			}

			return result;
		}

		/// <summary>
		/// This function validates the Address Route.
		/// </summary>
		/// <param name="p_objRoute">Route</param>
		/// <returns>Result</returns>
		private Result ValidateAddressRoute(IRoute p_objRoute)
		{
			Result result = Result.Success;

			// The typed RouteId is kept, the route is cleared, and only the ID is put back, so no
			// key from an earlier lookup survives.
			string sRouteId = p_objRoute.RouteId;
			result += p_objRoute.Clear();
			if(result.IsSuccess)
			{
				p_objRoute.RouteId = sRouteId;
				// An empty ID skips validation entirely, which means no route filter in
				// SearchAddresses.
				if(sRouteId.Length > 0)
				{
					// Route Key checking
					bool bRouteId = false;
					Result resultRouteLoadById = Result.Success;
					// IDs containing % are not looked up and count as invalid, because a wildcard
					// cannot name one route.
					if(sRouteId.IndexOf('%') < 0)
					{
						resultRouteLoadById += p_objRoute.LoadByID();
					}
					else
					{
						bRouteId = true;
					}
					// A failed load, no matching route, or a wildcard ID sets the key to -1,
					// focuses the ID box and shows InvalidRoute beside it. For example, "R1%" and
					// an unknown "R99" both end here.
					if (!resultRouteLoadById.IsSuccess || resultRouteLoadById.IsNoDataFound || bRouteId)
					{
						p_objRoute.RouteKey = -1;
						result += Page.AddCommand(new CmdSetFocus(m_ROUTEIDEditbox));
						result += DisplayMessage("InvalidRoute", m_ROUTEIDEditbox);
					}
				}
			}

			return result;
		}

		#endregion

		#region " Summary "

		#region " OnKeys "

		/// <summary>
		/// This function causes the first tab (created accounts) to 
		/// initialize and render the user control accordingly.
		/// </summary>
		/// <param name="p_objTabID">Tab Id</param>
		/// <returns>Result</returns>
		public Result OnClickSummaryCreatedAccounts(params object[] p_objTabID)
		{
			Result result = Result.Success;

			// The tab ID is the first parameter, so a call with no parameters would have nothing
			// to read. The tab is filled with its user control before its grid is bound.
			result += FillTab(VContext.SourceID, Converter.CastToString(p_objTabID[0]), 
				PagePath+"/"+m_SUMMARYCREATEDACCOUNTSPage);

			if(result.IsSuccess)
			{ result += RenderSummaryCreatedAccounts(); }

			return result;
		}

		/// <summary>
		/// This function causes the second tab (excluded addresses) to 
		/// initialize and render the user control accordingly.
		/// </summary>
		/// <param name="p_objTabID">Tab Id</param>
		/// <returns>Result</returns>
		public Result OnClickSummaryExcludedAddresses(params object[] p_objTabID)
		{
			Result result = Result.Success;

			// Loads the excluded-addresses control into the clicked tab, then binds the excluded
			// rows.
			result += FillTab(VContext.SourceID, Converter.CastToString(p_objTabID[0]), 
				PagePath+"/"+m_SUMMARYEXCLUDEDADDRESSESPage);

			if(result.IsSuccess)
			{ result += RenderSummaryExcludedAddresses(); }

			return result;
		}

		/// <summary>
		/// This function causes the third tab (final summary) to 
		/// initialize and render the user control accordingly.
		/// </summary>
		/// <param name="p_objTabID">Tab Id</param>
		/// <returns>Result</returns>
		public Result OnClickSummaryFinalized(params object[] p_objTabID)
		{
			Result result = Result.Success;

			// Loads the totals control into the clicked tab, then builds its bullet lines.
			result += FillTab(VContext.SourceID, Converter.CastToString(p_objTabID[0]), 
				PagePath+"/"+m_SUMMARYFINALIZEDPage);

			if(result.IsSuccess)
			{ result += RenderSummaryFinalized(); }

			return result;
		}

		#endregion

		/// <summary>
		/// This function renders the created accounts and assigns
		/// a sort/filter to the created accounts table.
		/// </summary>
		/// <returns>Result</returns>
		private Result RenderSummaryCreatedAccounts()
		{
			Result result = Result.Success;

			// Reads the result table saved by OnClickGenerateAccounts; if it is missing, a failed
			// operation is reported.
			object objCreatedAccounts = GetStateValue(m_SVBUILDERACCOUNTSSUMMARY);
			if(objCreatedAccounts != null)
			{
				DataTable dtCreatedAccounts = (DataTable)objCreatedAccounts;
				
				// The filter selects rows whose account key is above 1, meaning an account was
				// created.
				dtCreatedAccounts.DefaultView.RowFilter = "gcAccountKey > 1";

				result += BindGridToDataTable(m_SUMMARYCREATEDACCOUNTSGrid, dtCreatedAccounts.DefaultView.Table);
			}
			else
			{ result += new Result(this, ResultCodesApplet.FAILEDOperation, 
				  ResultSeverity.Error, "Could not retrieve state value in RenderSummaryCreatedAccounts()."); }

			return result;
		}

		/// <summary>
		/// This function renders the excluded accounts and assigns
		/// a sort/filter to the excluded accounts table.
		/// </summary>
		/// <returns>Result</returns>
		private Result RenderSummaryExcludedAddresses()
		{
			Result result = Result.Success;

			object objCreatedAccounts = GetStateValue(m_SVBUILDERACCOUNTSSUMMARY);
			if(objCreatedAccounts != null)
			{
				DataTable dtCreatedAccounts = (DataTable)objCreatedAccounts;

				// The filter selects rows whose account key is 1 or less, meaning the address was
				// excluded.
				dtCreatedAccounts.DefaultView.RowFilter = "gcAccountKey <= 1";

				result += BindGridToDataTable(m_SUMMARYEXCLUDEDADDRESSESGrid, dtCreatedAccounts.DefaultView.Table);
			}
			else
			{ result += new Result(this, ResultCodesApplet.FAILEDOperation, 
				  ResultSeverity.Error, "Could not retrieve state value in RenderSummaryExcludedAddresses()."); }

			return result;
		}

		/// <summary>
		/// This functions renders the final summary of the process.
		/// </summary>
		private Result RenderSummaryFinalized()
		{
			Result result = Result.Success;

			// The totals are counted from the same saved table the two grid tabs use.
			object objCreatedAccounts = GetStateValue(m_SVBUILDERACCOUNTSSUMMARY);
			if(objCreatedAccounts != null)
			{
				DataTable dtCreatedAccounts = (DataTable)objCreatedAccounts;

				GroupArea gaSummaryFinalized = (GroupArea)FindControl(m_SUMMARYFINALIZEDGroupArea);
				if(gaSummaryFinalized != null)
				{
					// The area is emptied before building, so opening the tab again does not
					// duplicate the bullets.
					gaSummaryFinalized.Controls.Clear();
					DynamicGUI objDynamicGUI = new DynamicGUI(gaSummaryFinalized);

					objDynamicGUI.SetToDefaultParent();
					// The first bullet shows the total number of rows, which is the number of
					// addresses selected.
					result += objDynamicGUI.AddTextTemplate("ttAddressesSelectedSummary", "{0}", 400, true, "BulletImage.gif");
					objDynamicGUI.SetParent("ttAddressesSelectedSummary");
					result += objDynamicGUI.AddLabel("lblAddressesSelectedSummary", ServerApplication.Strings.
						LoadLocalString("AddressesSelectedSummary", this, 
						Converter.CastToString(dtCreatedAccounts.Rows.Count)));

					if(result.IsSuccess)
					{
						// The second bullet counts rows with an account key above 1. For example,
						// 5 addresses with 3 created accounts show 5 and 3.
						DataRow[] drAccountCreatedSummary = dtCreatedAccounts.Select("gcAccountKey > 1");

						objDynamicGUI.SetToDefaultParent();
						result += objDynamicGUI.AddTextTemplate("ttAccountsCreatedSummary", "{0}", 400, true, "BulletImage.gif");
						objDynamicGUI.SetParent("ttAccountsCreatedSummary");
						result += objDynamicGUI.AddLabel("lblAccountsCreatedSummary", ServerApplication.Strings.
							LoadLocalString("AccountsCreatedSummary", this, 
							Converter.CastToString(drAccountCreatedSummary.Length)));
					}

					if(result.IsSuccess)
					{
						// The excluded bullet, and the reason breakdown below it, appear only when
						// at least one row was excluded.
						DataRow[] drAccountExclusionSummary = dtCreatedAccounts.Select("gcAccountKey <= 1");
						if(drAccountExclusionSummary.Length > 0)
						{
							objDynamicGUI.SetToDefaultParent();
							result += objDynamicGUI.AddTextTemplate("ttAddressesExcludedSummary", "{0}", 400, true, "BulletImage.gif");
							objDynamicGUI.SetParent("ttAddressesExcludedSummary");
							result += objDynamicGUI.AddLabel("lblAddressesExcludedSummary", ServerApplication.Strings.
								LoadLocalString("AddressesExcludedSummary", this, 
								Converter.CastToString(drAccountExclusionSummary.Length)));

							if(result.IsSuccess)
							{
								GroupArea gaSummaryExclusionReasons = (GroupArea)FindControl(m_SUMMARYEXCLUSIONREASONGroupArea);
								if(gaSummaryExclusionReasons != null)
								{
									// The reason area is emptied and gets its own builder, so the
									// reason lines go into this area and not the totals area.
									gaSummaryExclusionReasons.Controls.Clear();
									objDynamicGUI = new DynamicGUI(gaSummaryExclusionReasons);

									if(result.IsSuccess)
									{
                                        // Counts excluded rows with one reason, matched by the
                                        // enum name in quotes; the line is added only if the count
                                        // is above 0. For example, 2 such rows give one line
                                        // showing 2.
                                        DataRow[] exclusionSummary = dtCreatedAccounts.Select("gcAccountKey <= 1 AND gcExclusionReason = '"
                                            + BuilderAccountExclusionReason.OwnerAccountExists + "'");
										if(exclusionSummary.Length > 0)
										{
											objDynamicGUI.SetToDefaultParent();
											result += objDynamicGUI.AddTextTemplate("ttOwnerAccountExistsSummary", 
												"{img:Billing/Account/CreateBuilderAccounts/Bullet2.gif}{0}", 360, false);
											objDynamicGUI.SetParent("ttOwnerAccountExistsSummary");
											result += objDynamicGUI.AddLabel("lblOwnerAccountExistsSummary", ServerApplication.Strings.
												LoadLocalString("OwnerAccountExistsSummary", this, Converter.CastToString(exclusionSummary.Length)));
										}
									}

									if(result.IsSuccess)
									{
                                        // Same count for rows excluded because a builder account
                                        // already exists.
                                        DataRow[] exclusionSummary = dtCreatedAccounts.Select("gcAccountKey <= 1 AND gcExclusionReason = '"
                                            + BuilderAccountExclusionReason.BuilderAccountExists + "'");
										if(exclusionSummary.Length > 0)
										{
											objDynamicGUI.SetToDefaultParent();
											result += objDynamicGUI.AddTextTemplate("ttBuilderAccountExistsSummary", 
												"{img:Billing/Account/CreateBuilderAccounts/Bullet2.gif}{0}", 360, false);
											objDynamicGUI.SetParent("ttBuilderAccountExistsSummary");
											result += objDynamicGUI.AddLabel("lblBuilderAccountExistsSummary", ServerApplication.Strings.
												LoadLocalString("BuilderAccountExistsSummary", this, Converter.CastToString(exclusionSummary.Length)));
										}
									}
														
									if(result.IsSuccess)
									{
                                        // Same count for rows where the builder has no services.
                                        DataRow[] exclusionSummary = dtCreatedAccounts.Select("gcAccountKey <= 1 AND gcExclusionReason = '"
                                            + BuilderAccountExclusionReason.BuilderDoesNotHaveServices + "'");
										if(exclusionSummary.Length > 0)
										{
											objDynamicGUI.SetToDefaultParent();
											result += objDynamicGUI.AddTextTemplate("ttNoBuilderServicesSummary", 
												"{img:Billing/Account/CreateBuilderAccounts/Bullet2.gif}{0}", 360, false);
											objDynamicGUI.SetParent("ttNoBuilderServicesSummary");
											result += objDynamicGUI.AddLabel("lblNoBuilderServicesSummary", ServerApplication.Strings.
												LoadLocalString("NoBulderServiceExistsSummary", this, Converter.CastToString(exclusionSummary.Length)));
										}
									}
														
									if(result.IsSuccess)
									{
                                        // Same count for addresses with no services attached;
                                        // reasons with no rows add no line.
                                        DataRow[] exclusionSummary = dtCreatedAccounts.Select("gcAccountKey <= 1 AND gcExclusionReason = '"
                                            + BuilderAccountExclusionReason.NoServicesAttachedToAddress + "'");
										if(exclusionSummary.Length > 0)
										{
											objDynamicGUI.SetToDefaultParent();
											result += objDynamicGUI.AddTextTemplate("ttNoServiceAssociatedSummary", 
												"{img:Billing/Account/CreateBuilderAccounts/Bullet2.gif}{0}", 360, false);
											objDynamicGUI.SetParent("ttNoServiceAssociatedSummary");
											result += objDynamicGUI.AddLabel("lblNoServiceAssociatedSummary", ServerApplication.Strings.
												LoadLocalString("NoServiceAssociatedSummary", this, Converter.CastToString(exclusionSummary.Length)));
										}
									}
								}
								else
								{ result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, 
									  "NULL summary GroupArea control in RenderSummaryFinalized()."); }
							}
						}
					}
				}
				else
				{ result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, 
					  "NULL summary GroupArea control in RenderSummaryFinalized()."); }
			}
			else
			{ result += new Result(this, ResultCodesApplet.FAILEDOperation, 
				  ResultSeverity.Error, "Could not retrieve state value in RenderSummaryFinalized()."); }

			return result;
		}

		#endregion
	}
}
