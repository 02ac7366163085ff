using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Welririx.Tests
{
	/// <summary>
	/// The program as its start command runs it, on its own port and a fresh database; stopped by pid.
	/// </summary>
	public class Server : IDisposable
	{
		public const string Url = "http://127.0.0.1:8190";
		private readonly Process m_objStart;
		private readonly string m_sData = Path.Combine(Path.GetTempPath(), "welririx-" + Guid.NewGuid());

		public static string Root
		{
			get
			{
				string sDir = AppDomain.CurrentDomain.BaseDirectory;
				while(!File.Exists(Path.Combine(sDir, "start"))) { sDir = Path.GetDirectoryName(sDir.TrimEnd('/')); }
				return sDir;
			}
		}

		public Server()
		{
			ProcessStartInfo objStart = new ProcessStartInfo("bash", Path.Combine(Root, "start")) { UseShellExecute = false };
			objStart.EnvironmentVariables["PORT"] = "8190";
			objStart.EnvironmentVariables["WELRIRIX_DATA"] = m_sData;
			m_objStart = Process.Start(objStart);
			for(int i = 0; i < 240 && new Browser().Html == null; i++) { Thread.Sleep(500); }
		}

		public void Dispose()
		{
			Process.Start("kill", "-TERM " + m_objStart.Id).WaitForExit();
			m_objStart.WaitForExit(20000);
			Directory.Delete(m_sData, true);
		}
	}

	[CollectionDefinition("Server")]
	public class ServerCollection : ICollectionFixture<Server> { }

	/// <summary>
	/// One browser session: posts the page's form as a browser does, with __doPostBack's target and argument.
	/// </summary>
	public class Browser
	{
		private readonly HttpClient m_objClient = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
		public string Url, Html;

		public Browser()
		{
			try { Get("/"); }
			catch(HttpRequestException) { }
		}

		public string Text { get { return WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(Html, "<script.*?</script>|<[^>]+>", " ", RegexOptions.Singleline), @"\s+", " ")); } }

		public void Get(string p_sPath) { Read(m_objClient.GetAsync(Server.Url + p_sPath).Result); }

		private void Read(HttpResponseMessage p_objResponse)
		{
			Url = p_objResponse.RequestMessage.RequestUri.ToString();
			Html = p_objResponse.Content.ReadAsStringAsync().Result;
		}

		/// <summary>
		/// The input whose name ends with the given text.
		/// </summary>
		public string Input(string p_sName) { return Regex.Match(Html, "<input[^>]*name=\"[^\"]*" + Regex.Escape(p_sName) + "\"[^>]*>").Value; }

		public string Value(string p_sName) { return WebUtility.HtmlDecode(Regex.Match(Input(p_sName), "value=\"([^\"]*)\"").Groups[1].Value); }

		/// <summary>
		/// Posts the form: the target and argument as __doPostBack sets them (or a submit button's
		/// name), then "name=value" pairs overriding the inputs whose names end with that name.
		/// </summary>
		public void Post(string p_sTarget, string p_sArgument = "", params string[] p_sFields)
		{
			bool bSubmit = Regex.IsMatch(Html, "<input type=\"submit\" name=\"" + Regex.Escape(p_sTarget) + "\"");
			List<KeyValuePair<string, string>> lstFields = new List<KeyValuePair<string, string>>();
			foreach(Match objInput in Regex.Matches(Html, "<input([^>]*)>"))
			{
				string sInput = objInput.Groups[1].Value;
				string sName = Regex.Match(sInput, "name=\"([^\"]*)\"").Groups[1].Value;
				if(sInput.Contains("disabled") || sInput.Contains("type=\"submit\"") || (sInput.Contains("checkbox") && !sInput.Contains("checked"))) { continue; }
				string sValue = sName == "__EVENTTARGET" ? (bSubmit ? "" : p_sTarget) : sName == "__EVENTARGUMENT" ? p_sArgument
					: WebUtility.HtmlDecode(Regex.Match(sInput, "value=\"([^\"]*)\"").Groups[1].Value);
				foreach(string sField in p_sFields.Where(f => sName.EndsWith(f.Split('=')[0]))) { sValue = sField.Split('=')[1]; }
				lstFields.Add(new KeyValuePair<string, string>(sName, sValue));
			}
			if(bSubmit) { lstFields.Add(new KeyValuePair<string, string>(p_sTarget, "")); }
			string sAction = WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
			Read(m_objClient.PostAsync(new Uri(new Uri(Url), sAction), new FormUrlEncodedContent(lstFields)).Result);
		}
	}
}
