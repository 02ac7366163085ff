// Stand-in for the missing platform (Welririx.Core, Welririx.Common, Welririx.Core.Business):
// results, conversions, component creation, strings and settings, just as far as the applet calls them.
using System;
using System.Collections;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Web;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web;

namespace Welririx.Core
{
	public enum ResultSeverity { Success = 0, NoDataFound = 1, Error = 2 }

	/// <summary>
	/// The outcome of a call; adding two keeps the more severe one and its message.
	/// </summary>
	public class Result
	{
		public ResultSeverity Severity;
		public string Message;

		public Result(object p_objSource, long p_lCode, ResultSeverity p_eSeverity, string p_sMessage)
		{
			Severity = p_eSeverity;
			Message = p_sMessage;
		}

		public Result(object p_objSource, long p_lCode, ResultSeverity p_eSeverity, string p_sMessage, Exception p_objException)
			: this(p_objSource, p_lCode, p_eSeverity, p_sMessage) { }

		public static Result Success { get { return new Result(null, 0, ResultSeverity.Success, null); } }

		public bool IsSuccess { get { return Severity != ResultSeverity.Error; } }

		public bool IsNoDataFound { get { return Severity == ResultSeverity.NoDataFound; } }

		public static Result operator +(Result p_objLeft, Result p_objRight)
		{
			return p_objRight != null && p_objRight.Severity > p_objLeft.Severity ? p_objRight : p_objLeft;
		}
	}

	public static class NullDefault
	{
		public const int IntDefault = 0;
		public const string StringDefault = "";
	}

	public static class Converter
	{
		public static string CastToString(object p_objValue)
		{
			return p_objValue == null ? NullDefault.StringDefault : Convert.ToString(p_objValue);
		}

		public static int CastToInt(object p_objValue)
		{
			int iValue;
			return int.TryParse(CastToString(p_objValue), out iValue) ? iValue : NullDefault.IntDefault;
		}
	}

	/// <summary>
	/// The server's services: component creation by class name, the applets' strings and the settings.
	/// </summary>
	public static class ServerApplication
	{
		public static readonly Welririx.Common.StringTable Strings = new Welririx.Common.StringTable();
		public static readonly Welririx.Common.SystemConfig SysConfig = new Welririx.Common.SystemConfig();

		public static object NewComponent(string p_sMoniker, Welririx.Common.User p_objUser)
		{
			foreach(System.Reflection.Assembly objAssembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type objType = objAssembly.GetType(p_sMoniker);
				if(objType != null)
				{
					IComponent objComponent = (IComponent)Activator.CreateInstance(objType);
					objComponent.CurrentUser = p_objUser;
					return objComponent;
				}
			}
			return null;
		}
	}
}

namespace Welririx.Common
{
	/// <summary>
	/// The signed-in user; here every user reaches the one database that the settings name.
	/// </summary>
	public class User
	{
		public DataProvider GetProvider()
		{
			string sFolder = Environment.GetEnvironmentVariable("WELRIRIX_DATA") ?? ConfigurationManager.AppSettings["Database"];
			return new DataProvider(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sFolder));
		}
	}

	/// <summary>
	/// Reads an applet's strings file: one "Key=Text" line per string, beside the applet's markup.
	/// </summary>
	public class StringTable
	{
		public string LoadLocalString(string p_sKey, VisualDelegate p_objApplet, params object[] p_objArgs)
		{
			string sPath = HttpContext.Current.Server.MapPath(p_objApplet.PagePath + "/" + p_objApplet.GetType().Name + ".strings");
			foreach(string sLine in File.ReadAllLines(sPath))
			{
				if(sLine.StartsWith(p_sKey + "="))
				{ return string.Format(sLine.Substring(p_sKey.Length + 1), p_objArgs); }
			}
			return null;
		}

		public Result LoadLocalString(ref string p_sText, VisualDelegate p_objApplet, string p_sKey)
		{
			p_sText = LoadLocalString(p_sKey, p_objApplet);
			return p_sText != null ? Result.Success
				: new Result(this, 0, ResultSeverity.Error, "No string " + p_sKey + ".");
		}
	}

	public class SystemConfig
	{
		public CultureInfo Culture
		{
			get { return new CultureInfo(ConfigurationManager.AppSettings["Culture"] ?? "en-US"); }
		}
	}
}

namespace Welririx.Core.Business
{
	/// <summary>
	/// What NewComponent creates: it is handed the user it works for.
	/// </summary>
	public interface IComponent
	{
		Welririx.Common.User CurrentUser { get; set; }
	}

	public class BusinessComponent : IComponent
	{
		public Welririx.Common.User CurrentUser { get; set; }
	}

	/// <summary>
	/// An applet's components by ID.
	/// </summary>
	public class ComponentList
	{
		private Hashtable m_htComponents = new Hashtable();

		public void Add(object p_objComponent, string p_sID) { m_htComponents[p_sID] = p_objComponent; }

		public object GetByID(string p_sID) { return m_htComponents[p_sID]; }
	}
}
