/*
 * Defines a page deriving from Welririx.UI.Web.Controls.Page that holds six user control
 * containers: search parameters, existing builders, builder identification, builder information,
 * existing contacts and the contact itself. It also has an account open date box and builder type
 * labels. No code here chooses which user control each container loads, and Page_Load is empty.
 */
using Welririx.Common;
using Welririx.UI.Web.Controls;
using System;

namespace Welririx.Billing
{
    public class CreateBuilderAccountsContact : Welririx.UI.Web.Controls.Page
    {
        #region Fields

        #endregion Fields

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #region Form Fields

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
        protected Welririx.UI.Web.Controls.Button btnSelectAddresses;
        protected Welririx.UI.Web.Controls.Button Button2;
        protected Welririx.UI.Web.Controls.Button Button3;
        protected Welririx.UI.Web.Controls.GroupArea gaSearchByAddress;
        protected Welririx.UI.Web.Controls.EditBox ebAccountOpenDate;
        protected Welririx.UI.Web.Controls.Label lblBuilderType;
        /// <summary>
        /// The company and individual labels sit beside the builder type label, and no code here
        /// switches between them.
        /// </summary>
        protected Welririx.UI.Web.Controls.Label lblBuilderCompany;
        protected Welririx.UI.Web.Controls.Label lblBuilderIndividual;
        protected Welririx.UI.Web.Controls.UserControlContainer uccSearchParameters;
        protected Welririx.UI.Web.Controls.UserControlContainer uccExistingBuilders;
        protected Welririx.UI.Web.Controls.UserControlContainer uccBuilderIdentification;
        protected Welririx.UI.Web.Controls.UserControlContainer uccBuilderInformation;
        protected Welririx.UI.Web.Controls.UserControlContainer uccExistingBuilderContacts;
        protected Welririx.UI.Web.Controls.UserControlContainer uccBuilderContact;

        #endregion Form Fields
    }
}
