/*
 * Declares edit boxes for a builder contact's address, city, state, ZIP, country, phone numbers,
 * fax, pager, pin, mobile and email, plus an HTML comments control. The fields are only declared,
 * and Page_Load is empty, so these values are not validated or formatted here.
 */
using Welririx.UI.Web.Controls;
using System;
using System.Web.UI;

namespace Welririx.Billing
{
    public class CreateBuilderAccountsContactInformation : System.Web.UI.UserControl
    {
        #region Fields

        #endregion Fields

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #region Form Fields

        protected Welririx.UI.Web.Controls.GroupBox gbContactInformation;
        protected Welririx.UI.Web.Controls.EditBox ebContactInformationAddress;
        protected Welririx.UI.Web.Controls.EditBox ebContactInformationAddress2;
        protected Welririx.UI.Web.Controls.EditBox ebContactInformationCity;
        protected Welririx.UI.Web.Controls.EditBox ebContactInformationState;
        protected Welririx.UI.Web.Controls.EditBox ebContactInformationZip;
        protected Welririx.UI.Web.Controls.EditBox ebContactInformationCountry;
        protected Welririx.UI.Web.Controls.EditBox ebContactInformationDayPhone;
        protected Welririx.UI.Web.Controls.EditBox ebContactInformationEveningPhone;
        protected Welririx.UI.Web.Controls.EditBox ebContactInformationFax;
        /// <summary>
        /// ebPager lacks the ContactInformation prefix that the other boxes share, so its markup ID
        /// must be ebPager for the field to be assigned.
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox ebPager;
        protected Welririx.UI.Web.Controls.EditBox ebContactInformationPin;
        protected Welririx.UI.Web.Controls.EditBox ebContactInformationMobile;
        protected Welririx.UI.Web.Controls.EditBox ebContactInformationEmail;

        protected Welririx.UI.Web.Controls.HTMLComments HTMLBuilderContactComments;

        #endregion Form Fields
    }
}
