/*
 * Answers front-end requests for a house inspection module. Operate takes an operation name and a
 * DataTable whose first row carries the request fields, then dispatches to a method that either
 * builds a filtered, paged query or calls a stored procedure, returning JSON or a status message.
 * Most list methods append ' and ...' clauses to a condition string and hand it to GetList or
 * BaseGetData.GetList, and the result becomes EasyUI grid JSON; tree methods feed rows to
 * EasyUiTree instead. Save methods fill shared model fields from the row with AppGlobal.FillModel,
 * convert text with ToSBC, stamp the login user and time, and call the matching BLL object, while
 * deletes set IsDelete=1 rather than remove rows. Bulk operations accept '|'-separated record
 * lists, and select-all actions rebuild the same filter the grid used (GetUnitWhereSql,
 * GetWhereSql), so a change reaches exactly the rows the list showed.
 */
using Common;
using ELBELIA.DBUtility;
using ELBELIA.Model;
using Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Libraries
{
    /// <summary>
    /// Inherits from PubInfo and overrides its Operate entry point. Each instance holds its BLL
    /// helpers and model objects as fields, so consecutive requests handled by one instance write
    /// into the same model objects. Every save method fills its model from the row before it reads
    /// any property it relies on.
    /// </summary>
    public class CsHouseInspect : PubInfo
    {

        #region 声明变量

        /// <summary>
        /// Receives the total page count from BaseGetData.GetList in GetBuildingList, GetRoomList,
        /// GetFilesList and GetDictionaryList. The JSON those methods return is built from the
        /// DataSet alone, not from this field.
        /// </summary>
        private int PageCount = 0;

        /// <summary>
        /// Receives the total row count from the same BaseGetData.GetList calls as PageCount.
        /// Methods that call this class's own GetList pass locals instead.
        /// </summary>
        private int Counts = 0;

        /// <summary>
        /// Supplies LoginUserCode for the AddPid and DeletePid audit stamps written by most save
        /// and delete paths, and LoginCommID and LoginOrganCode in GetTaskList. Some methods read
        /// the login user code through Bp instead.
        /// </summary>
        private BasePage bp = new BasePage();

        #endregion

        #region 前端客户端调用

        /// <summary>
        /// Dispatches one request by OpType. GetOrganTreeGridList, GetSpecificRoleList and
        /// SelDepartmentSingle receive the whole table; every other case reads only the first row.
        /// An OpType that matches no case returns an empty string, and so do the soft-delete cases,
        /// which never set result.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            EasyUiTree Tree = new EasyUiTree();
            DataSet Ds = new DataSet();
            // The first row is taken before the switch, so an empty Data table throws
            // IndexOutOfRangeException for every OpType, including the empty one.
            DataRow Row = Data.Rows[0];

            switch (OpType)
            {
                case "GetMaxSort"://获取最大排序号
                    result = GetMaxSort(Row);
                    break;
                case "GetOrganTreeGridList": //获取组织树，DataGrid树形子节点为多个
                    result = GetOrganTreeGridList(Data);
                    break;
                case "BindDictionary": //检查项绑定(bootstrapTreeView) 
                    // Returns the undeleted dictionary entries of the DType named in DcTypeName as
                    // plain JSON. Sort is converted to INT in the ORDER BY, so entries sort
                    // numerically: a Sort of '10' comes after '9', where a text sort would put it
                    // after '1'.
                    DataTable BindDic_Dic = B_Dictionary.GetList("DType='" + AppGlobal.ChkStr(Row["DcTypeName"].ToString()) + "' AND isnull(IsDelete,'0')='0'  ORDER BY CONVERT(INT,Sort) ").Tables[0];
                    result = JSONHelper.FromDataTable(BindDic_Dic);
                    break;
                case "RoomSeach":
                    {
                        //房屋筛选
                        string strWhere = "";
                        // Type '0' searches rooms across all communities. Any other value,
                        // including an empty one, restricts the search to the row's CommID, so
                        // that column must then be present.
                        if (Row["Type"].ToString() == "0")
                        {
                            strWhere = " and isnull(IsDelete, 0) = 0 ";
                        }
                        else
                        {
                            // CommID is escaped with SqlStr before it is quoted. The RoomName and
                            // RoomSign filters below are trimmed and matched as LIKE substrings.
                            strWhere = " and CommID = '" + SqlStr(Row["CommID"].ToString()) + "'  AND isnull(IsDelete, 0) = 0 ";
                        }

                        // Each optional filter first checks that the column exists and is
                        // non-empty, so a client may leave it out entirely.
                        if (Row.Table.Columns.Contains("RoomName") && !String.IsNullOrEmpty(Row["RoomName"].ToString()))
                        {
                            strWhere = strWhere + " And RoomName like '%" + SqlStr(Row["RoomName"].ToString().Trim()) + "%'";
                        }
                        if (Row.Table.Columns.Contains("RoomSign") && !String.IsNullOrEmpty(Row["RoomSign"].ToString()))
                        {
                            strWhere = strWhere + " And RoomSign like '%" + SqlStr(Row["RoomSign"].ToString().Trim()) + "%'";
                        }
                        int _intPageCount;
                        int _intCounts;
                        // Reads Tb_HSPR_Room sorted by CommID with Sort 0 and keyed by RoomID. The
                        // page and rows fields must be present and convertible to Int32, or
                        // Convert throws.
                        DataSet Ds_RoomSeach = GetList(out _intPageCount, out _intCounts, strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), "Tb_HSPR_Room", "CommID",
                      "RoomID", 0);
                        result = JSONHelper.ToEasyUiGrid(Ds_RoomSeach);
                    }
                    break;
                case "SelResponsibleUnit":
                    {
                        string strWhere = "";

                        // Type '0' lists units whose UnitType is 1 or 3, and any other value lists
                        // those with 2 or 3, so a type-3 unit appears in both lists. ChoseUnit
                        // applies the same split, keyed on 'ZR'.
                        if (Row["Type"].ToString() == "0")
                        {
                            strWhere = " and isnull(isdelete,0)=0 and (UnitType='1' or UnitType='3')";
                        }
                        else
                        {
                            strWhere = " and isnull(isdelete,0)=0 and (UnitType='2' or UnitType='3')";

                        }
                        int _intPageCount;
                        int _intCounts;

                        // Units come from View_HI_SelResponsibleUnit, sorted and keyed by
                        // ResponsibleUnitFile.
                        DataSet Ds_SelResponsibleUnit = GetList(out _intPageCount, out _intCounts, strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), "View_HI_SelResponsibleUnit", "ResponsibleUnitFile",
                    "ResponsibleUnitFile", 0);
                        result = JSONHelper.ToEasyUiGrid(Ds_SelResponsibleUnit);
                    }
                    break;
                case "GetSpecificRoleList": //角色列表
                    result = GetSpecificRoleList(Data);
                    break;
                case "SelDepartmentSingle"://单选部门
                    result = SelDepartmentSingle(Data);
                    break;
                #region 房屋筛选
                case "GetBuildingList"://获取楼栋
                    result = GetBuildingList(Row);
                    break;
                case "GetBuildTree"://获取楼栋树
                    result = GetBuildTree(Row);
                    break;
                case "GetRoomList"://获取房间
                    result = GetRoomList(Row);
                    break;
                #endregion
                #region 附件处理

                //获取附件
                case "GetFilesList":
                    result = GetFilesList(Row);
                    break;
                //删除附件
                case "DelFiles":
                    {
                        // Soft delete: the file row is loaded, flagged IsDelete=1 with the login
                        // user and current time, and written back. No record is removed, and
                        // result stays empty. The same load-flag-update sequence is used below for
                        // dictionaries, standards, templates and template standards, each through
                        // its own shared model field.
                        M_Files = B_Files.GetModel(AppGlobal.ChkStr(Row["FilesId"].ToString()));
                        M_Files.IsDelete = 1;
                        M_Files.DeletePid = bp.LoginUserCode;
                        M_Files.DeleteDate = System.DateTime.Now;
                        B_Files.Update(M_Files);
                    }
                    break;

                #endregion

                #region 字典管理

                case "SelDictionary"://单笔信息
                    DataTable seldic_dic = B_Dictionary.GetList("Id='" + AppGlobal.ChkStr(Row["Id"].ToString())
                  + "'").Tables[0];
                    result = JSONHelper.FromDataTable(seldic_dic);
                    break;
                case "SaveDictionary":// 新增、修改
                    result = SaveDictionary(Row);
                    break;
                case "DelDictionary":// 删除
                    M_Dictionary = B_Dictionary.GetModel(AppGlobal.ChkStr(Row["Id"].ToString()));
                    M_Dictionary.IsDelete = 1;
                    M_Dictionary.DeletePid = bp.LoginUserCode;
                    M_Dictionary.DeleteDate = System.DateTime.Now;
                    B_Dictionary.Update(M_Dictionary);
                    break;
                case "GetDictionaryList":
                    result = GetDictionaryList(Row);
                    break;

                #endregion

                #region 检查对象维护

                case "GetObjectEasyUiTree"://获取检查对象树
                    result = GetObjectEasyUiTree(Row);
                    break;
                case "SaveObject"://保存检查对象
                    result = SaveObject(Row);
                    break;
                case "CheckObject"://检查对象功能点对应的检查标准是否可以删除
                    result = CheckObject(Row);
                    break;
                case "IsChild":
                    result = IsChild(Row);
                    break;
                case "DelObject":
                    result = DelObject(Row);
                    break;
                case "GetStandardList":
                    result = GetStandardList(Row);
                    break;
                case "SaveStandard":
                    result = SaveStandard(Row);
                    break;
                case "DelStandard":
                    // Standards are flagged by StandardId. The shared M_SysStandard field is
                    // replaced by the loaded record, so any values SaveStandard left in it are
                    // gone afterwards.
                    M_SysStandard = B_SysStandard.GetModel(AppGlobal.ChkStr(Row["StandardId"].ToString()));
                    M_SysStandard.IsDelete = 1;
                    M_SysStandard.DeletePid = bp.LoginUserCode;
                    M_SysStandard.DeleteDate = System.DateTime.Now;
                    B_SysStandard.Update(M_SysStandard);
                    break;

                #endregion

                #region 模板管理

                case "SaveTemplate":
                    result = SaveTemplate(Row);
                    break;
                case "GetTemplateList":
                    result = GetTemplateList(Row);
                    break;
                case "GetTemplateStandardList"://获取模板检查标准列表
                    result = GetTemplateStandardList(Row);
                    break;
                case "DelTemplate":
                    M_Template = B_Template.GetModel(AppGlobal.ChkStr(Row["TemplateId"].ToString()));
                    M_Template.IsDelete = 1;
                    M_Template.DeletePid = bp.LoginUserCode;
                    M_Template.DeleteDate = System.DateTime.Now;
                    B_Template.Update(M_Template);
                    break;
                case "DelTemplateStandard":
                    // Template standards are flagged by their own Id rather than by TemplateId, so
                    // this removes one standard from a template and leaves the template itself in
                    // place.
                    M_TemplateStandard = B_TemplateStandard.GetModel(AppGlobal.ChkStr(Row["Id"].ToString()));
                    M_TemplateStandard.IsDelete = 1;
                    M_TemplateStandard.DeletePid = bp.LoginUserCode;
                    M_TemplateStandard.DeleteDate = System.DateTime.Now;
                    B_TemplateStandard.Update(M_TemplateStandard);
                    break;

                #endregion

                #region 任务管理

                case "GenerationTask":
                    result = GenerationTask(Row);
                    break;
                case "TaskGenerationHousesInfo"://任务生成过程中房屋信息列表
                    result = TaskGenerationHousesInfo(Row);
                    break;
                case "GetTaskList":
                    result = GetTaskList(Row);
                    break;
                case "GetTaskInfo":
                    result = GetTaskInfo(Row);
                    break;
                case "DelTask":
                    result = DelTask(Row);
                    break;
                case "EditTask":
                    result = EditTask(Row);
                    break;
                case "GetTaskHouseList":
                    result = GetTaskHouseList(Row);
                    break;
                case "GetTaskStandardList":
                    result = GetTaskStandardList(Row);
                    break;

                #endregion
                #region 责任单位管理
                /// <summary>
                ///获取责任单位
                /// </summary>
                case "GetUnitFilingList":
                    result = GetUnitFilingList(Row);
                    break;
                /// <summary>
                ///新增责任单位
                /// </summary>
                case "AddUnitFiling":
                    result = AddUnitFiling(Row);
                    break;

                /// <summary>
                /// 删除责任单位
                /// </summary>
                case "DeleteUniFiling":
                    result = DeleteUniFiling(Row);
                    break;

                #endregion
                #region 责任单位设置
                /// <summary>
                ///获取责任单位设置列表
                /// </summary>
                case "GetUnitSetUpList":
                    result = GetUnitSetUpList(Row);
                    break;
                /// <summary>
                ///获取全选的数据量
                /// </summary>
                case "CheckUnitSetUpList":
                    result = CheckUnitSetUpList(Row);
                    break;
                /// <summary>
                ///对象列表树(设置责任单位里)
                /// </summary>
                case "SysObjectList":
                    result = SysObjectList(Row);
                    break;
                /// <summary>
                ///对象树
                /// </summary>
                case "ChoseSysObject":
                    result = ChoseSysObject(Row);
                    break;
                /// <summary>
                ///选择责任单位/整改单位
                /// </summary>
                case "ChoseUnit":
                    result = ChoseUnit(Row);
                    break;
                /// <summary>
                ///保存对象单位
                /// </summary>
                case "SaveObjectUnitSet":
                    result = SaveObjectUnitSet(Row);
                    break;
                /// <summary>
                /// 对象单位分配列表信息
                /// </summary>
                case "ObjectUnitInfo":
                    result = ObjectUnitInfo(Row);
                    break;

                #endregion
                #region 查验图纸分配
                /// <summary>
                ///批次管理获取查验图纸列表
                /// </summary>
                case "GetInspectionDrawings":
                    result = GetInspectionDrawings(Row);
                    break;
                /// <summary>
                /// 分配查验图纸获取已有查验图纸列表
                /// </summary>
                case "GetHouseInspectionDrawings":
                    result = GetHouseInspectionDrawings(Row);
                    break;
                /// <summary>
                ///分配查验图纸
                /// </summary>
                case "SetUpInspectionDrawings":
                    result = SetUpInspectionDrawings(Row);
                    break;
                /// <summary>
                ///删除图纸分配
                /// </summary>
                case "DeleteInspectionDrawings":
                    result = DeleteInspectionDrawings(Row);
                    break;
                #endregion
                #region 整改情况汇总表
                /// <summary>
                /// 小区方式查询
                /// </summary>
                case "Rectification_Comm":
                    result = Rectification_Comm(Row);
                    break;
                /// <summary>
                /// 责任单位方式查询
                /// </summary>
                case "Rectification_DutyUnit":
                    result = Rectification_DutyUnit(Row);
                    break;
                /// <summary>
                /// 整改单位方式查询
                /// </summary>
                case "Rectification_RectificationUnit":
                    result = Rectification_RectificationUnit(Row);
                    break;
                /// <summary>
                /// 房屋方式查询
                /// </summary>
                case "Rectification_House":
                    result = Rectification_House(Row);
                    break;
                /// <summary>
                /// 专业方式查询
                /// </summary>
                case "Rectification_Profession":
                    result = Rectification_Profession(Row);
                    break;
                /// <summary>
                /// 标准方式查询
                /// </summary>
                case "Rectification_Standard":
                    result = Rectification_Standard(Row);
                    break;
                /// <summary>
                /// 整改管理_房屋信息查询
                /// </summary>
                case "Rectification_HousesInfo":
                    result = Rectification_HousesInfo(Row);
                    break;
                /// <summary>
                /// 整改管理_房屋对象查询
                /// </summary>
                case "Rectification_HouseObjectInfo":
                    result = Rectification_HouseObjectInfo(Row);
                    break;
                /// <summary>
                /// 设置巡检完成日期
                /// </summary>
                case "SetPollingDate":
                    result = SetPollingDate(Row);
                    break;
                /// <summary>
                /// 设置实际整改完成日期
                /// </summary>
                case "SetComplete":
                    result = SetComplete(Row);
                    break;
                /// <summary>
                /// 设置巡检完成日期(全选)
                /// </summary>
                case "SetPollingDateAll":
                    result = SetPollingDateAll(Row);
                    break;
                /// <summary>
                /// 设置实际整改完成日期(全选)
                /// </summary>
                case "SetCompleteAll":
                    result = SetCompleteAll(Row);
                    break;
                /// <summary>
                /// 录入整改检测值结果时，全选生成数据检测
                /// </summary>
                case "CheckTaskHouseStandard":
                    result = CheckTaskHouseStandard(Row);
                    break;
                /// <summary>
                /// 批量设置单位
                /// </summary>
                case "SetUnit":
                    result = SetUnit(Row);
                    break;
                #endregion
                // Matches only an empty OpType. An unknown OpType falls through the switch the
                // same way and also yields an empty string.
                case ""://什么都不做
                    result = "";
                    break;

            }
            // result is whatever the chosen case stored: grid or tree JSON, a status message, a
            // count as text, or an empty string.
            return result;
        }

        #endregion

        #region 公用方法

        #region 公用方法，获取分页列表数据集
        /// <summary>
        /// 公用方法，获取分页列表数据集
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="StrCondition">条件语句</param>
        /// <param name="PageIndex">当前页</param>
        /// <param name="PageSize">页容量</param>
        /// <param name="ViewName">视图名</param>
        /// <param name="SortField">排序字段集合,多个排序字段用逗号分隔,如果没有可不传或传""</param>
        /// <param name="KeyId">标识ID(主键)</param>
        /// <param name="Sort">排序规则(0:表示 Asc ；1:表示 Desc)</param>
        /// <returns>分页列表数据集DataSet</returns>
        public DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string ViewName, string SortField, string KeyId, int Sort)
        {
            // Pages a view through the stored procedure Proc_System_TurnPage. It first sets the
            // static DbHelperSQL.ConnectionString from Bp.LoginSQLConnStr, and that value stays
            // set after this method returns. The procedure itself runs through a DbHelperSQLP
            // built on PubConstant.PrivateConnectionString.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            // The procedure receives the whole SELECT in @StrCondition: 'SELECT top 200000 * FROM
            // ' + ViewName + ' WHERE 1=1 ' + StrCondition. Every caller's condition must therefore
            // start with ' and' or be empty, and at most 200000 rows reach the pager. For the
            // condition ' and isnull(isdelete,0)=0' on Tb_HI_Dictionary the text becomes 'SELECT
            // top 200000 * FROM Tb_HI_Dictionary WHERE 1=1  and isnull(isdelete,0)=0'. The last
            // two parameters are outputs.
            SqlParameter[] parameters = {
                    new SqlParameter("@FldName", SqlDbType.VarChar,255),
                    new SqlParameter("@PageSize", SqlDbType.Int),
                    new SqlParameter("@PageIndex", SqlDbType.Int),
                    new SqlParameter("@FldSort", SqlDbType.VarChar,1000),
                    new SqlParameter("@Sort", SqlDbType.Int),
					new SqlParameter("@StrCondition", "SELECT top 200000 * FROM "+ViewName+" WHERE 1=1 "+StrCondition),
                    new SqlParameter("@Id", SqlDbType.VarChar,50),
                    new SqlParameter("@PageCount",SqlDbType.Int,4,ParameterDirection.Output,false, 0, 0,string.Empty, DataRowVersion.Default, null),
                    new SqlParameter("@Counts", SqlDbType.Int,4,ParameterDirection.Output, false,0,0,string.Empty, DataRowVersion.Default, null)};
            // Values are set by array position, so the order of the array above must not change.
            // Index 5 already got its value in its constructor, and indexes 7 and 8 are the
            // outputs read after the call.
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            parameters[6].Value = KeyId;

            ELBELIA.DBUtility.DbHelperSQLP HP = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            DataSet Ds = HP.RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");

            // The output values exist only after RunProcedure returns. They are copied to the out
            // parameters, which shadow the class fields of the same names, so the fields are not
            // touched.
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            return Ds;
        }
        #endregion

        #region 全角
        /// <summary>
        /// 全角
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string ToSBC(string input)
        {
            // Converts half-width characters to full-width ones in place on a char array. ASCII
            // letters and digits are kept, a space becomes U+3000 (12288), and every other
            // character below 127 is shifted up by 65248. For example, '!' (33) becomes 65281 and
            // an apostrophe (39) becomes 65287, so the result never holds an ASCII single quote. A
            // null input throws on ToCharArray.
            char[] arrChr = input.ToCharArray();
            for (int i = 0; i < arrChr.Length; i++)
            {
                if (arrChr[i] == 32)
                {
                    arrChr[i] = (char)12288;
                }
                else
                {
                    //为ASCII码中可显示符号(33-126)转DBC到SBC，首先判断是否数字
                    if ((arrChr[i] >= '0' && arrChr[i] <= '9') || (arrChr[i] >= 'A' && arrChr[i] <= 'Z') ||
                        (arrChr[i] >= 'a' && arrChr[i] <= 'z'))
                    {
                        continue;
                    }

                    // Characters below 32, such as tab (9), are also below 127 and get shifted
                    // too. Character 127 and all non-ASCII characters, including Chinese text,
                    // pass through unchanged.
                    if (arrChr[i] < 127)
                    {
                        arrChr[i] = (char)(arrChr[i] + 65248);
                    }
                }

            }

            return new string(arrChr);
        }
        #endregion

        #region SQL字符转义
        /// <summary>
        /// 转义拼入SQL字符串常量中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的值</returns>
        private static string SqlStr(string value)
        {
            // Doubles each single quote so the value can sit inside a SQL string literal: a'b
            // becomes a''b. Null becomes an empty string. Nothing else is changed, and callers
            // still add the surrounding quotes themselves.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 将逗号分隔的值转为IN子句中的字符串常量列表
        /// </summary>
        /// <param name="values">逗号分隔的值</param>
        /// <returns>IN子句内容</returns>
        private static string SqlInList(string values)
        {
            // Turns a comma-separated list into quoted SQL literals for an IN clause, treating
            // null as empty. Each item is trimmed, one pair of surrounding single quotes is
            // removed if present, and the rest is escaped with SqlStr. Both 1, 2 and 1,'2'
            // therefore become '1','2'.
            string[] items = (values ?? "").Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                string item = items[i].Trim();
                // The length check keeps a lone apostrophe from being stripped to nothing; it is
                // escaped and quoted to '''' instead.
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                {
                    item = item.Substring(1, item.Length - 2);
                }
                items[i] = "'" + SqlStr(item) + "'";
            }
            return string.Join(",", items);
        }
        #endregion
        #endregion
        #region 责任单位管理

        //初始化对象
        private ELBELIA.Model.HI.Tb_HI_ResponsibleUnitFile M_ResponsibleUnitFile = new ELBELIA.Model.HI.Tb_HI_ResponsibleUnitFile();
        private ELBELIA.BLL.HI.Bll_Tb_HI_ResponsibleUnitFile B_ResponsibleUnitFile = new ELBELIA.BLL.HI.Bll_Tb_HI_ResponsibleUnitFile();

        #region GetUnitFilingList 获取责任单位列表
        /// <summary>
        /// 获取责任单位列表
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>获取责任单位列表</returns>
        public string GetUnitFilingList(DataRow Row)
        {
            int _intPageCount;
            int _intCounts;
            // Builds the responsible-unit filter. UnitType and CommID must match exactly, while
            // UnitName, Contacts and ContactNumber match anywhere as LIKE substrings. Blank or
            // missing fields add nothing, so a row with no filters lists every undeleted unit.
            String strWhere = " and isnull(isdelete,0)=0 ";
            if (Row.Table.Columns.Contains("UnitType") && !String.IsNullOrEmpty(Row["UnitType"].ToString()))
            {
                strWhere = strWhere + " AND UnitType = '" + SqlStr(Row["UnitType"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("UnitName") && !String.IsNullOrEmpty(Row["UnitName"].ToString()))
            {
                strWhere = strWhere + " AND UnitName like '%" + SqlStr(Row["UnitName"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("Contacts") && !String.IsNullOrEmpty(Row["Contacts"].ToString()))
            {
                strWhere = strWhere + " AND Contacts like '%" + SqlStr(Row["Contacts"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("ContactNumber") && !String.IsNullOrEmpty(Row["ContactNumber"].ToString()))
            {
                strWhere = strWhere + " AND ContactNumber like '%" + SqlStr(Row["ContactNumber"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("CommId") && !String.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                strWhere = strWhere + " AND CommID = '" + SqlStr(Row["CommId"].ToString().Trim()) + "'";
            }
            // The sort field string carries its own 'desc', and 0 is passed as the Sort argument.
            // The rows value goes through ToString before Convert, but the result is the same
            // integer.
            DataSet Ds_DepartmentControls = GetList(out _intPageCount, out _intCounts, strWhere,
                                                 Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                                                 "View_HI_GetUnitFilingList", "Sort desc,AddDate", "ResponsibleUnitFile", 0);
            string strRet = JSONHelper.ToEasyUiGrid(Ds_DepartmentControls);
            return strRet;
        }
        #endregion

        #region AddUnitFiling  新增责任单位／修改责任单位
        /// <summary>
        ///  新增责任单位
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>存储信息描述</returns>
        public string AddUnitFiling(DataRow Row)
        {
            // Saves one responsible unit from the row into the shared M_ResponsibleUnitFile. It
            // returns a success or failure message depending on whether the BLL call reported more
            // than zero rows. Any exception is rethrown to the caller rather than turned into a
            // message.
            string MsgInfo = "";
            try
            {
                AppGlobal.FillModel(Row, M_ResponsibleUnitFile);
                // UnitName goes through ToSBC unconditionally, so it must be non-null after
                // FillModel. Contacts and Remarks are converted only when non-empty.
                M_ResponsibleUnitFile.UnitName = ToSBC(M_ResponsibleUnitFile.UnitName);
                if (!string.IsNullOrEmpty(M_ResponsibleUnitFile.Contacts))
                    M_ResponsibleUnitFile.Contacts = ToSBC(M_ResponsibleUnitFile.Contacts);
                if (!string.IsNullOrEmpty(M_ResponsibleUnitFile.Remarks))
                    M_ResponsibleUnitFile.Remarks = ToSBC(M_ResponsibleUnitFile.Remarks);
                // Only a type of 'insert' creates a record. Any other value updates using whatever
                // ResponsibleUnitFile key the model holds after FillModel, so an update request
                // must carry that key.
                if (Row["type"].ToString() == "insert")
                {
                    // A new GUID becomes the key of the inserted unit, and the login user and
                    // current time are stamped as its creator.
                    M_ResponsibleUnitFile.ResponsibleUnitFile = Guid.NewGuid().ToString();
                    M_ResponsibleUnitFile.AddPid = bp.LoginUserCode;
                    M_ResponsibleUnitFile.AddDate = System.DateTime.Now;
                    M_ResponsibleUnitFile.DeleteDate = System.DateTime.Now;
                    int n = B_ResponsibleUnitFile.Add(M_ResponsibleUnitFile);
                    if (n > 0)
                    {
                        MsgInfo = "新增成功!";
                    }
                    else
                    {
                        MsgInfo = "新增失败!";
                    }
                }
                else
                {
                    M_ResponsibleUnitFile.DeleteDate = System.DateTime.Now;
                    int n = B_ResponsibleUnitFile.Update(M_ResponsibleUnitFile);
                    if (n > 0)
                    {
                        MsgInfo = "修改成功!";
                    }
                    else
                    {
                        MsgInfo = "修改失败!";
                    }
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
            return MsgInfo;
        }
        #endregion

        #region DeleteUniFiling 删除责任单位
        /// <summary>
        /// 删除责任单位
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>存储信息描述</returns>
        public string DeleteUniFiling(DataRow Row)
        {
            string MsgInfo = "";
            try
            {
                // Passes the id column and the login user to the BLL Delete, and reports any count
                // above zero as success. The column name is lowercase 'id', unlike the other keys
                // in this class.
                int n = B_ResponsibleUnitFile.Delete(Row["id"].ToString(), bp.LoginUserCode);
                if (n > 0) MsgInfo = "删除成功"; else MsgInfo = "删除失败";

            }
            catch (System.Exception e)
            {
                throw e;
            }
            return MsgInfo;
        }
        #endregion

        #endregion
        #region 责任整改单位设置

        #region GetUnitSetUpList 获取责任单位设置列表
        /// <summary>
        /// 获取责任单位设置列表
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>获取责任单位设置列表</returns>
        public string GetUnitSetUpList(DataRow Row)
        {
            int _intPageCount;
            int _intCounts;
            // GetUnitSetUpList and CheckUnitSetUpList share GetUnitWhereSql, so the count checked
            // before a select-all action covers the same rooms this grid shows across all pages.
            String strWhere = GetUnitWhereSql(Row);
            DataSet Ds_DepartmentControls = GetList(out _intPageCount, out _intCounts, strWhere,
                                                 Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                                                 "View_HI_GetUnitSetUpList", "RoomID", "RoomID", 0);
            string strRet = JSONHelper.ToEasyUiGrid(Ds_DepartmentControls);
            return strRet;
        }
        #endregion
        #region CheckUnitSetUpList 获取全选的数据量
        /// <summary>
        /// 获取全选的数据量
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>获取全选的数据量</returns>
        public string CheckUnitSetUpList(DataRow Row)
        {
            string strRet = "";
            string strWhere = GetUnitWhereSql(Row);
            // Counts all matching rows of View_HI_GetUnitSetUpList. The condition from
            // GetUnitWhereSql starts with ' and', so it can follow 'where 1=1' directly.
            string strSql = "SELECT Count(1) FROM View_HI_GetUnitSetUpList where 1=1" + strWhere;
            String strCount = DbHelperSQL.Query(strSql).Tables[0].Rows[0][0].ToString();
            // An empty return means at least one row matches and select-all may go ahead; only a
            // zero count produces the message. The count is compared as text, so the check depends
            // on the first cell reading '0'.
            if (strCount == "0")
            {
                strRet = "没有符合筛选条件的数据，无法进行全选操作！";
            }
            return strRet;
        }
        #endregion

        #region GetUnitWhereSql 全选查询方法
        /// <summary>
        /// 全选查询方法
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>筛选SQL</returns>
        public string GetUnitWhereSql(DataRow Row)
        {
            // Builds the room filter for the unit settings grid and its select-all count. Every
            // clause begins with ' and', and all fields are optional. The first fifteen fields
            // appear in the same order as the fifteen values DivisionData later reads from
            // CheckAllData for the stored procedures; CommId is added last.
            String strWhere = " and isnull(IsDelete,0)=0 ";
            if (Row.Table.Columns.Contains("RegionSNum") && !String.IsNullOrEmpty(Row["RegionSNum"].ToString()))
            {
                // The multi-select fields test CHARINDEX(column text, supplied string) > 0, so a
                // row matches when its value occurs anywhere in the supplied string. The client
                // can pass several values joined in one string: a RegionSNum of 7 matches the
                // string '3,7'.
                strWhere = strWhere + " and CHARINDEX(CONVERT(varchar(36), RegionSNum), '" + SqlStr(Row["RegionSNum"].ToString().Trim()) + "') > 0";
            }
            if (Row.Table.Columns.Contains("BuildSNum") && !String.IsNullOrEmpty(Row["BuildSNum"].ToString()))
            {
                strWhere = strWhere + " and CHARINDEX(CONVERT(varchar(36), BuildSNum), '" + SqlStr(Row["BuildSNum"].ToString().Trim()) + "') > 0";
            }
            if (Row.Table.Columns.Contains("RoomID") && !String.IsNullOrEmpty(Row["RoomID"].ToString()))
            {
                strWhere = strWhere + " and CHARINDEX(CONVERT(varchar(36), RoomID), '" + SqlStr(Row["RoomID"].ToString().Trim()) + "') > 0";
            }
            if (Row.Table.Columns.Contains("RoomModel") && !String.IsNullOrEmpty(Row["RoomModel"].ToString()))
            {
                strWhere = strWhere + " and CHARINDEX(CONVERT(varchar(36), RoomModel), '" + SqlStr(Row["RoomModel"].ToString().Trim()) + "') > 0";
            }
            if (Row.Table.Columns.Contains("PropertyUses") && !String.IsNullOrEmpty(Row["PropertyUses"].ToString()))
            {
                strWhere = strWhere + " and CHARINDEX(CONVERT(varchar(36), PropertyUses), '" + SqlStr(Row["PropertyUses"].ToString().Trim()) + "') > 0";
            }
            if (Row.Table.Columns.Contains("RoomType") && !String.IsNullOrEmpty(Row["RoomType"].ToString()))
            {
                strWhere = strWhere + " and CHARINDEX(CONVERT(varchar(36), RoomType), '" + SqlStr(Row["RoomType"].ToString().Trim()) + "') > 0";
            }
            if (Row.Table.Columns.Contains("RoomState") && !String.IsNullOrEmpty(Row["RoomState"].ToString()))
            {
                strWhere = strWhere + " and CHARINDEX(CONVERT(varchar(36), RoomState), '" + SqlStr(Row["RoomState"].ToString().Trim()) + "') > 0";
            }
            if (Row.Table.Columns.Contains("BuildStartArea") && !String.IsNullOrEmpty(Row["BuildStartArea"].ToString()))
            {
                // Area and date bounds are inclusive at both ends. They are compared against
                // quoted values, leaving the conversion of that text to the column type to SQL
                // Server.
                strWhere = strWhere + " AND BuildArea >= '" + SqlStr(Row["BuildStartArea"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("BuildEndArea") && !String.IsNullOrEmpty(Row["BuildEndArea"].ToString()))
            {
                strWhere = strWhere + " AND BuildArea <= '" + SqlStr(Row["BuildEndArea"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("InteriorStartArea") && !String.IsNullOrEmpty(Row["InteriorStartArea"].ToString()))
            {
                strWhere = strWhere + " AND InteriorArea >= '" + SqlStr(Row["InteriorStartArea"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("InteriorEndArea") && !String.IsNullOrEmpty(Row["InteriorEndArea"].ToString()))
            {
                strWhere = strWhere + " AND InteriorArea <= '" + SqlStr(Row["InteriorEndArea"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("ContSubStartDate") && !String.IsNullOrEmpty(Row["ContSubStartDate"].ToString()))
            {
                strWhere = strWhere + " AND ContSubDate >= '" + SqlStr(Row["ContSubStartDate"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("ContSubEndDate") && !String.IsNullOrEmpty(Row["ContSubEndDate"].ToString()))
            {
                strWhere = strWhere + " AND ContSubDate <= '" + SqlStr(Row["ContSubEndDate"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("GetHouseStartDate") && !String.IsNullOrEmpty(Row["GetHouseStartDate"].ToString()))
            {
                strWhere = strWhere + " AND getHouseStartDate >= '" + SqlStr(Row["GetHouseStartDate"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("GetHouseEndDate") && !String.IsNullOrEmpty(Row["GetHouseEndDate"].ToString()))
            {
                // Both the start and the end of the hand-over range test the same
                // getHouseStartDate column, giving an inclusive window on that one column.
                strWhere = strWhere + " AND getHouseStartDate <= '" + SqlStr(Row["GetHouseEndDate"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("CommId") && !String.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                strWhere = strWhere + " AND CommID = '" + SqlStr(Row["CommId"].ToString().Trim()) + "'";
            }
            return strWhere;
        }
        #endregion

        #region SysObjectList  获取检查对象树列表
        /// <summary>
        /// 获取检查对象树列表
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>获取获取检查对象树列表</returns>
        public string SysObjectList(DataRow Row)
        {
            int _intPageCount;
            int _intCounts;
            // Lists the inspection objects prepared for the login user. RoomIDs and CommID default
            // to empty strings when absent, and they are used only as procedure arguments.
            string RoomIDs = "";
            string CommID = "";

            if (Row.Table.Columns.Contains("RoomIDs") && !String.IsNullOrEmpty(Row["RoomIDs"].ToString()))
            {
                RoomIDs = Row["RoomIDs"].ToString();
            }

            if (Row.Table.Columns.Contains("CommID") && !String.IsNullOrEmpty(Row["CommID"].ToString()))
            {
                CommID = Row["CommID"].ToString();
            }
            // Rows of Tb_HI_SetSysObjectList are limited to the login user's userid, so one user's
            // list holds only that user's rows.
            String strWhere = " and isnull(isdelete,0)=0 and userid='" + Bp.LoginUserCode + "'";

            if (Row.Table.Columns.Contains("ObjectID") && !String.IsNullOrEmpty(Row["ObjectID"].ToString()))
            {
                // With an ObjectID, Proc_HI_SysObjectList runs first with the houses, community,
                // object and user, before the table is read below. Its return value is not
                // checked.
                SqlParameter[] parameters = {   
			 new SqlParameter("@HouseID", RoomIDs),
			 new SqlParameter("@CommID", CommID),
             new SqlParameter("@ObjectID", Row["ObjectID"].ToString()),
             new SqlParameter("@UserID", Bp.LoginUserCode)
                                            };
                int IntReturn;
                DbHelperSQL.RunProcedure("Proc_HI_SysObjectList", parameters, out IntReturn);//执行存储过程
            }
            else
            {
                // Without an ObjectID, the always-false '0>1' clause returns an empty page instead
                // of raising an error.
                strWhere = strWhere + " and 0>1";

            }
            // Sorted by Sort with direction 1, which GetList's parameter notes describe as
            // descending, and keyed by ResponsibleUnitSet.
            DataSet Ds_GetSysObjectList = GetList(out _intPageCount, out _intCounts, strWhere,
                                                 Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                                                 "Tb_HI_SetSysObjectList", "Sort", "ResponsibleUnitSet", 1);
            string strRet = JSONHelper.ToEasyUiGrid(Ds_GetSysObjectList);
            return strRet;
        }
        #endregion

        #region ChoseUnit  选择责任单位/整改单位
        /// <summary>
        /// 选择责任单位/整改单位
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>选择责任单位/整改单位</returns>
        public string ChoseUnit(DataRow Row)
        {
            int _intPageCount;
            int _intCounts;
            string strWhere = " and isnull(isdelete,0)=0 ";
            if (Row.Table.Columns.Contains("CommID") && !String.IsNullOrEmpty(Row["CommID"].ToString()))
            {
                strWhere = strWhere + " and CommID='" + SqlStr(Row["CommID"].ToString()) + "'";
            }
            else
            {
                // A missing CommID adds '0>1', so no unit is listed until a community is chosen.
                strWhere = strWhere + " and 0>1";
            }
            if (Row.Table.Columns.Contains("type") && !String.IsNullOrEmpty(Row["type"].ToString()))
            {
                // 'ZR' selects unit types 1 and 3, and any other non-blank type selects 2 and 3. A
                // blank or missing type adds no unit-type filter at all.
                if (Row["type"].ToString() == "ZR")
                {
                    strWhere = strWhere + " and (UnitType=1 or UnitType=3)";
                }
                else
                {
                    strWhere = strWhere + " and (UnitType=2 or UnitType=3)";

                }
            }
            if (Row.Table.Columns.Contains("UnitName") && !String.IsNullOrEmpty(Row["UnitName"].ToString()))
            {
                strWhere = strWhere + " and UnitName like '%" + SqlStr(Row["UnitName"].ToString()) + "%'";

            }
            DataSet Ds_ChoseUnit = GetList(out _intPageCount, out _intCounts, strWhere,
                                                 Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                                                 "Tb_HI_ResponsibleUnitFile", "Sort", "ResponsibleUnitFile", 0);
            string strRet = JSONHelper.ToEasyUiGrid(Ds_ChoseUnit);
            return strRet;
        }
        #endregion

        #region SaveObjectUnitSet  设置整改责任单位
        /// <summary>
        /// 批量责任单位
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>输出提示</returns>
        public string SaveObjectUnitSet(DataRow Row)
        {
            string strRet = "操作成功!";
            // CheckAll and CheckAllData are read before the data check, so both columns must exist
            // even when there is nothing to save. CheckAllData must split into at least fifteen
            // '|' parts for DivisionData.
            string CheckAll = Row["CheckAll"].ToString();//是否全选标识
            string CheckAllData = Row["CheckAllData"].ToString();//是否全选筛选项
            try
            {
                // A missing or empty data column skips all work and still returns the success
                // message.
                if (Row.Table.Columns.Contains("data") && !String.IsNullOrEmpty(Row["data"].ToString()))
                {
                    string CommID = Row["CommID"].ToString();
                    string RoomID = Row["RoomID"].ToString();
                    string UserID = Bp.LoginUserCode.ToString();
                    string data = Row["data"].ToString();
                    // data holds records separated by '|', each in the form
                    // 'ObjectID,ResponsibleUnitID,RectificationUnitID'. The loop stops one short
                    // of the split length, so the string must end with '|'. For example,
                    // 'o1,a,b|o2,c,d|' splits into three parts, the last one empty, and saves two
                    // records; without the final '|', the last record would not be saved.
                    string[] dataValue = data.Split('|');
                    for (int i = 0; i < dataValue.Length - 1; i++)
                    {
                        // Each record needs at least three comma-separated parts or the indexing
                        // throws; extra parts are ignored. CommID, RoomID, the user and the
                        // select-all values are the same for every record.
                        string[] dataType = dataValue[i].Split(',');
                        AddObject(CommID, RoomID, dataType[0].ToString(), dataType[1].ToString(), dataType[2].ToString(), UserID, CheckAll, CheckAllData);
                    }

                }
            }
            catch (System.Exception e)
            {

                throw e;
            }
            return strRet;
        }
        /// <summary>
        /// 添加检查对象单位
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="RoomID"></param>
        /// <param name="ObjectID"></param>
        /// <param name="ZRUnitID"></param>
        /// <param name="ZGUnitID"></param>
        public void AddObject(string CommID, string RoomID, string ObjectID, string ZRUnitID, string ZGUnitID, string UserID, string CheckAll, string CheckAllData)
        {
            string RegionSNum;
            string BuildSNum;
            string RoomID1;
            string RoomModel;
            string PropertyUses;
            string RoomType;
            string RoomState;
            string BuildStartArea;
            string BuildEndArea;
            string InteriorStartArea;
            string InteriorEndArea;
            string ContSubStartDate;
            string ContSubEndDate;
            string GetHouseStartDate;
            string GetHouseEndDate;
            // Splits CheckAllData into the fifteen select-all filter values and passes them, with
            // CheckAll and the single HouseID, to Proc_Tb_HI_ResponsibleUnitSet_AddOrUpdate. The
            // procedure therefore receives the same room filter the grid used.
            DivisionData(out RegionSNum, out BuildSNum, out RoomID1, out RoomModel, out PropertyUses, out RoomType, out RoomState, out BuildStartArea, out BuildEndArea, out InteriorStartArea, out InteriorEndArea, out ContSubStartDate, out ContSubEndDate, out GetHouseStartDate, out GetHouseEndDate, CheckAllData);
            int IntReturn;
            SqlParameter[] parameters = {
			    new SqlParameter("@CommID", CommID),
			    new SqlParameter("@HouseID", RoomID),
			    new SqlParameter("@ObjectID", ObjectID),
			    new SqlParameter("@ResponsibleUnitID", ZRUnitID),
			    new SqlParameter("@RectificationUnitID", ZGUnitID),
                new SqlParameter("@AddPid", UserID),
                new SqlParameter("@CheckAll", CheckAll),
                new SqlParameter("@RegionSNum", RegionSNum),
                new SqlParameter("@BuildSNum", BuildSNum),
                new SqlParameter("@RoomID1", RoomID1),
                new SqlParameter("@RoomModel", RoomModel),
                new SqlParameter("@PropertyUses", PropertyUses),
                new SqlParameter("@RoomType", RoomType),
                new SqlParameter("@RoomState", RoomState),
                new SqlParameter("@BuildStartArea", BuildStartArea),
                new SqlParameter("@BuildEndArea", BuildEndArea),
                new SqlParameter("@InteriorStartArea", InteriorStartArea),
                new SqlParameter("@InteriorEndArea", InteriorEndArea),
                new SqlParameter("@ContSubStartDate", ContSubStartDate),
                new SqlParameter("@ContSubEndDate", ContSubEndDate),
                new SqlParameter("@GetHouseStartDate", GetHouseStartDate),
                new SqlParameter("@GetHouseEndDate", GetHouseEndDate)

                                            };
            // One call handles one object and its two units. SaveObjectUnitSet calls this once per
            // record, re-splitting CheckAllData each time.
            DbHelperSQL.RunProcedure("Proc_Tb_HI_ResponsibleUnitSet_AddOrUpdate", parameters, out IntReturn);//执行存储过程
        }

        #region DivisionData  拆分数据
        /// <summary>
        /// 拆分数据
        /// </summary>
        public void DivisionData(out string RegionSNum, out string BuildSNum, out string RoomID, out string RoomModel, out string PropertyUses, out string RoomType, out string RoomState, out string BuildStartArea, out string BuildEndArea, out string InteriorStartArea, out string InteriorEndArea, out string ContSubStartDate, out string ContSubEndDate, out string GetHouseStartDate, out string GetHouseEndDate, string CheckAllData)
        {
            // Maps the '|'-separated positions to the fifteen outputs in a fixed order: 0
            // RegionSNum, 1 BuildSNum, 2 RoomID, then RoomModel, PropertyUses, RoomType,
            // RoomState, the two build-area bounds, the two interior-area bounds, the two contract
            // dates, and the two hand-over dates at 13 and 14. Fewer than fifteen parts throws
            // IndexOutOfRangeException, and parts after the fifteenth are ignored. A string of
            // fourteen '|' with nothing between them gives fifteen empty values.
            string[] data = CheckAllData.Split('|');
            RegionSNum = data[0].ToString();
            BuildSNum = data[1].ToString();
            RoomID = data[2].ToString();
            RoomModel = data[3].ToString();
            PropertyUses = data[4].ToString();
            RoomType = data[5].ToString();
            RoomState = data[6].ToString();
            BuildStartArea = data[7].ToString();
            BuildEndArea = data[8].ToString();
            InteriorStartArea = data[9].ToString();
            InteriorEndArea = data[10].ToString();
            ContSubStartDate = data[11].ToString();
            ContSubEndDate = data[12].ToString();
            GetHouseStartDate = data[13].ToString();
            GetHouseEndDate = data[14].ToString();
        }
        #endregion

        #endregion

        #region CheckObject  检查是否已经设置检查对象／删除检查对象之前先检查
        /// <summary>
        /// 检查是否已经设置检查对象
        /// </summary>
        /// <returns>是否已经设置对象</returns>
        public bool CheckObject(string ObjectID, string RoomID, string CommID)
        {
            // Returns true when an undeleted Tb_HI_ResponsibleUnitSet row links this object, house
            // and community. Each value is escaped with SqlStr before it is quoted. Operate's
            // 'CheckObject' case calls the DataRow overload further down, not this one.
            bool ReturnValue = false;
            string strSql = "SELECT * FROM Tb_HI_ResponsibleUnitSet WHERE ISNULL(IsDelete,0)=0 AND ObjectID='" + SqlStr(ObjectID) + "' AND HouseID='" + SqlStr(RoomID) + "' AND CommID='" + SqlStr(CommID) + "'";
            DataTable Ds = DbHelperSQL.Query(strSql).Tables[0];
            if (Ds.Rows.Count > 0)
            {
                ReturnValue = true;
            }
            return ReturnValue;
        }
        #endregion

        #region ChoseSysObject 检查对象列表
        /// <summary>
        /// 检查对象列表
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>获取检查对象列表树</returns>
        public string ChoseSysObject(DataRow Row)
        {
            // Loads all undeleted inspection objects ordered by Sort and shapes them into a tree
            // by ObjectId and ParentId. This is the same query and tree shape as
            // GetObjectEasyUiTree.
            string strWhere = " ISNULL(IsDelete,0)=0 Order by Sort ASC";
            DataTable Dt_ChoseSysObject = B_SysObject.GetList(strWhere).Tables[0];
            EasyUiTree Tree = new EasyUiTree();
            string strRet = Tree.GetTreeJsonByTable(Dt_ChoseSysObject, "ObjectId", "ObjectName", "ParentId", "", "ObjectId,ParentId");
            return strRet;
        }
        #endregion

        #region ObjectUnitInfo  获取检查对象单位分配列表
        /// <summary>
        /// 检查对象单位分配列表
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>检查对象单位分配列表</returns>
        public string ObjectUnitInfo(DataRow Row)
        {
            int _intPageCount;
            int _intCounts;
            string strWhere = " and isnull(isdelete,0)=0 ";
            if (Row.Table.Columns.Contains("CommID") && !String.IsNullOrEmpty(Row["CommID"].ToString()))
            {
                strWhere = strWhere + " AND CommId = '" + SqlStr(Row["CommID"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("RoomID") && !String.IsNullOrEmpty(Row["RoomID"].ToString()))
            {
                // The row's RoomID is matched against the view's HouseID column.
                strWhere = strWhere + " AND HouseID = '" + SqlStr(Row["RoomID"].ToString()) + "'";
            }


            DataSet Ds_GetObjectUnitInfo = GetList(out _intPageCount, out _intCounts, strWhere,
                                                 Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                                                 "View_HI_ObjectUnitInfo", "ObjectID", "ResponsibleUnitSet", 1);
            string strRet = JSONHelper.ToEasyUiGrid(Ds_GetObjectUnitInfo);
            return strRet;
        }
        #endregion

        #endregion
        #region 查验图纸分配

        #region GetHouseInspectionDrawings 获取已分配图纸图纸列表
        /// <summary>
        /// 获取已分配图纸图纸列表
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>已分配图纸列表</returns>
        public string GetHouseInspectionDrawings(DataRow Row)
        {
            int _intPageCount;
            int _intCounts;
            // Lists undeleted drawing assignments, optionally limited to one community and one
            // house, ordered by AddDate with Sort 0.
            string strWhere = " and ISNULL(IsDelete,0)=0  ";
            if (Row.Table.Columns.Contains("CommID") && !String.IsNullOrEmpty(Row["CommID"].ToString()))
            {
                strWhere = strWhere + " And CommID = '" + SqlStr(Row["CommID"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("HouseID") && !String.IsNullOrEmpty(Row["HouseID"].ToString()))
            {
                strWhere = strWhere + " And HouseID = '" + SqlStr(Row["HouseID"].ToString()) + "'";
            }

            DataSet Ds_GetInspectionDrawings = GetList(out _intPageCount, out _intCounts, strWhere,
                                                 Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                                                 "View_Tb_HI_InspectionDrawings", "AddDate", "InspectionDrawingsId", 0);
            string strRet = JSONHelper.ToEasyUiGrid(Ds_GetInspectionDrawings);
            return strRet;
        }
        #endregion
        #region GetInspectionDrawings 获取查验图纸列表
        /// <summary>
        /// 获取查验图纸列表
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>获取批次管理列表</returns>
        public string GetInspectionDrawings(DataRow Row)
        {
            int _intPageCount;
            int _intCounts;
            // Inspection batches are dictionary rows with DType '查验批次', so they are listed here
            // from Tb_HI_Dictionary, ordered by Sort and keyed by Id.
            string strWhere = " and DType='查验批次' AND ISNULL(IsDelete,0)=0  ";
            DataSet Ds_GetInspectionDrawings = GetList(out _intPageCount, out _intCounts, strWhere,
                                                 Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                                                 "Tb_HI_Dictionary", "Sort", "Id", 0);
            string strRet = JSONHelper.ToEasyUiGrid(Ds_GetInspectionDrawings);
            return strRet;
        }
        #endregion

        #region SetUpInspectionDrawings 设置查验图纸
        /// <summary>
        ///设置查验图纸
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>返回状态</returns>
        public string SetUpInspectionDrawings(DataRow Row)
        {
            string strRet = "";
            // Assigns drawings to houses. Each '|'-terminated record 'Batch,Drawing' in data is
            // sent to Proc_HI_Tb_HI_InspectionDrawings_Add with the same CommID, RoomID, CheckAll
            // flag and fifteen select-all filter values. CommID, RoomID, data, CheckAll and
            // CheckAllData must all exist as columns.
            string CommID = Row["CommID"].ToString();
            string RoomID = Row["RoomID"].ToString();
            string data = Row["data"].ToString();
            String Batch = "";
            String Drawing = "";
            string RegionSNum;
            string BuildSNum;
            string RoomID1;
            string RoomModel;
            string PropertyUses;
            string RoomType;
            string RoomState;
            string BuildStartArea;
            string BuildEndArea;
            string InteriorStartArea;
            string InteriorEndArea;
            string ContSubStartDate;
            string ContSubEndDate;
            string GetHouseStartDate;
            string GetHouseEndDate;
            string CheckAll = Row["CheckAll"].ToString();
            string CheckAllData = Row["CheckAllData"].ToString();
            // The select-all values are split once before the loop, because they are the same for
            // every record.
            DivisionData(out RegionSNum, out BuildSNum, out RoomID1, out RoomModel, out PropertyUses, out RoomType, out RoomState, out BuildStartArea, out BuildEndArea, out InteriorStartArea, out InteriorEndArea, out ContSubStartDate, out ContSubEndDate, out GetHouseStartDate, out GetHouseEndDate, CheckAllData);
            int IntReturn = 0;
            string[] dataValue = data.Split('|');
            // As in SaveObjectUnitSet, the last split part is skipped, so 'b1,d1|b2,d2|' sends two
            // records and an empty data string sends none. Each record needs at least two comma
            // parts.
            for (int i = 0; i < dataValue.Length - 1; i++)
            {
                string[] dataType = dataValue[i].Split(',');
                Batch = dataType[0].ToString();
                Drawing = dataType[1].ToString();
                SqlParameter[] parameters = {
			    new SqlParameter("@CommID", CommID),
			    new SqlParameter("@HouseID", RoomID),
			    new SqlParameter("@Batch", Batch),
			    new SqlParameter("@Drawing", Drawing),
                new SqlParameter("@Addpid", Bp.LoginUserCode),
                new SqlParameter("@CheckAll",CheckAll),
                new SqlParameter("@RegionSNum", RegionSNum),
                new SqlParameter("@BuildSNum", BuildSNum),
                new SqlParameter("@RoomID1", RoomID1),
                new SqlParameter("@RoomModel", RoomModel),
                new SqlParameter("@PropertyUses", PropertyUses),
                new SqlParameter("@RoomType", RoomType),
                new SqlParameter("@RoomState", RoomState),
                new SqlParameter("@BuildStartArea", BuildStartArea),
                new SqlParameter("@BuildEndArea", BuildEndArea),
                new SqlParameter("@InteriorStartArea", InteriorStartArea),
                new SqlParameter("@InteriorEndArea", InteriorEndArea),
                new SqlParameter("@ContSubStartDate", ContSubStartDate),
                new SqlParameter("@ContSubEndDate", ContSubEndDate),
                new SqlParameter("@GetHouseStartDate", GetHouseStartDate),
                new SqlParameter("@GetHouseEndDate", GetHouseEndDate)

                                            };
                DbHelperSQL.RunProcedure("Proc_HI_Tb_HI_InspectionDrawings_Add", parameters, out IntReturn);//执行存储过程

            }

            // Only the return value of the last procedure call decides the message, so earlier
            // records' results do not affect it. When no record was sent, IntReturn stays 0 and
            // the failure message is returned.
            if (IntReturn > 0)
            {
                strRet = "操作成功!";
            }
            else
            {
                strRet = "操作失败!";
            }

            return strRet;
        }
        #endregion
        #region DeleteInspectionDrawings 删除查验图纸
        /// <summary>
        /// 删除查验图纸
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>返回状态</returns>
        public string DeleteInspectionDrawings(DataRow Row)
        {

            // Soft-deletes one drawing assignment by key, stamping the login user and the server
            // time from GETDATE(). It returns an empty string whatever the affected row count is.
            string strSql = "update dbo.Tb_HI_InspectionDrawings SET IsDelete=1,DeletePid='" + Bp.LoginUserCode +
                            "',DeleteDate=GETDATE() where InspectionDrawingsId='" + SqlStr(Row["InspectionDrawingsId"].ToString().Trim()) + "'";
            DbHelperSQLP HP = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            HP.ExecuteSql(strSql);
            return "";
        }
        #endregion
        #endregion
        #region 排序
        #region GetMaxSort

        /// <summary>
        /// 获取排序号
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>最大排序号</returns>
        public string GetMaxSort(DataRow Row)
        {
            string strRet = "";
            string ObjId = "";
            // Asks Proc_HI_GetMaxSort for a sort number for the given Type and optional ObjId,
            // which defaults to an empty string. The first cell of the first row is returned as
            // text, and an empty result table gives an empty string.
            if (Row.Table.Columns.Contains("ObjId") && !String.IsNullOrEmpty(Row["ObjId"].ToString()))
            {
                ObjId = Row["ObjId"].ToString().Trim();
            }

            SqlParameter[] parameters = {   
			 new SqlParameter("@Type", SqlDbType.VarChar,36),
             new SqlParameter("@ObjId", SqlDbType.VarChar,36)
                                            };
            // Type is read without an existence check, so every GetMaxSort request must carry that
            // column. Both values are trimmed and sent as VarChar(36).
            parameters[0].Value = Row["Type"].ToString().Trim();
            parameters[1].Value = ObjId;

            ELBELIA.DBUtility.DbHelperSQLP HP = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            DataTable Dt = HP.RunProcedure("Proc_HI_GetMaxSort", parameters, "RetDataSet").Tables[0];
            if (Dt != null && Dt.Rows.Count > 0)
            {
                strRet = Dt.Rows[0][0].ToString();
            }
            return strRet;
        }
        #endregion
        #endregion
        #region 组织结构管理
        /// <summary>
        /// 公用方法，获取组织树列表数据
        /// </summary>
        /// <param name="Data">参数Data</param>
        /// <returns>组织树列表JSON数据</returns>
        private string GetOrganTreeGridList(DataTable Data)
        {

            // Picks one of two organisation sources. A missing or blank type column returns the
            // entry nodes for the login user, and any non-blank type returns the nodes from
            // Sys_Organ_GetEntryNodesIsComp. Both are shaped by EasyUiTree with OrganCode as id,
            // PrentOrganCode as parent, and InPopedom and IsComp carried along.
            DataRow Row = Data.Rows[0];
            //根据类型区分数据获取
            if (!Data.Columns.Contains("type"))
            {
                //常规的树形数据(临时以按级次前四位代码分级的目录表数据替代)
                DataTable Dt_OrganTree = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_Organ_GetEntryNodes(Bp.LoginUserCode.ToString());
                EasyUiTree Tree = new EasyUiTree();
                string strRet = Tree.GetTreeJsonByTable(Dt_OrganTree, "OrganCode", "OrganName", "PrentOrganCode", "", "OrganCode,InPopedom,PrentOrganCode,IsComp");
                return strRet;
            }
            else
            {
                if (String.IsNullOrEmpty(Data.Rows[0]["type"].ToString()))
                {
                    //常规的树形数据(临时以按级次前四位代码分级的目录表数据替代)
                    DataTable Dt_OrganTree = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_Organ_GetEntryNodes(Bp.LoginUserCode.ToString());
                    EasyUiTree Tree = new EasyUiTree();
                    string strRet = Tree.GetTreeJsonByTable(Dt_OrganTree, "OrganCode", "OrganName", "PrentOrganCode", "", "OrganCode,InPopedom,PrentOrganCode,IsComp");

                    return strRet;
                }
                else
                {
                    //单位树形数据(临时方法,是否单位通过上一级如果是01)
                    DataTable Dt_OrganTree = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_Organ_GetEntryNodesIsComp(Bp.LoginUserCode.ToString());
                    EasyUiTree Tree = new EasyUiTree();
                    // This branch passes '01' where the other two branches pass an empty string as
                    // the fifth argument of GetTreeJsonByTable.
                    string strRet = Tree.GetTreeJsonByTable(Dt_OrganTree, "OrganCode", "OrganName", "PrentOrganCode", "01", "OrganCode,InPopedom,PrentOrganCode,IsComp");

                    return strRet;
                }
            }
        }

        #endregion

        #region 角色设置

        /// <summary>
        /// 角色设置-获取角色列表
        /// </summary>
        /// <param name="Data">参数Data</param>
        /// <returns>角色列表</returns>
        private string GetSpecificRoleList(DataTable Data)
        {
            int _intPageCount;
            int _intCounts;
            DataRow Row = Data.Rows[0];
            // SysRoleCode > '' keeps only roles with a non-empty code; a NULL code also fails the
            // comparison and is left out. RoleName is matched as a substring and DepCode exactly.
            string strWhere = " and SysRoleCode>''";
            if (Row.Table.Columns.Contains("RoleName") && !String.IsNullOrEmpty(Row["RoleName"].ToString()))
            {
                strWhere = strWhere + " And RoleName like '%" + SqlStr(Row["RoleName"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("DepCode") && !String.IsNullOrEmpty(Row["DepCode"].ToString()))
            {
                strWhere = strWhere + " and DepCode = '" + SqlStr(Row["DepCode"].ToString()) + "'";
            }

            // BaseGetData.GetList takes its arguments in a different order from this class's
            // GetList: connection, the two outputs, condition, page, size, sort field, sort flag,
            // table and key.
            DataSet Ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out _intPageCount, out _intCounts, strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "RoleCode", 0, "Tb_Sys_Role", "RoleCode");
            string strRet = JSONHelper.ToEasyUiGrid(Ds);
            return strRet;
        }

        #endregion
        #region 获取部门数据

        /// <summary>
        /// 获取部门数据
        /// </summary>
        /// <param name="Data">参数Data</param>
        /// <returns>部门树</returns>
        private string SelDepartmentSingle(DataTable Data)
        {
            EasyUiTree Tree = new EasyUiTree();
            ELBELIA.BLL.Sys.Bll_Tb_Sys_Department B_Tb_Sys_Department = new ELBELIA.BLL.Sys.Bll_Tb_Sys_Department();
            // Orders departments by the length of SortDepCode first, so shorter codes such as '01'
            // come before longer ones such as '0101', then by Sort and by code. The tree is keyed
            // by SortDepCode under ParentDepCode and also carries DepCode.
            DataTable Dt_SelDepartmentSingle = B_Tb_Sys_Department.GetList("ISNULL(IsDelete,0)=0 ORDER BY len(SortDepCode),Sort,SortDepCode").Tables[0];

            string strRet = Tree.GetTreeJsonByTable(Dt_SelDepartmentSingle, "SortDepCode", "DepName", "ParentDepCode", "", "DepCode,SortDepCode");
            return strRet;
        }
        #endregion

        #region 房屋筛选
        #region GetBuildingList 获取楼栋列表
        /// <summary>
        /// 获取楼栋列表
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>获取楼栋列表</returns>
        private string GetBuildingList(DataRow Row)
        {
            // Starts with undeleted buildings that have a non-empty BuildSNum. The request's
            // RegionSNum is compared with the view's RegionID column, and HiCommID with CommID.
            string strCondition = " AND ISNULL(IsDelete,0)=0 AND BuildSNum>''";
            if (Row.Table.Columns.Contains("RegionSNum") && !String.IsNullOrEmpty(Row["RegionSNum"].ToString()))
            {
                strCondition = strCondition + " And RegionID='" + SqlStr(Row["RegionSNum"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("BuildName") && !String.IsNullOrEmpty(Row["BuildName"].ToString()))
            {
                strCondition = strCondition + " and BuildName LIKE '%" + SqlStr(Row["BuildName"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("HiCommID") && !String.IsNullOrEmpty(Row["HiCommID"].ToString()))
            {
                strCondition = strCondition + " And CommID='" + SqlStr(Row["HiCommID"].ToString()) + "'";
            }
            string viewName = "view_HI_Building_Filter";
            // The totals go into the PageCount and Counts fields. Rows are sorted by BuildSign
            // with flag 1 and keyed by BuildID.
            DataSet Ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strCondition.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "BuildSign", 1, viewName, "BuildID");
            string Rets = JSONHelper.ToEasyUiGrid(Ds);
            return Rets;
        }
        #endregion

        #region GetBuildTree 获取楼栋树
        /// <summary>
        /// 获取楼栋树
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>获取楼栋树</returns>
        private string GetBuildTree(DataRow Row)
        {
            string strRet = "";
            string BuildSNums = "";
            string CommID = "";
            if (Row.Table.Columns.Contains("BuildSNums") && !String.IsNullOrEmpty(Row["BuildSNums"].ToString()))
            {
                BuildSNums = Row["BuildSNums"].ToString().Trim();
            }
            else
            {
                // Without BuildSNums the procedure receives '-1' instead of an empty string, and
                // without CommID it receives an empty community. Which buildings those values
                // select is decided inside Proc_HI_Building_NewTreeFilter.
                BuildSNums = "-1";
            }
            if (Row.Table.Columns.Contains("CommID") && !String.IsNullOrEmpty(Row["CommID"].ToString()))
            {
                CommID = Row["CommID"].ToString().Trim();
            }

            SqlParameter[] parameters = {   
			 new SqlParameter("@CommID", CommID),
             new SqlParameter("@BuildSNums", BuildSNums)
                                            };
            ELBELIA.DBUtility.DbHelperSQLP HP = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            DataTable Dt_SelBuildTree = HP.RunProcedure("Proc_HI_Building_NewTreeFilter", parameters, "RetDataSet").Tables[0];
            EasyUiTree Tree = new EasyUiTree();
            // The tree nodes are keyed by BuildTreeCode under PrentBuildTreeCode. Each node
            // carries BuildSNum, UnitSNum and FloorSNum, the same field names GetRoomList filters
            // on.
            strRet = Tree.GetTreeJsonByTable(Dt_SelBuildTree, "BuildTreeCode", "BuildTreeName",
                                                     "PrentBuildTreeCode", "", "BuildSNum,UnitSNum,FloorSNum");
            return strRet;
        }
        #endregion

        #region GetRoomList 获取房间列表
        /// <summary>
        /// 获取房间列表
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>获取房间列表</returns>
        private string GetRoomList(DataRow Row)
        {
            string strCondition = " AND ISNULL(IsDelete,0)=0 AND BuildSNum>''";
            // Limits rooms to the communities listed for the login user in
            // view_Sys_User_RoleData_Filter before any request filter is added. A CommID outside
            // that set therefore returns no rows.
            strCondition = strCondition + " AND CommId in ( select CommId from view_Sys_User_RoleData_Filter WHERE UserCode ='" + Bp.LoginUserCode + "' ) ";
            if (Row.Table.Columns.Contains("BuildSNum") && !String.IsNullOrEmpty(Row["BuildSNum"].ToString()))
            {
                // The value '-9999999' in BuildSNum, UnitSNum, FloorSNum or BuildSNums is treated
                // as no filter for that level, just like a blank value.
                if (Row["BuildSNum"].ToString() != "-9999999")
                {
                    strCondition = strCondition + " And BuildSNum='" + SqlStr(Row["BuildSNum"].ToString()) + "'";
                }
            }
            if (Row.Table.Columns.Contains("UnitSNum") && !String.IsNullOrEmpty(Row["UnitSNum"].ToString()))
            {
                if (Row["UnitSNum"].ToString() != "-9999999")
                {
                    strCondition = strCondition + " And UnitSNum='" + SqlStr(Row["UnitSNum"].ToString()) + "'";
                }
            }
            if (Row.Table.Columns.Contains("FloorSNum") && !String.IsNullOrEmpty(Row["FloorSNum"].ToString()))
            {
                if (Row["FloorSNum"].ToString() != "-9999999")
                {
                    strCondition = strCondition + " And FloorSNum='" + SqlStr(Row["FloorSNum"].ToString()) + "'";
                }
            }

            if (Row.Table.Columns.Contains("RoomSign") && !String.IsNullOrEmpty(Row["RoomSign"].ToString()))
            {
                strCondition = strCondition + " and RoomSign LIKE '%" + SqlStr(Row["RoomSign"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("RoomName") && !String.IsNullOrEmpty(Row["RoomName"].ToString()))
            {
                strCondition = strCondition + " and RoomName LIKE '%" + SqlStr(Row["RoomName"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("CommID") && !String.IsNullOrEmpty(Row["CommID"].ToString()))
            {
                strCondition = strCondition + " And CommID='" + SqlStr(Row["CommID"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("BuildSNums") && !String.IsNullOrEmpty(Row["BuildSNums"].ToString()))
            {
                if (Row["BuildSNums"].ToString() != "-9999999")
                {
                    // BuildSNums is a comma list turned into quoted literals by SqlInList, so
                    // '5,6' becomes IN('5','6') and each building number must match exactly.
                    strCondition = strCondition + " And BuildSNum in(" + SqlInList(Row["BuildSNums"].ToString()) + ")";
                }
            }
            if (Row.Table.Columns.Contains("Range") && !String.IsNullOrEmpty(Row["Range"].ToString()))
            {
                // A Range of 'OUT' keeps only rooms whose RoomType is '4', and any other non-blank
                // Range excludes them. A NULL RoomType counts as '0', so such rooms fall in the
                // second set.
                if (Row["Range"].ToString() == "OUT")
                {
                    strCondition += " And ISNULL(RoomType,'0')='4'";
                }
                else
                {
                    strCondition += " And ISNULL(RoomType,'0')<>'4'";
                }
            }
            if (Row.Table.Columns.Contains("RoomModel") && !String.IsNullOrEmpty(Row["RoomModel"].ToString()))
            {
                strCondition = strCondition + " And RoomModel='" + SqlStr(Row["RoomModel"].ToString()) + "'";
            }
            string viewName = "view_HI_Room_Filter";
            // Sorted by RoomSign, then building, unit, floor and room numbers with flag 1, and
            // keyed by RoomID.
            DataSet Ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strCondition.ToString(),
                                             Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "RoomSign,BuildSNum,UnitSNum,FloorSNum,RoomSNum", 1, viewName, "RoomID");
            string Rets = JSONHelper.ToEasyUiGrid(Ds);
            return Rets;
        }
        #endregion
        #endregion
        #region 附件处理

        //初始化对象
        private ELBELIA.BLL.HI.Bll_Tb_HI_Files B_Files = new ELBELIA.BLL.HI.Bll_Tb_HI_Files();
        /// <summary>
        /// B_Files and M_Files serve the DelFiles case in Operate, where the model is loaded from
        /// the BLL, flagged and written back.
        /// </summary>
        private ELBELIA.Model.HI.Tb_HI_Files M_Files = new ELBELIA.Model.HI.Tb_HI_Files();

        #region GetFilesList 获取附件列表
        /// <summary>
        /// 获取附件列表
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>获取附件列表</returns>
        private string GetFilesList(DataRow Row)
        {
            // Without PkId, every undeleted file in View_Tb_HI_Files is listed; with it, only the
            // files attached to that key.
            string strCondition = " AND ISNULL(IsDelete,0)=0 ";
            if (Row.Table.Columns.Contains("PkId") && !String.IsNullOrEmpty(Row["PkId"].ToString()))
            {
                strCondition = strCondition + " And PkId = '" + SqlStr(Row["PkId"].ToString()) + "'";
            }
            string viewName = "View_Tb_HI_Files";
            DataSet Ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strCondition.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "FilesId", 1, viewName, "FilesId");
            string Rets = JSONHelper.ToEasyUiGrid(Ds);
            return Rets;
        }
        #endregion
        #endregion
        #region 字典管理

        //初始化对象
        private ELBELIA.BLL.HI.Bll_Tb_HI_Dictionary B_Dictionary = new ELBELIA.BLL.HI.Bll_Tb_HI_Dictionary();
        /// <summary>
        /// Shared by SaveDictionary, which fills it from the row, and by the DelDictionary case,
        /// which replaces it with the loaded record.
        /// </summary>
        private ELBELIA.Model.HI.Tb_HI_Dictionary M_Dictionary = new ELBELIA.Model.HI.Tb_HI_Dictionary();
        /// <summary>
        /// 批次管理
        /// </summary>
        /// <param name="Row"></param>
        public string SaveDictionary(DataRow Row)
        {
            string strRet = "";

            // Inserts or updates a dictionary entry, returning an empty string on success or a
            // duplicate-name message. Name and Code pass through ToSBC, so both must be non-null
            // and are stored in full-width form.
            AppGlobal.FillModel(Row, M_Dictionary);
            M_Dictionary.Name = ToSBC(M_Dictionary.Name);
            M_Dictionary.Code = ToSBC(M_Dictionary.Code);
            // Name is quoted without SqlStr; after ToSBC it holds no ASCII apostrophe, so the
            // literal stays intact. The duplicate test looks for the same Name within the same
            // DType among undeleted rows, so the same name may exist under another type.
            string strWhere = "Name='" + M_Dictionary.Name + "' and DType='" + SqlStr(M_Dictionary.DType) + "' and ISNULL(ISDELETE,0)=0 ";
            DataTable Ds = new DataTable();
            // An OpType of 'insert' rejects any existing match. Anything else is an update, which
            // re-queries with its own Id excluded, so saving an entry unchanged is not reported as
            // a duplicate of itself.
            if (Row["OpType"].ToString() == "insert")
            {
                Ds = B_Dictionary.GetList(strWhere).Tables[0];
                if (Ds.Rows.Count > 0)
                {
                    strRet = "同类型的字典名称不能重复！";
                }
                else
                {

                    // New entries get a GUID Id and the creator stamp. DType, Sort and the other
                    // fields come from the row through FillModel.
                    M_Dictionary.Id = System.Guid.NewGuid().ToString();
                    M_Dictionary.AddPid = bp.LoginUserCode;
                    M_Dictionary.AddDate = System.DateTime.Now;
                    B_Dictionary.Add(M_Dictionary);
                }
            }
            else
            {
                strWhere = "Name='" + M_Dictionary.Name + "' and DType='" + SqlStr(M_Dictionary.DType) + "' AND Id !='" + SqlStr(M_Dictionary.Id) + "' and ISNULL(ISDELETE,0)=0 ";
                Ds = B_Dictionary.GetList(strWhere).Tables[0];
                if (Ds.Rows.Count > 0)
                {
                    if (Ds.Rows[0]["Name"].ToString() == M_Dictionary.Name && Ds.Rows[0]["Id"].ToString() != M_Dictionary.Id)
                    {
                        strRet = "同类型的字典名称不能重复！";
                    }
                    else
                    {
                        B_Dictionary.Update(M_Dictionary);
                    }
                }
                else
                {
                    B_Dictionary.Update(M_Dictionary);
                }
            }

            return strRet;
        }
        /// <summary>
        /// 获取批次管理列表
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>字典列表</returns>
        public string GetDictionaryList(DataRow Row)
        {
            // DType is matched exactly and Name as a LIKE substring. Results are sorted by DType
            // then Sort with flag 1, and keyed by Id.
            string strWhere = " AND ISNULL(IsDelete,0)=0";
            if (Row.Table.Columns.Contains("DType") && !String.IsNullOrEmpty(Row["DType"].ToString()))
            {
                strWhere = strWhere + " And DType='" + SqlStr(Row["DType"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("Name") && !String.IsNullOrEmpty(Row["Name"].ToString()))
            {
                strWhere = strWhere + " and Name LIKE '%" + SqlStr(Row["Name"].ToString()) + "%'";
            }
            string viewName = "Tb_HI_Dictionary";
            DataSet Ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "DType,Sort", 1, viewName, "Id");
            string Rets = JSONHelper.ToEasyUiGrid(Ds);
            return Rets;
        }
        #endregion

        #region 检查对象功能点设置

        //初始化对象
        private ELBELIA.BLL.HI.Bll_Tb_HI_SysObject B_SysObject = new ELBELIA.BLL.HI.Bll_Tb_HI_SysObject();
        /// <summary>
        /// These BLL and model pairs back the inspection object tree and its standards. SaveObject
        /// fills M_SysObject and SaveStandard fills M_SysStandard, while the DelStandard case in
        /// Operate loads into M_SysStandard before flagging it.
        /// </summary>
        private ELBELIA.Model.HI.Tb_HI_SysObject M_SysObject = new ELBELIA.Model.HI.Tb_HI_SysObject();
        private ELBELIA.BLL.HI.Bll_Tb_HI_SysStandard B_SysStandard = new ELBELIA.BLL.HI.Bll_Tb_HI_SysStandard();
        private ELBELIA.Model.HI.Tb_HI_SysStandard M_SysStandard = new ELBELIA.Model.HI.Tb_HI_SysStandard();

        #region 检查对象
        /// <summary>
        ///检查对象树
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>检查对象树的JSON结构</returns>
        public string GetObjectEasyUiTree(DataRow Row)
        {
            //获取检查对象树
            string strWhere = " ISNULL(IsDelete,0)=0 Order by Sort ASC";
            // Loads every undeleted object ordered by Sort ascending and builds the tree by
            // ObjectId and ParentId, keeping both ids on each node.
            DataTable dt_Organ_List = B_SysObject.GetList(strWhere).Tables[0];
            EasyUiTree Tree = new EasyUiTree();
            string strRet = Tree.GetTreeJsonByTable(dt_Organ_List, "ObjectId", "ObjectName", "ParentId", "", "ObjectId,ParentId");
            return strRet;
        }

        /// <summary>
        /// 新增检查对象
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>返回状态</returns>
        public string SaveObject(DataRow Row)
        {
            string StrRet = "";
            // Always inserts a new object: both branches replace ObjectId with a fresh GUID, so
            // this method does not update an existing one. ObjectName goes through ToSBC and must
            // be non-null.
            AppGlobal.FillModel(Row, M_SysObject);
            M_SysObject.ObjectName = ToSBC(M_SysObject.ObjectName);
            // 新增
            if (Row["IsChild"].ToString() == "1")
            {

                // For a child, the row's ObjectId names the selected parent. It is read from the
                // row, not the model, because the model's ObjectId has just been replaced by the
                // new GUID.
                M_SysObject.ObjectId = System.Guid.NewGuid().ToString();
                M_SysObject.ParentId = Row["ObjectId"].ToString();
                M_SysObject.AddPid = bp.LoginUserCode;
                M_SysObject.AddDate = System.DateTime.Now;
                B_SysObject.Add(M_SysObject);
            }
            else
            {
                // Otherwise ParentId keeps whatever FillModel copied from the row.
                M_SysObject.ObjectId = System.Guid.NewGuid().ToString();
                M_SysObject.AddPid = bp.LoginUserCode;
                M_SysObject.AddDate = System.DateTime.Now;
                B_SysObject.Add(M_SysObject);
            }
            return StrRet;
        }
        //检查对象功能点对应的检查标准是否可以删除
        public string CheckObject(DataRow Row)
        {
            string StrRet = "";
            // Returns, as text, how many undeleted standards point at this object. Only the object
            // itself is counted; its child objects are counted separately by IsChild.
            string strSql = "SELECT COUNT(1) FROM dbo.Tb_HI_SysStandard WHERE ISNULL(IsDelete,0)=0 AND ObjectId='" + SqlStr(Row["ObjectId"].ToString()) + "'";
            StrRet = DbHelperSQL.Query(strSql).Tables[0].Rows[0][0].ToString();
            return StrRet;
        }
        //检查对象功能点是否有子节点
        public string IsChild(DataRow Row)
        {
            string StrRet = "";
            // Returns, as text, the number of undeleted objects whose ParentId is this object, so
            // '0' means it has no live children.
            string strSql = "SELECT COUNT(1) FROM dbo.Tb_HI_SysObject WHERE ISNULL(IsDelete,0)=0 AND ParentId='" + SqlStr(Row["ObjectId"].ToString()) + "'";
            StrRet = DbHelperSQL.Query(strSql).Tables[0].Rows[0][0].ToString();
            return StrRet;
        }
        //删除检查对象
        public string DelObject(DataRow Row)
        {
            // Hands the object id and the login user to Proc_HI_DelObjectById, ignores the
            // returned DataSet and returns an empty string. Which rows get marked is decided by
            // the procedure.
            SqlParameter[] parameters = {   
			 new SqlParameter("@ObjectId", Row["ObjectId"].ToString().Trim()),
             new SqlParameter("@User", bp.LoginUserCode)
                                            };
            ELBELIA.DBUtility.DbHelperSQLP HP = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            HP.RunProcedure("Proc_HI_DelObjectById", parameters, "RetDataSet");
            return "";
        }
        #endregion
        #region 检查对象功能点维护

        #region GetStandardList 标准列表
        /// <summary>
        /// 标准列表
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>标准列表DataGrid的JSON结构</returns>
        public string GetStandardList(DataRow Row)
        {
            int _intPageCount;
            int _intCounts;
            string strWhere = "";
            // A non-blank Type column switches off the IsDelete filter, so deleted standards are
            // listed too; without it, only undeleted ones appear.
            if (Row.Table.Columns.Contains("Type") && !String.IsNullOrEmpty(Row["Type"].ToString()))
            {
                strWhere = " and 1=1 ";
            }
            else
            {
                strWhere = " and isnull(isdelete,0)=0 ";
            }

            if (Row.Table.Columns.Contains("ObjectId") && !String.IsNullOrEmpty(Row["ObjectId"].ToString()))
            {
                // An ObjectId selects the standards of that object, and also those of any object
                // whose id occurs in the string Fun_HI_GetObjectChild returns for it. Choosing a
                // parent node therefore lists its descendants' standards as well, as far as that
                // function returns them.
                strWhere = strWhere + " AND (ObjectId='" + SqlStr(Row["ObjectId"].ToString()) + "' OR CHARINDEX(ObjectId,dbo.Fun_HI_GetObjectChild('" + SqlStr(Row["ObjectId"].ToString()) + "'))>0)";
            }
            if (Row.Table.Columns.Contains("StandardId") && !String.IsNullOrEmpty(Row["StandardId"].ToString()))
            {
                strWhere = strWhere + " AND StandardId = '" + AppGlobal.StrToStr(Row["StandardId"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("StandardCode") && !String.IsNullOrEmpty(Row["StandardCode"].ToString()))
            {
                strWhere = strWhere + " AND StandardCode like '%" + AppGlobal.StrToStr(Row["StandardCode"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("Profession") && !String.IsNullOrEmpty(Row["Profession"].ToString()))
            {
                // Profession, Importance, Form, Batch and Decoration test whether the column
                // contains the given value, so a standard whose Profession holds 'A,B' matches a
                // filter of 'B'. These values pass through AppGlobal.StrToStr rather than SqlStr.
                strWhere = strWhere + " AND CHARINDEX('" + AppGlobal.StrToStr(Row["Profession"].ToString().Trim()) + "',Profession)>0";
            }
            if (Row.Table.Columns.Contains("Importance") && !String.IsNullOrEmpty(Row["Importance"].ToString()))
            {
                strWhere = strWhere + " AND CHARINDEX('" + AppGlobal.StrToStr(Row["Importance"].ToString().Trim()) + "',Importance)>0";
            }
            if (Row.Table.Columns.Contains("Form") && !String.IsNullOrEmpty(Row["Form"].ToString()))
            {
                strWhere = strWhere + " AND CHARINDEX('" + AppGlobal.StrToStr(Row["Form"].ToString().Trim()) + "',Form)>0";
            }
            if (Row.Table.Columns.Contains("Batch") && !String.IsNullOrEmpty(Row["Batch"].ToString()))
            {
                strWhere = strWhere + " AND CHARINDEX('" + AppGlobal.StrToStr(Row["Batch"].ToString().Trim()) + "',Batch)>0";
            }
            if (Row.Table.Columns.Contains("Decoration") && !String.IsNullOrEmpty(Row["Decoration"].ToString()))
            {
                strWhere = strWhere + " AND CHARINDEX('" + AppGlobal.StrToStr(Row["Decoration"].ToString().Trim()) + "',Decoration)>0";
            }
            DataSet Ds_StandardControls = GetList(out _intPageCount, out _intCounts, strWhere,
                                                 Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                                                 "View_Tb_HI_SysStandardList", "Sort desc,AddDate", "StandardId", 0);
            string strRet = JSONHelper.ToEasyUiGrid(Ds_StandardControls);
            return strRet;
        }
        #endregion

        /// <summary>
        /// 新增、修改检查标准
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>返回状态</returns>
        public string SaveStandard(DataRow Row)
        {
            string strRet = "";
            AppGlobal.FillModel(Row, M_SysStandard);
            // Text fields are converted with ToSBC only when the row carries them and they are
            // non-empty. Other fields keep the values FillModel copied.
            if (Row.Table.Columns.Contains("Content") && !String.IsNullOrEmpty(Row["Content"].ToString())) M_SysStandard.Content = ToSBC(M_SysStandard.Content);

            if (Row.Table.Columns.Contains("StandardCode") && !String.IsNullOrEmpty(Row["StandardCode"].ToString())) M_SysStandard.StandardCode = ToSBC(M_SysStandard.StandardCode);

            if (Row.Table.Columns.Contains("InspectMethod") && !String.IsNullOrEmpty(Row["InspectMethod"].ToString())) M_SysStandard.InspectMethod = ToSBC(M_SysStandard.InspectMethod);

            if (Row.Table.Columns.Contains("PermissibleDeviation") && !String.IsNullOrEmpty(Row["PermissibleDeviation"].ToString())) M_SysStandard.PermissibleDeviation = ToSBC(M_SysStandard.PermissibleDeviation);

            if (Row.Table.Columns.Contains("Remark") && !String.IsNullOrEmpty(Row["Remark"].ToString())) M_SysStandard.Remark = ToSBC(M_SysStandard.Remark);

            // An OpType of 'insert' adds a record under a new GUID. Any other value updates the
            // record whose StandardId came from the row.
            if (Row["OpType"].ToString() == "insert")
            {
                M_SysStandard.StandardId = System.Guid.NewGuid().ToString();
                M_SysStandard.AddPid = bp.LoginUserCode;
                M_SysStandard.AddDate = System.DateTime.Now;
                B_SysStandard.Add(M_SysStandard);
            }
            else
            {
                // An update also overwrites AddPid and AddDate with the current user and time, so
                // after an edit these columns hold the editor and edit time.
                M_SysStandard.AddPid = bp.LoginUserCode;
                M_SysStandard.AddDate = System.DateTime.Now;
                B_SysStandard.Update(M_SysStandard);
            }
            return strRet;
        }
        #endregion

        #endregion
        #region 生成模板管理

        //初始化对象
        private ELBELIA.BLL.HI.Bll_Tb_HI_Template B_Template = new ELBELIA.BLL.HI.Bll_Tb_HI_Template();
        /// <summary>
        /// DelTemplate and DelTemplateStandard in Operate load, flag and update through these
        /// template pairs. SaveTemplate itself works only through a stored procedure.
        /// </summary>
        private ELBELIA.Model.HI.Tb_HI_Template M_Template = new ELBELIA.Model.HI.Tb_HI_Template();

        private ELBELIA.BLL.HI.Bll_Tb_HI_TemplateStandard B_TemplateStandard = new ELBELIA.BLL.HI.Bll_Tb_HI_TemplateStandard();
        private ELBELIA.Model.HI.Tb_HI_TemplateStandard M_TemplateStandard = new ELBELIA.Model.HI.Tb_HI_TemplateStandard();
        #region SaveTemplate 生成模板
        /// <summary>
        ///生成模板
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>返回状态</returns>
        public string SaveTemplate(DataRow Row)
        {
            string strRet = "";
            // Template creation happens entirely in Proc_HI_CreateTemplate, from Form, Batch,
            // Decoration and TemplateName plus the login user, so all four columns must exist. The
            // procedure's DataSet is discarded, and an empty string is returned whenever no
            // exception occurs.
            SqlParameter[] parameters = {   
			 new SqlParameter("@Form", Row["Form"].ToString().Trim()),
             new SqlParameter("@Batch", Row["Batch"].ToString().Trim()),
             new SqlParameter("@Decoration", Row["Decoration"].ToString().Trim()),
             new SqlParameter("@User", bp.LoginUserCode),
             new SqlParameter("@TemplateName", Row["TemplateName"].ToString().Trim())
                                            };
            ELBELIA.DBUtility.DbHelperSQLP HP = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            HP.RunProcedure("Proc_HI_CreateTemplate", parameters, "RetDataSet");
            return strRet;
        }
        #endregion

        #region GetTemplateList 获取模板列表
        /// <summary>
        /// 获取模板列表
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>获取模板列表</returns>
        public string GetTemplateList(DataRow Row)
        {
            int _intPageCount;
            int _intCounts;
            // Lists undeleted templates sorted by AddDate with Sort 0 and keyed by TemplateId. No
            // row field filters the list; only page and rows are read.
            string strWhere = " and isnull(isdelete,0)=0 ";
            DataSet Ds_StandardControls = GetList(out _intPageCount, out _intCounts, strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                                                 "View_Tb_HI_Template", "AddDate", "TemplateId", 0);
            string strRet = JSONHelper.ToEasyUiGrid(Ds_StandardControls);
            return strRet;
        }
        #endregion
        #region GetTemplateStandardList 获取模板检查标准列表
        /// <summary>
        /// 获取模板检查标准列表
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>获取模板检查标准列表</returns>
        public string GetTemplateStandardList(DataRow Row)
        {
            int _intPageCount;
            int _intCounts;
            string strWhere = " and isnull(isdelete,0)=0 ";

            if (Row.Table.Columns.Contains("TemplateId") && !String.IsNullOrEmpty(Row["TemplateId"].ToString()))
            {
                strWhere = strWhere + " AND TemplateId = '" + AppGlobal.StrToStr(Row["TemplateId"].ToString().Trim()) + "'";
            }
            else
            {
                // Without a TemplateId, the '1=0' clause returns an empty grid, so standards
                // appear only for a chosen template.
                strWhere = strWhere + " AND 1=0";
            }

            if (Row.Table.Columns.Contains("ObjectId") && !String.IsNullOrEmpty(Row["ObjectId"].ToString()))
            {
                // ObjectId may carry several ids in one string, and a row matches when its
                // ObjectId text occurs in that string. Profession and Importance must match
                // exactly here, unlike GetStandardList, which tests containment.
                strWhere = strWhere + " AND CHARINDEX(CONVERT(VARCHAR(36),ObjectId),'" + SqlStr(Row["ObjectId"].ToString()) + "')>0";
            }
            if (Row.Table.Columns.Contains("Profession") && !String.IsNullOrEmpty(Row["Profession"].ToString()))
            {
                strWhere = strWhere + " AND Profession = '" + SqlStr(Row["Profession"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("Importance") && !String.IsNullOrEmpty(Row["Importance"].ToString()))
            {
                strWhere = strWhere + " AND Importance = '" + SqlStr(Row["Importance"].ToString()) + "'";
            }
            DataSet Ds_StandardControls = GetList(out _intPageCount, out _intCounts, strWhere,
                                                 Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                                                 "View_Tb_HI_TemplateStandard", "Sort desc,AddDate", "TemplateId", 0);
            string strRet = JSONHelper.ToEasyUiGrid(Ds_StandardControls);
            return strRet;
        }
        #endregion
        #endregion
        #region 整改情况汇总表
        #region Rectification_HousesInfo 整改管理_房屋信息查询
        /// <summary>
        /// 整改管理_房屋信息查询
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>整改情况汇总表</returns>
        public string Rectification_HousesInfo(DataRow Row)
        {
            // Passes every filter straight to Proc_HI_Rectification_HouseInfo, which does its own
            // paging with @PageIndex and @PageSize. Each listed column must exist even when empty,
            // or the row indexer throws ArgumentException, and page and rows must parse as
            // integers. The static DbHelperSQL connection string is set as in GetList, although
            // the call runs through DbHelperSQLP.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters = {   
			 new SqlParameter("@CommID", Row["CommID"].ToString().Trim()),
             new SqlParameter("@Batch",Row["Batch"].ToString().Trim()),
			 new SqlParameter("@HouseId",Row["HouseId"].ToString().Trim()),
             new SqlParameter("@IsComplete",Row["IsComplete"].ToString().Trim()),
             new SqlParameter("@Type",Row["Type"].ToString().Trim()),
             new SqlParameter("@LoginUser",bp.LoginUserCode),
             new SqlParameter("@Profession", Row["Profession"].ToString().Trim()),
             new SqlParameter("@DutyUnit", Row["DutyUnit"].ToString().Trim()),
             new SqlParameter("@RectificationUnit", Row["RectificationUnit"].ToString().Trim()),
             new SqlParameter("@PageIndex",Convert.ToInt32(Row["page"].ToString())),
             new SqlParameter("@PageSize", Convert.ToInt32(Row["rows"].ToString()))
                                            };
            ELBELIA.DBUtility.DbHelperSQLP HP = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            DataSet ds = HP.RunProcedure("Proc_HI_Rectification_HouseInfo", parameters, "RetDataSet");
            string str = JSONHelper.ToEasyUiGrid(ds);
            return str;
        }
        #endregion
        #region Rectification_HouseObjectInfo 整改管理_房屋对象查询
        /// <summary>
        /// 整改管理_房屋对象查询
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>整改情况汇总表</returns>
        public string Rectification_HouseObjectInfo(DataRow Row)
        {
            int _intPageCount;
            int _intCounts;
            // Starts from the communities the login user can see in view_Sys_User_RoleData_Filter,
            // then narrows by the optional exact-match fields, whose values pass through
            // AppGlobal.StrToStr.
            string strWhere = " AND CommId in ( select CommId from view_Sys_User_RoleData_Filter WHERE UserCode ='" + Bp.LoginUserCode + "' )";
            if (Row.Table.Columns.Contains("CommID") && !String.IsNullOrEmpty(Row["CommID"].ToString()))
            {
                strWhere = strWhere + " AND CommID = '" + AppGlobal.StrToStr(Row["CommID"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("Profession") && !String.IsNullOrEmpty(Row["Profession"].ToString()))
            {
                strWhere = strWhere + " AND Profession = '" + AppGlobal.StrToStr(Row["Profession"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("DutyUnitId") && !String.IsNullOrEmpty(Row["DutyUnitId"].ToString()))
            {
                strWhere = strWhere + " AND DutyUnitId = '" + AppGlobal.StrToStr(Row["DutyUnitId"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("RectificationUnitId") && !String.IsNullOrEmpty(Row["RectificationUnitId"].ToString()))
            {
                strWhere = strWhere + " AND RectificationUnitId = '" + AppGlobal.StrToStr(Row["RectificationUnitId"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("TaskId") && !String.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                strWhere = strWhere + " AND TaskId = '" + AppGlobal.StrToStr(Row["TaskId"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("HouseId") && !String.IsNullOrEmpty(Row["HouseId"].ToString()))
            {
                strWhere = strWhere + " AND HouseId = '" + AppGlobal.StrToStr(Row["HouseId"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("OpType") && !String.IsNullOrEmpty(Row["OpType"].ToString()))
            {
                // OpType picks a result set. 'Qualified' treats a NULL IsQualified as 0 and
                // 'Problem' treats it as 1, so rows that have not been rated appear in neither.
                // 'Check' needs IsCheck=1, and any other value adds no clause.
                if (Row["OpType"].ToString() == "Qualified") { strWhere = strWhere + " AND ISNULL(IsQualified,0)=1"; }
                if (Row["OpType"].ToString() == "Problem") { strWhere = strWhere + " AND ISNULL(IsQualified,1)=0"; }
                if (Row["OpType"].ToString() == "Check") { strWhere = strWhere + " AND IsCheck=1"; }
            }
            DataSet Ds_HouseObjectInfo = GetList(out _intPageCount, out _intCounts, strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                                                 "View_Tb_HI_TaskStandard", "AddDate", "Id", 1);
            string strRet = JSONHelper.ToEasyUiGrid(Ds_HouseObjectInfo);
            return strRet;
        }
        #endregion
        #region Rectification_Comm 小区方式查询
        /// <summary>
        /// 小区方式
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>整改情况汇总表</returns>
        public string Rectification_Comm(DataRow Row)
        {
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            // A summary by community: Proc_HI_Rectification_Comm receives CommID, Batch, the login
            // user and the paging values, and returns the page itself. CommID, Batch, page and
            // rows must exist in the row.
            SqlParameter[] parameters = {   
			 new SqlParameter("@CommID", Row["CommID"].ToString().Trim()),
             new SqlParameter("@Batch",Row["Batch"].ToString().Trim()),
             new SqlParameter("@LoginUser",bp.LoginUserCode),
             new SqlParameter("@PageIndex",Convert.ToInt32(Row["page"].ToString())),
             new SqlParameter("@PageSize", Convert.ToInt32(Row["rows"].ToString()))
                                            };
            ELBELIA.DBUtility.DbHelperSQLP HP = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            DataSet ds = HP.RunProcedure("Proc_HI_Rectification_Comm", parameters, "RetDataSet");
            string str = JSONHelper.ToEasyUiGrid(ds);
            return str;
        }
        #endregion
        #region Rectification_DutyUnit 责任单位方式查询
        /// <summary>
        /// 责任单位方式
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>整改情况汇总表</returns>
        public string Rectification_DutyUnit(DataRow Row)
        {
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            // A summary by responsible unit: the same parameters as Rectification_Comm plus
            // UnitId, sent to Proc_HI_Rectification_DutyUnit.
            SqlParameter[] parameters = {   
			 new SqlParameter("@CommID", Row["CommID"].ToString().Trim()),
             new SqlParameter("@Batch",Row["Batch"].ToString().Trim()),
             new SqlParameter("@UnitId",Row["UnitId"].ToString().Trim()),
             new SqlParameter("@LoginUser",bp.LoginUserCode),
             new SqlParameter("@PageIndex",Convert.ToInt32(Row["page"].ToString())),
             new SqlParameter("@PageSize", Convert.ToInt32(Row["rows"].ToString()))
                                            };
            ELBELIA.DBUtility.DbHelperSQLP HP = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            DataSet ds = HP.RunProcedure("Proc_HI_Rectification_DutyUnit", parameters, "RetDataSet");
            string str = JSONHelper.ToEasyUiGrid(ds);
            return str;
        }
        #endregion
        #region Rectification_RectificationUnit 整改单位方式查询
        /// <summary>
        /// 整改单位方式
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>整改情况汇总表</returns>
        public string Rectification_RectificationUnit(DataRow Row)
        {
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            // A summary by rectification unit: the same parameters as the responsible-unit
            // summary, sent to Proc_HI_Rectification_RectificationUnit.
            SqlParameter[] parameters = {   
			 new SqlParameter("@CommID", Row["CommID"].ToString().Trim()),
             new SqlParameter("@Batch",Row["Batch"].ToString().Trim()),
             new SqlParameter("@UnitId",Row["UnitId"].ToString().Trim()),
             new SqlParameter("@LoginUser",bp.LoginUserCode),
             new SqlParameter("@PageIndex",Convert.ToInt32(Row["page"].ToString())),
             new SqlParameter("@PageSize", Convert.ToInt32(Row["rows"].ToString()))
                                            };
            ELBELIA.DBUtility.DbHelperSQLP HP = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            DataSet ds = HP.RunProcedure("Proc_HI_Rectification_RectificationUnit", parameters, "RetDataSet");
            string str = JSONHelper.ToEasyUiGrid(ds);
            return str;
        }
        #endregion
        #region Rectification_House 房屋方式查询
        /// <summary>
        /// 房屋方式
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>整改情况汇总表</returns>
        public string Rectification_House(DataRow Row)
        {
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            // A summary by house: HouseId, IsComplete and Type are added to the community
            // parameters for Proc_HI_Rectification_House. Rectification_HousesInfo sends these
            // plus Profession and the two unit ids to its own procedure.
            SqlParameter[] parameters = {   
			 new SqlParameter("@CommID", Row["CommID"].ToString().Trim()),
             new SqlParameter("@Batch",Row["Batch"].ToString().Trim()),
			 new SqlParameter("@HouseId",Row["HouseId"].ToString().Trim()),
             new SqlParameter("@IsComplete",Row["IsComplete"].ToString().Trim()),
             new SqlParameter("@Type",Row["Type"].ToString().Trim()),
             new SqlParameter("@LoginUser",bp.LoginUserCode),
             new SqlParameter("@PageIndex",Convert.ToInt32(Row["page"].ToString())),
             new SqlParameter("@PageSize", Convert.ToInt32(Row["rows"].ToString()))
                                            };
            ELBELIA.DBUtility.DbHelperSQLP HP = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            DataSet ds = HP.RunProcedure("Proc_HI_Rectification_House", parameters, "RetDataSet");
            string str = JSONHelper.ToEasyUiGrid(ds);
            return str;
        }
        #endregion
        #region Rectification_Profession 专业方式查询
        /// <summary>
        /// 专业方式
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>整改情况汇总表</returns>
        public string Rectification_Profession(DataRow Row)
        {
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            // A summary by profession: CommID, Batch and Profession go to
            // Proc_HI_Rectification_Profession with the login user and paging values.
            SqlParameter[] parameters = {   
			 new SqlParameter("@CommID", Row["CommID"].ToString().Trim()),
             new SqlParameter("@Batch",Row["Batch"].ToString().Trim()),
             new SqlParameter("@Profession",Row["Profession"].ToString().Trim()),
             new SqlParameter("@LoginUser",bp.LoginUserCode),
             new SqlParameter("@PageIndex",Convert.ToInt32(Row["page"].ToString())),
             new SqlParameter("@PageSize", Convert.ToInt32(Row["rows"].ToString()))
                                            };
            ELBELIA.DBUtility.DbHelperSQLP HP = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            DataSet ds = HP.RunProcedure("Proc_HI_Rectification_Profession", parameters, "RetDataSet");
            string str = JSONHelper.ToEasyUiGrid(ds);
            return str;
        }
        #endregion
        #region Rectification_Standard 标准方式查询
        /// <summary>
        /// 标准方式
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>整改情况汇总表</returns>
        public string Rectification_Standard(DataRow Row)
        {
            int _intPageCount;
            int _intCounts;
            // Unlike the other summaries, this one is filtered in code. GetWhereSql supplies the
            // condition, and SetPollingDateAll, SetCompleteAll and CheckTaskHouseStandard reuse
            // it, so bulk actions reach the same rows this grid lists across all pages. Rows are
            // ordered by community and task number descending, then AddDate.
            string strWhere = GetWhereSql(Row);
            DataSet Ds_HouseObjectInfo = GetList(out _intPageCount, out _intCounts, strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                                                 "View_Tb_HI_TaskHouseStandard", "CommID DESC,TaskNo desc,AddDate", "TaskId", 0);
            string strRet = JSONHelper.ToEasyUiGrid(Ds_HouseObjectInfo);
            return strRet;
        }
        #endregion
        #region Rectification_DutyRectificationUnitHousesInfo 责任单位或整改单位不显示筛选条件小区查询
        /// <summary>
        /// 责任单位或整改单位不显示筛选条件小区
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>房屋信息列表</returns>
        public string Rectification_DutyRectificationUnitHousesInfo(DataRow Row)
        {
            int _intPageCount;
            int _intCounts;
            // Filters task standards by task, house and OpType, using the same OpType rules as
            // Rectification_HouseObjectInfo. It applies no community restriction, and with no
            // fields given the condition stays empty.
            string strWhere = "";
            if (Row.Table.Columns.Contains("TaskId") && !String.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                strWhere = strWhere + " AND TaskId = '" + AppGlobal.StrToStr(Row["TaskId"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("HouseId") && !String.IsNullOrEmpty(Row["HouseId"].ToString()))
            {
                strWhere = strWhere + " AND HouseId = '" + AppGlobal.StrToStr(Row["HouseId"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("OpType") && !String.IsNullOrEmpty(Row["OpType"].ToString()))
            {
                if (Row["OpType"].ToString() == "Qualified") { strWhere = strWhere + " AND ISNULL(IsQualified,0)=1"; }
                if (Row["OpType"].ToString() == "Problem") { strWhere = strWhere + " AND ISNULL(IsQualified,1)=0"; }
                if (Row["OpType"].ToString() == "Check") { strWhere = strWhere + " AND IsCheck=1"; }
            }
            // Asks for page 1 with 10000 rows and returns the first table as plain JSON through
            // FromDataTable, not as grid JSON.
            DataSet Ds_HouseObjectInfo = GetList(out _intPageCount, out _intCounts, strWhere, 1, 10000,
                                                 "View_Tb_HI_TaskStandard", "AddDate", "Id", 1);
            string strRet = JSONHelper.FromDataTable(Ds_HouseObjectInfo.Tables[0]);
            return strRet;
        }
        #endregion
        #region SetPollingDate 设置巡检完成日期
        /// <summary>
        ///设置巡检完成日期
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>返回状态</returns>
        public string SetPollingDate(DataRow Row)
        {

            // Writes the same PollingCompleteDate to every task standard whose id text occurs in
            // the ids string. Because CHARINDEX only tests containment, several ids can be passed
            // together in one string.
            string strSql = "update dbo.Tb_HI_TaskStandard SET PollingCompleteDate='" + SqlStr(Row["PollingCompleteDate"].ToString().Trim()) + "' WHERE CHARINDEX(id,'" + SqlStr(Row["ids"].ToString().Trim()) + "')>0";
            DbHelperSQLP HP = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            HP.ExecuteSql(strSql);
            return "";
        }
        #endregion
        #region SetComplete 设置实际整改完成日期
        /// <summary>
        ///设置实际整改完成日期
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>返回状态</returns>
        public string SetComplete(DataRow Row)
        {

            // Sets the actual completion date and remark for the ids, choosing rows the same way
            // as SetPollingDate. The remark goes through ToSBC instead of SqlStr, so it is stored
            // in full-width form and holds no ASCII apostrophe.
            string strSql = "update dbo.Tb_HI_TaskStandard SET RealCompleteDate='" + SqlStr(Row["RealCompleteDate"].ToString().Trim()) + "',CompleteRemark='" + ToSBC(Row["CompleteRemark"].ToString().Trim()) + "' WHERE CHARINDEX(id,'" + SqlStr(Row["ids"].ToString().Trim()) + "')>0";
            DbHelperSQLP HP = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            HP.ExecuteSql(strSql);
            return "";
        }
        #endregion
        #region SetUnit 批量设置单位
        /// <summary>
        ///批量设置责任单位、整改单位
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>返回状态</returns>
        public string SetUnit(DataRow Row)
        {
            // The no-op 'SET AddPid=AddPid' gives the statement a first assignment, so each
            // optional unit can be appended with a leading comma. When neither DutyUnitIDUpdate
            // nor RectificationUnitIDUpdate is given, the update still runs but changes nothing.
            string strSql = "UPDATE Tb_HI_TaskStandard SET AddPid=AddPid";
            if (Row.Table.Columns.Contains("DutyUnitIDUpdate") && !String.IsNullOrEmpty(Row["DutyUnitIDUpdate"].ToString()))
            {
                strSql = strSql + ",DutyUnitId='" + SqlStr(Row["DutyUnitIDUpdate"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("RectificationUnitIDUpdate") && !String.IsNullOrEmpty(Row["RectificationUnitIDUpdate"].ToString()))
            {
                strSql = strSql + ",RectificationUnitId='" + SqlStr(Row["RectificationUnitIDUpdate"].ToString()) + "'";
            }
            // Rows are chosen by whether their id text occurs in the ids string, as in
            // SetPollingDate.
            strSql = strSql + " WHERE CHARINDEX(id,'" + SqlStr(Row["ids"].ToString().Trim()) + "')>0";
            DbHelperSQLP HP = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            HP.ExecuteSql(strSql);
            return "";
        }
        #endregion
        #region SetPollingDateAll 设置巡检完成日期(全选)
        /// <summary>
        ///设置巡检完成日期
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>返回状态</returns>
        public string SetPollingDateAll(DataRow Row)
        {
            string StrSql = GetWhereSql(Row);
            // The select-all form of SetPollingDate. The targets are the TaskHouseStandardId
            // values of View_Tb_HI_TaskHouseStandard under the GetWhereSql filter, so every row
            // the standard grid lists, on any page, gets the date.
            string strSql = "update dbo.Tb_HI_TaskStandard SET PollingCompleteDate='" + SqlStr(Row["PollingCompleteDate"].ToString().Trim()) + "' WHERE Id IN (SELECT TaskHouseStandardId FROM View_Tb_HI_TaskHouseStandard where 1=1" + StrSql + " )";
            DbHelperSQLP HP = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            HP.ExecuteSql(strSql);
            return "";
        }
        #endregion
        #region SetCompleteAll 设置实际整改完成日期(全选)
        /// <summary>
        ///设置实际整改完成日期(全选)
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>返回状态</returns>
        public string SetCompleteAll(DataRow Row)
        {
            string StrSql = GetWhereSql(Row);
            // The select-all form of SetComplete. It chooses rows through GetWhereSql the same way
            // as SetPollingDateAll and converts the remark with ToSBC.
            string strSql = "update dbo.Tb_HI_TaskStandard SET RealCompleteDate='" + SqlStr(Row["RealCompleteDate"].ToString().Trim()) + "',CompleteRemark='" + ToSBC(Row["CompleteRemark"].ToString().Trim()) + "' WHERE Id IN (SELECT TaskHouseStandardId FROM View_Tb_HI_TaskHouseStandard where 1=1" + StrSql + " )";
            DbHelperSQLP HP = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            HP.ExecuteSql(strSql);
            return "";
        }
        #endregion
        #region CheckTaskHouseStandard 录入整改检测值结果时，全选生成数据检测
        /// <summary>
        /// 录入整改检测值结果校验
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>是否可以操作标识(可以为"")</returns>
        public string CheckTaskHouseStandard(DataRow Row)
        {
            string strRet = "";
            // Runs up to four counts over the select-all filter and returns an empty string only
            // when all pass: some rows must match, none may have IsInspect=0, none may be both
            // inspected and qualified, and none may be inspected with a CheckDate set. Each count
            // has its condition placed before the shared filter, which begins with ' AND'.
            string StrSql = GetWhereSql(Row);
            string strSql = "SELECT Count(1) FROM View_Tb_HI_TaskHouseStandard where 1=1" + StrSql;
            string strSql1 = "SELECT Count(1) FROM View_Tb_HI_TaskHouseStandard where 1=1 and IsInspect=0" + StrSql;
            string strSql2 = "SELECT Count(1) FROM View_Tb_HI_TaskHouseStandard where 1=1 and IsInspect=1 AND StandardIsQualified=1" + StrSql;
            string strSql3 = "SELECT Count(1) FROM View_Tb_HI_TaskHouseStandard where 1=1 and IsInspect=1 AND CheckDate>''" + StrSql;
            // The counts run in order, each only if the previous one passed, so only the first
            // failing check is reported. A filter that matches both unfinished and qualified rows
            // gets the unfinished message.
            String strCount = DbHelperSQL.Query(strSql).Tables[0].Rows[0][0].ToString();
            if (strCount == "0")
            {
                strRet = "没有符合筛选条件的数据，无法进行全选录入整改！";
            }
            else
            {
                String strCount1 = DbHelperSQL.Query(strSql1).Tables[0].Rows[0][0].ToString();
                if (strCount1 != "0")
                {
                    strRet = "符合筛选条件的数据中包含未完成数据，无法进行全选录入整改！";
                }
                else
                {
                    String strCount2 = DbHelperSQL.Query(strSql2).Tables[0].Rows[0][0].ToString();
                    if (strCount2 != "0")
                    {
                        strRet = "符合筛选条件的数据中包含合格数据，无法进行全选录入整改！";
                    }
                    else
                    {
                        String strCount3 = DbHelperSQL.Query(strSql3).Tables[0].Rows[0][0].ToString();
                        // CheckDate > '' holds for any non-empty value, so an inspected row with
                        // an empty or NULL CheckDate passes this step.
                        if (strCount3 != "0")
                        {
                            strRet = "符合筛选条件的数据中包含已验收数据，无法进行全选录入整改！";
                        }
                    }
                }
            }
            return strRet;
        }
        #endregion
        #region GetWhereSql 设置实际整改完成日期全选时要用到的where方法
        /// <summary>
        ///  设置实际整改完成日期全选方法
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>筛选SQL</returns>
        public string GetWhereSql(DataRow Row)
        {
            // The filter shared by the standard-level rectification grid and its bulk actions. It
            // excludes rows deleted at any of the three levels the view exposes (htIsDelete,
            // thIsDelete, tsIsDelete) and rows from communities the login user cannot see.
            // Optional clauses follow, each starting with ' AND'.
            string strCondition = " AND isnull(htIsDelete,0)=0 AND isnull(thIsDelete,0)=0 AND isnull(tsIsDelete,0)=0 ";
            strCondition = strCondition + " AND CommId in ( select CommId from view_Sys_User_RoleData_Filter WHERE UserCode ='" + Bp.LoginUserCode + "' ) ";
            if (Row.Table.Columns.Contains("CommID") && !String.IsNullOrEmpty(Row["CommID"].ToString()))
            {
                // CommID and RoomID accept comma lists and match exactly. Spaces are removed and
                // both sides are wrapped in commas, so the list '3, 15' becomes ',3,15,': a CommID
                // of 15 is found as ',15,', while 5 (',5,') is not.
                strCondition = strCondition + " AND CHARINDEX(','+CONVERT(VARCHAR(36),CommID)+',',','+'" + SqlStr(Row["CommID"].ToString().Replace(" ", "")) + "'+',')>0";
            }
            if (Row.Table.Columns.Contains("Batch") && !String.IsNullOrEmpty(Row["Batch"].ToString()))
            {
                strCondition = strCondition + " AND Batch = '" + SqlStr(Row["Batch"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("TaskNo") && !String.IsNullOrEmpty(Row["TaskNo"].ToString()))
            {
                strCondition = strCondition + " AND TaskNo like '%" + SqlStr(Row["TaskNo"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("IsInspect") && !String.IsNullOrEmpty(Row["IsInspect"].ToString()))
            {
                strCondition = strCondition + " AND IsInspect = '" + SqlStr(Row["IsInspect"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("RoomID") && !String.IsNullOrEmpty(Row["RoomID"].ToString()))
            {
                strCondition = strCondition + " AND CHARINDEX(','+CONVERT(VARCHAR(36),RoomID)+',',','+'" + SqlStr(Row["RoomID"].ToString().Replace(" ", "")) + "'+',')>0";
            }
            if (Row.Table.Columns.Contains("ObjectId") && !String.IsNullOrEmpty(Row["ObjectId"].ToString()))
            {
                // ObjectId, DutyUnitID and RectificationUnitID match when the row's value occurs
                // anywhere in the supplied string, without the comma wrapping used for CommID and
                // RoomID.
                strCondition = strCondition + " AND CHARINDEX(CONVERT(VARCHAR(36),ObjectId),'" + SqlStr(Row["ObjectId"].ToString()) + "')>0";
            }
            if (Row.Table.Columns.Contains("StandardCode") && !String.IsNullOrEmpty(Row["StandardCode"].ToString()))
            {
                strCondition = strCondition + " AND StandardCode like '%" + SqlStr(Row["StandardCode"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("Profession") && !String.IsNullOrEmpty(Row["Profession"].ToString()))
            {
                strCondition = strCondition + " AND Profession = '" + SqlStr(Row["Profession"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("Importance") && !String.IsNullOrEmpty(Row["Importance"].ToString()))
            {
                strCondition = strCondition + " AND Importance = '" + SqlStr(Row["Importance"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("ProblemTypeName") && !String.IsNullOrEmpty(Row["ProblemTypeName"].ToString()))
            {
                strCondition = strCondition + " AND ProblemTypeName like '%" + SqlStr(Row["ProblemTypeName"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("DutyUnitID") && !String.IsNullOrEmpty(Row["DutyUnitID"].ToString()))
            {
                strCondition = strCondition + " AND CHARINDEX(CONVERT(VARCHAR(36),DutyUnitID),'" + SqlStr(Row["DutyUnitID"].ToString()) + "')>0";
            }
            if (Row.Table.Columns.Contains("RectificationUnitID") && !String.IsNullOrEmpty(Row["RectificationUnitID"].ToString()))
            {
                strCondition = strCondition + " AND CHARINDEX(CONVERT(VARCHAR(36),RectificationUnitID),'" + SqlStr(Row["RectificationUnitID"].ToString()) + "')>0";
            }
            if (Row.Table.Columns.Contains("PollingCompleteDateStart") && !String.IsNullOrEmpty(Row["PollingCompleteDateStart"].ToString()))
            {
                strCondition = strCondition + " AND PollingCompleteDate >= '" + SqlStr(Row["PollingCompleteDateStart"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("PollingCompleteDateEnd") && !String.IsNullOrEmpty(Row["PollingCompleteDateEnd"].ToString()))
            {
                // End dates are parsed, moved forward one day and compared with '<', so the whole
                // end day is included: an end of day D becomes '< D+1' at midnight, which still
                // catches times late on D. An end value that does not parse makes
                // Convert.ToDateTime throw FormatException.
                strCondition = strCondition + " AND PollingCompleteDate < '" + Convert.ToDateTime(Row["PollingCompleteDateEnd"].ToString()).AddDays(1).ToString("yyyy-MM-dd") + "'";
            }
            if (Row.Table.Columns.Contains("RealCompleteDateStart") && !String.IsNullOrEmpty(Row["RealCompleteDateStart"].ToString()))
            {
                strCondition = strCondition + " AND RealCompleteDate >= '" + SqlStr(Row["RealCompleteDateStart"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("RealCompleteDateEnd") && !String.IsNullOrEmpty(Row["RealCompleteDateEnd"].ToString()))
            {
                strCondition = strCondition + " AND RealCompleteDate < '" + Convert.ToDateTime(Row["RealCompleteDateEnd"].ToString()).AddDays(1).ToString("yyyy-MM-dd") + "'";
            }
            if (Row.Table.Columns.Contains("CheckDateStart") && !String.IsNullOrEmpty(Row["CheckDateStart"].ToString()))
            {
                strCondition = strCondition + " AND CheckDate >= '" + SqlStr(Row["CheckDateStart"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("CheckDateEnd") && !String.IsNullOrEmpty(Row["CheckDateEnd"].ToString()))
            {
                strCondition = strCondition + " AND CheckDate < '" + Convert.ToDateTime(Row["CheckDateEnd"].ToString()).AddDays(1).ToString("yyyy-MM-dd") + "'";
            }
            if (Row.Table.Columns.Contains("IsRework") && !String.IsNullOrEmpty(Row["IsRework"].ToString()))
            {
                strCondition = strCondition + " AND IsRework = '" + SqlStr(Row["IsRework"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("ReworkTimesStart") && !String.IsNullOrEmpty(Row["ReworkTimesStart"].ToString()))
            {
                // The rework-count bounds are inclusive and compared against quoted text, as the
                // area bounds are in GetUnitWhereSql.
                strCondition = strCondition + " AND ReworkTimes >= '" + SqlStr(Row["ReworkTimesStart"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("ReworkTimesEnd") && !String.IsNullOrEmpty(Row["ReworkTimesEnd"].ToString()))
            {
                strCondition = strCondition + " AND ReworkTimes <= '" + SqlStr(Row["ReworkTimesEnd"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("StandardIsQualified") && !String.IsNullOrEmpty(Row["StandardIsQualified"].ToString()))
            {
                strCondition = strCondition + " AND StandardIsQualified = '" + SqlStr(Row["StandardIsQualified"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("IsCheck") && !String.IsNullOrEmpty(Row["IsCheck"].ToString()))
            {
                strCondition = strCondition + " AND IsCheck = '" + SqlStr(Row["IsCheck"].ToString()) + "'";
            }
            return strCondition;
        }
        #endregion
        #endregion

        #region 任务管理


        #region GenerationTask 任务生成
        /// <summary>
        /// 任务生成
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>任务ID</returns>
        public string GenerationTask(DataRow Row)
        {
            string strRet = "";
            // Task generation happens inside Proc_HI_GenerationTask, from the community, template,
            // profession, role, begin and end times, houses, range and the login user, so all
            // those columns must be present.
            SqlParameter[] parameters = {   
			 new SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
             new SqlParameter("@TemplateId", Row["TemplateId"].ToString().Trim()),
             new SqlParameter("@Profession", Row["Profession"].ToString().Trim()),
             new SqlParameter("@RoleCode", Row["RoleCode"].ToString().Trim()),
             new SqlParameter("@BeginTime", Row["BeginTime"].ToString().Trim()),
             new SqlParameter("@EndTime", Row["EndTime"].ToString().Trim()),
             new SqlParameter("@HouseId", Row["HouseId"].ToString().Trim()),
             new SqlParameter("@Range", Row["Range"].ToString().Trim()),
             new SqlParameter("@User", bp.LoginUserCode)
                                            };

            ELBELIA.DBUtility.DbHelperSQLP HP = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            DataSet Ds = HP.RunProcedure("Proc_HI_GenerationTask", parameters, "RetDataSet");
            // The first cell of the first returned table becomes the result, which the summary
            // calls the task ID. If the procedure returns no row, this indexer throws.
            strRet = Ds.Tables[0].Rows[0][0].ToString();
            return strRet;
        }
        #endregion
        #region GetTaskList 获取任务列表
        /// <summary>
        /// 获取任务列表
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>获取任务列表</returns>
        public string GetTaskList(DataRow Row)
        {
            int _intPageCount;
            int _intCounts;
            // Undeleted tasks of communities visible to the login user form the base set, and the
            // request fields narrow it.
            string strWhere = " and isnull(isdelete,0)=0 AND CommId in ( select CommId from view_Sys_User_RoleData_Filter WHERE UserCode ='" + Bp.LoginUserCode + "' )";


            if (Row.Table.Columns.Contains("CommId") && !String.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                // CommId accepts a comma list matched exactly as in GetWhereSql, but here the
                // column is converted to VARCHAR(10) rather than VARCHAR(36).
                strWhere = strWhere + " AND CHARINDEX(','+CONVERT(VARCHAR(10),CommId)+',',','+'" + AppGlobal.StrToStr(Row["CommId"].ToString().Trim().Replace(" ", "")) + "'+',')>0";
            }
            if (Row.Table.Columns.Contains("Batch") && !String.IsNullOrEmpty(Row["Batch"].ToString()))
            {
                strWhere = strWhere + " AND Batch='" + AppGlobal.StrToStr(Row["Batch"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("TemplateId") && !String.IsNullOrEmpty(Row["TemplateId"].ToString()))
            {
                // TemplateId and RoleCode match when the row's value occurs in the supplied
                // string, so several ids can be passed together.
                strWhere = strWhere + " AND CHARINDEX(TemplateId,'" + AppGlobal.StrToStr(Row["TemplateId"].ToString().Trim()) + "')>0";
            }
            if (Row.Table.Columns.Contains("Profession") && !String.IsNullOrEmpty(Row["Profession"].ToString()))
            {
                strWhere = strWhere + " AND Profession='" + AppGlobal.StrToStr(Row["Profession"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("Form") && !String.IsNullOrEmpty(Row["Form"].ToString()))
            {
                strWhere = strWhere + " AND Form='" + AppGlobal.StrToStr(Row["Form"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("TaskStatus") && !String.IsNullOrEmpty(Row["TaskStatus"].ToString()))
            {
                strWhere = strWhere + " AND TaskStatus='" + AppGlobal.StrToStr(Row["TaskStatus"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("RoleCode") && !String.IsNullOrEmpty(Row["RoleCode"].ToString()))
            {
                strWhere = strWhere + " AND CHARINDEX(RoleCode,'" + AppGlobal.StrToStr(Row["RoleCode"].ToString().Trim()) + "')>0";
            }
            if (Row.Table.Columns.Contains("AddPName") && !String.IsNullOrEmpty(Row["AddPName"].ToString()))
            {
                strWhere = strWhere + " AND AddPName like '%" + AppGlobal.StrToStr(Row["AddPName"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("AddDateBg") && !String.IsNullOrEmpty(Row["AddDateBg"].ToString()))
            {
                strWhere = strWhere + " AND AddDate >='" + SqlStr(Row["AddDateBg"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("AddDateEnd") && !String.IsNullOrEmpty(Row["AddDateEnd"].ToString()))
            {
                // AddDateEnd is moved forward one day and compared with '<=', so tasks added on
                // the end day are included, along with any stamped exactly at midnight of the next
                // day.
                strWhere = strWhere + " AND AddDate <='" + Convert.ToDateTime(Row["AddDateEnd"]).AddDays(1).ToString("yyyy-MM-dd") + "'";
            }
            // A non-blank 'sy' switches to the current-task view. The login community is used if
            // it is set and not '0'; otherwise the login organisation is used unless it is '01'.
            if (Row.Table.Columns.Contains("sy") && !String.IsNullOrEmpty(Row["sy"].ToString()))
            {
                if (bp.LoginCommID.ToString() != "0" && bp.LoginCommID.ToString() != "")
                {
                    strWhere = strWhere + " AND CommID='" + bp.LoginCommID.ToString() + "'";
                }
                else
                {
                    if (bp.LoginOrganCode.ToString() != "01")
                    {
                        strWhere = strWhere + " AND OrganCode='" + bp.LoginOrganCode.ToString() + "'";
                    }
                }
                // In the 'sy' view, only tasks whose status is '未开始' or '执行中' remain, on top of
                // every filter added before.
                strWhere += " AND (TaskStatus ='未开始' OR TaskStatus ='执行中') ";

            }
            DataSet Ds_TaskList = GetList(out _intPageCount, out _intCounts, strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                                                 "View_Tb_HI_Task", "AddDate desc,TaskId", "TaskId", 0);
            string strRet = JSONHelper.ToEasyUiGrid(Ds_TaskList);
            return strRet;
        }
        #endregion
        #region GetTaskInfo 获取任务详细信息列表
        /// <summary>
        /// 获取任务详细信息列表
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>获取任务详细信息</returns>
        public string GetTaskInfo(DataRow Row)
        {
            int _intPageCount;
            int _intCounts;
            string strWhere = " AND ISNULL(IsDelete,0)=0";
            // Without a TaskId, every undeleted task is returned, with no community restriction.
            if (Row.Table.Columns.Contains("TaskId") && !String.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                strWhere = strWhere + " AND TaskId = '" + AppGlobal.StrToStr(Row["TaskId"].ToString().Trim()) + "'";
            }

            int PageIndex;
            int PageSize;
            if (Row.Table.Columns.Contains("page") && !String.IsNullOrEmpty(Row["page"].ToString()))
            {
                PageIndex = Convert.ToInt32(Row["page"]);
            }
            else
            {
                PageIndex = 1;
            }
            if (Row.Table.Columns.Contains("rows") && !String.IsNullOrEmpty(Row["rows"].ToString()))
            {
                PageSize = Convert.ToInt32(Row["rows"]);
            }
            else
            {
                // A missing page or rows defaults to page 1 and int.MaxValue rows, so the caller
                // gets every matching task in a single page.
                PageSize = int.MaxValue;
            }
            DataSet Ds_TaskInfo = GetList(out _intPageCount, out _intCounts, strWhere, PageIndex, PageSize,
                                                 "View_Tb_HI_Task", "AddDate desc,TaskId", "TaskId", 1);
            string strRet = JSONHelper.ToEasyUiGrid(Ds_TaskInfo);
            return strRet;
        }
        #endregion
        #region DelTask 删除任务
        /// <summary>
        /// 删除任务信息
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>返回状态</returns>
        public string DelTask(DataRow Row)
        {
            // Three UPDATE statements in one batch soft-delete the task, its houses and its
            // standards by TaskId, each stamped with the login user and GETDATE().
            string strFlag = "UPDATE Tb_HI_Task SET IsDelete=1,DeletePid='" + Bp.LoginUserCode + "',DeleteDate=GETDATE() WHERE TaskId='" + SqlStr(Row["TaskId"].ToString().Trim()) + "';";
            strFlag += "UPDATE Tb_HI_TaskHouse SET IsDelete=1,DeletePid='" + Bp.LoginUserCode + "',DeleteDate=GETDATE() WHERE TaskId='" + SqlStr(Row["TaskId"].ToString().Trim()) + "';";
            strFlag += "UPDATE Tb_HI_TaskStandard SET IsDelete=1,DeletePid='" + Bp.LoginUserCode + "',DeleteDate=GETDATE() WHERE TaskId='" + SqlStr(Row["TaskId"].ToString().Trim()) + "'";
            // The batch is sent through DbHelperSQL.Query and its result is ignored, and the
            // method returns an empty string.
            DbHelperSQL.Query(strFlag);
            return "";
        }
        #endregion
        #region EditTask 编辑任务
        /// <summary>
        /// 编辑任务
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns></returns>
        public string EditTask(DataRow Row)
        {
            // Updates the reason, begin time, end time and role of one task. EndTime is stored as
            // the last second of the given day: DATEADD(dd,1,...) moves to the next midnight and
            // DATEADD(ss,-1,...) steps back one second, so day D becomes D 23:59:59.
            string strFlag = "UPDATE Tb_HI_Task SET Reason='" + SqlStr(Row["Reason"].ToString()) + "',BeginTime='" + SqlStr(Row["BeginTime"].ToString()) + "',EndTime=DATEADD(ss,-1,DATEADD(dd,1,'" + SqlStr(Row["EndTime"].ToString()) + "')),RoleCode='" + SqlStr(Row["RoleCode"].ToString().Trim()) + "' WHERE TaskId='" + SqlStr(Row["TaskId"].ToString().Trim()) + "'";
            DbHelperSQL.Query(strFlag);
            return "";
        }
        #endregion
        #region GetTaskHouseList 获取任务房屋信息列表
        /// <summary>
        /// 获取任务房屋信息列表
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns></returns>
        public string GetTaskHouseList(DataRow Row)
        {
            int _intPageCount;
            int _intCounts;
            string strWhere = " AND ISNULL(IsDelete,0)=0";
            if (Row.Table.Columns.Contains("TaskId") && !String.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                strWhere = strWhere + " AND TaskId = '" + AppGlobal.StrToStr(Row["TaskId"].ToString().Trim()) + "'";
            }
            // Lists the undeleted houses of a task, or of all tasks when TaskId is blank. Rows are
            // sorted by HouseCode, then AddDate descending, and keyed by Id.
            DataSet Ds_TaskHouseList = GetList(out _intPageCount, out _intCounts, strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                                                 "View_Tb_HI_TaskHouse", "HouseCode,AddDate desc,TaskId", "Id", 1);
            string strRet = JSONHelper.ToEasyUiGrid(Ds_TaskHouseList);
            return strRet;
        }
        #endregion
        #region GetTaskStandardList 获取任务检查标准信息列表
        /// <summary>
        /// 获取任务检查标准信息列表
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>获取任务检查标准信息列表</returns>
        public string GetTaskStandardList(DataRow Row)
        {
            int _intPageCount;
            int _intCounts;
            string strWhere = " AND ISNULL(IsDelete,0)=0";
            // Applies the same community restriction and exact-match filters as
            // Rectification_HouseObjectInfo, plus Batch and RoleCode.
            strWhere = strWhere + " AND CommId in ( select CommId from view_Sys_User_RoleData_Filter WHERE UserCode ='" + Bp.LoginUserCode + "' ) ";
            if (Row.Table.Columns.Contains("CommID") && !String.IsNullOrEmpty(Row["CommID"].ToString()))
            {
                strWhere = strWhere + " AND CommID = '" + AppGlobal.StrToStr(Row["CommID"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("Profession") && !String.IsNullOrEmpty(Row["Profession"].ToString()))
            {
                strWhere = strWhere + " AND Profession = '" + AppGlobal.StrToStr(Row["Profession"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("DutyUnitId") && !String.IsNullOrEmpty(Row["DutyUnitId"].ToString()))
            {
                strWhere = strWhere + " AND DutyUnitId = '" + AppGlobal.StrToStr(Row["DutyUnitId"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("RectificationUnitId") && !String.IsNullOrEmpty(Row["RectificationUnitId"].ToString()))
            {
                strWhere = strWhere + " AND RectificationUnitId = '" + AppGlobal.StrToStr(Row["RectificationUnitId"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("Batch") && !String.IsNullOrEmpty(Row["Batch"].ToString()))
            {
                strWhere = strWhere + " AND Batch = '" + AppGlobal.StrToStr(Row["Batch"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("TaskId") && !String.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                strWhere = strWhere + " AND TaskId = '" + AppGlobal.StrToStr(Row["TaskId"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("HouseId") && !String.IsNullOrEmpty(Row["HouseId"].ToString()))
            {
                strWhere = strWhere + " AND HouseId = '" + AppGlobal.StrToStr(Row["HouseId"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("RoleCode") && !String.IsNullOrEmpty(Row["RoleCode"].ToString()))
            {
                // RoleCode is resolved through Tb_HI_Task, keeping only standards whose task
                // carries that role.
                strWhere = strWhere + " AND TaskId IN (SELECT TaskId FROM dbo.Tb_HI_Task WHERE RoleCode='" + AppGlobal.StrToStr(Row["RoleCode"].ToString().Trim()) + "')";
            }
            if (Row.Table.Columns.Contains("OpType") && !String.IsNullOrEmpty(Row["OpType"].ToString()))
            {
                // The OpType rules are the same as in Rectification_HouseObjectInfo: rows with a
                // NULL IsQualified appear under neither 'Qualified' nor 'Problem'.
                if (Row["OpType"].ToString() == "Qualified") { strWhere = strWhere + " AND ISNULL(IsQualified,0)=1"; }
                if (Row["OpType"].ToString() == "Problem") { strWhere = strWhere + " AND ISNULL(IsQualified,1)=0"; }
                if (Row["OpType"].ToString() == "Check") { strWhere = strWhere + " AND IsCheck=1"; }
            }
            DataSet Ds_TaskStandardList = GetList(out _intPageCount, out _intCounts, strWhere,  Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                                                 "View_Tb_HI_TaskStandard", "AddDate desc,TaskId", "Id", 1);
            string strRet = JSONHelper.ToEasyUiGrid(Ds_TaskStandardList);
            return strRet;
        }
        #endregion
        #region TaskGenerationHousesInfo 任务生成过程中房屋信息列表
        /// <summary>
        ///任务生成过程中房屋信息列表
        /// </summary>
        /// <param name="Row">参数Row</param>
        /// <returns>房屋信息列表</returns>
        public string TaskGenerationHousesInfo(DataRow Row)
        {
            int _intPageCount;
            int _intCounts;
            string strWhere = " AND ISNULL(IsDelete,0)=0";
            if (Row.Table.Columns.Contains("TaskId") && !String.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                strWhere = strWhere + " AND TaskId = '" + AppGlobal.StrToStr(Row["TaskId"].ToString().Trim()) + "'";
            }
            // Lists the houses of one task from View_HI_TaskGenerationHousesInfo, or of every task
            // when TaskId is blank. Page and rows are converted straight from the row, without the
            // defaults GetTaskInfo applies.
            DataSet Ds_TaskInfo = GetList(out _intPageCount, out _intCounts, strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]),
                                                 "View_HI_TaskGenerationHousesInfo", "TaskId", "Id", 1);
            string strRet = JSONHelper.ToEasyUiGrid(Ds_TaskInfo);
            return strRet;
        }
        #endregion
        #endregion
    }
}
