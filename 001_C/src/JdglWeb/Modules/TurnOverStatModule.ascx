<%@ Control Language="c#" Inherits="JdglWeb.Modules.TurnOverStatModule" %>
<h3>营业额统计</h3>
<p>入住时间从 <asp:DropDownList id="YearFromList" runat="server">
		<asp:ListItem>2020</asp:ListItem>
		<asp:ListItem>2021</asp:ListItem>
		<asp:ListItem>2022</asp:ListItem>
		<asp:ListItem>2023</asp:ListItem>
		<asp:ListItem>2024</asp:ListItem>
		<asp:ListItem>2025</asp:ListItem>
		<asp:ListItem>2026</asp:ListItem>
		<asp:ListItem>2027</asp:ListItem>
		<asp:ListItem>2028</asp:ListItem>
		<asp:ListItem>2029</asp:ListItem>
		<asp:ListItem>2030</asp:ListItem>
		<asp:ListItem>2031</asp:ListItem>
		<asp:ListItem>2032</asp:ListItem>
		<asp:ListItem>2033</asp:ListItem>
		<asp:ListItem>2034</asp:ListItem>
		<asp:ListItem>2035</asp:ListItem>
	</asp:DropDownList> 年 <asp:DropDownList id="MouthFromList" runat="server">
		<asp:ListItem>1</asp:ListItem>
		<asp:ListItem>2</asp:ListItem>
		<asp:ListItem>3</asp:ListItem>
		<asp:ListItem>4</asp:ListItem>
		<asp:ListItem>5</asp:ListItem>
		<asp:ListItem>6</asp:ListItem>
		<asp:ListItem>7</asp:ListItem>
		<asp:ListItem>8</asp:ListItem>
		<asp:ListItem>9</asp:ListItem>
		<asp:ListItem>10</asp:ListItem>
		<asp:ListItem>11</asp:ListItem>
		<asp:ListItem>12</asp:ListItem>
	</asp:DropDownList> 月 <asp:DropDownList id="DayFromList" runat="server">
		<asp:ListItem>1</asp:ListItem>
		<asp:ListItem>2</asp:ListItem>
		<asp:ListItem>3</asp:ListItem>
		<asp:ListItem>4</asp:ListItem>
		<asp:ListItem>5</asp:ListItem>
		<asp:ListItem>6</asp:ListItem>
		<asp:ListItem>7</asp:ListItem>
		<asp:ListItem>8</asp:ListItem>
		<asp:ListItem>9</asp:ListItem>
		<asp:ListItem>10</asp:ListItem>
		<asp:ListItem>11</asp:ListItem>
		<asp:ListItem>12</asp:ListItem>
		<asp:ListItem>13</asp:ListItem>
		<asp:ListItem>14</asp:ListItem>
		<asp:ListItem>15</asp:ListItem>
		<asp:ListItem>16</asp:ListItem>
		<asp:ListItem>17</asp:ListItem>
		<asp:ListItem>18</asp:ListItem>
		<asp:ListItem>19</asp:ListItem>
		<asp:ListItem>20</asp:ListItem>
		<asp:ListItem>21</asp:ListItem>
		<asp:ListItem>22</asp:ListItem>
		<asp:ListItem>23</asp:ListItem>
		<asp:ListItem>24</asp:ListItem>
		<asp:ListItem>25</asp:ListItem>
		<asp:ListItem>26</asp:ListItem>
		<asp:ListItem>27</asp:ListItem>
		<asp:ListItem>28</asp:ListItem>
		<asp:ListItem>29</asp:ListItem>
		<asp:ListItem>30</asp:ListItem>
		<asp:ListItem>31</asp:ListItem>
	</asp:DropDownList> 日
	到 <asp:DropDownList id="YearToList" runat="server">
		<asp:ListItem>2020</asp:ListItem>
		<asp:ListItem>2021</asp:ListItem>
		<asp:ListItem>2022</asp:ListItem>
		<asp:ListItem>2023</asp:ListItem>
		<asp:ListItem>2024</asp:ListItem>
		<asp:ListItem>2025</asp:ListItem>
		<asp:ListItem>2026</asp:ListItem>
		<asp:ListItem>2027</asp:ListItem>
		<asp:ListItem>2028</asp:ListItem>
		<asp:ListItem>2029</asp:ListItem>
		<asp:ListItem>2030</asp:ListItem>
		<asp:ListItem>2031</asp:ListItem>
		<asp:ListItem>2032</asp:ListItem>
		<asp:ListItem>2033</asp:ListItem>
		<asp:ListItem>2034</asp:ListItem>
		<asp:ListItem Selected="True">2035</asp:ListItem>
	</asp:DropDownList> 年 <asp:DropDownList id="MouthToList" runat="server">
		<asp:ListItem>1</asp:ListItem>
		<asp:ListItem>2</asp:ListItem>
		<asp:ListItem>3</asp:ListItem>
		<asp:ListItem>4</asp:ListItem>
		<asp:ListItem>5</asp:ListItem>
		<asp:ListItem>6</asp:ListItem>
		<asp:ListItem>7</asp:ListItem>
		<asp:ListItem>8</asp:ListItem>
		<asp:ListItem>9</asp:ListItem>
		<asp:ListItem>10</asp:ListItem>
		<asp:ListItem>11</asp:ListItem>
		<asp:ListItem Selected="True">12</asp:ListItem>
	</asp:DropDownList> 月 <asp:DropDownList id="DayToList" runat="server">
		<asp:ListItem>1</asp:ListItem>
		<asp:ListItem>2</asp:ListItem>
		<asp:ListItem>3</asp:ListItem>
		<asp:ListItem>4</asp:ListItem>
		<asp:ListItem>5</asp:ListItem>
		<asp:ListItem>6</asp:ListItem>
		<asp:ListItem>7</asp:ListItem>
		<asp:ListItem>8</asp:ListItem>
		<asp:ListItem>9</asp:ListItem>
		<asp:ListItem>10</asp:ListItem>
		<asp:ListItem>11</asp:ListItem>
		<asp:ListItem>12</asp:ListItem>
		<asp:ListItem>13</asp:ListItem>
		<asp:ListItem>14</asp:ListItem>
		<asp:ListItem>15</asp:ListItem>
		<asp:ListItem>16</asp:ListItem>
		<asp:ListItem>17</asp:ListItem>
		<asp:ListItem>18</asp:ListItem>
		<asp:ListItem>19</asp:ListItem>
		<asp:ListItem>20</asp:ListItem>
		<asp:ListItem>21</asp:ListItem>
		<asp:ListItem>22</asp:ListItem>
		<asp:ListItem>23</asp:ListItem>
		<asp:ListItem>24</asp:ListItem>
		<asp:ListItem>25</asp:ListItem>
		<asp:ListItem>26</asp:ListItem>
		<asp:ListItem>27</asp:ListItem>
		<asp:ListItem>28</asp:ListItem>
		<asp:ListItem>29</asp:ListItem>
		<asp:ListItem>30</asp:ListItem>
		<asp:ListItem Selected="True">31</asp:ListItem>
	</asp:DropDownList> 日</p>
<p>房间类型：<asp:DropDownList id="RCategoryNameList" runat="server">
		<asp:ListItem Value="0">全部</asp:ListItem>
	</asp:DropDownList>
	<asp:Button id="Calculate" runat="server" Text="统计" />
	<asp:Button id="ShowAll" runat="server" Text="显示全部" />
	营业额：<asp:Label id="TurnOverLabel" runat="server" /></p>
<asp:DataGrid id="dg_TurnOverList" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" OnPageIndexChanged="DataGrid_Page">
	<Columns>
		<asp:BoundColumn DataField="BeginTime" HeaderText="入住时间" />
		<asp:BoundColumn DataField="EndTime" HeaderText="退房时间" />
		<asp:BoundColumn DataField="RoomId" HeaderText="房间编号" />
		<asp:BoundColumn DataField="Name" HeaderText="房间类型" />
		<asp:BoundColumn DataField="CName" HeaderText="客户姓名" />
		<asp:BoundColumn DataField="CIdentityId" HeaderText="身份证号" />
		<asp:BoundColumn DataField="CPhone" HeaderText="电话" />
		<asp:BoundColumn DataField="TotalPrice" HeaderText="金额" />
	</Columns>
</asp:DataGrid>
