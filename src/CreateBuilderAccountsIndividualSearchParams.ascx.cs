/*
 * Holds the search inputs for an individual builder (last name, first name and SSN), with a text
 * template and prompt labels. Page_Load is empty, so no search runs here.
 */
using Welririx.UI.Web.Controls;
using System;
using System.Web.UI;

namespace Welririx.Billing
{
    public class CreateBuilderAccountsIndividualSearchParams : System.Web.UI.UserControl
    {
        #region Fields

        #endregion Fields

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #region Form Fields

        protected Welririx.UI.Web.Controls.GroupArea gaIndividualSearchParams;
        protected Welririx.UI.Web.Controls.TextTemplate ttIndividualSearchParams;
        protected Welririx.UI.Web.Controls.Label lblIndividualSearchParamsPrompt;
        protected Welririx.UI.Web.Controls.Label lblIndividualSearchParamsStartSearch;
        /// <summary>
        /// Last name is declared before first name, and no code here requires either box to be
        /// filled.
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox ebIndividualLastName;
        protected Welririx.UI.Web.Controls.EditBox ebIndividualFirstName;
        protected Welririx.UI.Web.Controls.EditBox ebIndividualSSN;

        #endregion Form Fields
    }
}
