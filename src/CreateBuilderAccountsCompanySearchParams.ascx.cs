/*
 * Holds the company search inputs for name, alternate name and federal tax ID, along with a text
 * template and prompt labels. Nothing is read or set here on load.
 */
using Welririx.UI.Web.Controls;
using System;
using System.Web.UI;

namespace Welririx.Billing
{
    public class CreateBuilderAccountsCompanySearchParams : System.Web.UI.UserControl
    {
        #region Fields

        #endregion Fields

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #region Form Fields

        protected Welririx.UI.Web.Controls.GroupArea gaCompanySearchParams;
        protected Welririx.UI.Web.Controls.TextTemplate ttCompanySearchParams;
        protected Welririx.UI.Web.Controls.Label lblCompanySearchParamsPrompt;
        protected Welririx.UI.Web.Controls.Label lblCompanySearchParamsStartSearch;
        /// <summary>
        /// These three edit boxes are the search inputs, and no code here checks that any of them
        /// is filled.
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox ebCompanyName;
        protected Welririx.UI.Web.Controls.EditBox ebCompanyAlternateName;
        protected Welririx.UI.Web.Controls.EditBox ebCompanyFederalTaxID;

        #endregion Form Fields
    }
}
