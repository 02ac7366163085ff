/*
 * Collects an individual builder's identity: title, first, middle and last name, suffix, maiden
 * and alternate names, date of birth, SSN, driver license and its state, and another ID type and
 * number, plus an HTML comments control. Every input is an EditBox, so the date of birth stays
 * plain text that is neither parsed nor checked here, and Page_Load is empty.
 */
using Welririx.UI.Web.Controls;
using System;
using System.Web.UI;

namespace Welririx.Billing
{
    public class CreateBuilderAccountsIndividualBuilderIdentification : System.Web.UI.UserControl
    {
        #region Fields

        #endregion Fields

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #region Form Fields

        protected Welririx.UI.Web.Controls.GroupArea gaIndividualBuilderIdentification;
        protected Welririx.UI.Web.Controls.EditBox ebIndividualBuilderIdentificationTitle;
        protected Welririx.UI.Web.Controls.EditBox ebIndividualBuilderIdentificationFirstName;
        protected Welririx.UI.Web.Controls.EditBox ebIndividualBuilderIdentificationMiddleName;
        protected Welririx.UI.Web.Controls.EditBox ebIndividualBuilderIdentificationLastName;
        protected Welririx.UI.Web.Controls.EditBox ebIndividualBuilderIdentificationSuffix;
        protected Welririx.UI.Web.Controls.EditBox ebIndividualBuilderIdentificationMaidenName;
        protected Welririx.UI.Web.Controls.EditBox ebIndividualBuilderIdentificationAlternateName;
        protected Welririx.UI.Web.Controls.EditBox ebIndividualBuilderIdentificationDateOfBirth;
        protected Welririx.UI.Web.Controls.EditBox ebIndividualBuilderIdentificationSSN;
        protected Welririx.UI.Web.Controls.EditBox ebIndividualBuilderIdentificationDriverLicense;
        protected Welririx.UI.Web.Controls.EditBox ebIndividualBuilderIdentificationDriverLicenseState;
        /// <summary>
        /// ID type and ID number are two separate boxes, and no code here ties one to the other.
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox ebIndividualBuilderIdentificationIDType;
        protected Welririx.UI.Web.Controls.EditBox ebIndividualBuilderIdentificationIDNumber;

        protected Welririx.UI.Web.Controls.HTMLComments HTMLIndividualBuilderIdentificationComments;

        #endregion Form Fields
    }
}
