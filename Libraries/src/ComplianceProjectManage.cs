/*
 * Serves compliance projects and their issue (detail) records through one string-keyed entry
 * point, and every path returns a JSON string. Operate takes the first request row and routes it
 * by OpType to a list, single-record, save or soft-delete handler. Each handler builds SQL text
 * from that row and from the Bp.Login* values. Details point to their project through
 * ProjectManageID, and both kinds own rows in Tb_HSPR_ComplianceFile through KeyID, so the two
 * delete handlers also flag those dependents. Save and delete handlers catch exceptions and report
 * them inside a serialized ExecResult rather than throwing.
 */
using System;
using System.Data;
using System.Text;
using ELBELIA.BLL.Cp;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using ELBELIA.Model.Data;
using Model.SystemBase;
using Newtonsoft.Json;
using ELBELIA.BLL.HSPR;
using ELBELIA.Model.HSPR;
namespace Libraries
{
    /// <summary>
    /// Summary description for ComplianceProjectManage 合规项目管理
    /// </summary>
    public class ComplianceProjectManage : PubInfo
    {
        /// <summary>
        /// Receives the page count from every paged BaseGetData.GetList call in this class, and
        /// each list or single-record call overwrites it.
        /// </summary>
        private int PageCount;
        /// <summary>
        /// Receives the total row count from the same paged calls and is overwritten in the same
        /// way.
        /// </summary>
        private int Counts;
        //后台请求入口
        public override string Operate(string OpType, DataTable Data)
        {
            string resultMsg = "";

            // Only the first row is read, so the request table must hold at least one row; on an
            // empty table Rows[0] throws IndexOutOfRangeException.
            DataRow drow = Data.Rows[0];

            DataSet DataSetTemp = new DataSet();

            //获取参数
            string ID = string.Empty; //数据ID
            StringBuilder SqlWhere = new StringBuilder();//SQL条件字符串

            // An OpType that matches no case leaves resultMsg as the empty string, and that is
            // what the caller gets back.
            switch (OpType)
            {
                case "GetList":
                    resultMsg = GetList(drow);
                    break;
                case "GetByID":
                    resultMsg = GetByID(drow);
                    break;
                case "Save":
                    resultMsg = Save(drow);
                    break;
                case "Del":
                    resultMsg = Del(drow);
                    break;
                #region 合规问题
                case "GetNobiolationList":
                    resultMsg = GetNobiolationList(drow);
                    break;
                case "GetNobiolationByID":
                    resultMsg = GetNobiolationByID(drow);
                    break;
                case "SaveNobiolation":
                    resultMsg = SaveNobiolation(drow);
                    break;
                case "DelNobiolation":
                    resultMsg = DelNobiolation(drow);
                    break;
                    #endregion
            }

            return resultMsg;
        }

        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetList(DataRow Row)
        {
            // Every filter below is appended as an " AND ..." fragment to this base clause, which
            // keeps only rows whose IsDelete is NULL or 0.
            string sqlWhere = " AND ISNULL(IsDelete,0)=0";

            // A CommID value takes precedence over the organisation filter: CommID "5" yields "
            // and CommID in (5)". Only when CommID is missing, empty or "0" does the organisation
            // branch run.
            if (Row.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(Row["CommID"].ToString()) && Row["CommID"].ToString() != "0")
            {
                // The value passes through AppGlobal.StrToInt before concatenation, so the IN list
                // receives the integer form.
                sqlWhere += " and CommID in (" + AppGlobal.StrToInt(Row["CommID"].ToString()) + ")";
            }
            else
            {
                // When Bp.LoginOrganCode is "01" no organisation filter is added. Any other code
                // matches OrganCode values that start with it, e.g. "0102" matches "010203".
                if (Bp.LoginOrganCode != "01")
                {
                    sqlWhere += " and OrganCode like '" + Bp.LoginOrganCode + "%'";
                }
            }

            if (Row.Table.Columns.Contains("TypeSetLevelOne") && !string.IsNullOrEmpty(Row["TypeSetLevelOne"].ToString()))
            {
                string strs = Row["TypeSetLevelOne"].ToString();
                // Quotes are doubled before splitting, so each comma-separated value becomes one
                // quoted SQL literal: "a,b'c" becomes "a','b''c", giving in ('a','b''c').
                strs = String.Join("','", (strs.Replace("'", "''").Split(','))); ;
                sqlWhere += " and TypeSetLevelOne in ('" + strs + "')";
            }

            // This uses the same multi-value handling as the first-level type, applied to the
            // column spelled TypesetlevelTwo.
            if (Row.Table.Columns.Contains("TypesetlevelTwo") && !string.IsNullOrEmpty(Row["TypesetlevelTwo"].ToString()))
            {
                string strs = Row["TypesetlevelTwo"].ToString();
                strs = String.Join("','", (strs.Replace("'", "''").Split(','))); ;
                sqlWhere += " and TypesetlevelTwo in ('" + strs + "')";
            }

            if (Row.Table.Columns.Contains("PlanEndTimeStart") && !string.IsNullOrEmpty(Row["PlanEndTimeStart"].ToString()))
            {
                // Although the request key is PlanEndTimeStart, this bound applies to RemindDate,
                // converted to style 23 (yyyy-mm-dd) text. The comparison is therefore a string
                // comparison against the value StrDateToDate returns.
                sqlWhere += " And CONVERT(VARCHAR(100),RemindDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["PlanEndTimeStart"].ToString())) + "'";
            }

            if (Row.Table.Columns.Contains("PlanEndTimeEnd") && !string.IsNullOrEmpty(Row["PlanEndTimeEnd"].ToString()))
            {
                // Both sides are reduced to the date part, so the upper bound includes the whole
                // end day.
                sqlWhere += " And CONVERT(VARCHAR(100),RemindDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["PlanEndTimeEnd"].ToString())) + "'";
            }

            // "全部" or an empty value leaves this unfiltered. "否" selects rows whose IsOverDue is
            // "有效", and every other value selects "无效".
            if (Row.Table.Columns.Contains("IsOverDue") && !string.IsNullOrEmpty(Row["IsOverDue"].ToString()) && Row["IsOverDue"].ToString() != "全部")
            {
                sqlWhere += " AND IsOverDue='" + (Row["IsOverDue"].ToString() == "否" ? "有效" : "无效") + "'";
            }

            string tableName = "View_Tb_HSPR_ComplianceProjectManageFilter";

            // The page and rows columns are required: a missing column makes the DataRow indexer
            // throw, and a non-numeric value makes Convert.ToInt32 throw. Neither is caught here.
            DataSet DataSetTemp = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sqlWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "OrganCode,CommID,AwardDate", 0, tableName, "ID");

            string result = JSONHelper.ToEasyUiGrid(DataSetTemp);
            return result;

        }
        /// <summary>
        /// 根据ID获取单条数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetByID(DataRow Row)
        {
            StringBuilder sqlWhere = new StringBuilder();
            sqlWhere.Append(" AND ISNULL(IsDelete,0)=0 ");
            Bll_Tb_CP_SysPoint bllSysPoint = new Bll_Tb_CP_SysPoint();
            // Without an ID the filter only excludes deleted rows, and the page size of 1 below
            // still returns one row, the first in AddTime order.
            if (Row.Table.Columns.Contains("ID") && !string.IsNullOrEmpty(Row["ID"].ToString()))
            {
                // Single quotes in the ID are doubled so the value stays one SQL literal.
                sqlWhere.Append(" And ID = '" + Row["ID"].ToString().Replace("'", "''") + "'");
            }
            string tableName = "View_Tb_HSPR_ComplianceProjectManageFilter";
            DataSet DataSetTemp = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sqlWhere.ToString(), 1, 1, "AddTime", 1, tableName, "ID");
            // Serialises the first result table, which holds zero rows when nothing matches.
            string result = JSONHelper.FromDataTable(DataSetTemp.Tables[0]);
            return result;
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string Save(DataRow dr)
        {
            //定义业务执行返回结果实体
            ExecResult ceEntity = new ExecResult();
            string sql = string.Empty; //定义通用sql
            try
            {
                //生成Model
                Tb_HSPR_ComplianceProjectManage model = new Tb_HSPR_ComplianceProjectManage();
                // After AppGlobal.FillModel fills the model from the row, the branch below
                // overwrites the audit fields, so those values come from the Bp.Login* values and
                // the clock rather than from the request.
                AppGlobal.FillModel(dr, model);//数据填充至对象

                // The request row must carry an OpType column. Only the exact text "insert"
                // inserts; any other value, including "Insert", takes the update branch.
                if (dr["OpType"].ToString() == "insert")
                {
                    model.AddUserCode = Bp.LoginUserCode;
                    model.AddTime = DateTime.Now;
                    // New projects take CommID and OrganCode from Bp.LoginCommID and
                    // Bp.LoginOrganCode, not from request values.
                    model.CommID = Bp.LoginCommID;
                    model.OrganCode = Bp.LoginOrganCode;
                    sql = SqlBuilderHelper.GetInsertSql<Tb_HSPR_ComplianceProjectManage>(model, "");
                }
                else
                {
                    model.UpdateUserCode = Bp.LoginUserCode;
                    model.UpdateTime = DateTime.Now;
                    // ID is passed as the key column. The listed columns (CommID, OrganCode, the
                    // delete fields and the Add* fields) are ones this branch never sets on the
                    // model.
                    sql = SqlBuilderHelper.GetUpdateSql<Tb_HSPR_ComplianceProjectManage>(model, "", "ID", "CommID,OrganCode,IsDelete,AddUserCode,AddTime,DelUserCode,DelTime", "");
                }
                // result is true only when ExecuteSql returns a value above zero.
                ceEntity.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception ex)
            {
                ceEntity.msg = "程序异常!";
                // msg gets a fixed message, and data gets the full exception text, including the
                // stack trace, from ex.ToString().
                ceEntity.data = ex.ToString();
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(ceEntity);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string Del(DataRow dr)
        {
            ExecResult ceEntity = new ExecResult();
            string sql = "";
            try
            {
                // The whole idList value is treated as one ID: quotes are doubled and it is
                // compared with =, so it matches a single record, not a comma list.
                string idList = dr["idList"].ToString().Replace("'", "''");
                // Soft delete in one batch sent through a single ExecuteSql call. It flags the
                // project, its detail rows by ProjectManageID, and the files whose KeyID is the
                // project ID.
                sql = " UPDATE Tb_HSPR_ComplianceProjectManage SET IsDelete=1,DelUserCode='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ID ='" + idList + "';";
                sql += " UPDATE Tb_HSPR_ComplianceProjectManageDetail SET IsDelete=1,DelUserCode='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ProjectManageID ='" + idList + "';";
                // The file table records the deleting user in DelUserId, not DelUserCode.
                sql += " UPDATE Tb_HSPR_ComplianceFile SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE KeyID ='" + idList + "';";
                ceEntity.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception ex)
            {
                ceEntity.msg = "程序异常!";
                ceEntity.data = ex.ToString();
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(ceEntity);

        }
        #region 合规问题
        /// <summary>
        /// 合规问题列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetNobiolationList(DataRow Row)
        {
            // Issues are read directly from the detail table rather than a view, with soft-deleted
            // rows excluded.
            string sqlWhere = " AND ISNULL(IsDelete,0)=0";
            // Without ProjectManageID the list spans the issues of every project.
            if (Row.Table.Columns.Contains("ProjectManageID") && !string.IsNullOrEmpty(Row["ProjectManageID"].ToString()))
            {
                sqlWhere += " and ProjectManageID ='" + Row["ProjectManageID"].ToString().Replace("'", "''") + "'";
            }
            string tableName = "Tb_HSPR_ComplianceProjectManageDetail";
            // Issues are sorted by IssueDate with flag 1, whereas the project list passes 0 with
            // its sort columns.
            DataSet DataSetTemp = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sqlWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IssueDate", 1, tableName, "ID");
            string result = JSONHelper.ToEasyUiGrid(DataSetTemp);
            return result;
        }
        /// <summary>
        /// 根据ID获取合规问题单条数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetNobiolationByID(DataRow Row)
        {
            StringBuilder sqlWhere = new StringBuilder();
            sqlWhere.Append(" AND ISNULL(IsDelete,0)=0 ");
            Bll_Tb_CP_SysPoint bllSysPoint = new Bll_Tb_CP_SysPoint();
            if (Row.Table.Columns.Contains("ID") && !string.IsNullOrEmpty(Row["ID"].ToString()))
            {
                sqlWhere.Append(" And ID = '" + Row["ID"].ToString().Replace("'", "''") + "'");
            }
            // Uses the same single-row pattern as GetByID, applied to the detail table.
            string tableName = "Tb_HSPR_ComplianceProjectManageDetail";
            DataSet DataSetTemp = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sqlWhere.ToString(), 1, 1, "AddTime", 1, tableName, "ID");
            string result = JSONHelper.FromDataTable(DataSetTemp.Tables[0]);
            return result;
        }
        /// <summary>
        /// 保存合规问题
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string SaveNobiolation(DataRow dr)
        {
            //定义业务执行返回结果实体
            ExecResult ceEntity = new ExecResult();
            string sql = string.Empty; //定义通用sql
            try
            {
                //生成Model
                Tb_HSPR_ComplianceProjectManageDetail model = new Tb_HSPR_ComplianceProjectManageDetail();
                AppGlobal.FillModel(dr, model);//数据填充至对象

                // New issues get only the Add* audit values. No CommID or OrganCode is stamped
                // here, unlike project saves.
                if (dr["OpType"].ToString() == "insert")
                {
                    model.AddUserCode = Bp.LoginUserCode;
                    model.AddTime = DateTime.Now;
                    sql = SqlBuilderHelper.GetInsertSql<Tb_HSPR_ComplianceProjectManageDetail>(model, "");
                }
                else
                {
                    model.UpdateUserCode = Bp.LoginUserCode;
                    model.UpdateTime = DateTime.Now;
                    // ProjectManageID is in the excluded list, so an update leaves the issue
                    // attached to the project it was created under.
                    sql = SqlBuilderHelper.GetUpdateSql<Tb_HSPR_ComplianceProjectManageDetail>(model, "", "ID", "ProjectManageID,IsDelete,AddUserCode,AddTime,DelUserCode,DelTime", "");
                }
                ceEntity.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception ex)
            {
                ceEntity.msg = "程序异常!";
                ceEntity.data = ex.ToString();
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(ceEntity);
        }
        /// <summary>
        ///删除合规问题
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string DelNobiolation(DataRow dr)
        {
            ExecResult ceEntity = new ExecResult();
            string sql = "";
            try
            {
                // idList is one issue ID, matched with = after its quotes are doubled.
                string idList = dr["idList"].ToString().Replace("'", "''");
                // Flags the issue and the files whose KeyID is the issue ID, so a file's KeyID can
                // hold either a project ID or an issue ID.
                sql = " UPDATE Tb_HSPR_ComplianceProjectManageDetail SET IsDelete=1,DelUserCode='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ID ='" + idList + "';";
                sql += " UPDATE Tb_HSPR_ComplianceFile SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE KeyID ='" + idList + "';";
                ceEntity.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception ex)
            {
                ceEntity.msg = "程序异常!";
                ceEntity.data = ex.ToString();
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(ceEntity);
        }
        #endregion
    }
}
