// Stand-in for the missing Meter Management module (Welririx.MeterManagement, .Water): a route,
// read from the METERMANAGEMENT_WATER schema.
using System;
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.MeterManagement
{
	public interface IRoute
	{
		int RouteKey { get; set; }
		string RouteId { get; set; }
		Result Clear();
		Result LoadByKey();
		Result LoadByID();
	}
}

namespace Welririx.MeterManagement.Water
{
	public class Route : BusinessComponent, IRoute
	{
		public int RouteKey { get; set; }
		public string RouteId { get; set; } = "";

		public Result Clear()
		{
			RouteKey = NullDefault.IntDefault;
			RouteId = NullDefault.StringDefault;
			return Result.Success;
		}

		public Result LoadByKey() { return Load("Route.ROUTEKEY", RouteKey); }

		/// <summary>
		/// Loads the route with this RouteId; no such route gives no-data-found.
		/// </summary>
		public Result LoadByID() { return Load("Route.ROUTEID", RouteId); }

		private Result Load(string p_sCommonID, object p_objValue)
		{
			DataTable dtRows = ComponentQuery.Select(CurrentUser.GetProvider(), "MeterManagement.Water", "Route.ROUTEKEY, Route.ROUTEID",
				ComponentQuery.Where("MeterManagement.Water", p_sCommonID, p_objValue), "Route");
			if(dtRows.Rows.Count > 0)
			{
				RouteKey = Convert.ToInt32(dtRows.Rows[0]["ROUTEKEY"]);
				RouteId = Convert.ToString(dtRows.Rows[0]["ROUTEID"]);
			}
			return ComponentQuery.NoDataFound(this, dtRows);
		}
	}
}
