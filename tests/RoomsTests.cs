/*
 * Exercises the hotel admin pages for room types and rooms through a browser logged on as admin,
 * checking each result both in the rendered page and directly in the jdgl database. The Category
 * and Room helpers seed rows straight into the database so that list, edit and delete tests don't
 * depend on the add pages. Tests share one database and pick distinct names and room numbers, and
 * the two list tests first clear a table so their rows land on the first page.
 */
using System;
using Xunit;

/// <summary>JdglWeb 房间类型和房间：添加、列表、查找、删除、修改</summary>
public class RoomsTests
{
	static Browser Admin()
	{
		return Browser.LogOn("Jdgl", "admin", "admin");
	}

	/// <summary>在数据库中加一个房间类型，返回它的编号</summary>
	internal static int Category(string name, int price)
	{
		// Both statements run in one batch, so last_insert_id() returns the id of the row just
		// inserted. Every seeded type gets area 20, 2 beds, air conditioning 1 and TV 0, which
		// later assertions rely on.
		return Convert.ToInt32(Db.Scalar("jdgl", "insert into RoomCategory(Name, Area, BedNum, Price, AirCondition, TV) " +
			"values (@0, 20, 2, @1, 1, 0); select last_insert_id()", name, price));
	}

	/// <summary>在数据库中加一个空闲的房间</summary>
	internal static void Room(int roomId, int categoryId)
	{
		// Both tables get a row: RoomsInfo with position 一楼 and an empty description, and
		// RoomStatus with status 1, the same status the add page gives a new room.
		Db.Scalar("jdgl", "insert into RoomsInfo values (@0, @1, '一楼', ''); insert into RoomStatus values (@0, 1)", roomId, categoryId);
	}

	[Fact]
	public void AddRoomCategory()
	{
		Browser b = Admin().Get("RCatgAdd.aspx").Set("RCatgNameTextBox", "豪华间").Set("AreaTextBox", "30.5")
			.Set("BedNumTextBox", "2").Set("PriceTextBox", "300").Set("AirConditionList", "有").Set("TvList", "有").Click("SubmitButton");
		Assert.Contains("新房间类型添加成功", b.Text("ShowMsg"));
		// The "有" choices are stored as 1, and price 300 reads back as 300.00 because the column
		// keeps two decimals.
		Assert.Equal("30.5|2|300.00|1|1", Db.Scalar("jdgl",
			"select concat_ws('|', Area, BedNum, Price, AirCondition, TV) from RoomCategory where Name='豪华间'"));

		// Re-using the name must trip the uniqueness validator, leaving exactly one row even
		// though the other fields differ.
		b = Admin().Get("RCatgAdd.aspx").Set("RCatgNameTextBox", "豪华间").Set("AreaTextBox", "10")
			.Set("BedNumTextBox", "1").Set("PriceTextBox", "100").Click("SubmitButton");
		Assert.True(b.Shows("IdUniqueCustomValidator"));
		Assert.Equal(1L, Db.Count("jdgl", "RoomCategory where Name='豪华间'"));

		// A non-numeric area makes the insert fail with a message instead of a validator, and no
		// row is written.
		b = Admin().Get("RCatgAdd.aspx").Set("RCatgNameTextBox", "标准间").Set("AreaTextBox", "二十")
			.Set("BedNumTextBox", "2").Set("PriceTextBox", "100").Click("SubmitButton");
		Assert.Contains("添加未成功", b.Text("ShowMsg"));
		Assert.Equal(0L, Db.Count("jdgl", "RoomCategory where Name='标准间'"));
	}

	[Fact]
	public void RoomCategoriesListSearchDelete()
	{
		Db.Scalar("jdgl", "delete from RoomCategory");	// 列表每页 10 行：只留本测试的类型
		int id = Category("列表间", 150);
		Category("别的间", 160);
		Browser b = Admin().Get("RCategoryMan.aspx");
		// The row shows id, name, bed count (2 from the helper), price with two decimals, then an
		// edit link carrying the type id.
		Assert.Contains("<td>" + id + "</td><td>列表间</td><td>2</td><td>150.00</td><td><a href=\"RCatgEdit.aspx?RCategoryId=" + id + "\">", b.Html);

		b.Set("RNameTextBox", "列表间").Click("search");
		Assert.Contains("<td>列表间</td>", b.Html);
		Assert.DoesNotContain("<td>别的间</td>", b.Html);

		// Deletes the row whose id cell matches; the re-rendered page must no longer list it.
		b.PostBack(b.PostBackTarget("<td>" + id + "</td>", "删除"));
		Assert.Equal(0L, Db.Count("jdgl", "RoomCategory where RCategoryId=" + id));
		Assert.DoesNotContain("<td>列表间</td>", b.Html);

		// A fresh type and browser are used so the whole list-and-delete path runs inside
		// Db.ClosesConnections.
		Db.ClosesConnections("jdgl", () =>
		{
			int other = Category("删除间", 100);
			Browser a = Admin().Get("RCategoryMan.aspx");
			a.PostBack(a.PostBackTarget("<td>" + other + "</td>", "删除"));
		});
	}

	[Fact]
	public void EditRoomCategory()
	{
		int id = Category("修改间", 180);
		Browser b = Admin().Get("RCatgEdit.aspx?RCategoryId=" + id);
		// Helper defaults show through the form: air conditioning 1 appears as 有 and TV 0 as 无.
		Assert.Equal("修改间|20|2|180.00|有|无", string.Join("|", b.Value("RCatgNameTextBox"), b.Value("AreaTextBox"),
			b.Value("BedNumTextBox"), b.Value("PriceTextBox"), b.Value("AirConditionList"), b.Value("TvList")));

		b.Set("PriceTextBox", "220").Set("TvList", "有").Click("Submit");
		Assert.Contains("房间类型信息修改成功", b.Text("ShowMsg"));
		Assert.Equal("修改间|220.00|1|1", Db.Scalar("jdgl",
			"select concat_ws('|', Name, Price, AirCondition, TV) from RoomCategory where RCategoryId=" + id));

		// An unparsable price fails the update, and the stored price stays 220.00 from the
		// previous submit.
		b.Set("PriceTextBox", "两百").Click("Submit");
		Assert.Contains("修改未成功", b.Text("ShowMsg"));
		Assert.Equal("220.00", Db.Scalar("jdgl", "select Price from RoomCategory where RCategoryId=" + id).ToString());
		Db.ClosesConnections("jdgl", () => Admin().Get("RCatgEdit.aspx?RCategoryId=" + id));
	}

	[Fact]
	public void AddRoom()
	{
		Category("加房间", 200);
		// Submitting without picking a type must trip the category validator and insert nothing;
		// the same form is then completed.
		Browser b = Admin().Get("RoomAdd.aspx").Set("RoomIdTextBox", "501").Set("RPositionTextBox", "五楼").Click("SubmitButton");
		Assert.True(b.Shows("RCategoryCustomvalidator"));
		Assert.Equal(0L, Db.Count("jdgl", "RoomsInfo where RoomId=501"));

		b.Choose("RCategoryNameList", "加房间").Set("DescriptionTextBox", "朝南").Click("SubmitButton");
		Assert.Contains("新房间信息添加成功", b.Text("ShowMsg"));
		// Joining all three tables checks that adding a room also writes a RoomStatus row with
		// status 1.
		Assert.Equal("加房间|五楼|朝南|1", Db.Scalar("jdgl", "select concat_ws('|', c.Name, r.RPosition, r.Description, s.Status) " +
			"from RoomsInfo r join RoomCategory c on c.RCategoryId=r.RCategoryId join RoomStatus s on s.RoomId=r.RoomId where r.RoomId=501"));

		// Room 501 already exists, so the uniqueness validator fires and RoomStatus still has one
		// row.
		b = Admin().Get("RoomAdd.aspx").Set("RoomIdTextBox", "501").Choose("RCategoryNameList", "加房间").Click("SubmitButton");
		Assert.True(b.Shows("IdUniqueCustomValidator"));
		Assert.Equal(1L, Db.Count("jdgl", "RoomStatus where RoomId=501"));
	}

	[Fact]
	public void RoomsListSearchDelete()
	{
		Db.Scalar("jdgl", "delete from RoomsInfo");	// 列表每页 10 行：只留本测试的房间
		Room(502, Category("列房间", 210));
		Room(503, Category("另房间", 220));
		Browser b = Admin().Get("RoomsMan.aspx");
		// Room rows show number, type name, type price, position and an edit link keyed by RoomId.
		Assert.Contains("<td>502</td><td>列房间</td><td>210.00</td><td>一楼</td><td><a href=\"RoomEdit.aspx?RoomId=502\">", b.Html);

		b.Set("RoomIdTextBox", "502").Click("search");
		Assert.Contains("<td>502</td>", b.Html);
		Assert.DoesNotContain("<td>503</td>", b.Html);

		// Deleting removes the room from both RoomsInfo and RoomStatus while room 503 stays
		// listed.
		b.PostBack(b.PostBackTarget("<td>502</td>", "删除"));
		Assert.Equal(0L, Db.Count("jdgl", "RoomsInfo where RoomId=502"));
		Assert.Equal(0L, Db.Count("jdgl", "RoomStatus where RoomId=502"));
		Assert.Contains("<td>503</td>", b.Html);

		Db.ClosesConnections("jdgl", () =>
		{
			Room(505, Category("删房间", 230));
			Browser a = Admin().Get("RoomsMan.aspx");
			a.PostBack(a.PostBackTarget("<td>505</td>", "删除"));
		});
	}

	[Fact]
	public void EditRoom()
	{
		Room(504, Category("原类型", 230));
		int other = Category("新类型", 240);
		Browser b = Admin().Get("RoomEdit.aspx?RoomId=504");
		// The expected option value is read from the database, so the check follows whatever id
		// Category returned.
		Assert.Contains("<option selected=\"selected\" value=\"" + Db.Scalar("jdgl", "select RCategoryId from RoomsInfo where RoomId=504") + "\">原类型</option>", b.Html);
		Assert.Equal("一楼", b.Value("RPositionTextBox"));

		b.Choose("RCategoryNameList", "新类型").Set("RPositionTextBox", "二楼").Click("Submit");
		Assert.Contains("房间信息修改成功", b.Text("ShowMsg"));
		// The stored category id must now be the second type's id, joined with the new position.
		Assert.Equal(other + "|二楼", Db.Scalar("jdgl", "select concat_ws('|', RCategoryId, RPosition) from RoomsInfo where RoomId=504"));
	}
}
