// Stand-in for the missing platform's applet layer (Welririx.UI, Welririx.UI.Web, Welririx.UI.Web.Events):
// an applet kept in the session with its components, state, views and child applets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using Welririx.Common;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.ServerControls;
using Page = Welririx.UI.Web.Controls.Page;

namespace Welririx.UI
{
	/// <summary>
	/// What one request brings: the values of the controls now on the page, and the control that
	/// raised the event.
	/// </summary>
	public class ViewContext
	{
		public Hashtable ControlValues = new Hashtable();
		public string SourceID;
	}

	public class AppletContext
	{
		public User CurrentUser;
	}
}

namespace Welririx.UI.Web.Events
{
	public delegate Result EventDelegate(params object[] p_objArgs);
}

namespace Welririx.UI.Web
{
	/// <summary>
	/// The rows a grid shows and which of them are selected; kept in applet state.
	/// </summary>
	public class GridState
	{
		public class GridCell { public object Value; }

		public class GridRow { public Dictionary<string, GridCell> Cells = new Dictionary<string, GridCell>(); }

		public DataTable Data;
		public List<int> Selected = new List<int>();

		public List<GridRow> SelectedRows
		{
			get
			{
				List<GridRow> lstRows = new List<GridRow>();
				foreach(int i in Selected)
				{
					GridRow objRow = new GridRow();
					foreach(DataColumn objColumn in Data.Columns)
					{ objRow.Cells[objColumn.ColumnName] = new GridCell { Value = Data.Rows[i][objColumn] }; }
					lstRows.Add(objRow);
				}
				return lstRows;
			}
		}

		public object SelectedKey { get { return Data.Rows[Selected[0]][0]; } }

		public Result ClearData()
		{
			Data = null;
			Selected.Clear();
			return Result.Success;
		}

		/// <summary>
		/// Adds the rows of the table's default view, so its row filter applies.
		/// </summary>
		public Result AddData(DataTable p_dtData)
		{
			if(Data == null) { Data = p_dtData.Clone(); }
			foreach(DataRowView objRow in p_dtData.DefaultView) { Data.ImportRow(objRow.Row); }
			return Result.Success;
		}
	}

	/// <summary>
	/// An applet: its components, state values, view page and the views in its containers.
	/// </summary>
	public class VisualDelegate : IComponent
	{
		private Hashtable m_htState = new Hashtable();
		private Hashtable m_htViews = new Hashtable();
		private Hashtable m_htEmbedded = new Hashtable();
		private EventDelegate m_objCallback;

		public ComponentList CompList = new ComponentList();
		public AppletContext Context = new AppletContext();
		public VisualDelegate Parent;
		public VisualDelegate Child;
		public object[] Arguments;
		public string ViewPage;
		public string Title;
		public Page Page;

		public User CurrentUser { get { return Context.CurrentUser; } set { Context.CurrentUser = value; } }

		public ViewContext VContext { get { return Page.ViewContext; } }

		/// <summary>
		/// The folder of the applet's markup, from the setting for its namespace.
		/// </summary>
		public string PagePath { get { return ConfigurationManager.AppSettings["PagePath." + GetType().Namespace]; } }

		protected virtual string PageUrl { get { return ViewPage; } }

		protected virtual Result SetDefaultValues() { return Result.Success; }

		public virtual Result InitView() { return Result.Success; }

		protected virtual Result InitialLoad() { return Result.Success; }

		protected virtual void CleanUpStateSettings() { }

		internal Result Start()
		{
			Result result = SetDefaultValues();
			if(result.IsSuccess) { result += InitView(); }
			return result;
		}

		internal Result RunInitialLoad() { return InitialLoad(); }

		/// <summary>
		/// Raises the method of that name, handing it the event argument if it takes one.
		/// </summary>
		internal Result Invoke(string p_sMethod, object p_objArg)
		{
			MethodInfo objMethod = GetType().GetMethod(p_sMethod);
			ParameterInfo[] objParameters = objMethod.GetParameters();
			object[] objArgs = objParameters.Length == 0 ? null
				: new object[] { objParameters[0].ParameterType == typeof(object[]) ? new object[] { p_objArg } : p_objArg };
			return (Result)objMethod.Invoke(this, objArgs);
		}

		#region " State "

		public void SaveStateValue(string p_sKey, object p_objValue) { m_htState[p_sKey] = p_objValue; }

		public object GetStateValue(string p_sKey) { return m_htState[p_sKey]; }

		public void ClearStateValue(string p_sKey) { m_htState.Remove(p_sKey); }

		internal GridState GetGridState(string p_sClientID)
		{
			if(GetStateValue(p_sClientID) == null) { SaveStateValue(p_sClientID, new GridState()); }
			return (GridState)GetStateValue(p_sClientID);
		}

		/// <summary>
		/// The component property that an EditBox names as "ComponentID.Property".
		/// </summary>
		private PropertyInfo BoundProperty(string p_sBind, out object p_objComponent)
		{
			string[] sParts = p_sBind.Split('.');
			p_objComponent = CompList.GetByID(sParts[0]);
			return p_objComponent.GetType().GetProperty(sParts[1]);
		}

		internal void SetBoundValue(string p_sBind, string p_sText)
		{
			object objComponent;
			PropertyInfo objProperty = BoundProperty(p_sBind, out objComponent);
			try { objProperty.SetValue(objComponent, Convert.ChangeType(p_sText, objProperty.PropertyType)); }
			catch(FormatException) { }
		}

		internal string GetBoundValue(string p_sBind)
		{
			object objComponent;
			object objValue = BoundProperty(p_sBind, out objComponent).GetValue(objComponent);
			return objValue is DateTime ? ((DateTime)objValue).ToShortDateString() : Converter.CastToString(objValue);
		}

		#endregion

		#region " Views "

		public Result SetViewPage(string p_sUrl)
		{
			ViewPage = p_sUrl;
			return Result.Success;
		}

		public Result SetViewTabTitle(string p_sTitle)
		{
			Title = p_sTitle;
			return Result.Success;
		}

		internal string GetView(string p_sContainerID) { return (string)m_htViews[p_sContainerID]; }

		public Result SwapView(string p_sContainerID, string p_sUrl)
		{
			m_htViews[p_sContainerID] = p_sUrl;
			Page.LoadView(p_sContainerID, p_sUrl);
			return Result.Success;
		}

		public Result FillTab(string p_sTabPaneID, string p_sTabID, string p_sUrl)
		{
			((TabPane)FindControl(p_sTabPaneID)).Active = p_sTabID;
			return SwapView(p_sTabID, p_sUrl);
		}

		public Control FindControl(string p_sID) { return Page.Find(c => c.ID == p_sID); }

		public string GetDecoratedName(string p_sID)
		{
			Control objControl = FindControl(p_sID);
			return objControl == null ? p_sID : objControl.ClientID;
		}

		public object GetControlValue(string p_sKey) { return VContext.ControlValues[p_sKey]; }

		public object GetControlValueContaining(string p_sPart)
		{
			foreach(DictionaryEntry objEntry in VContext.ControlValues)
			{
				if(((string)objEntry.Key).Contains(p_sPart)) { return objEntry.Value; }
			}
			return null;
		}

		public Result SetControlValueContaining(string p_sPart, string p_sValue)
		{
			foreach(EditBox objEditBox in Page.All(Page).OfType<EditBox>().Where(c => c.ClientID.Contains(p_sPart)).ToList())
			{
				objEditBox.Text = p_sValue;
				VContext.ControlValues[objEditBox.ClientID] = p_sValue;
			}
			return Result.Success;
		}

		public bool ValidatePageControls() { return Page.ValidateEditBoxes(); }

		public Result OpenMessageBox(string p_sMessage, CmdShowMessageBox.MessageBoxType p_eType, string p_sTitle)
		{
			return Page.AddCommand(new CmdShowMessageBox(p_sMessage, p_eType, p_sTitle));
		}

		#endregion

		#region " Components and child applets "

		public object NewComponent(string p_sMoniker, User p_objUser) { return ServerApplication.NewComponent(p_sMoniker, p_objUser); }

		/// <summary>
		/// Opens a child applet on its own page; ReturnToParent hands its answer to the callback.
		/// </summary>
		public Result CallChildApplet(string p_sMoniker, EventDelegate p_objCallback, params object[] p_objArgs)
		{
			Child = (VisualDelegate)NewComponent(p_sMoniker, CurrentUser);
			Child.Parent = this;
			Child.m_objCallback = p_objCallback;
			Child.Arguments = p_objArgs;
			return Child.Start();
		}

		public Result CallChildApplet(VisualDelegate p_objChild, string p_sMethod, params object[] p_objArgs)
		{
			return (Result)p_objChild.GetType().GetMethod(p_sMethod).Invoke(p_objChild, p_objArgs);
		}

		/// <summary>
		/// The applet that a container names in markup, created once and shown in that container.
		/// </summary>
		internal VisualDelegate GetEmbeddedChild(string p_sContainerID, string p_sMoniker)
		{
			if(m_htEmbedded[p_sContainerID] == null)
			{
				VisualDelegate objChild = (VisualDelegate)NewComponent(p_sMoniker, CurrentUser);
				objChild.Start();
				m_htEmbedded[p_sContainerID] = objChild;
			}
			return (VisualDelegate)m_htEmbedded[p_sContainerID];
		}

		public VisualDelegate FindChild(string p_sMoniker)
		{
			foreach(VisualDelegate objChild in m_htEmbedded.Values)
			{
				if(objChild.GetType().FullName == p_sMoniker) { return objChild; }
			}
			return null;
		}

		public Result ReturnToParent(params object[] p_objArgs)
		{
			Parent.Child = null;
			return m_objCallback == null ? Result.Success : m_objCallback(p_objArgs);
		}

		/// <summary>
		/// Closes the applet: its state is cleaned up and the next visit starts a new one.
		/// </summary>
		public Result Close()
		{
			CleanUpStateSettings();
			HttpContext.Current.Session.Remove(Page.m_SVAPPLET);
			return SetViewPage("/");
		}

		#endregion
	}

	public class VisualApplet : VisualDelegate { }
}
