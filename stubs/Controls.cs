// Stand-in for the missing platform's web layer (Welririx.UI.Web.Controls, Welririx.UI.Web.ServerControls):
// the host page that runs the session's applet, plain ASP.NET server controls, and page commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Common;
using Welririx.Core;
using Welririx.UI;
using Welririx.UI.Web;
using Welririx.UI.Web.ServerControls;

namespace Welririx.UI.Web.Controls
{
	/// <summary>
	/// The host: runs the session's applet (created on the first visit from the "Applet" setting),
	/// reloads its views, reads posted values, raises events by name and applies commands at render.
	/// </summary>
	public class Page : System.Web.UI.Page
	{
		internal const string m_SVAPPLET = "Applet";

		private VisualDelegate m_objRoot;
		private ArrayList m_alCommands = new ArrayList();
		internal StringBuilder Messages = new StringBuilder();
		public ViewContext ViewContext = new ViewContext();

		/// <summary>
		/// The applet shown now: the session's applet, or the child applet it has opened.
		/// </summary>
		internal VisualDelegate Applet
		{
			get
			{
				VisualDelegate objApplet = m_objRoot;
				while(objApplet.Child != null) { objApplet = objApplet.Child; }
				return objApplet;
			}
		}

		public Result AddCommand(Command p_objCommand)
		{
			m_alCommands.Add(p_objCommand);
			return Result.Success;
		}

		internal IEnumerable<Control> All(Control p_objParent)
		{
			foreach(Control objControl in p_objParent.Controls)
			{
				yield return objControl;
				foreach(Control objChild in All(objControl)) { yield return objChild; }
			}
		}

		internal Control Find(Func<Control, bool> p_objTest) { return All(this).FirstOrDefault(c => c.ID != null && p_objTest(c)); }

		internal void Show(Result p_objResult)
		{
			if(!p_objResult.IsSuccess) { Messages.Append("<div class=\"error\">" + HttpUtility.HtmlEncode(p_objResult.Message) + "</div>"); }
		}

		private void GoToViewPage()
		{
			if(!string.Equals(Applet.ViewPage, Request.FilePath, StringComparison.OrdinalIgnoreCase)) { Response.Redirect(Applet.ViewPage); }
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			Thread.CurrentThread.CurrentCulture = ServerApplication.SysConfig.Culture;
			m_objRoot = Session[m_SVAPPLET] as VisualDelegate;
			if(m_objRoot == null)
			{
				m_objRoot = (VisualDelegate)ServerApplication.NewComponent(ConfigurationManager.AppSettings["Applet"], new User());
				m_objRoot.Page = this;
				Session[m_SVAPPLET] = m_objRoot;
				Show(m_objRoot.Start());
			}
			GoToViewPage();
			Applet.Page = this;
			foreach(UserControlContainer objContainer in All(this).OfType<UserControlContainer>().ToList())
			{
				string sUrl = Applet.GetView(objContainer.ID);
				if(objContainer.Applet != null)
				{
					VisualDelegate objChild = Applet.GetEmbeddedChild(objContainer.ID, objContainer.Applet);
					objChild.Page = this;
					sUrl = objChild.ViewPage;
				}
				if(sUrl != null) { LoadView(objContainer.ID, sUrl); }
			}
		}

		internal void LoadView(string p_sContainerID, string p_sUrl)
		{
			Control objContainer = Find(c => c.ID == p_sContainerID);
			Control objView = LoadControl(p_sUrl);
			objView.ID = p_sContainerID + "View";
			objContainer.Controls.Clear();
			objContainer.Controls.Add(objView);
		}

		/// <summary>
		/// Reads the posted values: bound EditBoxes write to their component property, checked grid
		/// rows become the selection; then a fresh load runs InitialLoad and each tab pane's first tab.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			foreach(Control objControl in All(this).Where(c => c.ID != null))
			{
				EditBox objEditBox = objControl as EditBox;
				Grid objGrid = objControl as Grid;
				if(objEditBox != null)
				{
					ViewContext.ControlValues[objEditBox.ClientID] = objEditBox.Text;
					if(objEditBox.Bind != null && Request.Form[objEditBox.UniqueID] != null) { Applet.SetBoundValue(objEditBox.Bind, objEditBox.Text); }
				}
				if(objGrid != null)
				{
					if(IsPostBack && objGrid.MultiSelect)
					{
						objGrid.State.Selected = (Request.Form.GetValues(objGrid.UniqueID + "$chk") ?? new string[0]).Select(int.Parse).ToList();
					}
					ViewContext.ControlValues[objGrid.ClientID] = objGrid.State;
				}
			}
			if(!IsPostBack)
			{
				Show(Applet.RunInitialLoad());
				foreach(TabPane objTabPane in All(this).OfType<TabPane>().ToList())
				{ objTabPane.RaisePostBackEvent(objTabPane.Controls.OfType<TabPage>().First().ID); }
			}
		}

		/// <summary>
		/// Raises an applet method for a control; a new view page is then shown by redirect.
		/// </summary>
		internal void Raise(string p_sMethod, string p_sSourceID, object p_objArg)
		{
			ViewContext.SourceID = p_sSourceID;
			Show(Applet.Invoke(p_sMethod, p_objArg));
			GoToViewPage();
		}

		internal bool ValidateEditBoxes()
		{
			bool bValid = true;
			DateTime dtDate;
			foreach(EditBox objEditBox in All(this).OfType<EditBox>().Where(c => c.Enabled))
			{
				string sText = objEditBox.Text.Trim();
				if(objEditBox.Required && sText.Length == 0) { objEditBox.ValidationMessage = "A value is required."; }
				else if(objEditBox.DataType == "Date" && sText.Length > 0 && !DateTime.TryParse(sText, out dtDate)) { objEditBox.ValidationMessage = "Enter a date."; }
				else { continue; }
				bValid = false;
			}
			return bValid;
		}

		/// <summary>
		/// Bound boxes show their property's value (one that failed validation keeps what was
		/// typed), the commands run, then buttons take the state a command gave them.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			ClientScript.GetPostBackEventReference(this, "");
			foreach(EditBox objEditBox in All(this).OfType<EditBox>().Where(c => c.Bind != null && c.ValidationMessage == null))
			{ objEditBox.Text = Applet.GetBoundValue(objEditBox.Bind); }
			foreach(Command objCommand in m_alCommands) { objCommand.Execute(this); }
			foreach(Button objButton in All(this).OfType<Button>().Where(c => Applet.GetStateValue(c.ID + ".Disabled") != null))
			{ objButton.Enabled = !(bool)Applet.GetStateValue(objButton.ID + ".Disabled"); }
		}

		/// <summary>
		/// Writes the applet's title and the messages at the top of the form.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			StringWriter objText = new StringWriter();
			base.Render(new HtmlTextWriter(objText));
			string sHtml = objText.ToString();
			string sTitle = Applet.Title == null ? "" : "<h1>" + HttpUtility.HtmlEncode(Applet.Title) + "</h1>";
			writer.Write(sHtml.Insert(sHtml.IndexOf('>', sHtml.IndexOf("<form")) + 1, sTitle + Messages));
		}
	}

	/// <summary>
	/// Text, or a link that raises its Event on the applet (or posts Argument to its Target control).
	/// With InfoViewerEnable false it shows as plain chosen text.
	/// </summary>
	public class Label : WebControl, IPostBackEventHandler
	{
		public string Text { get; set; }
		public string Event { get; set; }
		public string Target { get; set; }
		public string Argument { get; set; }

		public bool InfoViewerEnable
		{
			get { return (bool?)ViewState["InfoViewerEnable"] ?? true; }
			set { ViewState["InfoViewerEnable"] = value; }
		}

		protected override void Render(HtmlTextWriter writer)
		{
			string sText = HttpUtility.HtmlEncode(Text);
			if(Event == null && Target == null) { writer.Write("<span id=\"{0}\">{1}</span>", ClientID, sText); }
			else if(!InfoViewerEnable) { writer.Write("<b id=\"{0}\">{1}</b>", ClientID, sText); }
			else
			{
				Control objTarget = Target == null ? this : ((Page)Page).Find(c => c.ID == Target);
				writer.Write("<a id=\"{0}\" href=\"{1}\">{2}</a>", ClientID, Page.ClientScript.GetPostBackClientHyperlink(objTarget, Argument ?? ""), sText);
			}
		}

		public void RaisePostBackEvent(string p_sArgument) { ((Page)Page).Raise(Event, ID, p_sArgument); }
	}

	/// <summary>
	/// A captioned text box. Bind names the component property it shows and writes; Required and
	/// DataType are checked by ValidatePageControls; LookupEvent adds a lookup link.
	/// </summary>
	public class EditBox : TextBox, IPostBackEventHandler
	{
		public string Caption { get; set; }
		public string Bind { get; set; }
		public bool Required { get; set; }
		public string DataType { get; set; }
		public string LookupEvent { get; set; }
		public string ValidationMessage { get; set; }

		protected override void Render(HtmlTextWriter writer)
		{
			writer.Write("<div class=\"field\"><label for=\"{0}\">{1}</label> ", ClientID, Caption);
			base.Render(writer);
			if(LookupEvent != null) { writer.Write(" <a href=\"{0}\">Lookup</a>", Page.ClientScript.GetPostBackClientHyperlink(this, "")); }
			if(ValidationMessage != null) { writer.Write(" <span class=\"validation\">{0}</span>", HttpUtility.HtmlEncode(ValidationMessage)); }
			writer.Write("</div>");
		}

		public void RaisePostBackEvent(string p_sArgument) { ((Page)Page).Raise(LookupEvent, ID, p_sArgument); }
	}

	public class Button : System.Web.UI.WebControls.Button
	{
		public string Event { get; set; }

		protected override void OnClick(EventArgs e) { ((Page)Page).Raise(Event, ID, null); }
	}

	/// <summary>
	/// A column of a Grid: its header Text, the DataField it shows (its ID unless given), and the
	/// Event that a click on its link raises.
	/// </summary>
	public class GridColumn : Control
	{
		private string m_sDataField;

		public string Text { get; set; }
		public string Event { get; set; }
		public string DataField { get { return m_sDataField ?? ID; } set { m_sDataField = value; } }
	}

	/// <summary>
	/// Shows its GridState under its columns; a multi-select grid posts a checkbox per row.
	/// </summary>
	[ParseChildren(false)]
	public class Grid : WebControl, IPostBackEventHandler
	{
		public bool MultiSelect { get; set; }

		public GridState State { get { return ((Page)Page).Applet.GetGridState(ClientID); } }

		private GridColumn[] Columns { get { return Controls.OfType<GridColumn>().ToArray(); } }

		public Result AddData(System.Data.DataTable p_dtData)
		{
			State.ClearData();
			return State.AddData(p_dtData);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			GridState objState = State;
			GridColumn[] objColumns = Columns;
			writer.Write("<table class=\"grid\" id=\"{0}\"><tr>{1}", ClientID, MultiSelect ? "<th></th>" : "");
			foreach(GridColumn objColumn in objColumns.Where(c => c.Visible)) { writer.Write("<th>{0}</th>", objColumn.Text); }
			writer.Write("</tr>");
			for(int i = 0; objState.Data != null && i < objState.Data.Rows.Count; i++)
			{
				writer.Write("<tr>");
				if(MultiSelect)
				{ writer.Write("<td><input type=\"checkbox\" name=\"{0}$chk\" value=\"{1}\"{2} /></td>", UniqueID, i, objState.Selected.Contains(i) ? " checked=\"checked\"" : ""); }
				for(int j = 0; j < objColumns.Length; j++)
				{
					if(!objColumns[j].Visible) { continue; }
					string sValue = HttpUtility.HtmlEncode(Converter.CastToString(objState.Data.Rows[i][objColumns[j].DataField]));
					if(objColumns[j].Event != null) { sValue = "<a href=\"" + Page.ClientScript.GetPostBackClientHyperlink(this, i + ":" + j) + "\">" + sValue + "</a>"; }
					writer.Write("<td>{0}</td>", sValue);
				}
				writer.Write("</tr>");
			}
			writer.Write("</table>");
		}

		/// <summary>
		/// "all" or "none" checks or clears every row; "row:column" selects that row (in a
		/// single-select grid) and raises the column's event with the cell's value.
		/// </summary>
		public void RaisePostBackEvent(string p_sArgument)
		{
			GridState objState = State;
			if(p_sArgument == "all" || p_sArgument == "none")
			{
				objState.Selected = p_sArgument == "none" || objState.Data == null ? new List<int>()
					: Enumerable.Range(0, objState.Data.Rows.Count).ToList();
				return;
			}
			string[] sParts = p_sArgument.Split(':');
			int iRow = int.Parse(sParts[0]);
			GridColumn objColumn = Columns[int.Parse(sParts[1])];
			if(!MultiSelect) { objState.Selected = new List<int> { iRow }; }
			((Page)Page).Raise(objColumn.Event, ID, objState.Data.Rows[iRow][objColumn.DataField]);
		}
	}

	/// <summary>
	/// Holds the view (user control) that the applet swaps into it, or the view of the child
	/// applet it names.
	/// </summary>
	public class UserControlContainer : Panel
	{
		public string Applet { get; set; }
	}

	public class TabPage : UserControlContainer
	{
		public string Text { get; set; }
		public string Event { get; set; }
	}

	/// <summary>
	/// Tab links over its TabPages; a click makes that tab active and raises its Event, the pane
	/// being the source and the tab's ID the argument.
	/// </summary>
	[ParseChildren(false)]
	public class TabPane : WebControl, IPostBackEventHandler
	{
		public string Active { get { return (string)ViewState["Active"]; } set { ViewState["Active"] = value; } }

		protected override void Render(HtmlTextWriter writer)
		{
			writer.Write("<div class=\"tabs\" id=\"{0}\">", ClientID);
			foreach(TabPage objTab in Controls.OfType<TabPage>())
			{
				writer.Write(objTab.ID == Active ? " <b>{1}</b>" : " <a href=\"{0}\">{1}</a>", Page.ClientScript.GetPostBackClientHyperlink(this, objTab.ID), objTab.Text);
			}
			foreach(TabPage objTab in Controls.OfType<TabPage>().Where(c => c.ID == Active)) { objTab.RenderControl(writer); }
			writer.Write("</div>");
		}

		public void RaisePostBackEvent(string p_sTabID)
		{
			Active = p_sTabID;
			((Page)Page).Raise(Controls.OfType<TabPage>().First(c => c.ID == p_sTabID).Event, ID, p_sTabID);
		}
	}

	/// <summary>
	/// Fills its Template: {n} with its n-th child control, {img:path} with that image.
	/// </summary>
	[ParseChildren(false)]
	public class TextTemplate : WebControl
	{
		public string Template { get; set; }
		public string Image { get; set; }

		private static string ImageTag(string p_sPath) { return "<img src=\"/images/" + p_sPath + "\" alt=\"\" />"; }

		protected override void Render(HtmlTextWriter writer)
		{
			Control[] objParts = Controls.Cast<Control>().Where(c => !(c is LiteralControl)).ToArray();
			string sText = Regex.Replace(Template, @"\{(img:)?([^}]*)\}", m =>
			{
				if(m.Groups[1].Success) { return ImageTag(m.Groups[2].Value); }
				StringWriter objPart = new StringWriter();
				objParts[int.Parse(m.Groups[2].Value)].RenderControl(new HtmlTextWriter(objPart));
				return objPart.ToString();
			});
			writer.Write("<div id=\"{0}\" style=\"width:{1};font-weight:{2}\">{3}{4}</div>", ClientID, Width,
				Font.Bold ? "bold" : "normal", Image == null ? "" : ImageTag(Image), sText);
		}
	}

	public class GroupArea : Panel { }

	public class GroupBox : Panel { }

	public class NavigationBar : Panel { }

	public class HTMLComments : TextBox
	{
		public HTMLComments() { TextMode = TextBoxMode.MultiLine; }
	}

	public class DropDownBox : DropDownList { }

	public class CheckBox : System.Web.UI.WebControls.CheckBox { }
}

namespace Welririx.UI.Web.ServerControls
{
	using Welririx.UI.Web.Controls;
	using Label = Welririx.UI.Web.Controls.Label;
	using Page = Welririx.UI.Web.Controls.Page;

	/// <summary>
	/// Something the applet asks of the page, done just before it renders.
	/// </summary>
	public abstract class Command
	{
		public abstract void Execute(Page p_objPage);
	}

	public class CmdSetValidationMsg : Command
	{
		private string m_sClientID, m_sMessage;

		public CmdSetValidationMsg(string p_sClientID, string p_sMessage) { m_sClientID = p_sClientID; m_sMessage = p_sMessage; }

		public override void Execute(Page p_objPage) { ((EditBox)p_objPage.Find(c => c.ClientID == m_sClientID)).ValidationMessage = m_sMessage; }
	}

	public class CmdShowMessageBox : Command
	{
		public enum MessageBoxType { Info, Warning, Error }

		private string m_sMessage, m_sTitle;

		public CmdShowMessageBox(string p_sMessage, MessageBoxType p_eType, string p_sTitle) { m_sMessage = p_sMessage; m_sTitle = p_sTitle; }

		public override void Execute(Page p_objPage)
		{
			p_objPage.Messages.Append("<div class=\"msgbox\"><b>" + HttpUtility.HtmlEncode(m_sTitle) + ":</b> " + HttpUtility.HtmlEncode(m_sMessage) + "</div>");
		}
	}

	public class CmdSetControlAttribute : Command
	{
		private string m_sID, m_sAttribute;
		private object m_objValue;

		public CmdSetControlAttribute(string p_sID, string p_sAttribute, object p_objValue) { m_sID = p_sID; m_sAttribute = p_sAttribute; m_objValue = p_objValue; }

		public override void Execute(Page p_objPage)
		{
			Control objControl = p_objPage.Find(c => c.ID == m_sID);
			objControl.GetType().GetProperty(m_sAttribute).SetValue(objControl, m_objValue);
		}
	}

	public class CmdSetInternalButtonDisabled : Command
	{
		private string m_sID;
		private bool m_bDisabled;

		public CmdSetInternalButtonDisabled(string p_sID, bool p_bDisabled) { m_sID = p_sID; m_bDisabled = p_bDisabled; }

		/// <summary>
		/// Kept in applet state, so the button stays so on later loads of the page, a return from
		/// a child applet among them; the page applies it.
		/// </summary>
		public override void Execute(Page p_objPage) { p_objPage.Applet.SaveStateValue(m_sID + ".Disabled", m_bDisabled); }
	}

	public class CmdSetFocus : Command
	{
		private string m_sID;

		public CmdSetFocus(string p_sID) { m_sID = p_sID; }

		public override void Execute(Page p_objPage) { p_objPage.SetFocus(p_objPage.Find(c => c.ID == m_sID)); }
	}

	/// <summary>
	/// Adds text templates and labels to a container at run time.
	/// </summary>
	public class DynamicGUI
	{
		private Control m_objDefaultParent, m_objParent;

		public DynamicGUI(Control p_objParent) { m_objDefaultParent = m_objParent = p_objParent; }

		public void SetToDefaultParent() { m_objParent = m_objDefaultParent; }

		public void SetParent(string p_sID) { m_objParent = m_objDefaultParent.Controls.Cast<Control>().First(c => c.ID == p_sID); }

		public Result AddTextTemplate(string p_sID, string p_sTemplate, int p_iWidth, bool p_bBold, string p_sImage = null)
		{
			TextTemplate objTemplate = new TextTemplate { ID = p_sID, Template = p_sTemplate, Width = Unit.Pixel(p_iWidth), Image = p_sImage };
			objTemplate.Font.Bold = p_bBold;
			m_objParent.Controls.Add(objTemplate);
			return Result.Success;
		}

		public Result AddLabel(string p_sID, string p_sText)
		{
			m_objParent.Controls.Add(new Label { ID = p_sID, Text = p_sText });
			return Result.Success;
		}
	}
}
