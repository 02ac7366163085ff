/*
 * Lists excluded addresses in a grid with address key, address and exclusion reason description
 * columns. Page_Load is empty.
 */
using Welririx.UI.Web.Controls;
using System;
using System.Web.UI;

namespace Welririx.Billing
{
    public class CreateBuilderAccountsSummaryExcludedAddresses : System.Web.UI.UserControl
    {
        #region Fields

        #endregion Fields

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #region Form Fields

        protected Welririx.UI.Web.Controls.GroupArea gaSummaryExcludedAddresses;
        protected Welririx.UI.Web.Controls.Grid gdSummaryExcludedAddresses;
        protected Welririx.UI.Web.Controls.GridColumn gcAddressKey;
        protected Welririx.UI.Web.Controls.GridColumn gcAddress;
        /// <summary>
        /// The reason appears as a description column, and no code here maps reasons to text.
        /// </summary>
        protected Welririx.UI.Web.Controls.GridColumn gcExclusionReasonDescription;

        #endregion Form Fields
    }
}
