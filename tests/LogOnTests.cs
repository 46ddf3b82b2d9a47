/*
 * Runs each logon check once for the Jdgl site and once for Khfw through [Theory] data. The checks
 * cover correct and wrong passwords, the required name validator, menu links by user type, logging
 * out and changing a password. Users other than admin are inserted directly into each site's
 * UsersInfo, whose column count differs between the two databases.
 */
using Xunit;

/// <summary>两个网站共有的登录、菜单、注销和修改密码</summary>
public class LogOnTests
{
	[Theory]
	[InlineData("Jdgl", "酒店管理员")]
	[InlineData("Khfw", "系统管理员")]
	public void LogOn(string site, string title)
	{
		Browser b = Browser.LogOn(site, "admin", "admin");
		Assert.Contains("admin</font></b>,欢迎您进入本系统,用户类型为:<b><font color='red'>" + title, b.Html);

		// A wrong password shows the mismatch label and leaves the visitor logged out.
		b = Browser.LogOn(site, "admin", "wrong");
		Assert.Contains("用户名或密码不正确", b.Text("MismatchLabel"));
		Assert.Contains("您还未登录本系统", b.Html);

		// An empty name triggers only the name validator, and the visitor stays logged out.
		b = Browser.LogOn(site, "", "admin");
		Assert.True(b.Shows("LogonNameRequiredFieldValidator"));
		Assert.False(b.Shows("LogonPasswordRequiredFieldValidator"));
		Assert.Contains("您还未登录本系统", b.Html);
	}

	[Theory]
	[InlineData("Jdgl", "jdgl", "insert into UsersInfo values (2001, 'clerk', 'pw', 0, '', '', '', '', 2)", "UsersMan.aspx")]
	[InlineData("Khfw", "khfw", "insert into UsersInfo values (2001, 'clerk', 'pw', 0, '', '', 2)", "ReDispatchMan.aspx?RStatus=1")]
	public void MenuByUserType(string site, string db, string insertClerk, string adminOnlyPage)
	{
		Db.Scalar(db, insertClerk);
		Browser admin = Browser.LogOn(site, "admin", "admin");
		// Menu links are absolute URLs under 127.0.0.1. Admin sees the admin-only page and no
		// NoQualified.aspx link.
		Assert.Contains("href=\"http://127.0.0.1/" + site + "/" + adminOnlyPage + "\"", admin.Html);
		Assert.DoesNotContain("NoQualified.aspx", admin.Html);

		Browser b = Browser.LogOn(site, "clerk", "pw");
		Assert.DoesNotContain(adminOnlyPage, b.Html);
		Assert.Contains("href=\"http://127.0.0.1/" + site + "/NoQualified.aspx\"", b.Html);
		Assert.Contains("href=\"http://127.0.0.1/" + site + "/PwdModify.aspx?UserName=clerk\"", b.Html);

		// 普通用户登录后，先登录的管理员仍是管理员
		admin.Get("Default.aspx");
		Assert.Contains("href=\"http://127.0.0.1/" + site + "/" + adminOnlyPage + "\"", admin.Html);
		Assert.DoesNotContain("NoQualified.aspx", admin.Html);
		// Logging in as clerk in the same session switches that session to the clerk menu.
		admin.Set("LogonNameTextBox", "clerk").Set("LogonPasswordTextBox", "pw").Click("LoginButton");
		Assert.Contains("href=\"http://127.0.0.1/" + site + "/NoQualified.aspx\"", admin.Html);
	}

	[Theory]
	[InlineData("Jdgl")]
	[InlineData("Khfw")]
	public void LogOut(string site)
	{
		// Banner$LogoutLink is posted through __doPostBack. Afterwards Default.aspx offers no
		// password link.
		Browser b = Browser.LogOn(site, "admin", "admin").PostBack("Banner$LogoutLink");
		Assert.Contains("您还未登录本系统", b.Html);
		Assert.DoesNotContain("PwdModify.aspx", b.Get("Default.aspx").Html);
	}

	[Theory]
	[InlineData("Jdgl", "jdgl", "insert into UsersInfo values (2002, 'pwd<1', 'old', 0, '', '', '', '', 2)")]
	[InlineData("Khfw", "khfw", "insert into UsersInfo values (2002, 'pwd<1', 'old', 0, '', '', 2)")]
	public void ChangePassword(string site, string db, string insertUser)
	{
		Db.Scalar(db, insertUser);
		// The name 'pwd<1' checks encoding: it is %3C in the query string, &lt; in the page and a
		// raw '<' in the database.
		Browser b = Browser.LogOn(site, "pwd<1", "old").Get("PwdModify.aspx?UserName=pwd%3C1");
		Assert.Contains("pwd&lt;1</span>", b.Html);
		// A wrong old password trips the custom validator and keeps the stored password.
		b.Set("OldPwdTextBox", "bad").Set("NewPwdTextBox", "new").Set("ConfirmPwdTextBox", "new").Click("ModifyButton");
		Assert.True(b.Shows("ValidateCustomValidator"));
		Assert.Equal("old", Db.Scalar(db, "select Password from UsersInfo where Name='pwd<1'"));

		b.Set("OldPwdTextBox", "old").Set("NewPwdTextBox", "new").Set("ConfirmPwdTextBox", "new").Click("ModifyButton");
		Assert.Contains("密码修改成功", b.Text("ShowMsg"));
		// After the change only the new password logs in.
		Assert.Contains("欢迎您进入本系统", Browser.LogOn(site, "pwd<1", "new").Html);
		Assert.Contains("您还未登录本系统", Browser.LogOn(site, "pwd<1", "old").Html);
	}
}
