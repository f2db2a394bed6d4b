/*
 * Fixed settings, page menus and fillers for the drop-down lists on the main-module pages: numeric
 * ranges for date and time parts, fixed text/value pairs, and lists read from the database for
 * buildings, room states, dictionaries and regions. FillRange and FillPairs build the range and
 * pair lists in memory, and the database lists other than buildings go through PagesFill. Each
 * filler clears the list first, so calling one again replaces the items rather than adding to
 * them.
 */
using System;
using System.Data;
using BusinessRule;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

/// <summary>
/// AppGlobal 中只有 M_Main 的页面用到的成员：下拉框的填充(年、月、日、时、分、是否、性别……)与页面菜单。
/// (与 AppGlobal.cs 同一个 partial 类)
/// </summary>
public static partial class AppGlobal
{
    /// <summary>登录页(离线时转回)</summary>
    public const string FirstPage = "/frame/login1970.aspx";

    /// <summary>系统登录标志(BasePage.LoginSysName)</summary>
    public const string FlagSysLogin = "M_Main";

    /// <summary>客户文件存放目录</summary>
    public static string CustFilePath
    {
        // MapPath needs the current request; outside a request HttpContext.Current is null and
        // this throws.
        get { return System.Web.HttpContext.Current.Server.MapPath("~/UpLoadFile/Cust/"); }
    }

    // 页面菜单：菜单项 "名称|地址"，以 ; 分隔(M_Main.UserControl.OperatMenu/OperatSecMenu)
    public const string MenuRoom = "楼宇登记|../sys/RoomNewFrame.aspx;房屋登记|../sys/RoomBrowse.aspx";
    public const string SecMenuRoom1 = "楼宇|../sys/RoomNewFrame.aspx;树形|../sys/RoomNewFrame.aspx;房屋列表|../sys/RoomBrowse.aspx";
    public const string MenuCustomer = "客户登记|../House/RoomSeach2.aspx";
    public const string SecCustomerMenuRoom = "客户|../House/RoomSeach2.aspx;房屋查询|../House/RoomSeach2.aspx";
    public const string MenuVoucherFeesPayment = "凭证生成|../UFVoucherNew/VoucherFeesDailyCre.aspx;凭证查询|../UFVoucherNew/VoucherFeesDailyCustBrowse.aspx;客户凭证|../UFVoucherNew/VoucherFeesDailyCustSecBrowse.aspx";

    /// <summary>数字串检查：非数字时为空串</summary>
    public static string ChkNum(string str)
    {
        decimal d;
        // The trimmed text is returned rather than a reformatted number: " 12.5 " gives "12.5" and
        // "abc" gives an empty string. Parsing follows the current culture.
        string s = (str ?? "").Trim();
        return decimal.TryParse(s, out d) ? s : "";
    }

    // isAll 时首项为“全部”项：文字与值为空(页面以空文字、空值判断未选)
    private static void FillRange(ListItemCollection items, bool isAll, int from, int to, int selected, Action<string> select)
    {
        items.Clear();
        if (isAll) items.Add(new ListItem("", ""));
        for (int i = from; i <= to; i++) items.Add(new ListItem(i.ToString(), i.ToString()));
        // The requested value is selected only when it lies inside the range, so 0 or any other
        // out-of-range value leaves the selection as the list set it.
        if (selected >= from && selected <= to) select(selected.ToString());
    }

    private static void FillPairs(ListItemCollection items, bool isAll, string[,] pairs)
    {
        items.Clear();
        if (isAll) items.Add(new ListItem("", ""));
        // Each row of pairs holds the text and then the value.
        for (int i = 0; i < pairs.GetLength(0); i++) items.Add(new ListItem(pairs[i, 0], pairs[i, 1]));
    }

    public static void FillYear(ref HtmlSelect sel, bool isAll, int year)
    {
        // A lambda cannot capture a ref parameter, so the control is first copied to a local. The
        // list runs from ten years before the current year to ten years after, 21 values.
        HtmlSelect s = sel;
        FillRange(s.Items, isAll, DateTime.Now.Year - 10, DateTime.Now.Year + 10, year, v => s.Value = v);
    }

    public static void FillMonth(ref HtmlSelect sel, bool isAll, int month)
    {
        HtmlSelect s = sel;
        FillRange(s.Items, isAll, 1, 12, month, v => s.Value = v);
    }

    public static void FillDay(ref HtmlSelect sel, bool isAll, int day)
    {
        HtmlSelect s = sel;
        // Always lists 1 to 31, whatever month is chosen elsewhere on the page.
        FillRange(s.Items, isAll, 1, 31, day, v => s.Value = v);
    }

    public static void FillHour(ref HtmlSelect sel, bool isAll, int hour)
    {
        HtmlSelect s = sel;
        FillRange(s.Items, isAll, 0, 23, hour, v => s.Value = v);
    }

    public static void FillMinute(ref HtmlSelect sel, bool isAll, int minute)
    {
        HtmlSelect s = sel;
        FillRange(s.Items, isAll, 0, 59, minute, v => s.Value = v);
    }

    public static void FillIsYesNo(ref HtmlSelect sel, bool isAll)
    {
        FillPairs(sel.Items, isAll, new[,] { { "否", "0" }, { "是", "1" } });
    }

    public static void FillSex(ref HtmlSelect sel, bool isAll)
    {
        FillPairs(sel.Items, isAll, new[,] { { "男", "男" }, { "女", "女" } });
    }

    public static void FillUsesState(ref HtmlSelect sel, bool isAll)
    {
        FillPairs(sel.Items, isAll, new[,] { { "使用中", "0" }, { "停用", "1" } });
    }

    public static void FillPayState(ref HtmlSelect sel, bool isAll)
    {
        FillPairs(sel.Items, isAll, new[,] { { "未交", "0" }, { "已交", "1" } });
    }

    public static void FillRoomType(ref HtmlSelect sel, bool isAll)
    {
        FillPairs(sel.Items, isAll, new[,] { { "房屋", "1" }, { "车位", "2" } });
    }

    public static void FillPayType(ref HtmlSelect sel, bool isAll)
    {
        FillPairs(sel.Items, isAll, new[,] { { "现金", "1" }, { "转账", "2" } });
    }

    public static void FillPayPeriod(ref HtmlSelect sel, bool isAll)
    {
        // The values are the number of months in each payment period.
        FillPairs(sel.Items, isAll, new[,] { { "月付", "1" }, { "季付", "3" }, { "半年付", "6" }, { "年付", "12" } });
    }

    public static void FillSignStatus(ref DropDownList sel, bool isAll)
    {
        FillPairs(sel.Items, isAll, new[,] { { "未签约", "0" }, { "已签约", "1" } });
    }
    /// <summary>
    /// 楼宇下拉框：文字为楼宇名称，值为楼宇序号(BuildSNum)；isAll 时首项为“全部”(文字为空，值 KeyAll)，isBlank 时首项为空(值 0)
    /// </summary>
    public static void FillBuilding(ref DropDownList sel, bool isAll, bool isBlank, string SQLEx, string SQLConnStr)
    {
        DBComTables.House.TbHSPRBuilding item = new DBComTables.House.TbHSPRBuilding();
        item.SQLEx = SQLEx;
        DataTable dt = new VelneRo(SQLConnStr).HSPR_Building_Base_Filter(ref item);
        sel.Items.Clear();
        // The all item's value is KeyAll and the blank item's is "0", unlike the PagesFill lists,
        // whose all value is empty.
        if (isAll) sel.Items.Add(new ListItem("", KeyAll));
        if (isBlank) sel.Items.Add(new ListItem("", "0"));
        foreach (DataRow row in dt.Rows)
        {
            sel.Items.Add(new ListItem(row["BuildName"].ToString(), row["BuildSNum"].ToString()));
        }
    }

    /// <summary>
    /// 房屋状态下拉框：文字为状态名称(StateName)，值为状态(RoomState)；isAll 时首项为“全部”(值 0)
    /// </summary>
    public static void FillRoomState(ref DropDownList sel, bool isAll, int CommID, string SQLConnStr)
    {
        // The all item's value is "0".
        PagesFill(sel.Items, isAll, "0", false, new VelneRo(SQLConnStr).HSPR_RoomState_FilterOrgan(CommID), "StateName", "RoomState");
    }
    /// <summary>
    /// 字典下拉框：DictionarySort 为字典类别，文字为 DictionaryName，值为 DictionaryCode；isAll 时首项为“全部”(值为空)
    /// </summary>
    private static void FillDictionaryItems(ListItemCollection items, bool isAll, string DictionarySort, string SQLConnStr)
    {
        PagesFill(items, isAll, "", false, DictionaryTable(DictionarySort, "", SQLConnStr), "DictionaryName", "DictionaryCode");
    }

    public static void FillDictionary(ref HtmlSelect sel, bool isAll, string DictionarySort, string SQLConnStr)
    {
        FillDictionaryItems(sel.Items, isAll, DictionarySort, SQLConnStr);
    }

    public static void FillDictionary(ref DropDownList sel, bool isAll, string DictionarySort, string SQLConnStr)
    {
        FillDictionaryItems(sel.Items, isAll, DictionarySort, SQLConnStr);
    }

    /// <summary>同上；第四个参数在这些调用中都不改变列表</summary>
    public static void FillDictionary(ref HtmlSelect sel, bool isAll, string DictionarySort, bool isSign, string SQLConnStr)
    {
        FillDictionaryItems(sel.Items, isAll, DictionarySort, SQLConnStr);
    }

    public static void FillDictionary(ref DropDownList sel, bool isAll, string DictionarySort, bool isSign, string SQLConnStr)
    {
        FillDictionaryItems(sel.Items, isAll, DictionarySort, SQLConnStr);
    }
    /// <summary>
    /// 区域下拉框：文字为区域名称，值为区域序号(RegionSNum)；isAll 时首项为“全部”(值为空)
    /// </summary>
    public static void FillRegionSNum(ref HtmlSelect sel, bool isAll, string SQLEx, string SQLConnStr)
    {
        DBComTables.House.TbHSPRRegion item = new DBComTables.House.TbHSPRRegion();
        item.SQLEx = SQLEx;
        // SQLEx is passed through on the filter item; the all item's value is empty.
        PagesFill(sel.Items, isAll, "", false, new VelneRo(SQLConnStr).HSPR_Region_Base_Filter(ref item), "RegionName", "RegionSNum");
    }
}
