using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using MySqlConnector;
using Xunit;

// 测试共用两个网站的数据库，有的先清空表：逐个运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>像浏览器那样使用网站：GET 页面，带着隐藏字段和输入回发，跟随重定向并保留 cookie</summary>
public class Browser
{
	readonly HttpClient http;
	readonly List<string> names = new List<string>();
	readonly Dictionary<string, string> buttons = new Dictionary<string, string>();
	Dictionary<string, string> fields = new Dictionary<string, string>();
	System.Uri Url;
	public string Html;

	public Browser(string site)
	{
		http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
			{ BaseAddress = new System.Uri("http://127.0.0.1/" + site + "/") };
	}

	/// <summary>以 name 登录 site，返回登录后的浏览器</summary>
	public static Browser LogOn(string site, string name, string password)
	{
		return new Browser(site).Get("Default.aspx").Set("LogonNameTextBox", name)
			.Set("LogonPasswordTextBox", password).Click("LoginButton");
	}

	public Browser Get(string path)
	{
		return Load(http.GetAsync(path).Result);
	}

	/// <summary>填写名字以 name 结尾的输入框、单选列表或下拉框（按选项的值）</summary>
	public Browser Set(string name, string value)
	{
		// Field throws unless exactly one distinct name matches, so a suffix that is missing or
		// ambiguous fails the test at once.
		fields[Field(name)] = value;
		return this;
	}

	/// <summary>在下拉框里按显示的文字选择</summary>
	public Browser Choose(string name, string text)
	{
		// The select's name may carry a naming-container prefix ending in '$'. Only the first
		// matching select, up to its closing tag, is searched.
		string select = Regex.Match(Html, "<select name=\"([^\"]*\\$)?" + name + "\".*?</select>", RegexOptions.Singleline).Value;
		// If no option has exactly this text, Groups[1] is empty and the field is set to an empty
		// string.
		return Set(name, WebUtility.HtmlDecode(Regex.Match(select, "value=\"([^\"]*)\">" + text + "</option>").Groups[1].Value));
	}

	/// <summary>按下提交按钮</summary>
	public Browser Click(string button)
	{
		// Matches the full name or a '$'-prefixed suffix, so 'search' matches 'X$search'. Single
		// fails on none or on several.
		string name = buttons.Keys.Single(n => n == button || n.EndsWith("$" + button));
		// Only the clicked button's name and value are added to a copy of the fields, as a browser
		// sends only the submit button that was pressed.
		return Post(new Dictionary<string, string>(fields) { [name] = buttons[name] });
	}

	/// <summary>__doPostBack(target)：LinkButton、HtmlAnchor 和表格里的命令</summary>
	public Browser PostBack(string target)
	{
		return Post(new Dictionary<string, string>(fields) { ["__EVENTTARGET"] = target, ["__EVENTARGUMENT"] = "" });
	}

	/// <summary>表格中含有 row 的那一行里，文字为 link 的 __doPostBack 目标</summary>
	public string PostBackTarget(string row, string link)
	{
		// The tempered (?:(?!</tr>).)*? keeps the match inside the row that contains row. The
		// script's quotes appear as &#39; entities in the rendered href.
		return Regex.Match(Html, row + "(?:(?!</tr>).)*?__doPostBack\\(&#39;([^&]*)&#39;[^>]*>" + link, RegexOptions.Singleline).Groups[1].Value;
	}

	/// <summary>id 以 id 结尾的元素的文字（Label 等）</summary>
	public string Text(string id)
	{
		// Group 2 runs from the end of the tag to the next '</', so nested markup cuts the text
		// short.
		return WebUtility.HtmlDecode(Regex.Match(Html, "id=\"(\\w+_)?" + id + "\"[^>]*>(.*?)</").Groups[2].Value);
	}

	/// <summary>id 结尾为 id 的校验控件是否显示了错误（Mono 只在出错时输出它）</summary>
	public bool Shows(string id)
	{
		return Regex.IsMatch(Html, "<span id=\"(\\w+_)?" + id + "\"");
	}

	/// <summary>字段当前的值</summary>
	public string Value(string name)
	{
		return fields[Field(name)];
	}

	string Field(string name)
	{
		// Distinct is needed because a radio list renders one input per option, all with the same
		// name.
		return names.Distinct().Single(n => n == name || n.EndsWith("$" + name));
	}

	Browser Post(Dictionary<string, string> form)
	{
		return Load(http.PostAsync(Url, new FormUrlEncodedContent(form)).Result);
	}

	Browser Load(HttpResponseMessage response)
	{
		// The body is read before the status check, so a failing page's HTML appears in the
		// assertion message.
		Html = response.Content.ReadAsStringAsync().Result;
		Assert.True(response.IsSuccessStatusCode, Html);
		// RequestUri is the final address after any redirects; later posts go there.
		Url = response.RequestMessage.RequestUri;
		names.Clear();
		buttons.Clear();
		fields = new Dictionary<string, string>();
		// Unchecked radio and checkbox inputs are left out of fields, as a browser would post
		// them. An input without a value posts an empty string.
		foreach (Match tag in Regex.Matches(Html, "<(input|select|textarea)\\b[^>]*>"))
		{
			string name = Attr(tag.Value, "name"), type = Attr(tag.Value, "type");
			if (name == null) continue;
			names.Add(name);
			// Submit buttons are kept apart from fields, so only the clicked one is ever posted.
			if (type == "submit") buttons[name] = Attr(tag.Value, "value");
			else if (tag.Groups[1].Value == "select")
			{
				string options = Html.Substring(tag.Index, Html.IndexOf("</select>", tag.Index) - tag.Index);
				// The selected option wins. Otherwise the first option is used, as a browser
				// submits for a select with nothing marked.
				Match chosen = Regex.Match(options, "<option selected=\"selected\" value=\"([^\"]*)\"");
				if (!chosen.Success) chosen = Regex.Match(options, "<option value=\"([^\"]*)\"");
				if (chosen.Success) fields[name] = WebUtility.HtmlDecode(chosen.Groups[1].Value);
			}
			else if (tag.Groups[1].Value == "textarea")
				fields[name] = WebUtility.HtmlDecode(Regex.Match(Html.Substring(tag.Index), "^<textarea[^>]*>\\r?\\n?(.*?)</textarea>", RegexOptions.Singleline).Groups[1].Value);
			else if ((type != "radio" && type != "checkbox") || tag.Value.Contains("checked=\"checked\""))
				fields[name] = Attr(tag.Value, "value") ?? "";
		}
		return this;
	}

	static string Attr(string tag, string name)
	{
		// The leading \s stops 'value' from matching the tail of a longer attribute name.
		Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
		return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
	}
}

/// <summary>直接查看和准备两个网站的数据库</summary>
public static class Db
{
	public static object Scalar(string db, string sql, params object[] args)
	{
		// Each call opens a fresh root connection to the named database, and the using block
		// closes it.
		using (var connection = new MySqlConnection("Server=127.0.0.1;User ID=root;Database=" + db))
		{
			connection.Open();
			var command = new MySqlCommand(sql, connection);
			// Arguments bind to @0, @1 and so on, in order.
			for (int i = 0; i < args.Length; i++) command.Parameters.AddWithValue("@" + i, args[i]);
			return command.ExecuteScalar();
		}
	}

	public static long Count(string db, string sql, params object[] args)
	{
		// sql is the rest of the query after 'from', for example "UsersInfo where UserId=5002".
		// The count is converted to long.
		return System.Convert.ToInt64(Scalar(db, "select count(*) from " + sql, args));
	}

	/// <summary>先做一次 step 备好连接池，再做两次：网站连着 db 的连接数不变，即用过的连接都已关闭</summary>
	public static void ClosesConnections(string db, System.Action step)
	{
		step();
		// The baseline is taken after the first run, so connections pooled by that run are already
		// counted. Db's own open connection is counted in both readings and cancels out.
		long connections = Count(db, "information_schema.PROCESSLIST where DB=@0", db);
		step();
		step();
		Assert.Equal(connections, Count(db, "information_schema.PROCESSLIST where DB=@0", db));
	}
}
