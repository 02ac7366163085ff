/*
 * Declares the controls of a user control that holds a grid of builder contact rows and a separate
 * add-contact area, and runs no code on load. ASP.NET assigns each protected field from the markup
 * control with the same ID, so renaming only one side leaves that field null.
 */
using Welririx.UI.Web.Controls;
using System;
using System.Web.UI;

namespace Welririx.Billing
{
    public class CreateBuilderAccountsBuilderContactsInformation : System.Web.UI.UserControl
    {
        #region Fields

        #endregion Fields

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #region Form Fields

        protected Welririx.UI.Web.Controls.GroupBox gaBuilderContactsInformation;
        protected Welririx.UI.Web.Controls.Grid gdBuilderContactsInformation;
        protected Welririx.UI.Web.Controls.GridColumn gcBuilderContactKey;
        protected Welririx.UI.Web.Controls.GridColumn gcBuilderSelect;
        protected Welririx.UI.Web.Controls.GridColumn gcBuilderAddress;
        protected Welririx.UI.Web.Controls.GridColumn gcBuilderCity;
        protected Welririx.UI.Web.Controls.GridColumn gcBuilderState;
        protected Welririx.UI.Web.Controls.GridColumn gcBuilderZIP;
        /// <summary>
        /// The add-contact area sits in its own group box, apart from the grid's box.
        /// </summary>
        protected Welririx.UI.Web.Controls.GroupBox gaAddBuilderContact;
        protected Welririx.UI.Web.Controls.Label lblAddBuilderContact;

        #endregion Form Fields
    }
}
