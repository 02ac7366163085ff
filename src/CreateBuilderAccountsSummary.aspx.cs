/*
 * Defines a summary page whose group area holds one tab pane with summary, builder accounts and
 * address exclusions tab pages. Page_Load is empty.
 */
using Welririx.Common;
using Welririx.UI.Web.Controls;
using System;

namespace Welririx.Billing
{
    public class CreateBuilderAccountsSummary : Welririx.UI.Web.Controls.Page
    {
        #region Fields

        #endregion Fields

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #region Form Fields

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Welririx.UI.Web.Controls.GroupArea gaCreateBuilderAccountsSummary;
        protected Welririx.UI.Web.Controls.TabPane tpCreateBuilderAccountsSummary;
        /// <summary>
        /// Each tab page field must match its tab ID in the markup to be assigned.
        /// </summary>
        protected Welririx.UI.Web.Controls.TabPage tabSummary;
        protected Welririx.UI.Web.Controls.TabPage tabBuilderAccounts;
        protected Welririx.UI.Web.Controls.TabPage tabAddressExclusions;

        #endregion Form Fields
    }
}
