/*
 * Exercises the staff pages: registering a user, listing, searching and deleting, and editing,
 * each checked in the page and in the UsersInfo table. Rows for list and edit tests are inserted
 * directly with fixed ids 3002 to 3004 so tests don't collide.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>JdglWeb 员工：注册、列表、查找、删除、修改</summary>
public class StaffTests
{
	static Browser Admin()
	{
		return Browser.LogOn("Jdgl", "admin", "admin");
	}

	[Fact]
	public void RegisterStaff()
	{
		// Gender 女 is expected to be stored as 1, and TypeList submits the value 2.
		Browser b = Admin().Get("UserAccount.aspx").Set("UserIdTextbox", "3001").Set("NameTextBox", "张三")
			.Set("PasswordTextBox", "pw").Set("ConfirmPasswordTextBox", "pw").Set("GenderList", "女")
			.Set("EmailTextBox", "zhang@example.com").Set("AddrTextBox", "北京").Set("PhoneTextBox", "123")
			.Set("DepartmentTextBox", "前台").Set("TypeList", "2").Click("SubmitButton");
		Assert.Contains("新员工注册成功", b.Text("ShowMsg"));
		Assert.Equal("张三|pw|1|zhang@example.com|北京|123|前台|2", Db.Scalar("jdgl",
			"select concat_ws('|', Name, Password, Gender, Email, Address, Telephone, Department, Type) from UsersInfo where UserId=3001"));

		// Same UserId with a different name must trip the uniqueness validator, and no 李四 row may
		// appear.
		b = Admin().Get("UserAccount.aspx").Set("UserIdTextbox", "3001").Set("NameTextBox", "李四").Set("PasswordTextBox", "pw").Set("ConfirmPasswordTextBox", "pw")
			.Set("EmailTextBox", "li@example.com").Set("AddrTextBox", "北京").Set("PhoneTextBox", "123")
			.Set("DepartmentTextBox", "前台").Click("SubmitButton");
		Assert.True(b.Shows("IdUniqueCustomValidator"));
		Assert.DoesNotContain("新员工注册成功", b.Html);
		Assert.Equal(0L, Db.Count("jdgl", "UsersInfo where Name='李四'"));
	}

	[Fact]
	public void StaffListSearchDelete()
	{
		// Positional insert in table column order, with gender 0 and type 2.
		Db.Scalar("jdgl", "insert into UsersInfo values (3002, '王五', 'pw', 0, '', '', '', '客房部', 2)");
		Browser b = Admin().Get("UsersMan.aspx");
		// Assert.Matches takes a regular expression, so the question mark in the link is escaped.
		Assert.Matches("<td>3002</td><td>王五</td><td>客房部</td><td>2</td><td><a href=\"UserEdit.aspx\\?UserId=3002\">", b.Html);

		b.Set("UserIdTextBox", "3002").Click("search");
		Assert.Contains("<td>王五</td>", b.Html);
		// Searching by id narrows the list, so the admin row disappears.
		Assert.DoesNotContain("<td>admin</td>", b.Html);

		// ShowAll restores the full list before deleting; afterwards admin is back and 王五 is gone.
		b.Click("ShowAll").PostBack(b.PostBackTarget("<td>3002</td>", "删除"));
		Assert.Equal(0L, Db.Count("jdgl", "UsersInfo where UserId=3002"));
		Assert.DoesNotContain("王五", b.Html);
		Assert.Contains("<td>admin</td>", b.Html);

		Db.ClosesConnections("jdgl", () =>
		{
			Db.Scalar("jdgl", "insert into UsersInfo values (3004, '钱七', 'pw', 0, '', '', '', '客房部', 2)");
			Browser a = Admin().Get("UsersMan.aspx");
			a.PostBack(a.PostBackTarget("<td>3004</td>", "删除"));
		});
	}

	[Fact]
	public void EditStaff()
	{
		Db.Scalar("jdgl", "insert into UsersInfo values (3003, '赵六', 'pw', 1, 'zhao@example.com', '上海', '456', '客房部', 2)");
		Browser b = Admin().Get("UserEdit.aspx?UserId=3003");
		Assert.Equal("赵六", b.Value("NameTextBox"));
		// Stored gender 1 is shown as 女, matching the mapping used at registration.
		Assert.Equal("女", b.Value("GenderList"));
		Assert.Equal("客房部", b.Value("DepartmentTextBox"));
		Assert.Equal("2", b.Value("TypeList"));
		// A separate browser is used here, so b keeps its loaded form for the submit below.
		Db.ClosesConnections("jdgl", () => Admin().Get("UserEdit.aspx?UserId=3003"));

		b.Set("DepartmentTextBox", "管理部").Set("TypeList", "1").Click("Submit");
		Assert.Contains("员工信息修改成功", b.Text("ShowMsg"));
		// Only department and type change; name, gender and email keep their inserted values.
		Assert.Equal("赵六|1|zhao@example.com|管理部|1", Db.Scalar("jdgl",
			"select concat_ws('|', Name, Gender, Email, Department, Type) from UsersInfo where UserId=3003"));
	}
}
