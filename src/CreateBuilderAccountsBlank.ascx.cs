/*
 * An empty user control: it declares no fields, and its Page_Load body is empty, so nothing runs
 * on load.
 */
using Welririx.Common;
using Welririx.UI.Web.Controls;
using System;

namespace Welririx.Billing
{
    public class CreateBuilderAccountsBlank : System.Web.UI.UserControl
    {
        #region Fields

        #endregion Fields

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #region Form Fields

        #endregion Form Fields
    }
}
