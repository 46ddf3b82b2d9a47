/*
 * Drives the Jdgl front desk through Browser against the jdgl database. It covers room listing and
 * filtering, booking a room, and checking out with a price from the stay length. It also covers
 * searching guests by name or ID within a date range, and summing turnover over a date range and
 * room category. Rooms and categories come from the RoomsTests helpers, and Range fills the six
 * year, month and day drop-downs of a date range. Several checks page through grids with the '>'
 * pager link to confirm that filters survive paging.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>JdglWeb 前台：房间业务、入住、退房、客户、营业额统计</summary>
public class FrontDeskTests
{
	static Browser Admin()
	{
		return Browser.LogOn("Jdgl", "admin", "admin");
	}

	/// <summary>删掉一个新建的房间类型，使之后的类型编号与它们在下拉框中的位置错开</summary>
	static void ShiftCategoryIds()
	{
		// Deleting the freshly created category leaves a gap in the id sequence. A page that mixed
		// up an option's position with its value would then pick the wrong category.
		Db.Scalar("jdgl", "delete from RoomCategory where RCategoryId=@0", RoomsTests.Category("占位", 1));
	}

	static Browser Order(int roomId, string identity, string name, string phone)
	{
		// Opens the booking form for roomId and submits the guest's name, identity number, phone
		// and the fixed remark '无'.
		return Admin().Get("RoomOrder.aspx?RoomId=" + roomId).Set("NameTextBox", name).Set("IdentityTextBox", identity)
			.Set("PhoneTextBox", phone).Set("RemarksTextBox", "无").Click("Order");
	}

	static Browser Range(Browser b, DateTime from, DateTime to)
	{
		// Each date part is posted as a plain number, so 2025-03-15 gives 2025, 3 and 15.
		return b.Set("YearFromList", from.Year.ToString()).Set("MouthFromList", from.Month.ToString()).Set("DayFromList", from.Day.ToString())
			.Set("YearToList", to.Year.ToString()).Set("MouthToList", to.Month.ToString()).Set("DayToList", to.Day.ToString());
	}

	[Fact]
	public void RoomBusiness()
	{
		ShiftCategoryIds();
		RoomsTests.Room(601, RoomsTests.Category("业务甲", 100));
		RoomsTests.Room(602, RoomsTests.Category("业务乙", 120));
		// Status 2 marks 602 as occupied, which the listing shows as 否, while the free 601 shows
		// 有.
		Db.Scalar("jdgl", "update RoomStatus set Status=2 where RoomId=602");
		Browser b = Admin().Get("RBussinessMan.aspx");
		Assert.Matches("601 / 业务甲 / <span id=\"\\w+StatusLabel_\\d+\">有</span>", b.Html);
		Assert.Matches("602 / 业务乙 / <span id=\"\\w+StatusLabel_\\d+\">否</span>", b.Html);

		// Choose picks by visible text, so the post carries the category's option value whatever
		// its list position.
		b.Choose("RCategoryNameList", "业务甲").Click("search");
		Assert.Contains("601 / 业务甲", b.Html);
		Assert.DoesNotContain("602 / ", b.Html);

		// Setting the category back to 全部 and filtering on status 否 leaves only the occupied room.
		b.Choose("RCategoryNameList", "全部").Choose("StatusList", "否").Click("search");
		Assert.Contains("602 / 业务乙", b.Html);
		Assert.DoesNotContain("601 / ", b.Html);

		// Show All clears the filters. 详细 in 601's row opens its detail, where a free room offers
		// a booking link and a disabled checkout link.
		b.Click("ShowAll").PostBack(b.PostBackTarget("601 / ", "详细"));
		Assert.Contains("<td>位置：</td><td>一楼</td>", b.Html);
		Assert.Matches("<a id=\"\\w+OrderLink\\w*\" href=\"RoomOrder.aspx\\?RoomId=601\">", b.Html);
		Assert.Matches("<a id=\"\\w+CheckOutLink\\w*\" class=\"aspNetDisabled\">", b.Html);
	}

	[Fact]
	public void CheckIn()
	{
		int category = RoomsTests.Category("入住间", 100);
		RoomsTests.Room(611, category);
		RoomsTests.Room(612, category);
		// A 10-digit identity number fails the regular-expression validator, and the room stays
		// free (status 1).
		Browser b = Order(611, "1101011990", "孙七", "111");
		Assert.True(b.Shows("RegularExpressionValidator1"));
		Assert.Equal(1, Db.Scalar("jdgl", "select Status from RoomStatus where RoomId=611"));

		// With 18 digits the booking marks the room occupied and writes both RoomOperation and
		// CustomersInfo.
		b = Order(611, "110101199001011234", "孙七", "111");
		Assert.Contains("房间611已成功订出", b.Text("ShowMsg"));
		Assert.Equal(2, Db.Scalar("jdgl", "select Status from RoomStatus where RoomId=611"));
		Assert.Equal("110101199001011234|无", Db.Scalar("jdgl", "select concat_ws('|', CIdentityId, Remarks) from RoomOperation where RoomId=611"));
		Assert.Equal("孙七|111", Db.Scalar("jdgl", "select concat_ws('|', CName, CPhone) from CustomersInfo where CIdentityId='110101199001011234'"));

		// A 201-character remark makes the booking fail. The room stays free and no customer row
		// for that identity number is left behind.
		b = Admin().Get("RoomOrder.aspx?RoomId=612").Set("NameTextBox", "钱五").Set("IdentityTextBox", "110101199001015555")
			.Set("PhoneTextBox", "555").Set("RemarksTextBox", new string('长', 201)).Click("Order");
		Assert.Contains("订房未成功", b.Text("ShowMsg"));
		Assert.Equal(1, Db.Scalar("jdgl", "select Status from RoomStatus where RoomId=612"));
		Assert.Equal(0L, Db.Count("jdgl", "CustomersInfo where CIdentityId='110101199001015555'"));

		// Booking again with a known identity number updates that customer's name and phone
		// instead of adding a second row.
		Assert.Contains("房间612已成功订出", Order(612, "110101199001011234", "孙七七", "222").Text("ShowMsg"));
		Assert.Equal(1L, Db.Count("jdgl", "CustomersInfo where CIdentityId='110101199001011234'"));
		Assert.Equal("孙七七|222", Db.Scalar("jdgl", "select concat_ws('|', CName, CPhone) from CustomersInfo where CIdentityId='110101199001011234'"));
	}

	[Fact]
	public void CheckOut()
	{
		int category = RoomsTests.Category("退房间", 150);
		RoomsTests.Room(621, category);
		RoomsTests.Room(622, category);
		Order(621, "110101199001012222", "吴九", "333");
		// Moving BeginTime back two days gives a two-day stay: 2 × 150 = 300.
		Db.Scalar("jdgl", "update RoomOperation set BeginTime = BeginTime - interval 2 day where RoomId=621");
		Browser b = Admin().Get("RoomCheckOut.aspx?RoomId=621");
		Assert.Equal("吴九", b.Text("NameLabel"));
		Assert.Equal("110101199001012222", b.Text("IdentityLabel"));
		// Reloading the checkout page must leave no extra jdgl connections open.
		Db.ClosesConnections("jdgl", () => Admin().Get("RoomCheckOut.aspx?RoomId=621"));

		// Checkout moves the stay to History with a total of 300 and a two-day span, removes the
		// RoomOperation row and frees the room.
		b.Click("CheckOut");
		Assert.Contains("操作成功,房间621已退", b.Text("ShowMsg"));
		Assert.Equal("300", b.Text("TotalPriceLabel"));
		Assert.Equal("吴九|300.00|2", Db.Scalar("jdgl", "select concat_ws('|', CName, TotalPrice, datediff(EndTime, BeginTime)) from History where RoomId=621"));
		Assert.Equal(0L, Db.Count("jdgl", "RoomOperation where RoomId=621"));
		Assert.Equal(1, Db.Scalar("jdgl", "select Status from RoomStatus where RoomId=621"));

		// Posting checkout again from the same page reports that the room is already checked out
		// and adds no second History row.
		Assert.Contains("该房间已退", b.Click("CheckOut").Text("ShowMsg"));
		Assert.Equal(1L, Db.Count("jdgl", "History where RoomId=621"));

		Order(622, "110101199001013333", "郑十", "444");
		// A stay booked and checked out on the same day is still charged one night: 150.
		Assert.Equal("150", Admin().Get("RoomCheckOut.aspx?RoomId=622").Click("CheckOut").Text("TotalPriceLabel"));
	}

	[Fact]
	public void Guests()
	{
		// Seeds a guest and a stay in room 631 directly, without touching RoomStatus; the guest
		// list shows the stay from these two rows.
		Db.Scalar("jdgl", "insert into CustomersInfo values ('220101198001011111', '周八', '555');" +
			"insert into RoomOperation values (631, '2025-03-15 10:00:00', '220101198001011111', '')");
		Browser b = Admin().Get("CustomersMan.aspx");
		Assert.Contains("<td>周八</td><td>220101198001011111</td><td>631</td><td>2025/3/15 10:00:00</td><td>555</td>", b.Html);

		// The range 15–16 March contains the 15 March check-in. The searches are by name, by the
		// matching ID and by a different ID.
		Range(b, new DateTime(2025, 3, 15), new DateTime(2025, 3, 16)).Choose("StatusList", "按客户姓名").Set("InputTextBox", "周八").Click("search");
		Assert.Contains("<td>周八</td>", b.Html);
		b.Choose("StatusList", "按身份证号").Set("InputTextBox", "220101198001011111").Click("search");
		Assert.Contains("<td>周八</td>", b.Html);
		b.Choose("StatusList", "按身份证号").Set("InputTextBox", "220101198001019999").Click("search");
		Assert.DoesNotContain("<td>周八</td>", b.Html);

		// A range that starts after the check-in day leaves the guest out.
		Range(b, new DateTime(2025, 3, 16), new DateTime(2025, 3, 20)).Choose("StatusList", "按客户姓名").Set("InputTextBox", "周八").Click("search");
		Assert.DoesNotContain("<td>周八</td>", b.Html);

		// 查找结果翻页：第二页仍只有查到的客户；截止日当天入住的也算
		Db.Scalar("jdgl", "insert into CustomersInfo values ('220101198001012222', '王九', '556')");
		// Ten more stays each for 周八 and 王九 on 2025-03-15 11:00 give 周八 11 rows: ten on page one
		// and one on page two.
		for (int i = 0; i < 10; i++)
			Db.Scalar("jdgl", "insert into RoomOperation values (632, '2025-03-15 11:00:00', '220101198001011111', '');" +
				"insert into RoomOperation values (633, '2025-03-15 11:00:00', '220101198001012222', '')");
		// A range whose start and end are the same day still includes that day's 10:00 and 11:00
		// check-ins.
		Range(b, new DateTime(2025, 3, 15), new DateTime(2025, 3, 15)).Choose("StatusList", "按客户姓名").Set("InputTextBox", "周八").Click("search");
		Assert.Equal(10, Regex.Matches(b.Html, "<td>周八</td>").Count);
		// The '>' link is found right after the inactive '<' span on page one. Page two must keep
		// the name filter, so 王九 stays absent.
		b.PostBack(b.PostBackTarget("<span>&lt;</span>", "&gt;"));
		Assert.Equal(1, Regex.Matches(b.Html, "<td>周八</td>").Count);
		Assert.DoesNotContain("王九", b.Html);
	}

	[Fact]
	public void Turnover()
	{
		ShiftCategoryIds();
		RoomsTests.Room(641, RoomsTests.Category("营业间", 100));
		RoomsTests.Category("其他间", 100);
		// Two checked-out stays in room 641, worth 200 and 100, beginning on 10 and 11 April.
		Db.Scalar("jdgl", "insert into History values ('2025-04-10 12:00:00', '2025-04-12 11:00:00', 641, 200, '330101198001011111', '冯一', '666', '');" +
			"insert into History values ('2025-04-11 12:00:00', '2025-04-12 11:00:00', 641, 100, '330101198001012222', '陈二', '777', '')");
		Browser b = Admin().Get("TurnoverStat.aspx");
		Assert.Contains("<td>2025/4/10 12:00:00</td><td>2025/4/12 11:00:00</td><td>641</td><td>营业间</td><td>冯一</td>", b.Html);

		// Turnover sums the stays whose begin date falls in the range. 10–12 April gives 300, the
		// 11th alone gives 100, 10–11 April gives 300, and the empty 其他间 category gives 0.
		Range(b, new DateTime(2025, 4, 10), new DateTime(2025, 4, 12)).Click("Calculate");
		Assert.Equal("300", b.Text("TurnOverLabel"));
		Assert.Equal("300", b.Choose("RCategoryNameList", "营业间").Click("Calculate").Text("TurnOverLabel"));
		Assert.Equal("0", b.Choose("RCategoryNameList", "其他间").Click("Calculate").Text("TurnOverLabel"));
		Assert.Equal("100", Range(b, new DateTime(2025, 4, 11), new DateTime(2025, 4, 11)).Choose("RCategoryNameList", "全部").Click("Calculate").Text("TurnOverLabel"));
		Assert.Equal("300", Range(b, new DateTime(2025, 4, 10), new DateTime(2025, 4, 11)).Click("Calculate").Text("TurnOverLabel"));

		// 统计结果翻页：第二页仍只有统计范围内的记录
		for (int i = 0; i < 9; i++)
			Db.Scalar("jdgl", "insert into History values ('2025-04-10 13:00:00', '2025-04-12 11:00:00', 641, 100, '330101198001013333', '褚三', '888', '');" +
				"insert into History values ('2025-05-10 13:00:00', '2025-05-12 11:00:00', 641, 100, '330101198001014444', '卫四', '999', '')");
		// Nine more April stays of 100 bring 10–11 April to 300 + 900 = 1200 over 11 rows; the
		// nine May stays fall outside the range. Page two must still show the full total and one
		// in-range row.
		Range(b, new DateTime(2025, 4, 10), new DateTime(2025, 4, 11)).Click("Calculate").PostBack(b.PostBackTarget("<span>&lt;</span>", "&gt;"));
		Assert.Equal("1200", b.Text("TurnOverLabel"));
		Assert.Equal(1, Regex.Matches(b.Html, "<td>2025/4/1[01] ").Count);
		Assert.DoesNotContain("卫四", b.Html);
	}
}
