/*
 * Serves the equipment module's setup screens: dictionary entries, the equipment system and rank
 * hierarchy, parameter settings, inspection standards and their job items (equipment and space
 * variants), and maintenance standards. Each public method takes one DataRow of request fields.
 * Reads either page through BaseGetData.GetList into grid JSON, or run a direct query and
 * serialize the table. Writes either fill a class-level model object with AppGlobal.FillModel and
 * pass it to its business object, or send SQL text or a stored procedure through DbHelperSQLP.
 * Text is quoted through EscapeSqlValue and comma lists through BuildSqlIdList, and the delete
 * methods that write their own SQL set IsDelete=1 instead of removing rows.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using ELBELIA.DBUtility;
using System.Resources;
using Newtonsoft.Json;
using TWTools;
using System.Web.Script.Serialization;
using NPOI.HSSF.UserModel;
using UnionPayService;

namespace Libraries
{
    public partial class CsEquipment : PubInfo
    {

        #region 字典

        /// <summary>
        /// 获取系统字典列表
        /// </summary>
        /// <param name="Row">参数</param>
        /// <returns></returns>
        public string GetDictionaryList(DataRow Row)
        {
            // The base filter drops soft-deleted rows and every entry whose DType is '巡查频次', so
            // those entries never reach this grid even when that type is requested explicitly.
            string where = " AND ISNULL(IsDelete,0)=0 and DType<>'巡查频次' ";
            //类型
            if (Row.Table.Columns.Contains("DType") && !string.IsNullOrEmpty(Row["DType"].ToString()))
            {
                where += " And DType='" + EscapeSqlValue(Row["DType"]) + "'";
            }
            //模糊匹配
            if (Row.Table.Columns.Contains("Name") && !string.IsNullOrEmpty(Row["Name"].ToString()))
            {
                where += " and Name LIKE '%" + EscapeSqlValue(Row["Name"]) + "%'";
            }

            string tableName = "Tb_Eq_Dictionary";
            // page and rows must be present and numeric, because Convert.ToInt32 throws otherwise.
            // Rows come back ordered by DType and then Sort, keyed on Id. GetList also writes the
            // page count and total into the class fields PageCount and Counts.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, where.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "DType,Sort", 1, tableName, "Id");
            // The whole DataSet is handed over, so the grid JSON reflects only the requested page.
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// 保存系统字典
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveDictionary(DataRow Row)
        {
            // An empty result means the save succeeded. Any other value is the duplicate-name
            // message for the caller to show.
            string rt = "";
            // M_Dictionary is a class-level model, so the same object is refilled from the request
            // on every save rather than created fresh.
            AppGlobal.FillModel(Row, M_Dictionary);
            // Uniqueness is judged on the pair Name and DType among active rows, so the same name
            // may exist under different types.
            string where = "Name='" + EscapeSqlValue(M_Dictionary.Name) + "' and DType='" + EscapeSqlValue(M_Dictionary.DType) + "' and ISNULL(ISDELETE,0)=0 ";
            DataTable dt = new DataTable();
            //判断添加或修改
            if (Row["OpType"].ToString() == "insert")
            {
                // On insert, any active row with the same name and type blocks the add.
                dt = B_Dictionary.GetList(where).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    rt = "同类型的字典名称不能重复！";
                }
                else
                {
                    // The key is generated here as a GUID string before the model is handed to
                    // B_Dictionary.Add.
                    M_Dictionary.Id = Guid.NewGuid().ToString();
                    B_Dictionary.Add(M_Dictionary);
                }
            }
            else
            {
                where = "Name='" + EscapeSqlValue(M_Dictionary.Name) + "' and DType='" + EscapeSqlValue(M_Dictionary.DType) + "' AND Id !='" + EscapeSqlValue(M_Dictionary.Id) + "' and ISNULL(ISDELETE,0)=0 ";
                dt = B_Dictionary.GetList(where).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    // The query has already matched Name and excluded this Id. This ordinal C#
                    // comparison therefore only changes the outcome if the database matches names
                    // that differ, for example by letter case under a case-insensitive collation;
                    // in that case the update proceeds.
                    if (dt.Rows[0]["Name"].ToString() == M_Dictionary.Name && dt.Rows[0]["Id"].ToString() != M_Dictionary.Id)
                    {
                        rt = "同类型的字典名称不能重复！";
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
            return rt;
        }

        /// <summary>
        /// 删除系统字典
        /// </summary>
        /// <param name="Row">参数</param>
        /// <returns></returns>
        public string DelDictionary(DataRow Row)
        {
            // A request with no Id or an empty Id does nothing and still returns "true". A
            // database error is returned as its message text instead of being thrown.
            try
            {
                if (Row.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(Row["Id"].ToString()))
                {
                    // Soft delete: the row stays in Tb_Eq_Dictionary, and the dictionary reads in
                    // this class skip it through their IsDelete filters.
                    string sql = " update Tb_Eq_Dictionary set IsDelete=1 where id ='" + EscapeSqlValue(Row["Id"]) + "' ";
                    ELBELIA.DBUtility.DbHelperSQLP sqlp = new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr);
                    sqlp.ExecuteSql(sql);
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "true";
        }

        /// <summary>
        /// 获取字典最大排序号
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetMaxSort(DataRow Row)
        {
            // Returns the next free sort number as text, or "" when Type is missing or not one of
            // the eight handled values.
            string rt = "";
            // An absent or empty ID stays "", so the parent-scoped queries below then match rows
            // whose parent column is the empty string.
            string ID = "";
            if (Row.Table.Columns.Contains("ID") && Row["ID"].ToString() != "")
            {
                ID = EscapeSqlValue(Row["ID"]);
            }
            // This empty table is what is left for an unrecognized Type, so the row check below
            // fails and "" is returned.
            DataTable dt = new DataTable();
            if (Row.Table.Columns.Contains("Type") && Row["Type"].ToString() != "")
            {
                switch (Row["Type"].ToString().Trim())
                {
                    case "InspectionStandard":
                        // The next number is counted within one rank. Example: active sorts 1, 2
                        // and 5 under that RankId give "6"; no active rows give ISNULL(NULL,0)+1 =
                        // "1".
                        dt = DbHelperSQL.Query("SELECT (isnull(max(Sort),0)+1) as Sort FROM Tb_Eq_InspectionStandard WHERE ISNULL(ISDELETE,0)=0 AND RankId='" + ID + "'").Tables[0];
                        break;
                    case "InspectionStandardSpace":
                        // The space table is not scoped by ID, so the number runs across the whole
                        // table.
                        dt = DbHelperSQL.Query("SELECT (isnull(max(Sort),0)+1) as Sort FROM Tb_Eq_InspectionStandard_Space WHERE ISNULL(ISDELETE,0)=0").Tables[0];
                        break;
                    case "InspectionStandardDetail":
                        // Detail items are numbered within their parent inspection standard.
                        dt = DbHelperSQL.Query("SELECT (isnull(max(Sort),0)+1) as Sort FROM Tb_Eq_InspectionStandardDetail WHERE ISNULL(ISDELETE,0)=0 AND InspectionStandardId='" + ID + "' ").Tables[0];
                        break;
                    case "InspectionStandardDetailSpace":
                        dt = DbHelperSQL.Query("SELECT (isnull(max(Sort),0)+1) as Sort FROM Tb_Eq_InspectionStandardDetail_Space WHERE ISNULL(ISDELETE,0)=0 AND InspectionStandardId='" + ID + "' ").Tables[0];
                        break;
                    case "MaintenanceStandard":
                        dt = DbHelperSQL.Query("SELECT (isnull(max(Sort),0)+1) as Sort FROM Tb_Eq_MaintenanceStandard WHERE ISNULL(ISDELETE,0)=0 AND RankId='" + ID + "'").Tables[0];
                        break;
                    case "MaintenanceStandardSpace":
                        // Like the inspection space case, the maintenance space table is numbered
                        // globally.
                        dt = DbHelperSQL.Query("SELECT (isnull(max(Sort),0)+1) as Sort FROM Tb_Eq_MaintenanceStandard_Space WHERE ISNULL(ISDELETE,0)=0").Tables[0];
                        break;
                    case "MaintenanceStandardDetail":
                        dt = DbHelperSQL.Query("SELECT (isnull(max(Sort),0)+1) as Sort FROM Tb_Eq_MaintenanceStandardDetail WHERE ISNULL(ISDELETE,0)=0 AND MaintenanceStandardId='" + ID + "' ").Tables[0];
                        break;
                    case "MaintenanceStandardDetailSpace":
                        dt = DbHelperSQL.Query("SELECT (isnull(max(Sort),0)+1) as Sort FROM Tb_Eq_MaintenanceStandardDetail_Space WHERE ISNULL(ISDELETE,0)=0 AND MaintenanceStandardId='" + ID + "' ").Tables[0];
                        break;
                }
                // For the handled types the aggregate always yields exactly one row, so rt is
                // filled in those cases.
                if (dt.Rows.Count > 0)
                {
                    rt = dt.Rows[0]["Sort"].ToString();
                }
            }
            return rt;
        }

        /// <summary>
        /// 绑定字典列表
        /// </summary>
        /// <returns></returns>
        public string BindDictionary(DataRow Row)
        {
            // "Where 1=1" lets each optional filter below be appended with a leading AND.
            string strSql = "SELECT ID,DType,Name,Code,Sort,IsDelete FROM Tb_Eq_Dictionary Where 1=1 ";
            if (Row.Table.Columns.Contains("DType") && !string.IsNullOrEmpty(Row["DType"].ToString()))
            {
                strSql += " AND DType='" + EscapeSqlValue(Row["DType"]) + "'";
            }
            if (Row.Table.Columns.Contains("ID") && !string.IsNullOrEmpty(Row["ID"].ToString()))
            {
                // ID may be a comma-separated list. Example: "a, b" becomes IN ('a','b').
                strSql += " AND ID IN (" + BuildSqlIdList(Row["ID"].ToString()) + ")";
            }
            if (Row.Table.Columns.Contains("Name") && !string.IsNullOrEmpty(Row["Name"].ToString()))
            {
                // Name is filtered by exact membership in a comma list, not by a LIKE match as in
                // GetDictionaryList.
                strSql += " AND Name IN (" + BuildSqlIdList(Row["Name"].ToString()) + ")";
            }
            strSql += "  AND ISNULL(IsDelete,0)=0 Order by Sort";
            // Unpaged: all matching active rows come back ordered by Sort, as a plain JSON array
            // rather than grid JSON.
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];//基础信息
            return JSONHelper.FromDataTable(dt);
        }

        #endregion

        #region 设备系统

        /// <summary>
        /// 获取设备系统和设备层级，生成EasyUITree
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetRankEasyUiTree(DataRow Row)
        {
            //筛选条件
            string filter = "";
            // SystemID may hold several ids. funSplit breaks the row's own SystemId and RankId on
            // commas, and a row is kept when any piece occurs inside the requested string.
            // Example: a request of "S1,S2" keeps a row whose SystemId is "S2". The test is
            // substring containment, so a piece that is part of a longer requested id also
            // matches.
            if (Row.Table.Columns.Contains("SystemID") && !string.IsNullOrEmpty(Row["SystemID"].ToString())) //系统ID
            {
                filter = " AND ( EXISTS (SELECT [value] FROM dbo.funSplit (SystemId, ',') where charindex([value], '" + EscapeSqlValue(Row["SystemID"]) + "')> 0) or EXISTS (SELECT[value] FROM dbo.funSplit(RankId, ',') where charindex([value], '" + EscapeSqlValue(Row["SystemID"]) + "')> 0)) ";
            }
            // The view already joins the system name in. Sorting by Sort before building the tree
            // sets the order of nodes.
            string sqlStr = "select * from View_Tb_Eq_Rank_SystemName where ISNULL(IsDelete,0)=0 " + filter + " Order by Sort ASC";
            //查询数据库
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr).Query(sqlStr).Tables[0];
            EasyUiTree easytree = new EasyUiTree();
            // The arguments name RankId as the node key, RankName as the label and ParentId as the
            // link to the parent. The last argument lists the columns carried along with each
            // node.
            string result = easytree.GetTreeJsonByTable(dt, "RankId", "RankName", "ParentId", "", "RankId,SystemId,Sort,RankName,RankCode,IsMeasurement,IsFireFightingEquipment,Remark,SystemName");
            return result;
        }

        /// <summary>
        /// 保存设备层级
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveRank(DataRow Row)
        {
            try
            {
                // Fills the class-level ModelRank from the request before the branch picks insert
                // or update.
                AppGlobal.FillModel(Row, ModelRank);
                if (Row["OpType"].ToString() == "insert")
                {
                    // Insert stamps the creator and the creation time and assigns a new GUID
                    // RankId. Update instead stamps the operator and operation time and keeps the
                    // RankId taken from the request.
                    ModelRank.AddUserId = bp.LoginUserCode;
                    ModelRank.AddTime = DateTime.Now;
                    ModelRank.RankId = Guid.NewGuid().ToString();
                    BllRank.Add(ModelRank);
                }
                else
                {
                    ModelRank.OperationTime = DateTime.Now;
                    ModelRank.OperationUserId = bp.LoginUserCode;
                    BllRank.Update(ModelRank);
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            // The "true&" prefix carries the RankId, so after an insert the caller learns the new
            // GUID. An exception returns only its message, without the prefix.
            return "true&" + ModelRank.RankId;
        }

        /// <summary>
        /// 删除设备层级
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelRank(DataRow Row)
        {
            try
            {
                // Only the named rank is soft-deleted, recording the current user and the database
                // server's time through getdate(). Rows whose ParentId points at it are not
                // updated by this statement.
                string strSql = "UPDATE Tb_Eq_Rank set IsDelete=1,DelUserId='" + bp.LoginUserCode + "',DelTime=getdate() where RankId='" + EscapeSqlValue(Row["RankId"]) + "'";
                ELBELIA.DBUtility.DbHelperSQLP db = new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr);
                db.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "true";
        }

        /// <summary>
        /// 获取设备系统
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetSystem(DataRow Row)
        {
            string json = "";

            // Systems are the rank rows with an empty SystemId, so this grid lists only the top
            // level of the hierarchy.
            string where = " AND ISNULL(IsDelete,0)=0 and ISNULL(SystemId,'')=''";
            //空间
            if (Row.Table.Columns.Contains("SpaceId") && !string.IsNullOrEmpty(Row["SpaceId"].ToString()))
            {
                where += @" AND CHARINDEX(RankId,(SELECT TOP 1 SystemId FROM Tb_EQ_Space WHERE SpaceId = '" + EscapeSqlValue(Row["SpaceId"]) + @"'))>0";
            }
            string tableName = "Tb_Eq_Rank";
            // Paged by Sort and keyed on RankId.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, where, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0, tableName, "RankId");
            json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetRankList(DataRow Row)
        {
            string json = "";

            // Requiring a non-empty ParentId excludes the root rows, so only ranks beneath some
            // parent are listed.
            string where = " AND ISNULL(IsDelete,0)=0 AND ISNULL(ParentId,'') != ''";
            //设备系统
            if (Row.Table.Columns.Contains("SystemId") && !string.IsNullOrEmpty(Row["SystemId"].ToString()))
            {
                where += " AND SystemId ='" + EscapeSqlValue(Row["SystemId"]) + "'";
            }
            string tableName = "View_Tb_Eq_Rank_SystemName";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, where, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0, tableName, "RankId");
            json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        #endregion

        #region 设备参数

        /// <summary>
        /// 保存设备参数
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveParameterSetting(DataRow Row)
        {
            // Json must parse into rows that the procedure accepts.
            string strJsondt = Row["Json"].ToString();
            DataTable dt = JSONHelper.JsonToDataTable(strJsondt);
            // Passing a DataTable as a SqlParameter value sends it as a table-valued parameter, so
            // all rows for the rank go to the procedure in one call. Values are passed as
            // parameters here, not spliced into SQL text.
            SqlParameter[] parameters =
                {
                    new SqlParameter("@dt",dt),
                    new SqlParameter("@SystemId",Row["SystemId"].ToString()),
                    new SqlParameter("@RankId",Row["RankId"].ToString()),
                    new SqlParameter("@Remark",Row["Remark"].ToString()),
                    new SqlParameter("@UserCode",bp.LoginUserCode),
                };
            // Parameter settings go through PrivateConnectionString, while most other methods here
            // use the login connection string.
            DbHelperSQLP helper = new DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            // The procedure's reply is the first cell of its first result set. If the procedure
            // returns no rows, Rows[0] throws, and the method has no catch.
            string result = helper.RunProcedure("Proc_Eq_SaveParameterSetting", parameters, "ds").Tables[0].Rows[0][0].ToString();
            return result;
        }

        /// <summary>
        /// 获取设备参数
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetParameterSettingList(DataRow Row)
        {
            string json = "{\"total\":0,\"rows\":[]}";
            string where = " AND ISNULL(IsDelete,0)=0";
            //系统ID
            if (Row.Table.Columns.Contains("SystemId") && !string.IsNullOrEmpty(Row["SystemId"].ToString()))
            {
                where += " AND CHARINDEX(SystemId,'" + EscapeSqlValue(Row["SystemId"]) + "')>0";
            }
            //设备层级
            if (Row.Table.Columns.Contains("RankId") && !string.IsNullOrEmpty(Row["RankId"].ToString()))
            {
                where += " AND CHARINDEX(RankId,'" + EscapeSqlValue(Row["RankId"]) + "')>0";
            }

            string tableName = "View_Eq_ParameterSettingList";
            // The view is sorted and keyed by RankId.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, where, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "RankId", 1, tableName, "RankId");
            json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// 获取设备参数详细
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetParameterDetail(DataRow Row)
        {
            string json = "{\"total\":0,\"rows\":[]}";
            // Both filters are mandatory here: when either SystemId or RankId is missing, "AND
            // 1=0" is added and the result is an empty grid.
            string where = " AND ISNULL(IsDelete,0)=0";
            //系统ID
            if (Row.Table.Columns.Contains("SystemId") && !string.IsNullOrEmpty(Row["SystemId"].ToString()))
            {
                where += " AND CHARINDEX(SystemId,'" + EscapeSqlValue(Row["SystemId"]) + "')>0";
            }
            else
            {
                where += " AND 1=0";

            }
            //设备层级
            if (Row.Table.Columns.Contains("RankId") && !string.IsNullOrEmpty(Row["RankId"].ToString()))
            {
                where += " AND CHARINDEX(RankId,'" + EscapeSqlValue(Row["RankId"]) + "')>0";
            }
            else
            {
                where += " AND 1=0";
            }

            string tableName = "Tb_Eq_ParameterSetting";
            // Page 1 with int.MaxValue rows returns every matching parameter in one page, ordered
            // by Sort.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, where, 1, int.MaxValue, "Sort", 0, tableName, "Sort");
            json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// 删除设备参数
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelParameterSetting(DataRow Row)
        {
            // Deletion is left to the procedure, which is identified only by SystemId, RankId and
            // the current user.
            SqlParameter[] parameters =
                {
                    new SqlParameter("@SystemId",Row["SystemId"].ToString()),
                    new SqlParameter("@RankId",Row["RankId"].ToString()),
                    new SqlParameter("@UserCode",bp.LoginUserCode),
                };
            DbHelperSQLP helper = new DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            // As with saving, the first cell of the procedure's first table is returned, and an
            // empty result throws.
            string result = helper.RunProcedure("Proc_Eq_DelParameterSetting", parameters, "ds").Tables[0].Rows[0][0].ToString();
            return result;
        }

        /// <summary>
        /// 判断设备系统是否存在参数
        /// </summary>
        /// <returns></returns>
        public string CheckParameterSetting(DataRow Row)
        {
            string strSql = "";
            string returnValue = "";
            // Counts the active parameter rows of one rank. The count is returned as text, so "0"
            // means the rank has none.
            strSql = @" SELECT COUNT(1) FROM dbo.Tb_Eq_ParameterSetting WHERE RankId='" + EscapeSqlValue(Row["RankId"]) + "' AND ISNULL(IsDelete,0)=0";
            returnValue = new ELBELIA.DBUtility.DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSql).Tables[0].Rows[0][0].ToString();
            return returnValue;
        }

        #endregion

        #region 点巡检标准

        /// <summary>
        /// 获取点巡检标准列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetInspectionStandardList(DataRow Row)
        {
            string where = " and ISNULL(IsDelete,0)=0 ";

            //设备层级
            if (Row.Table.Columns.Contains("RankId") && !string.IsNullOrEmpty(Row["RankId"].ToString()))
            {
                where += " AND RankId = '" + EscapeSqlValue(Row["RankId"].ToString().Trim()) + "'";
            }
            string tableName = "View_Tb_Eq_InspectionStandard_Filter";
            // Paged and ordered by Sort, keyed on Id.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, where.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0, tableName, "Id");
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// 获取点巡检标准详细
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetInspectionStandardById(DataRow Row)
        {
            // With no Id the filter stays empty. Page 1 with size 1 then returns the first row of
            // the whole view by Sort, and this query does not add the IsDelete filter.
            string where = "";
            if (Row.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(Row["Id"].ToString()))
            {
                where += " AND Id = '" + EscapeSqlValue(Row["Id"].ToString().Trim()) + "'";
            }
            string tableName = "View_Tb_Eq_InspectionStandard_Filter";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, where.ToString(), 1, 1, "Sort", 0, tableName, "Id");
            // Serialized as a plain array, normally of at most one row, rather than as grid JSON.
            string json = JSONHelper.FromDataTable(ds.Tables[0]);
            return json;
        }
        
        /// <summary>
        /// 保存点巡检标准
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveInspectionStandard(DataRow Row)
        {
            // The save has no duplicate check and no try block, so a failure in FillModel or in
            // the business object propagates to the caller. Any return value is "true".
            AppGlobal.FillModel(Row, ModelInspectionStandard);
            //判断添加或修改
            if (Row["OpType"].ToString() == "insert")
            {
                // Insert assigns a GUID Id and the creator stamp. Update keeps the Id from the
                // request and stamps the operator.
                ModelInspectionStandard.Id = Guid.NewGuid().ToString();
                ModelInspectionStandard.AddTime = DateTime.Now;
                ModelInspectionStandard.AddUserId = bp.LoginUserCode;
                BllInspectionStandard.Add(ModelInspectionStandard);
            }
            else
            {
                ModelInspectionStandard.OperationTime = DateTime.Now;
                ModelInspectionStandard.OperationUserId = bp.LoginUserCode;
                BllInspectionStandard.Update(ModelInspectionStandard);
            }
            return "true";
        }

        /// <summary>
        /// 删除点巡检标准
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelInspectionStandard(DataRow Row)
        {
            try
            {
                string IdList = "";
                // Without an IdList the method does nothing and still reports "true".
                if (Row.Table.Columns.Contains("IdList") && !string.IsNullOrEmpty(Row["IdList"].ToString()))
                {
                    IdList = Row["IdList"].ToString();
                    if (IdList.Length > 0)
                    {
                        // Typographic single quotes are normalised to straight ones so
                        // BuildSqlIdList can strip them. Example: "‘a’,‘b’" becomes "'a','b'",
                        // which is rebuilt as 'a','b'.
                        IdList = IdList.Replace('‘', '\'').Replace('’', '\''); ;
                        IdList = BuildSqlIdList(IdList);
                        // Only the standards themselves are marked deleted. Their rows in
                        // Tb_EQ_InspectionStandardDetail are not changed by this statement.
                        string strSql = " update Tb_EQ_InspectionStandard set IsDelete=1,DelUserId='" + bp.LoginUserCode + "',DelTime=getdate() where id in(" + IdList + ") ";
                        ELBELIA.DBUtility.DbHelperSQLP sqlp = new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr);
                        sqlp.ExecuteSql(strSql);
                    }
                }

            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "true";
        }

        #endregion

        #region 点巡检标准作业项目列表

        /// <summary>
        /// 获取点巡检标准作业项目列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetInspectionStandardDetailList(DataRow Row)
        {
            // Job items are scoped to one standard when InspectionStandardId is given. Otherwise
            // every active item is paged.
            string where = " and ISNULL(IsDelete,0)=0 ";

            //点巡检标准
            if (Row.Table.Columns.Contains("InspectionStandardId") && !string.IsNullOrEmpty(Row["InspectionStandardId"].ToString()))
            {
                where += " AND InspectionStandardId = '" + EscapeSqlValue(Row["InspectionStandardId"].ToString().Trim()) + "'";
            }
            string tableName = "View_Tb_Eq_InspectionStandardDetail_Filter";
            // Keyed on DetailId, the job item's own key.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, where.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0, tableName, "DetailId");
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// 获取点巡检标准作业项目详细
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetInspectionStandardDetailById(DataRow Row)
        {
            string where = "";
            // As in GetInspectionStandardById, a missing DetailId returns the first row of the
            // view by Sort.
            if (Row.Table.Columns.Contains("DetailId") && !string.IsNullOrEmpty(Row["DetailId"].ToString()))
            {
                where += " AND DetailId = '" + EscapeSqlValue(Row["DetailId"].ToString().Trim()) + "'";
            }
            string tableName = "View_Tb_Eq_InspectionStandardDetail_Filter";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, where.ToString(), 1, 1, "Sort", 0, tableName, "DetailId");
            string json = JSONHelper.FromDataTable(ds.Tables[0]);
            return json;
        }

        /// <summary>
        /// 保存点巡检标准作业项目列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveInspectionStandardDetail(DataRow Row)
        {
            // Uses the class-level detail model. Insert assigns a new GUID DetailId, and update
            // relies on the DetailId supplied in the request.
            AppGlobal.FillModel(Row, ModelInspectionStandardDetail);
            //判断添加或修改
            if (Row["OpType"].ToString() == "insert")
            {
                ModelInspectionStandardDetail.DetailId = Guid.NewGuid().ToString();
                ModelInspectionStandardDetail.AddTime = DateTime.Now;
                ModelInspectionStandardDetail.AddUserId = bp.LoginUserCode;
                BllInspectionStandardDetail.Add(ModelInspectionStandardDetail);
            }
            else
            {
                ModelInspectionStandardDetail.OperationTime = DateTime.Now;
                ModelInspectionStandardDetail.OperationUserId = bp.LoginUserCode;
                BllInspectionStandardDetail.Update(ModelInspectionStandardDetail);
            }
            return "true";
        }

        /// <summary>
        /// 删除点巡检标准作业项目列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelInspectionStandardDetail(DataRow Row)
        {
            try
            {
                string IdList = "";
                if (Row.Table.Columns.Contains("IdList") && !string.IsNullOrEmpty(Row["IdList"].ToString()))
                {
                    IdList = Row["IdList"].ToString();
                    if (IdList.Length > 0)
                    {
                        IdList = IdList.Replace('‘', '\'').Replace('’', '\''); ;
                        // Same quote normalisation as DelInspectionStandard, producing a quoted IN
                        // list of DetailIds.
                        IdList = BuildSqlIdList(IdList);
                        // Only the listed job items are soft-deleted, recording the current user
                        // and server time.
                        string strSql = " update Tb_EQ_InspectionStandardDetail set IsDelete=1,DelUserId='" + bp.LoginUserCode + "',DelTime=getdate() where DetailId in(" + IdList + ") ";
                        ELBELIA.DBUtility.DbHelperSQLP sqlp = new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr);
                        sqlp.ExecuteSql(strSql);
                    }
                }

            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "true";
        }

        #endregion

        #region 系统空间

        /// <summary>
        /// 获取系统空间
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetSysSpace(DataRow Row)
        {
            // Lists every active system space with no further filter.
            string where = " AND ISNULL(IsDelete,0)=0";
            string tableName = "Tb_Eq_InspectionStandard_Space";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, where.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0, tableName, "Id");
            // Although GetList pages the data, only the table is serialized as a plain array, so
            // the total count is not part of the reply.
            string json = JSONHelper.FromDataTable(ds.Tables[0]);
            return json;
        }

        #endregion

        #region 点巡检标准(空间)

        /// <summary>
        /// 获取点巡检标准空间列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetInspectionStandardSpaceList(DataRow Row)
        {
            // Same table data as GetSysSpace, but read through the filter view and returned as
            // grid JSON with paging.
            string where = " and ISNULL(IsDelete,0)=0 ";
            string tableName = "View_Tb_Eq_InspectionStandard_Space_Filter";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, where.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0, tableName, "Id");
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// 获取点巡检标准空间详细
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetInspectionStandardSpaceById(DataRow Row)
        {
            string where = "";
            if (Row.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(Row["Id"].ToString()))
            {
                where += " AND Id = '" + EscapeSqlValue(Row["Id"].ToString().Trim()) + "'";
            }
            string tableName = "View_Tb_Eq_InspectionStandard_Space_Filter";
            // A missing Id returns the view's first row by Sort.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, where.ToString(), 1, 1, "Sort", 0, tableName, "Id");
            string json = JSONHelper.FromDataTable(ds.Tables[0]);
            return json;
        }

        /// <summary>
        /// 保存点巡检标准空间
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveInspectionStandardSpace(DataRow Row)
        {
            // Returns "false" for a duplicate and "true" after a write. Database errors are not
            // caught.
            AppGlobal.FillModel(Row, ModelInspectionStandard_Space);
            string strSql = "";
            string returnValue = "";
            //判断添加或修改
            if (Row["OpType"].ToString() == "insert")
            {
                // A space is considered a duplicate when an active row has the same SpaceName and
                // InspectionTypeId. The same name may therefore appear under another inspection
                // type.
                strSql = "SELECT COUNT(1) FROM Tb_Eq_InspectionStandard_Space WHERE ISNULL(IsDelete,0)=0 AND SpaceName='"
                   + EscapeSqlValue(ModelInspectionStandard_Space.SpaceName) + "' AND InspectionTypeId='" + EscapeSqlValue(ModelInspectionStandard_Space.InspectionTypeId) + "'";
                returnValue = (new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr)).Query(strSql).Tables[0].Rows[0][0].ToString();
                // A count of exactly one matching active row rejects the insert before any write.
                if (returnValue == "1")
                {
                    return "false";
                }

                // Only after the check passes does the insert get its GUID and creator stamp.
                ModelInspectionStandard_Space.Id = Guid.NewGuid().ToString();
                ModelInspectionStandard_Space.AddTime = DateTime.Now;
                ModelInspectionStandard_Space.AddUserId = bp.LoginUserCode;
                BllInspectionStandard_Space.Add(ModelInspectionStandard_Space);
            }
            else
            {
                // The update excludes its own Id, so saving a space under its current name does
                // not count as a duplicate.
                strSql = "SELECT COUNT(1) FROM Tb_Eq_InspectionStandard_Space WHERE ISNULL(IsDelete,0)=0 AND SpaceName='"
                    + EscapeSqlValue(ModelInspectionStandard_Space.SpaceName) + "' AND InspectionTypeId='" + EscapeSqlValue(ModelInspectionStandard_Space.InspectionTypeId) + "' AND Id<>'" + EscapeSqlValue(ModelInspectionStandard_Space.Id) + "'";
                returnValue = (new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr)).Query(strSql).Tables[0].Rows[0][0].ToString();
                if (returnValue == "1")
                {
                    return "false";
                }

                ModelInspectionStandard_Space.OperationTime = DateTime.Now;
                ModelInspectionStandard_Space.OperationUserId = bp.LoginUserCode;
                BllInspectionStandard_Space.Update(ModelInspectionStandard_Space);
            }
            return "true";
        }

        /// <summary>
        /// 可以删除点巡检标准空间
        /// </summary>
        /// <returns></returns>
        public string CanDelInspectionStandardSpace(DataRow Row)
        {
            // Only reads. It reports "true" when none of the listed ids is used by an active
            // Tb_Eq_Space row, and "false" otherwise. A missing IdList also yields "false", and an
            // error yields its message.
            try
            {
                string IdList = "";
                if (Row.Table.Columns.Contains("IdList") && !string.IsNullOrEmpty(Row["IdList"].ToString()))
                {
                    IdList = Row["IdList"].ToString();
                    if (IdList.Length > 0)
                    {
                        IdList = IdList.Replace('‘', '\'').Replace('’', '\'');
                        IdList = BuildSqlIdList(IdList);
                        // Counts active spaces whose SysSpaceId is among the listed values.
                        string strSql = @"SELECT COUNT(1) FROM dbo.Tb_Eq_Space WHERE ISNULL(IsDelete,0)=0 AND SysSpaceId IN (" + IdList + ") ";
                        string returnValue = (new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr)).Query(strSql).Tables[0].Rows[0][0].ToString();
                        // Any count other than "0" falls through to the "false" at the end.
                        if (returnValue == "0")
                        {
                            return "true";
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "false";
        }

        /// <summary>
        /// 删除点巡检标准空间
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelInspectionStandardSpace(DataRow Row)
        {
            try
            {
                string IdList = "";
                if (Row.Table.Columns.Contains("IdList") && !string.IsNullOrEmpty(Row["IdList"].ToString()))
                {
                    IdList = Row["IdList"].ToString();
                    if (IdList.Length > 0)
                    {
                        IdList = IdList.Replace('‘', '\'').Replace('’', '\'');
                        IdList = BuildSqlIdList(IdList);
                        // This delete matches SpaceName, not Id. Every active row whose name is in
                        // the list is marked deleted, across all inspection types.
                        // CanDelInspectionStandardSpace, by contrast, checks its list against
                        // SysSpaceId.
                        string strSql = " update Tb_Eq_InspectionStandard_Space set IsDelete=1,DelUserId='" + bp.LoginUserCode
                            + "',DelTime=getdate() where SpaceName in(" + IdList + ") and ISNULL(IsDelete,0)=0";
                        ELBELIA.DBUtility.DbHelperSQLP sqlp = new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr);
                        sqlp.ExecuteSql(strSql);
                    }
                }

            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "true";
        }
        #endregion
        #region 点巡检标准作业项目列表(空间)

        #region 点巡检标准作业项目列表(空间)

        /// <summary>
        /// 获取点巡检标准作业项目列表(空间)
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetInspectionStandardDetailSpaceList(DataRow Row)
        {
            // Mirrors GetInspectionStandardDetailList, but reads the space variant's view.
            string where = " and ISNULL(IsDelete,0)=0 ";

            //点巡检标准
            if (Row.Table.Columns.Contains("InspectionStandardId") && !string.IsNullOrEmpty(Row["InspectionStandardId"].ToString()))
            {
                where += " AND InspectionStandardId = '" + EscapeSqlValue(Row["InspectionStandardId"].ToString().Trim()) + "'";
            }
            string tableName = "View_Tb_Eq_InspectionStandardDetail_Space_Filter";
            // Paged by Sort and keyed on DetailId.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, where.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0, tableName, "DetailId");
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// 获取点巡检标准作业项目空间详细
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetInspectionStandardDetailSpaceById(DataRow Row)
        {
            string where = "";
            // Without a DetailId the first row of the view by Sort is returned.
            if (Row.Table.Columns.Contains("DetailId") && !string.IsNullOrEmpty(Row["DetailId"].ToString()))
            {
                where += " AND DetailId = '" + EscapeSqlValue(Row["DetailId"].ToString().Trim()) + "'";
            }
            string tableName = "View_Tb_Eq_InspectionStandardDetail_Space_Filter";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, where.ToString(), 1, 1, "Sort", 0, tableName, "DetailId");
            string json = JSONHelper.FromDataTable(ds.Tables[0]);
            return json;
        }

        /// <summary>
        /// 保存点巡检标准作业项目列表(空间)
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveInspectionStandardDetailSpace(DataRow Row)
        {
            // Same insert and update split as the equipment job items, on the space model and
            // business object.
            AppGlobal.FillModel(Row, ModelInspectionStandardDetail_Space);
            //判断添加或修改
            if (Row["OpType"].ToString() == "insert")
            {
                ModelInspectionStandardDetail_Space.DetailId = Guid.NewGuid().ToString();
                ModelInspectionStandardDetail_Space.AddTime = DateTime.Now;
                ModelInspectionStandardDetail_Space.AddUserId = bp.LoginUserCode;
                BllInspectionStandardDetail_Space.Add(ModelInspectionStandardDetail_Space);
            }
            else
            {
                ModelInspectionStandardDetail_Space.OperationTime = DateTime.Now;
                ModelInspectionStandardDetail_Space.OperationUserId = bp.LoginUserCode;
                BllInspectionStandardDetail_Space.Update(ModelInspectionStandardDetail_Space);
            }
            return "true";
        }

        /// <summary>
        /// 删除点巡检标准作业项目列表(空间)
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelInspectionStandardDetailSpace(DataRow Row)
        {
            try
            {
                string IdList = "";
                if (Row.Table.Columns.Contains("IdList") && !string.IsNullOrEmpty(Row["IdList"].ToString()))
                {
                    IdList = Row["IdList"].ToString();
                    if (IdList.Length > 0)
                    {
                        IdList = IdList.Replace('‘', '\'').Replace('’', '\''); ;
                        IdList = BuildSqlIdList(IdList);
                        // Soft-deletes the listed space job items by DetailId, after the same
                        // quote normalisation as the other deletes.
                        string strSql = " update Tb_Eq_InspectionStandardDetail_Space set IsDelete=1,DelUserId='" + bp.LoginUserCode
                            + "',DelTime=getdate() where DetailId in(" + IdList + ") ";
                        ELBELIA.DBUtility.DbHelperSQLP sqlp = new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr);
                        sqlp.ExecuteSql(strSql);
                    }
                }

            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "true";
        }

        #endregion

        #endregion

        #region 保养标准

        #region 保养标准

        /// <summary>
        /// 获取保养标准列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetMaintenanceStandardList(DataRow Row)
        {
            // Maintenance standards are listed per rank like inspection standards, from their own
            // filter view.
            string where = " and ISNULL(IsDelete,0)=0 ";

            //设备层级
            if (Row.Table.Columns.Contains("RankId") && !string.IsNullOrEmpty(Row["RankId"].ToString()))
            {
                where += " AND RankId = '" + EscapeSqlValue(Row["RankId"].ToString().Trim()) + "'";
            }
            string tableName = "View_Tb_Eq_MaintenanceStandard_Filter";
            // Paged by Sort and keyed on Id.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, where.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0, tableName, "Id");
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// 获取保养标准详细
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetMaintenanceStandardById(DataRow Row)
        {
            // Without an Id the view's first row by Sort is returned, with no IsDelete filter.
            string where = "";
            if (Row.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(Row["Id"].ToString()))
            {
                where += " AND Id = '" + EscapeSqlValue(Row["Id"].ToString().Trim()) + "'";
            }
            string tableName = "View_Tb_Eq_MaintenanceStandard_Filter";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, where.ToString(), 1, 1, "Sort", 0, tableName, "Id");
            string json = JSONHelper.FromDataTable(ds.Tables[0]);
            return json;
        }

        #endregion



        #endregion

        #region SQL文本

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            // null gives "". Any other value is turned into text and each single quote is doubled,
            // so it's becomes it''s inside a quoted literal. DBNull.Value is not null, and its
            // ToString yields "".
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 重新生成带引号的ID列表
        /// </summary>
        private static string BuildSqlIdList(string idList)
        {
            // Splits on commas only, so an empty input gives one item and produces ''. A doubled
            // comma likewise yields an empty '' entry.
            string[] items = idList.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                // Each item is trimmed of whitespace, then of surrounding single quotes, and any
                // quotes left inside are doubled before rewrapping. Example: " 'a' , b" becomes
                // 'a','b'.
                items[i] = "'" + items[i].Trim().Trim('\'').Replace("'", "''") + "'";
            }
            return string.Join(",", items);
        }

        #endregion
    }
}
