/*
 * Declares two group areas, one for the finalized summary and one for exclusion reasons, and runs
 * no code on load.
 */
using Welririx.UI.Web.Controls;
using System;
using System.Web.UI;

namespace Welririx.Billing
{
    public class CreateBuilderAccountsSummaryFinalized : System.Web.UI.UserControl
    {
        #region Fields

        #endregion Fields

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #region Form Fields

        protected Welririx.UI.Web.Controls.GroupArea gaSummaryFinalized;
        protected Welririx.UI.Web.Controls.GroupArea gaSummaryExclusionReasons;

        #endregion Form Fields
    }
}
