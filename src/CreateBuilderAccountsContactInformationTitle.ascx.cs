/*
 * A title-only user control that declares one group area and runs no code on load.
 */
using System;
using System.Web.UI;
using Welririx.UI.Web.Controls;

namespace Welririx.Billing
{
    public class CreateBuilderAccountsContactInformationTitle : System.Web.UI.UserControl
    {
        #region Fields

        #endregion Fields

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #region Form Fields

        protected Welririx.UI.Web.Controls.GroupArea gaContactInformationTitle;

        #endregion Form Fields
    }
}
