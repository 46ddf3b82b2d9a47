/*
 * Checks the Khfw dispatch workflow end to end through Browser and Db. Records seeded at a given
 * level and status appear in the ReDispatchMan lists. The dispatch form writes ReDispatch and
 * moves a record from status 1 to 2. Work logs are added and edited for dispatched records, and
 * the solve form sets status 3 with a finish date. Fixtures come from RecordsTests.Record and
 * Dispatched, which insert rows directly so that each test works on known IDs.
 */
using Xunit;

/// <summary>KhfwWeb 分配与工作记录：分配列表、分配、分配详细、工作记录、问题解决</summary>
public class DispatchTests
{
	/// <summary>在数据库中加一条已分配给 engineer 的客户记录，返回它的编号</summary>
	static int Dispatched(string client, string engineer)
	{
		// Level 2, status 2: Dispatched seeds a record that is already dispatched, next to its
		// ReDispatch row.
		int id = RecordsTests.Record(client, 2, 2);
		Db.Scalar("khfw", "insert into ReDispatch values (@0, '上门检查', @1, '2026-02-03 10:00:00', 'admin', '2026-02-01 08:00:00')", id, engineer);
		return id;
	}

	[Fact]
	public void DispatchLists()
	{
		int id = RecordsTests.Record("待分公司", 3, 1);
		RecordsTests.Record("别的公司", 1, 1);
		Browser b = RecordsTests.Admin().Get("ReDispatchMan.aspx?RStatus=1");
		Assert.Equal("待分配的客户记录", b.Text("TitleLabel"));
		// The row must show the ID, the client's problem text, the level 3 label and a 分配 link
		// with Type=1. Newlines are flattened so the pattern can span cells.
		Assert.Matches("<td>" + id + "</td><td>待分公司的问题</td>\\s*<td><span[^>]*>级别三</span></td>(?:(?!</tr>).)*" +
			"href=\"Dispatch.aspx\\?Type=1&amp;RecordId=" + id + "\">分配</a>", b.Html.Replace("\n", " "));
		// The RStatus=1 list shows every pending record, not only the new one.
		Assert.Contains("别的公司的问题", b.Html);

		// A second session opens another list. This checks that b's search still runs against b's
		// own pending list, not the list opened last.
		RecordsTests.Admin().Get("ReDispatchMan.aspx?RStatus=2");	// 另一个用户打开已分配列表
		b.Set("ClientNameTextBox", "待分公司").Click("search");
		Assert.Contains("Dispatch.aspx?Type=1&amp;RecordId=" + id, b.Html);
		Assert.DoesNotContain("别的公司的问题", b.Html);
	}

	[Fact]
	public void Dispatch()
	{
		int id = RecordsTests.Record("分配公司", 1, 1);
		Browser b = RecordsTests.Admin().Get("Dispatch.aspx?Type=1&RecordId=" + id);
		Assert.Equal("分配公司", b.Text("ClientNameLabel"));
		b.Set("OpinionTextbox", "更换硬盘").Set("EngineerTextbox", "李工").Set("DealWithDateTextbox", "2026-12-20")
			.Set("SubmitPersonTextbox", "admin").Click("Submit");
		Assert.Contains("分配提交成功", b.Text("ShowMsg"));
		// Submitting Type=1 moves the record from status 1 (shown as 待分配) to 2.
		Assert.Equal(2, Db.Scalar("khfw", "select RStatus from Records where RecordId=" + id));
		Assert.Equal("更换硬盘|李工|2026-12-20 00:00:00", Db.Scalar("khfw", "select concat_ws('|', Opinion, Engineer, DealWithDate) from ReDispatch where RecordId=" + id));

		// Type=2 dispatches the same record again. Afterwards there is still one ReDispatch row,
		// now with the new engineer.
		b = RecordsTests.Admin().Get("Dispatch.aspx?Type=2&RecordId=" + id).Set("OpinionTextbox", "重新检查").Set("EngineerTextbox", "王工")
			.Set("DealWithDateTextbox", "2026-12-21").Click("Submit");
		Assert.Contains("分配提交成功", b.Text("ShowMsg"));
		Assert.Equal(1L, Db.Count("khfw", "ReDispatch where RecordId=" + id));
		Assert.Equal("王工", Db.Scalar("khfw", "select Engineer from ReDispatch where RecordId=" + id));

		// An unparseable date ('下周一') makes the submit fail and leaves the new record at status 1.
		id = RecordsTests.Record("日期公司", 1, 1);
		b = RecordsTests.Admin().Get("Dispatch.aspx?Type=1&RecordId=" + id).Set("OpinionTextbox", "检查").Set("EngineerTextbox", "李工")
			.Set("DealWithDateTextbox", "下周一").Set("SubmitPersonTextbox", "admin").Click("Submit");
		Assert.Contains("提交未成功", b.Text("ShowMsg"));
		Assert.Equal(1, Db.Scalar("khfw", "select RStatus from Records where RecordId=" + id));
	}

	[Fact]
	public void DispatchDetails()
	{
		// The '<' in the client name checks encoding: the decoded label text keeps '<', while the
		// raw HTML must hold &lt;.
		int id = Dispatched("详情<1公司", "赵工");
		Browser b = RecordsTests.Admin().Get("DispDetails.aspx?RecordId=" + id);
		// Dates render as yyyy/M/d H:mm:ss without leading zeros, so 2026-02-03 10:00 shows as
		// 2026/2/3 10:00:00.
		Assert.Equal("赵工|2026/2/3 10:00:00|上门检查|详情<1公司", string.Join("|", b.Text("EngineerLabel"), b.Text("DealWithDateLabel"),
			b.Value("OpinionTextbox"), b.Text("ClientNameLabel")));
		Assert.Contains(">详情&lt;1公司</span>", b.Html);
	}

	[Fact]
	public void WorkLogs()
	{
		int id = Dispatched("日志公司", "孙工");
		// With RStatus=2, the list must link the new record to both WorkLogAdd and RecordSolved.
		Browser b = RecordsTests.Admin().Get("WorkLogMan.aspx?RStatus=2&RecordId=0");
		Assert.Contains("href=\"WorkLogAdd.aspx?RecordId=" + id + "\"", b.Html);
		Assert.Contains("href=\"RecordSolved.aspx?RecordId=" + id + "\"", b.Html);

		b = RecordsTests.Admin().Get("WorkLogAdd.aspx?RecordId=" + id);
		Assert.Equal("孙工", b.Text("EngineerLabel"));
		// Another session opens a different record before b submits. This checks that the post
		// still saves the log to b's own record.
		RecordsTests.Admin().Get("WorkLogAdd.aspx?RecordId=" + Dispatched("另日志公司", "钱工"));	// 另一个用户打开别的记录
		b.Set("StartDateTextBox", "2026-02-03 10:00").Set("EndDateTextbox", "2026-02-03 12:00").Set("RwayTextBox", "上门")
			.Set("RplaceTextbox", "客户机房").Set("RmethodTextbox", "更换电源").Set("RLostTextBox", "无").Click("SubmitButton");
		Assert.Contains("新工作记录提交成功", b.Text("ShowMsg"));
		Assert.Equal("上门|客户机房|更换电源|无", Db.Scalar("khfw", "select concat_ws('|', Rway, Rplace, Rmethod, Rlost) from WorkLogs where RecordId=" + id));

		// The log then appears in the RStatus=2 list with its start time, end time and method,
		// linking to WlDetails.
		Assert.Matches("<td>2026/2/3 10:00:00</td><td>2026/2/3 12:00:00</td><td>更换电源</td>\\s*<td><a href=\"WlDetails.aspx\\?LogId=\\d+\">",
			RecordsTests.Admin().Get("WorkLogMan.aspx?RStatus=2&RecordId=0").Html);
	}

	[Fact]
	public void WorkLogDetails()
	{
		int id = Dispatched("详记公司", "周工");
		// The log is inserted directly, and its LogId comes from last_insert_id() in the same
		// batch and connection.
		object logId = Db.Scalar("khfw", "insert into WorkLogs(RecordId, StartDate, EndDate, Rway, Rplace, Rmethod, Rlost) " +
			"values (@0, '2026-02-04 09:00:00', '2026-02-04 10:00:00', '电话', '远程', '重启', '无'); select last_insert_id()", id);
		Browser b = RecordsTests.Admin().Get("WlDetails.aspx?LogId=" + logId);
		Assert.Equal("2026/2/4 9:00:00|电话|远程|重启", string.Join("|", b.Value("StartDateTextBox"), b.Value("RwayTextBox"),
			b.Value("RplaceTextbox"), b.Value("RmethodTextbox")));

		// Edit is posted through __doPostBack. The changed method and end time are saved, while
		// the untouched place keeps its value.
		b.Set("RmethodTextbox", "重装系统").Set("EndDateTextbox", "2026-02-04 11:30").PostBack("WlDetails$Edit");
		Assert.Contains("新工作记录提交成功", b.Text("ShowMsg"));
		Assert.Equal("重装系统|2026-02-04 11:30:00|远程", Db.Scalar("khfw", "select concat_ws('|', Rmethod, EndDate, Rplace) from WorkLogs where LogId=" + logId));
	}

	[Fact]
	public void Solve()
	{
		int id = Dispatched("解决公司", "吴工");
		// A second record set to status 3 must not appear in the first record's solved work-log
		// list below.
		Db.Scalar("khfw", "update Records set RStatus=3 where RecordId=@0", Dispatched("另解公司", "郑工"));
		Browser b = RecordsTests.Admin().Get("RecordSolved.aspx?RecordId=" + id);
		Assert.Equal("吴工", b.Text("EngineerLabel"));
		// Submitting without a finish date must show the required-field validator and leave the
		// record at status 2.
		b.Click("Submit");
		Assert.True(b.Shows("Requiredfieldvalidator2"));
		Assert.Equal(2, Db.Scalar("khfw", "select RStatus from Records where RecordId=" + id));

		// With a date, the status becomes 3 and FinishDate is stored at midnight.
		b.Set("FinishDateTextbox", "2026-02-05").Click("Submit");
		Assert.Contains("问题解决手续办理成功", b.Text("ShowMsg"));
		Assert.Equal("3|2026-02-05 00:00:00", Db.Scalar("khfw", "select concat_ws('|', RStatus, FinishDate) from Records where RecordId=" + id));

		// In the solved list the record links to its work logs with RStatus=3. That page shows
		// only this record, no add-log link, and a return link to the solved list.
		b = RecordsTests.Admin().Get("ReDispatchMan.aspx?RStatus=3");
		Assert.Contains("href=\"WorkLogMan.aspx?RStatus=3&amp;RecordId=" + id + "\"", b.Html);
		b = RecordsTests.Admin().Get("WorkLogMan.aspx?RStatus=3&RecordId=" + id);
		Assert.Equal("已解决问题的工作记录", b.Text("TitleLabel"));
		Assert.Contains("解决公司的问题", b.Html);
		Assert.DoesNotContain("另解公司的问题", b.Html);
		Assert.DoesNotContain("WorkLogAdd.aspx", b.Html);
		Assert.Contains("href=\"ReDispatchMan.aspx?RStatus=3\">返回</a>", b.Html);
	}
}
