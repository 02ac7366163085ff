/*
 * Declares a user control's edit boxes for a company builder's name, alternate name and federal
 * tax ID, plus an HTML comments control, and does nothing on load.
 */
using Welririx.UI.Web.Controls;
using System;

namespace Welririx.Billing
{
    public class CreateBuilderAccountsCompanyBuilderIdentification : System.Web.UI.UserControl
    {
        #region Fields

        #endregion Fields

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #region Form Fields

        protected Welririx.UI.Web.Controls.GroupArea gaCompanyBuilderIdentification;
        protected Welririx.UI.Web.Controls.EditBox ebCompanyBuilderIdentificationName;
        protected Welririx.UI.Web.Controls.EditBox ebCompanyBuilderIdentificationAlternateName;
        protected Welririx.UI.Web.Controls.EditBox ebCompanyBuilderIdentificationFederalTaxID;

        /// <summary>
        /// The comments control is kept apart from the three edit boxes.
        /// </summary>
        protected Welririx.UI.Web.Controls.HTMLComments HTMLCompanyBuilderIdentificationComments;

        #endregion Form Fields
    }
}
