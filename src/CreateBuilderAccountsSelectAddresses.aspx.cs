/*
 * Declares a page with a navigation bar holding previous, search, generate accounts, spacer, clear
 * and close buttons, plus a route ID box, an address search container, select-all and clear-all
 * labels, and an address grid. Page_Load is empty and no button handlers are declared in this
 * class, so none of these controls are wired here.
 */
using Welririx.Common;
using Welririx.UI.Web.Controls;
using System;

namespace Welririx.Billing
{
    public class CreateBuilderAccountsSelectAddresses : Welririx.UI.Web.Controls.Page
    {
        #region Fields

        #endregion Fields

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #region Form Fields

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Welririx.UI.Web.Controls.NavigationBar nvSelectAddresses;
        protected Welririx.UI.Web.Controls.Button btnPrevious;
        protected Welririx.UI.Web.Controls.Button btnSearch;
        protected Welririx.UI.Web.Controls.Button btnGenerateAccounts;
        protected Welririx.UI.Web.Controls.Button btnSpacer;
        protected Welririx.UI.Web.Controls.Button btnClear;
        protected Welririx.UI.Web.Controls.Button btnClose;
        protected Welririx.UI.Web.Controls.GroupArea gaSearch;
        protected Welririx.UI.Web.Controls.EditBox ebRouteId;
        protected Welririx.UI.Web.Controls.Label lblAddress;
        protected Welririx.UI.Web.Controls.UserControlContainer uccAddressSearch;
        /// <summary>
        /// Select all and clear all are labels, not buttons.
        /// </summary>
        protected Welririx.UI.Web.Controls.Label lblSelectAll;
        protected Welririx.UI.Web.Controls.Label lblClearAll;
        protected Welririx.UI.Web.Controls.Grid grdAddress;
        /// <summary>
        /// The grid column fields use upper-case names such as ADDRKEY and STNO, and each must
        /// match its column ID in the markup exactly for ASP.NET to assign it.
        /// </summary>
        protected Welririx.UI.Web.Controls.GridColumn ADDRKEY;
        protected Welririx.UI.Web.Controls.GridColumn STNO;
        protected Welririx.UI.Web.Controls.GridColumn PREDIR;
        protected Welririx.UI.Web.Controls.GridColumn STNAME;
        protected Welririx.UI.Web.Controls.GridColumn SUFFIX;
        protected Welririx.UI.Web.Controls.GridColumn POSTDIR;
        protected Welririx.UI.Web.Controls.GridColumn STSUB;
        protected Welririx.UI.Web.Controls.GridColumn CITY;
        protected Welririx.UI.Web.Controls.GridColumn STATE;
        protected Welririx.UI.Web.Controls.GridColumn ZIP;

        #endregion Form Fields
    }
}
