/*
 * Fills page drop-down lists and runs small lookups for the main-module pages. Most lists start as
 * a DataTable, produced either by a parameterised query through PagesQuery or by a VelneRo filter
 * method. That table then goes through PagesFill, which clears the list, adds the optional leading
 * items and one item per row, and disposes the table. All dictionary lists read through
 * DictionaryTable, while the incident-class list is built from constant names and numbers instead
 * of a query. The room-summary methods reuse RoomSignsText and UpdateCust_RoomSign.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BusinessRule;

/// <summary>
/// AppGlobal 中 M_Main 各页(资料登记、问卷、信函、前介、租赁、报事、字典)用到的下拉框填充与查询。
/// 参数次序同 FillBuilding：isAll 时首项为“全部”(文字为空，页面以空文字判断未选)，isBlank 时首项为空，SQLEx 为附加条件。
/// </summary>
public static partial class AppGlobal
{
    /// <summary>
    /// The adapter opens and closes the connection around Fill by itself, so the table comes back
    /// fully loaded with no open connection behind it.
    /// </summary>
    private static DataTable PagesQuery(string ConnStr, string Sql, params SqlParameter[] Parameters)
    {
        using (SqlConnection conn = new SqlConnection(ConnStr))
        using (SqlDataAdapter da = new SqlDataAdapter(Sql, conn))
        {
            da.SelectCommand.Parameters.AddRange(Parameters);
            DataTable dt = new DataTable();
            da.Fill(dt);
            return dt;
        }
    }

    /// <summary>
    /// When isAll and isBlank are both set, the list starts with two empty-text items, the all item
    /// first, and the rows follow in query order. The table is disposed here, so callers must not
    /// use it afterwards.
    /// </summary>
    private static void PagesFill(ListItemCollection items, bool isAll, string AllValue, bool isBlank, DataTable dt, string TextField, string ValueField)
    {
        items.Clear();
        if (isAll) items.Add(new ListItem("", AllValue));
        if (isBlank) items.Add(new ListItem("", ""));
        foreach (DataRow row in dt.Rows)
        {
            items.Add(new ListItem(row[TextField].ToString(), row[ValueField].ToString()));
        }
        dt.Dispose();
    }

    #region 资料登记(Tb_Configuratio_Department：Type 1 科室，Type 2 职务)
    /// <summary>科室：值为名称</summary>
    public static void FillDepartment(ref HtmlSelect sel, bool isAll, string SQLConnStr)
    {
        PagesFill(sel.Items, isAll, "", false, ConfiguratioNames(1, SQLConnStr), "Name", "Name");
    }

    /// <summary>职务：值为名称</summary>
    public static void FillTitle(ref HtmlSelect sel, bool isAll, string SQLConnStr)
    {
        PagesFill(sel.Items, isAll, "", false, ConfiguratioNames(2, SQLConnStr), "Name", "Name");
    }

    private static DataTable ConfiguratioNames(int Type, string SQLConnStr)
    {
        // DISTINCT collapses repeated names; rows whose IsDelete is NULL count as not deleted.
        return PagesQuery(SQLConnStr, "SELECT DISTINCT Name FROM Tb_Configuratio_Department WHERE Type = @Type AND ISNULL(IsDelete,0) = 0 ORDER BY Name",
            new SqlParameter("@Type", Type));
    }

    /// <summary>区域城市：机构编号前 4 位的机构名称</summary>
    public static string GetOrganName4(string OrganCode, string SQLConnStr)
    {
        string code = OrganCode ?? "";
        // Codes of four characters or fewer are passed whole, and null is treated as an empty
        // code.
        return GetCorpRegionCode(code.Length > 4 ? code.Substring(0, 4) : code, SQLConnStr);
    }
    #endregion

    #region 字典(Tb_Dictionary_Sort)
    private static DataTable DictionaryTable(string DictionarySort, string SQLEx, string SQLConnStr)
    {
        DBComTables.Sys.TbDictionarySort item = new DBComTables.Sys.TbDictionarySort();
        item.DictionarySort = DictionarySort;
        // A null SQLEx becomes an empty extra condition.
        item.SQLEx = SQLEx ?? "";
        return new VelneRo(SQLConnStr).Dictionary_Sort_Base_Filter(ref item);
    }

    /// <summary>字典项表(DictionaryCode、DictionaryName…)</summary>
    public static DataTable TableDictionary(string DictionarySort, string SQLConnStr)
    {
        return DictionaryTable(DictionarySort, "", SQLConnStr);
    }

    /// <summary>字典下拉框，值为名称(收费方式等以名称保存)</summary>
    public static void FillDictionary2(ref HtmlSelect sel, bool isAll, string DictionarySort, bool isSign, string SQLConnStr)
    {
        // The value and the text are both the name, so a selection is stored as the name rather
        // than the code.
        PagesFill(sel.Items, isAll, "", false, DictionaryTable(DictionarySort, "", SQLConnStr), "DictionaryName", "DictionaryName");
    }

    /// <summary>字典下拉框，值为名称(信函类别)</summary>
    public static void FillDictionary3(ref HtmlSelect sel, bool isAll, string DictionarySort, string SQLConnStr)
    {
        PagesFill(sel.Items, isAll, "", false, DictionaryTable(DictionarySort, "", SQLConnStr), "DictionaryName", "DictionaryName");
    }

    /// <summary>字典下拉框，值为名称，无“全部”(前介项目状态)</summary>
    public static void FillDictionary_CommState(ref HtmlSelect sel, string DictionarySort, string SQLConnStr)
    {
        // No all item is added, whatever the caller needs.
        PagesFill(sel.Items, false, "", false, DictionaryTable(DictionarySort, "", SQLConnStr), "DictionaryName", "DictionaryName");
    }

    /// <summary>字典下拉框，值为编号</summary>
    public static void FillDictionary_New(ref HtmlSelect sel, bool isAll, string DictionarySort, string SQLConnStr)
    {
        FillDictionary_New(ref sel, isAll, DictionarySort, false, "", SQLConnStr);
    }

    /// <summary>字典下拉框，值为编号；SQLEx 为附加条件</summary>
    public static void FillDictionary_New(ref HtmlSelect sel, bool isAll, string DictionarySort, bool isSign, string SQLEx, string SQLConnStr)
    {
        // The value is DictionaryCode, unlike the name-valued fillers above.
        PagesFill(sel.Items, isAll, "", false, DictionaryTable(DictionarySort, SQLEx, SQLConnStr), "DictionaryName", "DictionaryCode");
    }

    /// <summary>字典类别：各字典表 Tb_Dictionary_类别 的类别名(字典列表按它读表)</summary>
    public static void FillDictionaryList(ref HtmlSelect sel, bool isAll)
    {
        // Reads the login connection from the session, not from a parameter. The LIKE pattern
        // escapes each underscore as [_], and SUBSTRING from position 15 drops the 14-character
        // prefix, so a table named Tb_Dictionary_Sex yields Sex.
        DataTable dt = PagesQuery(LoginSQLConnStr, "SELECT SUBSTRING(name, 15, 128) AS DictionarySort FROM sys.tables WHERE name LIKE 'Tb[_]Dictionary[_]%' ORDER BY name");
        PagesFill(sel.Items, isAll, "", false, dt, "DictionarySort", "DictionarySort");
    }
    #endregion

    #region 问卷(tb_hspr_QuestionnaireType)
    private static DataTable QuestionTypes(string SQLEx, string SQLConnStr)
    {
        // SQLEx is appended as raw SQL after WHERE 1 = 1, so a non-empty value must start with
        // AND; results follow SNum order.
        return PagesQuery(SQLConnStr, "SELECT QTID, QuestionaireType FROM tb_hspr_QuestionnaireType WHERE 1 = 1 " + SQLEx + " ORDER BY SNum");
    }

    /// <summary>问卷类型：文字、值都为类型名称(QuestionaireType)</summary>
    public static void FillQuestionType(ref HtmlSelect sel, bool isAll, bool isBlank, string SQLEx, string SQLConnStr)
    {
        PagesFill(sel.Items, isAll, "", isBlank, QuestionTypes(SQLEx, SQLConnStr), "QuestionaireType", "QuestionaireType");
    }

    /// <summary>问卷类型：文字为类型名称，值为类型编号 QTID(问卷的 QPType)</summary>
    public static void FillQuestionTypeNum(ref HtmlSelect sel, bool isAll, bool isBlank, string SQLEx, string SQLConnStr)
    {
        PagesFill(sel.Items, isAll, "", isBlank, QuestionTypes(SQLEx, SQLConnStr), "QuestionaireType", "QTID");
    }

    /// <summary>题库新题的编号：现有最大数字编号加 1</summary>
    public static string HSPR_Question_GetMaxNumNew(string SQLConnStr)
    {
        // Only codes the database treats as numeric take part: with codes 5, 12 and A3 the result
        // is 13, and with no numeric code ISNULL makes it 1.
        DataTable dt = PagesQuery(SQLConnStr, "SELECT ISNULL(MAX(CAST(QWCode AS BIGINT)), 0) + 1 FROM tb_hspr_QuestionWarehouse WHERE ISNUMERIC(QWCode) = 1");
        // A missing row or a NULL cell also gives "1".
        return dt.Rows.Count > 0 && dt.Columns.Count > 0 && dt.Rows[0][0] != DBNull.Value ? dt.Rows[0][0].ToString() : "1";
    }
    #endregion

    #region 用户、票据类型、客户类别
    /// <summary>项目的用户(view_CommID_User_Filter)：文字为用户名，值为用户编号</summary>
    public static void FillCommUser(ref HtmlSelect sel, bool isAll, bool isBlank, string SQLEx, string SQLConnStr)
    {
        int pageCount, Counts;
        // Asks for page 1 with a page size of 10000, so at most 10000 users are listed; the page
        // and row counts that come back are not used.
        DataTable dt = new VelneRo(SQLConnStr).Sys_UserComm_CutPage(out pageCount, out Counts, SQLEx, 1, 10000);
        PagesFill(sel.Items, isAll, "", isBlank, dt, "UserName", "UserCode");
    }

    /// <summary>票据类型：文字为 BillTypeName，值为 BillTypeID</summary>
    public static void FillBillType(ref HtmlSelect sel, bool isAll, bool isBlank, string SQLEx, string SQLConnStr)
    {
        DBComTables.Charges.TbHSPRBillType item = new DBComTables.Charges.TbHSPRBillType();
        item.SQLEx = SQLEx;
        PagesFill(sel.Items, isAll, "", isBlank, new VelneRo(SQLConnStr).HSPR_BillType_Base_Filter(ref item), "BillTypeName", "BillTypeID");
    }

    /// <summary>客户类别：文字为 CustTypeName，值为 CustTypeID</summary>
    public static void FillCustType(ref HtmlSelect sel, bool isAll, bool isBlank, string SQLEx, string SQLConnStr)
    {
        DBComTables.House.TbHSPRCustType item = new DBComTables.House.TbHSPRCustType();
        item.SQLEx = SQLEx;
        PagesFill(sel.Items, isAll, "", isBlank, new VelneRo(SQLConnStr).HSPR_CustType_Base_Filter(ref item), "CustTypeName", "CustTypeID");
    }

    /// <summary>客户的移动电话</summary>
    public static string GetCustPhone(string CustID, string SQLConnStr)
    {
        DBComTables.House.TbHSPRCustomer item = new DBComTables.House.TbHSPRCustomer();
        item.CustID = StrToLong(CustID);
        // A customer number that converts to 0 returns an empty string without querying.
        if (item.CustID == 0) return "";
        DataTable dt = new VelneRo(SQLConnStr).HSPR_Customer_Base_Filter(ref item);
        // No customer row, or no MobilePhone column, gives an empty string.
        string phone = dt.Rows.Count > 0 && dt.Columns.Contains("MobilePhone") ? dt.Rows[0]["MobilePhone"].ToString() : "";
        dt.Dispose();
        return phone;
    }
    #endregion

    #region 客户、合同的房号汇总
    /// <summary>重写客户的房号汇总(同 UpdateCust_RoomSign)</summary>
    public static void Customer_UpdateRoomSigns(int CommID, long CustID, string SQLConnStr)
    {
        UpdateCust_RoomSign(CommID, CustID, SQLConnStr);
    }

    /// <summary>重写租赁合同的房号汇总(各房号带建筑面积、房屋状态，同 RoomRental.LeaseContract_UpdateRoomSigns)</summary>
    public static void LeaseContract_UpdateRoomSigns(int CommID, long ContID, string SQLConnStr)
    {
        if (ContID == 0)
            return;
        DataTable RoomSignsData = new VelneRo(SQLConnStr).HSPR_LeaseContract_RoomSignsSeach(ContID, 0);
        // The text and the row count are taken before the table is disposed. Unlike
        // UpdateCust_RoomSign, the update runs even when there are no rooms, writing an empty
        // summary and a count of 0.
        string StrRoomSigns = RoomSignsText(RoomSignsData);
        int Num = RoomSignsData.Rows.Count;
        RoomSignsData.Dispose();
        new VelneRo(SQLConnStr).HSPR_LeaseContract_UpdateRoomSigns(CommID, ContID, StrRoomSigns, Num);
    }
    #endregion

    #region 报事类别(TypeRule.TWIncidentClass)
    private static void IncidentClassItems(ListItemCollection items, bool isAll)
    {
        items.Clear();
        // The all item's value is "0", not empty as in the PagesFill lists, and the four classes
        // always follow in this fixed order.
        if (isAll) items.Add(new ListItem("", "0"));
        items.Add(new ListItem(TypeRule.TWIncidentClass.PaperName, TypeRule.TWIncidentClass.Paper.ToString()));
        items.Add(new ListItem(TypeRule.TWIncidentClass.OralName, TypeRule.TWIncidentClass.Oral.ToString()));
        items.Add(new ListItem(TypeRule.TWIncidentClass.ReworkName, TypeRule.TWIncidentClass.Rework.ToString()));
        items.Add(new ListItem(TypeRule.TWIncidentClass.ComplaintsName, TypeRule.TWIncidentClass.Complaints.ToString()));
    }

    /// <summary>报事类别：文字为类别名称，值为类别号；isAll 时首项为“全部”(值 0)</summary>
    public static void FillIncidentClass(ref DropDownList sel, bool isAll)
    {
        // DropDownList and HtmlSelect both expose a ListItemCollection, so one builder serves both
        // controls.
        IncidentClassItems(sel.Items, isAll);
    }

    /// <summary>同 FillIncidentClass，用于查询条件</summary>
    public static void FillSelIncidentClass(ref HtmlSelect sel, bool isAll)
    {
        IncidentClassItems(sel.Items, isAll);
    }
    #endregion
}
