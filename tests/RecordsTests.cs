/*
 * Tests Khfw user accounts and customer records through Browser and Db. It covers registering
 * users and rejecting a duplicate ID, listing, searching and deleting users, and adding, listing,
 * searching, editing and viewing records. Record is shared with DispatchTests: it inserts a record
 * with fixed contact data, dates and remarks and returns the new RecordId.
 */
using System;
using Xunit;

/// <summary>KhfwWeb 用户和客户记录：添加用户，用户列表、查找、删除，添加、列表、查找、修改、详细</summary>
public class RecordsTests
{
	internal static Browser Admin()
	{
		return Browser.LogOn("Khfw", "admin", "admin");
	}

	/// <summary>在数据库中加一条客户记录，返回它的编号</summary>
	internal static int Record(string client, int level, int status)
	{
		// The problem text is the client name followed by 的问题, for example '列表公司的问题'. FinishDate
		// 2000-01-01 matches what RecordAdd stores for a new record.
		return Convert.ToInt32(Db.Scalar("khfw", "insert into Records(ClientName, CPerson, CTel, RLevel, RDetails, RStatus, LogPerson, " +
			"CreateDate, FinishDate, IsResearch, Researched, Remarks) values (@0, '联系人', '010-1', @1, concat(@0, '的问题'), @2, 'admin', " +
			"'2026-01-02 09:00:00', '2000-01-01', 1, 0, '备注'); select last_insert_id()", client, level, status));
	}

	[Fact]
	public void AddUser()
	{
		// GenderList '女' is stored as 1 and TypeList '2' as 2.
		Browser b = Admin().Get("UserAccount.aspx").Set("UserIdTextbox", "5001").Set("NameTextBox", "工程师甲")
			.Set("PasswordTextBox", "pw").Set("ConfirmPasswordTextBox", "pw").Set("GenderList", "女")
			.Set("AddrTextBox", "北京").Set("PhoneTextBox", "123").Set("TypeList", "2").Click("SubmitButton");
		Assert.Contains("新用户注册成功", b.Text("ShowMsg"));
		Assert.Equal("工程师甲|pw|1|北京|123|2", Db.Scalar("khfw",
			"select concat_ws('|', Name, Password, Gender, Address, Telephone, Type) from UsersInfo where UserId=5001"));

		// The same UserId 5001 again: the uniqueness validator fires and the second name is not
		// stored.
		b = Admin().Get("UserAccount.aspx").Set("UserIdTextbox", "5001").Set("NameTextBox", "工程师乙")
			.Set("PasswordTextBox", "pw").Set("ConfirmPasswordTextBox", "pw").Set("AddrTextBox", "北京").Set("PhoneTextBox", "123").Click("SubmitButton");
		Assert.True(b.Shows("IdUniqueCustomValidator"));
		Assert.Equal(0L, Db.Count("khfw", "UsersInfo where Name='工程师乙'"));
	}

	[Fact]
	public void UsersListSearchDelete()
	{
		// After registering, ReturnButton leads to UsersMan.aspx, whose grid lists UserId, Name,
		// Telephone and Type.
		Browser b = Admin().Get("UserAccount.aspx").Set("UserIdTextbox", "5002").Set("NameTextBox", "工程师丙")
			.Set("PasswordTextBox", "pw").Set("ConfirmPasswordTextBox", "pw").Set("AddrTextBox", "上海").Set("PhoneTextBox", "456")
			.Set("TypeList", "2").Click("SubmitButton").Click("ReturnButton");
		Assert.Contains("<title>用户管理", b.Html);
		Assert.Contains("<td>5002</td><td>工程师丙</td><td>456</td><td>2</td>", b.Html);

		// Searching by an exact UserId shows only that user.
		b.Set("UserIdTextBox", "5002").Click("search");
		Assert.Contains("<td>工程师丙</td>", b.Html);
		Assert.DoesNotContain("<td>admin</td>", b.Html);

		// The 删除 link in 5002's row deletes the user, and the grid rebinds to the full list.
		b.PostBack(b.PostBackTarget("<td>5002</td>", "删除"));
		Assert.Equal(0L, Db.Count("khfw", "UsersInfo where UserId=5002"));
		Assert.DoesNotContain("工程师丙", b.Html);
		Assert.Contains("<td>admin</td>", b.Html);

		// Each run inserts user 5003 first, so every one of the three runs has a row to delete.
		Db.ClosesConnections("khfw", () =>
		{
			Db.Scalar("khfw", "insert into UsersInfo values (5003, '工程师丁', 'pw', 0, '', '', 2)");
			Browser a = Admin().Get("UsersMan.aspx");
			a.PostBack(a.PostBackTarget("<td>5003</td>", "删除"));
		});
	}

	[Fact]
	public void AddRecord()
	{
		Browser b = Admin().Get("RecordAdd.aspx");
		Assert.Equal("admin", b.Text("UserNameLabel"));
		// Without a level the custom level validator fires and nothing is saved.
		b.Set("ClientIdTextbox", "添加公司").Set("CNameTextBox", "钱先生").Set("PhoneTextBox", "020-2").Set("RDetailsTextBox", "打印机坏了")
			.Choose("StatusList", "待分配").Click("SubmitButton");
		Assert.True(b.Shows("LevelCustomvalidator"));
		Assert.Equal(0L, Db.Count("khfw", "Records where ClientName='添加公司'"));

		// Choosing 级别二 stores RLevel 2. The new record gets status 1, the logged-in user as
		// LogPerson and IsResearch 0.
		b.Choose("LevelList", "级别二").Click("SubmitButton");
		Assert.Contains("新客户记录添加成功", b.Text("ShowMsg"));
		Assert.Equal("钱先生|020-2|2|打印机坏了|1|admin|2000-01-01 00:00:00|0", Db.Scalar("khfw", "select concat_ws('|', CPerson, CTel, " +
			"RLevel, RDetails, RStatus, LogPerson, FinishDate, IsResearch) from Records where ClientName='添加公司'"));
	}

	[Fact]
	public void RecordsListAndSearch()
	{
		int id = Record("列表公司", 3, 1);
		Record("其他公司", 1, 1);
		Browser b = Admin().Get("RecordsMan.aspx");
		// Each row shows the ID, client, creation date and problem, followed by the status and
		// level labels; 1 shows as 待分配 and 3 as 级别三.
		Assert.Matches(id + " / 列表公司 / 2026/1/2 9:00:00 / 列表公司的问题 /\\s*<span[^>]*>待分配</span> / <span[^>]*>级别三</span>", b.Html);
		Assert.Contains("href=\"RecordEdit.aspx?RecordId=" + id + "\"", b.Html);

		b.Set("ClientNameTextBox", "列表公司").Click("search");
		Assert.Contains(id + " / 列表公司", b.Html);
		Assert.DoesNotContain(" / 其他公司 / ", b.Html);
	}

	[Fact]
	public void EditRecord()
	{
		int id = Record("修改公司", 1, 1);
		Browser b = Admin().Get("RecordEdit.aspx?RecordId=" + id);
		// Drop-downs report their selected option values, which here are the display texts.
		Assert.Equal("修改公司|联系人|级别一|待分配|是|admin", string.Join("|", b.Value("ClientIdTextbox"), b.Value("CNameTextBox"),
			b.Value("LevelList"), b.Value("StatusList"), b.Value("ResearchList"), b.Value("LogPersonTextbox")));

		// Fields not changed on the form, such as status 1 and the client name, keep their stored
		// values.
		b.Set("RDetailsTextBox", "新的描述").Choose("LevelList", "级别三").Click("Submit");
		Assert.Contains("客户记录修改成功", b.Text("ShowMsg"));
		Assert.Equal("新的描述|3|1|修改公司", Db.Scalar("khfw", "select concat_ws('|', RDetails, RLevel, RStatus, ClientName) from Records where RecordId=" + id));
	}

	[Fact]
	public void RecordDetails()
	{
		int id = Record("详细公司", 2, 1);
		Browser b = Admin().Get("ReDetails.aspx?RecordId=" + id);
		Assert.Equal("详细公司|联系人|010-1|admin|备注", string.Join("|", b.Text("ClientNameLabel"), b.Text("CNameLabel"),
			b.Text("PhoneLabel"), b.Text("LogPersonLabel"), b.Text("RemarksLabel")));
		// The drop-downs show level 2 as 级别二 and status 1 as 待分配.
		Assert.Equal("详细公司的问题|级别二|待分配", string.Join("|", b.Value("RDetailsTextBox"), b.Value("LevelList"), b.Value("StatusList")));
	}
}
