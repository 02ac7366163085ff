using System;
using System.Data;

using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.Billing
{
	/// <summary>
	/// Route lookup: lists the routes from the route ID it is called with; picking one returns its
	/// grid state to the caller.
	/// </summary>
	public class BillRunRoutePopupApplet : VisualApplet
	{
		private const string m_PAGE									= "BillRunRoutePopup.aspx";
		private const string m_ROUTESGrid							= "grdRoutes";
		private const string m_METERMANAGEMENTWATERProductFamily    = "MeterManagement.Water";

		protected override string PageUrl { get {return(PagePath + "/"+m_PAGE);} }

		public override Result InitView()
		{
			return SetViewPage(PageUrl);
		}

		/// <summary>
		/// This method fills the routes grid with the routes whose ID is not before the one passed in.
		/// </summary>
		protected override Result InitialLoad()
		{
			Result result = Result.Success;

			DBOperativeCollection objColumns = new DBOperativeCollection();
			objColumns.Add(new IDOpFreeForm("Route.ROUTEKEY AS \"Route.RouteKey\", Route.ROUTEID AS \"Route.RouteId\", Route.DESCRIPTION AS \"Route.Description\""));

			DBOperativeCollection objWhereClause = new DBOperativeCollection();
			objWhereClause.Add(new IDOperativeByCommonID(m_METERMANAGEMENTWATERProductFamily, "Route.ROUTEID",
				ComparisonOperator.GreaterOrEqual, Converter.CastToString(Arguments[0])));

			SqlBuilder objSqlBuilder = new SqlBuilder(CurrentUser.GetProvider());
			objSqlBuilder.InitializeQuery();
			result += objSqlBuilder.AddTableToQuery(m_METERMANAGEMENTWATERProductFamily, "Route");
			objSqlBuilder.SetAllSelectColumns(objColumns);
			objSqlBuilder.SetAllWhereOperatives(objWhereClause);

			DataSetPager dsRoutes = null;
			result += objSqlBuilder.ExecuteSql(ref dsRoutes);

			if(result.IsSuccess)
			{ result += ((Grid)FindControl(m_ROUTESGrid)).AddData(dsRoutes.Tables[0]); }

			return result;
		}

		/// <summary>
		/// This method returns the grid state with the selected route to the caller.
		/// </summary>
		public Result OnClickSelectRoute()
		{
			return ReturnToParent(GetControlValue(m_ROUTESGrid));
		}

		/// <summary>
		/// This method returns to the caller without a route.
		/// </summary>
		public Result OnClickCancel()
		{
			return ReturnToParent();
		}
	}
}
