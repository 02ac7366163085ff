/*
 * Shows created accounts in a grid with key, account number and address columns, and binds nothing
 * on load.
 */
using Welririx.UI.Web.Controls;
using System;
using System.Web.UI;

namespace Welririx.Billing
{
    public class CreateBuilderAccountsSummaryCreatedAccounts : System.Web.UI.UserControl
    {
        #region Fields

        #endregion Fields

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #region Form Fields

        protected Welririx.UI.Web.Controls.GroupArea gaSummaryCreatedAccounts;
        protected Welririx.UI.Web.Controls.Grid gdSummaryCreatedAccounts;
        protected Welririx.UI.Web.Controls.GridColumn gcAccountKey;
        protected Welririx.UI.Web.Controls.GridColumn gcAccountNumber;
        /// <summary>
        /// gcAddress is also declared in the excluded addresses control, but each is a separate
        /// field in its own class.
        /// </summary>
        protected Welririx.UI.Web.Controls.GridColumn gcAddress;

        #endregion Form Fields
    }
}
