/*
 * Lists individual builder identities in a grid with key, select, name, SSN, address, city, state
 * and ZIP columns, plus an area for adding a new identity. Only control fields are declared, and
 * Page_Load is empty.
 */
using Welririx.UI.Web.Controls;
using System;
using System.Web.UI;

namespace Welririx.Billing
{
    public class CreateBuilderAccountsIndividualBuilderIdentities : System.Web.UI.UserControl
    {
        #region Fields

        #endregion Fields

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #region Form Fields

        protected Welririx.UI.Web.Controls.GroupArea gaIndividualBuilderIdentities;
        protected Welririx.UI.Web.Controls.Grid gdIndividualBuilderIdentities;
        /// <summary>
        /// Here the key column is named ContactKey, unlike the IdentityKey name used in the company
        /// identities control.
        /// </summary>
        protected Welririx.UI.Web.Controls.GridColumn gcIndividualBuilderContactKey;
        protected Welririx.UI.Web.Controls.GridColumn gcIndividualBuilderSelect;
        protected Welririx.UI.Web.Controls.GridColumn gcIndividualBuilderName;
        protected Welririx.UI.Web.Controls.GridColumn gcIndividualBuilderSSN;
        protected Welririx.UI.Web.Controls.GridColumn gcIndividualBuilderAddress;
        protected Welririx.UI.Web.Controls.GridColumn gcIndividualBuilderCity;
        protected Welririx.UI.Web.Controls.GridColumn gcIndividualBuilderState;
        protected Welririx.UI.Web.Controls.GridColumn gcIndividualBuilderZIP;
        protected Welririx.UI.Web.Controls.GroupArea gaIndividualAddBuilderIdentity;
        protected Welririx.UI.Web.Controls.Label lblIndividualAddBuilderIdentity;

        #endregion Form Fields
    }
}
