/*
 * Declares a user control that lists company builder identities in a grid with key, select, name
 * and alternate-name columns, plus an area for adding a new identity. The class only declares
 * fields, and Page_Load is empty.
 */
using Welririx.UI.Web.Controls;
using System;
using System.Web.UI;

namespace Welririx.Billing
{
    public class CreateBuilderAccountsCompanyBuilderIdentities : System.Web.UI.UserControl
    {
        #region Fields

        #endregion Fields

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #region Form Fields

        protected Welririx.UI.Web.Controls.GroupArea gaCompanyBuilderIdentities;
        protected Welririx.UI.Web.Controls.Grid gdCompanyBuilderIdentities;
        /// <summary>
        /// Each grid column field is bound to a column in the markup by matching ID.
        /// </summary>
        protected Welririx.UI.Web.Controls.GridColumn gcCompanyBuilderIdentityKey;
        protected Welririx.UI.Web.Controls.GridColumn gcCompanyBuilderSelect;
        protected Welririx.UI.Web.Controls.GridColumn gcCompanyBuilderName;
        protected Welririx.UI.Web.Controls.GridColumn gcCompanyBuilderAlternateName;
        protected Welririx.UI.Web.Controls.GroupArea gaCompanyAddBuilderIdentity;
        protected Welririx.UI.Web.Controls.Label lblCompanyAddBuilderIdentity;

        #endregion Form Fields
    }
}
