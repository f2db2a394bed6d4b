/*
 * Serves the back-office requests for visit surveys. Operate takes an operation name and a
 * DataTable, and passes the table's first row to the handler for that name. Most handlers build
 * SQL strings and run them through DbHelperSQLP or BaseGetData.GetList. They return JSON, either
 * an EasyUI grid, a serialized DataTable or an ExecResult, or the plain text "true" or an
 * exception message. Reference data (dictionary entries, visit categories, questionnaire
 * categories, visit ways, issue settings) is soft-deleted through IsDelete, and GetIsDel blocks a
 * delete while live rows still point at the ids. Plan, questionnaire and visit-detail saves run a
 * stored procedure with the plan id after their writes, so those calls must stay after the writes
 * they follow.
 */
using BusinessRule;
using DBComTables.Sys;
using ELBELIA.BLL.Cp;
using ELBELIA.BLL.HSPR;
using ELBELIA.DBUtility;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Libraries
{
    /// <summary>
    /// Visit overrides Operate from PubInfo. Every handler takes one DataRow and returns a string,
    /// so a handler can also be called directly with a row that has the columns it expects. The
    /// PageCount and Counts fields are shared by all calls made on one instance.
    /// </summary>
    public class Visit : PubInfo
    {
        /// <summary>
        /// Receives the page count through the out argument of BaseGetData.GetList, but only in
        /// handlers that don't declare a local of the same name. GetListDictionary and the other
        /// Help-based list methods declare their own PageCount, which hides this field, so the
        /// field keeps whatever the last non-shadowing call wrote.
        /// </summary>
        private int PageCount = 0;//总页数
        /// <summary>
        /// Filled the same way as PageCount, but with the total row count, by the handlers that
        /// don't hide it with a local.
        /// </summary>
        private int Counts = 0;//总行数
                               //页面自动引用的公共类，用于获取全局变量
        BasePage bp = new BasePage();

        /// <summary>
        /// 执行服务请求入口
        /// </summary>
        /// <param name="opType">请求方法名</param>
        /// <param name="data">传递数据</param>
        /// <returns></returns>
        public override string Operate(string opType, DataTable data)
        {
            // Stays empty unless a case below matches, so an unknown opType yields an empty string
            // rather than an error.
            string output = string.Empty;
            // Only the first row is used. A DataTable with no rows throws here before any handler
            // runs, and Operate has no try block, so that exception reaches the caller.
            DataRow dr = data.Rows[0];
            // Names are matched exactly and case-sensitively. Each case stores one handler's JSON
            // or text in output.
            switch (opType)
            {
                case "GetModelDictionary":
                    output = GetModelDictionary(dr);
                    break;
                case "GetListDictionary":
                    output = GetListDictionary(dr);
                    break;
                case "GetListDataTableDictionary":
                    output = GetListDataTableDictionary(dr);
                    break;
                case "SaveDictionary":
                    output = SaveDictionary(dr);
                    break;
                case "DelDictionary":
                    output = DelDictionary(dr);
                    break;


                case "GetModelVisitCategory":
                    output = GetModelVisitCategory(dr);
                    break;
                case "GetListVisitCategory":
                    output = GetListVisitCategory(dr);
                    break;
                case "SaveVisitCategory":
                    output = SaveVisitCategory(dr);
                    break;
                case "DelVisitCategory":
                    output = DelVisitCategory(dr);
                    break;


                case "GetModelQuestionnaireCategory":
                    output = GetModelQuestionnaireCategory(dr);
                    break;
                case "GetListQuestionnaireCategory":
                    output = GetListQuestionnaireCategory(dr);
                    break;
                case "SaveQuestionnaireCategory":
                    output = SaveQuestionnaireCategory(dr);
                    break;
                case "DelQuestionnaireCategory":
                    output = DelQuestionnaireCategory(dr);
                    break;


                case "GetModelVisitWay":
                    output = GetModelVisitWay(dr);
                    break;
                case "GetListVisitWay":
                    output = GetListVisitWay(dr);
                    break;
                case "GetListDataTableVisitWay":
                    output = GetListDataTableVisitWay(dr);
                    break;
                case "SaveVisitWay":
                    output = SaveVisitWay(dr);
                    break;
                case "DelVisitWay":
                    output = DelVisitWay(dr);
                    break;

                case "GetModelVisitIssueSet":
                    output = GetModelVisitIssueSet(dr);
                    break;
                case "GetListVisitIssueSet":
                    output = GetListVisitIssueSet(dr);
                    break;
                case "SaveVisitIssueSet":
                    output = SaveVisitIssueSet(dr);
                    break;
                case "DelVisitIssueSet":
                    output = DelVisitIssueSet(dr);
                    break;

                // Returns at most 200 options of one issue, whatever the request's page fields
                // say.
                case "GetListVisitIssueSetOption":// 获取回访问题设定-选项分录表分页列表
                    output = GetListVisitIssueSetOption(dr);
                    break;



                // The plan handlers from here down mostly return the text "true" or an exception
                // message, not the ExecResult JSON the reference-data handlers use.
                case "GetVisitPlanList":
                    output = GetVisitPlanList(dr);
                    break;

                case "GetVisitPlanByID":
                    output = GetVisitPlanByID(dr);
                    break;

                case "SaveVisitPlan":
                    output = SaveVisitPlan(dr);
                    break;

                case "DelVisitPlanByID":
                    output = DelVisitPlanByID(dr);
                    break;

                case "GetVisitPlanQuestionnaireList":
                    output = GetVisitPlanQuestionnaireList(dr);
                    break;

                case "GetVisitPlanQuestionnaireByID":
                    output = GetVisitPlanQuestionnaireByID(dr);
                    break;
                case "SaveVisitPlanQuestionnaire":
                    output = SaveVisitPlanQuestionnaire(dr);
                    break;
                case "DelVisitPlanQuestionnaireByID":
                    output = DelVisitPlanQuestionnaireByID(dr);
                    break;
                case "GetListVisitPlanQuestionnaireOption":
                    output = GetListVisitPlanQuestionnaireOption(dr);
                    break;

                case "ReloadVisitPlanQuestionQuestionnaire":
                    output = ReloadVisitPlanQuestionQuestionnaire(dr);
                    break;


                // Returns a bare number as text, not JSON.
                case "GetCurrentHouseHoldCount":
                    output = GetCurrentHouseHoldCount(dr);
                    break;


                // Pages the file rows of a visit detail inline, not through a handler method. The
                // rows are ordered by PhotoTime, and the page and rows fields must be present and
                // numeric.
                case "GetFileList":
                    // Only live rows are listed. The KeyId condition, when sent, is appended to
                    // this text.
                    string fWhere = " AND ISNULL(IsDelete,0) = 0";
                    if (dr.Table.Columns.Contains("KeyId") && !string.IsNullOrEmpty(dr["KeyId"].ToString()))
                    {
                        // KeyId is the visit detail ID. SqlText doubles any single quote so the
                        // value stays inside the quoted literal.
                        fWhere += string.Format("AND VisitingCustomersDetailID ='{0}'", SqlText(dr["KeyId"].ToString()));
                    }

                    // PageCount and Counts here are the instance fields, so this call overwrites
                    // them.
                    DataSet fds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, fWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "PhotoTime", 1, "Tb_Visit_VisitingCustomersDetailFile", "ID");
                    output = JSONHelper.ToEasyUiGrid(fds);
                    break;

                // Pages the incidents linked to a visit detail, ordered by CommID then
                // IncidentDate. With no KeyID the filter is blank, so every row of
                // View_Tb_Visit_GetIncidentList is paged.
                case "GetVisitIncidentList":
                    string panduan = "  ";
                    if (dr.Table.Columns.Contains("KeyID") && !string.IsNullOrEmpty(dr["KeyID"].ToString()))
                    {
                        panduan += " AND VisitingCustomersDetailID = '" + SqlText(dr["KeyID"].ToString()) + "'";
                    }
                    DataSet pads = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, panduan, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "CommID,IncidentDate", 1, "View_Tb_Visit_GetIncidentList", "ID");
                    output = JSONHelper.ToEasyUiGrid(pads);
                    break;
                //获取业务ID角色
                case "GetRoleList":
                    output = GetRoleList(dr);
                    break;
                //获取流程、业务类型 的角色组
                case "SelUser":
                    output = SelUser(dr);
                    break;
                //获取小区名称和专户名称   IncidentManageDialog
                case "GetComm":
                    output = GetComm(dr);
                    break;
                //获取机构下拉框
                case "GetOrganTreeByOrgan":
                    output = GetOrganTreeByOrgan(dr);
                    break;
                //退回任务列表
                case "GetVisitAuditList":
                    output = GetVisitAuditList(dr);
                    break;

                case "GetModelVisitingCustomersDetail":// 获取回访详情信息
                    output = GetModelVisitingCustomersDetail(dr);
                    break;
                case "SaveVisitingCustomersDetail":// 保存回访详情
                    output = SaveVisitingCustomersDetail(dr);
                    break;
                case "GetVisitingCustomersDetailList":// 考核户的列表
                    output = GetVisitingCustomersDetailList(dr);
                    break;
                //案件受理
                case "SaveVisitIncidentAcceptManage":
                    output = SaveVisitIncidentAcceptManage(dr);
                    break;
                case "GetListDataTableVCQuestionnaire":// 获取问卷回访调查问题设定表
                    output = GetListDataTableVCQuestionnaire(dr);
                    break;
                case "GetVisitingPersonnelDetailList"://安回访人员查看审核
                    output = GetVisitingPersonnelDetailList(dr);
                    break;
                case "GetVisitingContentDetailList"://按照回访内容查询
                    output = GetVisitingContentDetailList(dr);
                    break;
                case "GetVisitingContentDetailOptionsColumn"://按照问券答案统计动态列
                    output = GetVisitingContentDetailOptionsColumn(dr);
                    break;
                case "ClosePlan":
                    output = ClosePlan(dr);
                    break;
            }

            return output;
        }


        #region 数据字典
        /// <summary>
        /// Reads at most one live dictionary entry, using the ID filter from
        /// Help.GetSqlParamSplicing. A failure comes back as an ExecResult JSON instead of being
        /// thrown.
        /// </summary>
        public string GetModelDictionary(DataRow dr)
        {
            try
            {
                string strWhere = Help.GetSqlParamSplicing(dr, new string[,] {
{ "ID", "=" }
    });

                // The fragment from GetSqlParamSplicing is appended right after the IsDelete test,
                // so when it is not empty it has to begin with its own AND for the SQL to be
                // valid.
                string sql = "SELECT TOP 1 * FROM  Tb_Visit_Dictionary WHERE ISNULL(IsDelete,0)=0 " + strWhere;

                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];

                // A serialized DataTable is a JSON array of row objects, so the caller gets an
                // array with zero or one element.
                return Newtonsoft.Json.JsonConvert.SerializeObject(dt);
            }

            catch (Exception ex)
            {
                Model.SystemBase.ExecResult res = new Model.SystemBase.ExecResult();
                res.msg = "程序异常!";
                res.data = ex.ToString();
                // result stays at its default. data carries ex.ToString(), which includes the
                // stack trace along with the message.
                return Newtonsoft.Json.JsonConvert.SerializeObject(res);
            }
        }

        /// <summary>
        /// Pages live dictionary entries for a grid. DType is matched exactly and Name with like,
        /// the rows are sorted on Sort, and the page and rows fields choose the page. The finished
        /// filter is also stored in LoginExcelSQL before the query runs.
        /// </summary>
        public string GetListDictionary(DataRow dr)
        {
            try
            {
                string strWhere = Help.GetSqlParamSplicing(dr, new string[,]
    {
{ "DType", "=" }
,{ "Name", "like" }
    });

                // Appended after the optional filters, so soft-deleted entries never reach the
                // grid.
                strWhere += "  AND ISNULL(IsDelete,0)=0 ";

                Bp.LoginExcelSQL = strWhere;
                // These locals hide the instance fields of the same names, so the counts from this
                // query are dropped once GetList returns.
                int PageCount = 0;
                int Counts = 0;
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(dr["page"]),
                    Convert.ToInt32(dr["rows"]), "Sort", 0, "Tb_Visit_Dictionary", "ID");
                return JSONHelper.ToEasyUiGrid(ds);




            }

            catch (Exception ex)
            {
                Model.SystemBase.ExecResult res = new Model.SystemBase.ExecResult();
                res.msg = "程序异常!";
                res.data = ex.ToString();
                return Newtonsoft.Json.JsonConvert.SerializeObject(res);
            }

        }

        /// <summary>
        /// Unpaged form of GetListDictionary. It uses the same DType and Name filters but returns
        /// every matching live entry as one serialized DataTable.
        /// </summary>
        public string GetListDataTableDictionary(DataRow dr)
        {
            try
            {
                string strWhere = Help.GetSqlParamSplicing(dr, new string[,] {
{ "DType", "=" }
,{ "Name", "like" }
    });

                string sql = "SELECT * FROM  Tb_Visit_Dictionary WHERE ISNULL(IsDelete,0)=0 " + strWhere;

                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
                return Newtonsoft.Json.JsonConvert.SerializeObject(dt);
            }

            catch (Exception ex)
            {
                Model.SystemBase.ExecResult res = new Model.SystemBase.ExecResult();
                res.msg = "程序异常!";
                res.data = ex.ToString();
                return Newtonsoft.Json.JsonConvert.SerializeObject(res);
            }
        }

        /// <summary>
        /// Inserts or updates a dictionary entry from the row's fields. OpType decides: exactly
        /// "Add" inserts, and any other value, including "add", updates the row with the matching
        /// ID. result.result is true only when the statement affected at least one row; an
        /// exception leaves it at its default and fills msg and data.
        /// </summary>
        public string SaveDictionary(DataRow dr)
        {
            Model.SystemBase.ExecResult result = new Model.SystemBase.ExecResult();
            string sql = string.Empty;
            try
            {
                var viewModel = new ELBELIA.Model.Visit.Tb_Visit_Dictionary();
                // FillModel copies the row onto the model. On update the ID therefore has to come
                // from the row, because it is the key of the UPDATE.
                AppGlobal.FillModel(dr, viewModel);
                if (dr["OpType"].ToString() == "Add")
                {
                    // A fresh GUID string keys every added entry, so any ID the client sent is
                    // replaced on Add.
                    viewModel.ID = Guid.NewGuid().ToString();
                    viewModel.AddUserId = Bp.LoginUserCode;
                    viewModel.AddTime = DateTime.Now;
                    sql = SqlBuilderHelper.GetInsertSql(viewModel);
                }

                else
                {
                    viewModel.UpdateUserId = Bp.LoginUserCode;
                    viewModel.UpdateTime = DateTime.Now;
                    // The UPDATE is keyed on ID, and the creation and soft-delete columns are
                    // passed as GetUpdateSql's fourth argument. UpdateUserId and UpdateTime are
                    // set just before, so the edit is stamped with the current user and local
                    // time.
                    sql = SqlBuilderHelper.GetUpdateSql(viewModel, "", "ID", "IsDelete,AddUserId,AddTime,DelUserId,DelTime");
                }



                // The affected-row count decides success, so updating an ID that doesn't exist
                // returns false with no message.
                result.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }

            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// Soft-deletes the dictionary entries named in idList, a comma-separated list, once no
        /// live issue setting or plan refers to them. Example: idList "d1,d2" becomes d1','d2, and
        /// the final SQL reads WHERE ID IN('d1','d2').
        /// </summary>
        public string DelDictionary(DataRow dr)
        {
            Model.SystemBase.ExecResult result = new Model.SystemBase.ExecResult();
            string sql = "";

            try
            {
                // Quotes are doubled before splitting. Commas are left alone, so the split still
                // finds each id.
                string idList = SqlText(dr["idList"].ToString());
                // Joining with ',' lets the whole list sit inside one pair of quotes in an IN
                // clause. An empty idList becomes IN(''), which matches only rows whose ID is an
                // empty string.
                idList = string.Join("','", idList.Split(','));
                #region 判断数据字典是否被业务引用

                //判断数据字典是否被业务引用
                if (GetIsDel(idList, new string[] { "Tb_Visit_VisitIssueSet", "Tb_Visit_Plan" }, new string[] { "IssueType", "CloseReason" }) > 0)
                {
                    // Reached when the summed count of live referencing rows is above zero. Tables
                    // and fields pair by position, so Tb_Visit_VisitIssueSet is checked on
                    // IssueType and Tb_Visit_Plan on CloseReason. The method returns here, so no
                    // id in the request is deleted, even if only one of them is referenced.
                    result.msg = "当前数据已经被业务引用,禁止删除!";
                    result.result = false;
                    return Newtonsoft.Json.JsonConvert.SerializeObject(result);
                }

                #endregion

                // Marks the rows deleted instead of removing them, and records the current user
                // and the server time. The dictionary readers above all filter on
                // ISNULL(IsDelete,0)=0, so marked rows disappear from them.
                sql = " UPDATE Tb_Visit_Dictionary SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ID IN('" + idList + "')";
                // true when at least one row was marked. Ids that match nothing give false without
                // an error message.
                result.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }

            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(result);
        }
        #region 判断数据字典是否被引用
        /// <summary>
        /// 判断数据字典是否被引用
        /// </summary>
        /// <param name="id">ID主键</param>
        /// <param name="tableName">引用该表名</param>
        /// <param name="whereField">引用该表的字段名</param>
        /// <returns></returns>
        private int GetIsDel(string id, string[] tableName, string[] whereField)
        {
            // Builds one batch that declares @Count, adds the COUNT(1) of live rows from each
            // tableName[i] whose whereField[i] is among the ids, and selects the total. Both
            // arrays are read with the same index, so whereField needs at least as many entries as
            // tableName. id must already be in the a','b form the callers produce. Example: tables
            // {T1,T2}, fields {F1,F2} and id x give two SELECT @Count+= COUNT(1) statements, one
            // on T1.F1 IN ('x') and one on T2.F2 IN ('x'), followed by SELECT @Count.
            string strSql = "DECLARE @Count INT=0;";
            for (int i = 0; i < tableName.Length; i++)
            {
                // Table and field names go into the SQL unquoted, exactly as the callers pass
                // them. Each referencing table needs an IsDelete column, or the statement fails.
                strSql += "SELECT @Count+= COUNT(1) FROM " + tableName[i] + " WHERE ISNULL(IsDelete,0)=0 AND " + whereField[i] + " IN ('" + id + "');";
            }
            strSql += "SELECT @Count;";
            // GetSingle returns the value of the last SELECT. The total is never negative because
            // @Count starts at 0 and only counts are added to it.
            return int.Parse(new DbHelperSQLP(Bp.LoginSQLConnStr).GetSingle(strSql).ToString());

        }
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubles every single quote so that a value placed between quotes in T-SQL stays one
            // string literal; for example it's becomes it''s. A null value becomes an empty string
            // instead of throwing.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        #endregion

        #region 回访类别类别

        /// <summary>
        /// 获取回访类别表单行记录
        /// </summary>
        /// <param name="">行记录</param>
        /// <returns></returns>
        public string GetModelVisitCategory(DataRow dr)
        {
            // Same pattern as GetModelDictionary, on Tb_Visit_VisitCategory: at most one live row
            // for the ID filter, returned as a JSON array, or an ExecResult on failure.
            try
            {
                string strWhere = Help.GetSqlParamSplicing(dr, new string[,] {
 { "ID", "=" }

    });

                string sql = "SELECT TOP 1 * FROM  Tb_Visit_VisitCategory WHERE ISNULL(IsDelete,0)=0 " + strWhere;

                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];



                return Newtonsoft.Json.JsonConvert.SerializeObject(dt);
            }

            catch (Exception ex)
            {
                Model.SystemBase.ExecResult res = new Model.SystemBase.ExecResult();
                res.msg = "程序异常!";
                res.data = ex.ToString();
                return Newtonsoft.Json.JsonConvert.SerializeObject(res);
            }
        }

        /// <summary>
        /// 获取回访类别分页列表
        /// </summary>
        /// <param name=""集合</param>
        /// <returns></returns>
        public string GetListVisitCategory(DataRow dr)
        {
            // Pages live visit categories with like filters on VisitCategory and Remark, sorted on
            // Sort. The local PageCount and Counts hide the instance fields.
            try
            {
                string strWhere = Help.GetSqlParamSplicing(dr, new string[,]
    {
 { "VisitCategory", "like" }
 ,{ "Remark", "like" }

    });

                strWhere += "  AND ISNULL(IsDelete,0)=0 ";

                Bp.LoginExcelSQL = strWhere;
                int PageCount = 0;
                int Counts = 0;
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "Sort", 0, "Tb_Visit_VisitCategory", "ID");

                return JSONHelper.ToEasyUiGrid(ds);




            }

            catch (Exception ex)
            {
                Model.SystemBase.ExecResult res = new Model.SystemBase.ExecResult();
                res.msg = "程序异常!";
                res.data = ex.ToString();
                return Newtonsoft.Json.JsonConvert.SerializeObject(res);
            }
        }

        /// <summary>
        /// 保存 回访类别
        /// </summary>
        /// <param name="">保存数据dt</param>
        /// <returns></returns>
        public string SaveVisitCategory(DataRow dr)
        {
            // Same Add/update rule as SaveDictionary. Exactly "Add" creates a GUID-keyed row
            // stamped with the current user and time, any other value updates by ID, and success
            // means at least one row was affected.
            Model.SystemBase.ExecResult result = new Model.SystemBase.ExecResult();
            string sql = string.Empty;
            try
            {
                var viewModel = new ELBELIA.Model.Visit.Tb_Visit_VisitCategory();
                AppGlobal.FillModel(dr, viewModel);
                if (dr["OpType"].ToString() == "Add")
                {
                    viewModel.ID = Guid.NewGuid().ToString();
                    viewModel.AddUserId = Bp.LoginUserCode;
                    viewModel.AddTime = DateTime.Now;
                    sql = SqlBuilderHelper.GetInsertSql(viewModel);
                }

                else
                {
                    viewModel.UpdateUserId = Bp.LoginUserCode;
                    viewModel.UpdateTime = DateTime.Now;
                    sql = SqlBuilderHelper.GetUpdateSql(viewModel, "", "ID", "IsDelete,AddUserId,AddTime,DelUserId,DelTime");
                }



                result.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }

            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 删除 回访类别
        /// </summary>
        /// <param name="idlist">数据主键编号，多个用，隔开</param>
        /// <returns></returns>
        public string DelVisitCategory(DataRow dr)
        {
            // Soft-deletes the listed visit categories after a reference check, using the same
            // idList handling as DelDictionary.
            Model.SystemBase.ExecResult result = new Model.SystemBase.ExecResult();
            string sql = "";

            try
            {
                string idList = SqlText(dr["idList"].ToString());
                idList = string.Join("','", idList.Split(','));

                #region 判断当前记录是否被业务引用
                // Four tables are checked on VisitCategoryID. Any live questionnaire category,
                // visiting-customers questionnaire, issue setting or plan that uses one of the ids
                // blocks the whole request.
                if (GetIsDel(idList, new string[] { "Tb_Visit_QuestionnaireCategory", "Tb_Visit_VisitingCustomersQuestionnaire", "Tb_Visit_VisitIssueSet", "Tb_Visit_Plan" }, new string[] { "VisitCategoryID", "VisitCategoryID", "VisitCategoryID", "VisitCategoryID" }) > 0)
                {
                    result.msg = "当前数据已经被业务引用,禁止删除!";
                    result.result = false;
                    return Newtonsoft.Json.JsonConvert.SerializeObject(result);
                }
                #endregion

                // Runs only after the reference check has passed. Ids that are not found leave
                // result.result false.
                sql = " UPDATE Tb_Visit_VisitCategory SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ID IN('" + idList + "')";
                result.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }

            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(result);
        }
        #endregion




        #region 问卷类别

        /// <summary>
        /// 获取 问卷类别表单行记录
        /// </summary>
        /// <param name="">行记录</param>
        /// <returns></returns>
        public string GetModelQuestionnaireCategory(DataRow dr)
        {
            // Reads from View_Tb_Visit_QuestionnaireCategory rather than the table, so the row
            // carries whatever columns the view adds. The view must expose IsDelete for the filter
            // to work.
            try
            {
                string strWhere = Help.GetSqlParamSplicing(dr, new string[,] {
 { "ID", "=" }

    });

                string sql = "SELECT TOP 1 * FROM  View_Tb_Visit_QuestionnaireCategory WHERE ISNULL(IsDelete,0)=0 " + strWhere;

                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];



                return Newtonsoft.Json.JsonConvert.SerializeObject(dt);
            }

            catch (Exception ex)
            {
                Model.SystemBase.ExecResult res = new Model.SystemBase.ExecResult();
                res.msg = "程序异常!";
                res.data = ex.ToString();
                return Newtonsoft.Json.JsonConvert.SerializeObject(res);
            }
        }

        /// <summary>
        /// 获取  问卷类别分页列表
        /// </summary>
        /// <param name=""集合</param>
        /// <returns></returns>
        public string GetListQuestionnaireCategory(DataRow dr)
        {
            // Pages live questionnaire categories from the view. VisitCategoryID and IsScore must
            // match exactly, while QuestionnaireCategory and Remark use like.
            try
            {
                string strWhere = Help.GetSqlParamSplicing(dr, new string[,]
    {
 { "VisitCategoryID", "=" }
 ,{ "QuestionnaireCategory", "like" }
,{ "IsScore", "=" }
 ,{ "Remark", "like" }

    });

                strWhere += "  AND ISNULL(IsDelete,0)=0 ";

                Bp.LoginExcelSQL = strWhere;
                int PageCount = 0;
                int Counts = 0;
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "Sort", 0, "View_Tb_Visit_QuestionnaireCategory", "ID");

                return JSONHelper.ToEasyUiGrid(ds);




            }

            catch (Exception ex)
            {
                Model.SystemBase.ExecResult res = new Model.SystemBase.ExecResult();
                res.msg = "程序异常!";
                res.data = ex.ToString();
                return Newtonsoft.Json.JsonConvert.SerializeObject(res);
            }
        }

        /// <summary>
        /// 保存  问卷类别
        /// </summary>
        /// <param name="">保存数据dt</param>
        /// <returns></returns>
        public string SaveQuestionnaireCategory(DataRow dr)
        {
            // Same Add/update rule as SaveDictionary, applied to the questionnaire category model.
            Model.SystemBase.ExecResult result = new Model.SystemBase.ExecResult();
            string sql = string.Empty;
            try
            {
                var viewModel = new ELBELIA.Model.Visit.Tb_Visit_QuestionnaireCategory();
                AppGlobal.FillModel(dr, viewModel);
                if (dr["OpType"].ToString() == "Add")
                {
                    viewModel.ID = Guid.NewGuid().ToString();
                    viewModel.AddUserId = Bp.LoginUserCode;
                    viewModel.AddTime = DateTime.Now;
                    sql = SqlBuilderHelper.GetInsertSql(viewModel);
                }

                else
                {
                    viewModel.UpdateUserId = Bp.LoginUserCode;
                    viewModel.UpdateTime = DateTime.Now;
                    sql = SqlBuilderHelper.GetUpdateSql(viewModel, "", "ID", "IsDelete,AddUserId,AddTime,DelUserId,DelTime");
                }



                result.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }

            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 删除 问卷类别
        /// </summary>
        /// <param name="idlist">数据主键编号，多个用，隔开</param>
        /// <returns></returns>
        public string DelQuestionnaireCategory(DataRow dr)
        {
            Model.SystemBase.ExecResult result = new Model.SystemBase.ExecResult();
            string sql = "";

            try
            {
                string idList = SqlText(dr["idList"].ToString());
                idList = string.Join("','", idList.Split(','));
                #region 判断当前记录是否被业务引用
                // Blocks deletion while a live visiting-customers questionnaire, issue setting or
                // plan has one of the ids as its QuestionnaireCategoryID.
                if (GetIsDel(idList, new string[] { "Tb_Visit_VisitingCustomersQuestionnaire", "Tb_Visit_VisitIssueSet", "Tb_Visit_Plan" }, new string[] { "QuestionnaireCategoryID", "QuestionnaireCategoryID", "QuestionnaireCategoryID" }) > 0)
                {
                    result.msg = "当前数据已经被业务引用,禁止删除!";
                    result.result = false;
                    return Newtonsoft.Json.JsonConvert.SerializeObject(result);
                }
                #endregion
                // Soft delete with the current user and the server time, as in DelDictionary.
                sql = " UPDATE Tb_Visit_QuestionnaireCategory SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ID IN('" + idList + "')";
                result.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }

            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(result);
        }
        #endregion




        #region 回访方式

        /// <summary>
        /// 获取 回访方式表单行记录
        /// </summary>
        /// <param name="">行记录</param>
        /// <returns></returns>
        public string GetModelVisitWay(DataRow dr)
        {
            // Returns one live visit way by ID as a JSON array. Errors come back as an ExecResult.
            try
            {
                string strWhere = Help.GetSqlParamSplicing(dr, new string[,] {
 { "ID", "=" }

    });

                string sql = "SELECT TOP 1 * FROM  Tb_Visit_VisitWay WHERE ISNULL(IsDelete,0)=0 " + strWhere;

                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];



                return Newtonsoft.Json.JsonConvert.SerializeObject(dt);
            }

            catch (Exception ex)
            {
                Model.SystemBase.ExecResult res = new Model.SystemBase.ExecResult();
                res.msg = "程序异常!";
                res.data = ex.ToString();
                return Newtonsoft.Json.JsonConvert.SerializeObject(res);
            }
        }

        /// <summary>
        /// 获取  回访方式分页列表
        /// </summary>
        /// <param name=""集合</param>
        /// <returns></returns>
        public string GetListVisitWay(DataRow dr)
        {
            // Pages live visit ways ordered by Sort. VisitWay and Remark use like, and
            // IsUploadEnclosure uses equality.
            try
            {
                string strWhere = Help.GetSqlParamSplicing(dr, new string[,]
    {
 { "VisitWay", "like" }
,{ "IsUploadEnclosure", "=" }
 ,{ "Remark", "like" }

    });

                strWhere += "  AND ISNULL(IsDelete,0)=0 ";

                Bp.LoginExcelSQL = strWhere;
                int PageCount = 0;
                int Counts = 0;
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "Sort", 0, "Tb_Visit_VisitWay", "ID");

                return JSONHelper.ToEasyUiGrid(ds);




            }

            catch (Exception ex)
            {
                Model.SystemBase.ExecResult res = new Model.SystemBase.ExecResult();
                res.msg = "程序异常!";
                res.data = ex.ToString();
                return Newtonsoft.Json.JsonConvert.SerializeObject(res);
            }
        }

        /// <summary>
        /// 获取  回访方式数据集
        /// </summary>
        /// <param name="">集合</param>
        /// <returns></returns>
        public string GetListDataTableVisitWay(DataRow dr)
        {
            // Unpaged list of live visit ways. The operators are the other way round from
            // GetListVisitWay: VisitWay is compared with = and IsUploadEnclosure with like.
            try
            {
                string strWhere = Help.GetSqlParamSplicing(dr, new string[,] {
 { "VisitWay", "=" }
,{ "IsUploadEnclosure", "like" }
    });

                string sql = "SELECT * FROM  Tb_Visit_VisitWay WHERE ISNULL(IsDelete,0)=0 " + strWhere;

                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
                return Newtonsoft.Json.JsonConvert.SerializeObject(dt);
            }

            catch (Exception ex)
            {
                Model.SystemBase.ExecResult res = new Model.SystemBase.ExecResult();
                res.msg = "程序异常!";
                res.data = ex.ToString();
                return Newtonsoft.Json.JsonConvert.SerializeObject(res);
            }
        }

        /// <summary>
        /// 保存 回访方式
        /// </summary>
        /// <param name="">保存数据dt</param>
        /// <returns></returns>
        public string SaveVisitWay(DataRow dr)
        {
            // Same Add/update rule as SaveDictionary, for Tb_Visit_VisitWay.
            Model.SystemBase.ExecResult result = new Model.SystemBase.ExecResult();
            string sql = string.Empty;
            try
            {
                var viewModel = new ELBELIA.Model.Visit.Tb_Visit_VisitWay();
                AppGlobal.FillModel(dr, viewModel);
                if (dr["OpType"].ToString() == "Add")
                {
                    viewModel.ID = Guid.NewGuid().ToString();
                    viewModel.AddUserId = Bp.LoginUserCode;
                    viewModel.AddTime = DateTime.Now;
                    sql = SqlBuilderHelper.GetInsertSql(viewModel);
                }

                else
                {
                    viewModel.UpdateUserId = Bp.LoginUserCode;
                    viewModel.UpdateTime = DateTime.Now;
                    sql = SqlBuilderHelper.GetUpdateSql(viewModel, "", "ID", "IsDelete,AddUserId,AddTime,DelUserId,DelTime");
                }



                result.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }

            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 删除 回访方式
        /// </summary>
        /// <param name="idlist">数据主键编号，多个用，隔开</param>
        /// <returns></returns>
        public string DelVisitWay(DataRow dr)
        {
            Model.SystemBase.ExecResult result = new Model.SystemBase.ExecResult();
            string sql = "";

            try
            {
                string idList = SqlText(dr["idList"].ToString());
                idList = string.Join("','", idList.Split(','));

                #region 判断回访方式是否被业务引用

                //判断回访方式是否被业务引用
                if (GetIsDel(idList, new string[] { "Tb_Visit_VisitingCustomersDetail", "Tb_Visit_VisitingCustomersDetail" }, new string[] { "AppointmentVisitWayID", "VisitWayID" }) > 0)
                {
                    // Reached when a live visit detail uses one of the ids as
                    // AppointmentVisitWayID or as VisitWayID. The detail table is listed twice so
                    // each field gets its own COUNT, and GetIsDel adds the two counts.
                    result.msg = "当前数据已经被业务引用,禁止删除!";
                    result.result = false;
                    return Newtonsoft.Json.JsonConvert.SerializeObject(result);
                }

                #endregion

                // Soft delete as in DelDictionary. It runs only when no visit detail refers to any
                // of the ids.
                sql = " UPDATE Tb_Visit_VisitWay SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ID IN('" + idList + "')";
                result.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }

            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(result);
        }
        #endregion


        #region 回访问题设置


        /// <summary>
        /// 获取 回访问题设置表单行记录
        /// </summary>
        /// <param name="">行记录</param>
        /// <returns></returns>
        public string GetModelVisitIssueSet(DataRow dr)
        {
            // Reads one live issue setting from View_Tb_Visit_VisitIssueSet by ID. Its options are
            // fetched separately through GetListVisitIssueSetOption.
            try
            {
                string strWhere = Help.GetSqlParamSplicing(dr, new string[,] {
 { "ID", "=" }

    });

                string sql = "SELECT TOP 1 * FROM  View_Tb_Visit_VisitIssueSet WHERE ISNULL(IsDelete,0)=0 " + strWhere;

                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr)
                    .Query(sql).Tables[0];

                return Newtonsoft.Json.JsonConvert.SerializeObject(dt);
            }

            catch (Exception ex)
            {
                Model.SystemBase.ExecResult res = new Model.SystemBase.ExecResult();
                res.msg = "程序异常!";
                res.data = ex.ToString();
                return Newtonsoft.Json.JsonConvert.SerializeObject(res);
            }
        }

        /// <summary>
        /// 获取  回访问题设置分页列表
        /// </summary>
        /// <param name=""集合</param>
        /// <returns></returns>
        public string GetListVisitIssueSet(DataRow dr)
        {
            // Pages live issue settings from the view, ordered by Sort. IssueProperty is passed
            // twice, once with like and once with =. VisitCategoryID_VisitIssueSet is passed with
            // the repeatstring= operator. IssueName uses like, and the remaining fields are exact
            // matches.
            try
            {
                string strWhere = Help.GetSqlParamSplicing(dr, new string[,]
    {
 { "VisitCategoryID_VisitIssueSet", "repeatstring=" }
 ,{ "QuestionnaireCategoryID", "=" }
,{ "IsScore", "=" }
 ,{ "IssueType", "=" }
 ,{ "IssueName", "like" }
,{ "IssueProperty", "like" }
,{ "IssueProperty", "=" }
,{ "IsProjectRequired", "=" }

    });

                strWhere += "  AND ISNULL(IsDelete,0)=0 ";

                Bp.LoginExcelSQL = strWhere;
                int PageCount = 0;
                int Counts = 0;

                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(dr["page"])
                    , Convert.ToInt32(dr["rows"]), "Sort", 0, "View_Tb_Visit_VisitIssueSet", "ID");


                return JSONHelper.ToEasyUiGrid(ds);




            }

            catch (Exception ex)
            {
                Model.SystemBase.ExecResult res = new Model.SystemBase.ExecResult();
                res.msg = "程序异常!";
                res.data = ex.ToString();
                return Newtonsoft.Json.JsonConvert.SerializeObject(res);
            }
        }


        /// <summary>
        /// 获取回访问题设置-选项分录表分页列表
        /// </summary>
        /// <param name=""集合</param>
        /// <returns></returns>
        public string GetListVisitIssueSetOption(DataRow dr)
        {
            // Lists the options of one question, ordered by Sort, as a single page of at most 200
            // rows. The request's page and rows fields are not read.
            try
            {
                string strWhere = Help.GetSqlParamSplicing(dr, new string[,]
    {
 { "QuestionID", "=" }

    });

                // Without a QuestionID the fragment is empty. This clause then limits the list to
                // options whose QuestionID is an empty string, instead of leaving the option table
                // unfiltered.
                if (string.IsNullOrEmpty(strWhere))
                {
                    strWhere += "  AND QuestionID='' ";
                }

                Bp.LoginExcelSQL = strWhere;
                int PageCount = 0;
                int Counts = 0;

                // Page 1 of size 200: a question with more than 200 options is cut to the first
                // 200 by Sort.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), 1, 200, "Sort", 0, "Tb_Visit_VisitIssueSetOption", "ID");


                return JSONHelper.ToEasyUiGrid(ds);




            }

            catch (Exception ex)
            {
                Model.SystemBase.ExecResult res = new Model.SystemBase.ExecResult();
                res.msg = "程序异常!";
                res.data = ex.ToString();
                return Newtonsoft.Json.JsonConvert.SerializeObject(res);
            }
        }

        /// <summary>
        /// 保存 回访问题设置
        /// </summary>
        /// <param name="">保存数据dt</param>
        /// <returns></returns>
        public string SaveVisitIssueSet(DataRow dr)
        {
            // Saves an issue setting and replaces its options. The insert or update and a DELETE
            // of the question's existing options run as one batch. If that batch reports affected
            // rows and the question is single- or multiple-choice, the options from OptionJson are
            // inserted fresh. A question of any other kind ends up with no option rows after an
            // update.
            Model.SystemBase.ExecResult result = new Model.SystemBase.ExecResult();
            string sql = string.Empty;
            try
            {
                var viewModel = new ELBELIA.Model.Visit.Tb_Visit_VisitIssueSet();
                AppGlobal.FillModel(dr, viewModel);
                if (dr["OpType"].ToString() == "Add")
                {
                    // The GUID is set before the DELETE is appended, so on Add the DELETE targets
                    // the new ID and removes nothing.
                    viewModel.ID = Guid.NewGuid().ToString();
                    viewModel.AddUserId = Bp.LoginUserCode;
                    viewModel.AddTime = DateTime.Now;
                    sql = SqlBuilderHelper.GetInsertSql(viewModel);
                }

                else
                {
                    viewModel.UpdateUserId = Bp.LoginUserCode;
                    viewModel.UpdateTime = DateTime.Now;
                    sql = SqlBuilderHelper.GetUpdateSql(viewModel, "", "ID", "IsDelete,AddUserId,AddTime,DelUserId,DelTime");
                }

                // Appended to the same SQL text, so the main statement and this DELETE reach the
                // server in one ExecuteSql call. On update it clears every option the question had
                // before.
                sql +=" Delete From Tb_Visit_VisitIssueSetOption where QuestionID = '"+SqlText(viewModel.ID)+"' ";


                // Starts as true. A non-choice question, or a batch that affects no rows, returns
                // success without touching options; apart from an exception, only the option
                // insert below can turn the result false.
                result.result = true;
                if (new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0)
                {
                    // Only these two property values, compared exactly, get option rows.
                    if(viewModel.IssueProperty == "多选题" || viewModel.IssueProperty == "单选题")
                    {
                        // OptionJson must be present whenever the question is a choice type, and
                        // its rows need Option and OptionStandardScore columns.
                        DataTable optiondt= JSONHelper.JsonToDataTable(dr["OptionJson"].ToString()).Copy();

                        // WHERE 1<>1 returns no rows but yields a DataTable with the option
                        // table's columns, ready to fill.
                        sql = "SELECT * FROM Tb_Visit_VisitIssueSetOption WHERE 1<>1";

                        DataTable pdt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];

                        for (int i = 0; i < optiondt.Rows.Count; i++)
                        {
                            DataRow r = pdt.NewRow();
                            r["ID"] = System.Guid.NewGuid().ToString();
                            r["QuestionID"] = viewModel.ID;
                            // Sort follows the order of OptionJson, starting at 1. For example,
                            // options A, B and C get Sort 1, 2 and 3, whatever Sort they had
                            // before.
                            r["Sort"] = i + 1;
                            r["Option"]= optiondt.Rows[i]["Option"];
                            // An empty score becomes 0; otherwise the text must parse as a
                            // decimal. If parsing fails, the exception ends the save after the
                            // main row and the option DELETE have already been executed. Example:
                            // "" gives 0 and "2.5" gives 2.5.
                            r["OptionStandardScore"]= Convert.ToDecimal(string.IsNullOrEmpty(optiondt.Rows[i]["OptionStandardScore"].ToString()) ? "0" : optiondt.Rows[i]["OptionStandardScore"].ToString());
                            pdt.Rows.Add(r);
                        }

                        // Bulk-inserts all the new option rows, and its boolean becomes the
                        // method's result.
                        result.result = Common.BatchOperate.InsertSingleTable(Bp.LoginSQLConnStr, pdt, "Tb_Visit_VisitIssueSetOption");

                    }
                }

            }

            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 删除 回访问题设置
        /// </summary>
        /// <param name="idlist">数据主键编号，多个用，隔开</param>
        /// <returns></returns>
        public string DelVisitIssueSet(DataRow dr)
        {
            // Soft-deletes the listed issue settings with the same idList handling as
            // DelDictionary, but with no reference check.
            Model.SystemBase.ExecResult result = new Model.SystemBase.ExecResult();
            string sql = "";

            try
            {
                string idList = SqlText(dr["idList"].ToString());
                idList = string.Join("','", idList.Split(','));
                sql = " UPDATE Tb_Visit_VisitIssueSet SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ID IN('" + idList + "')";
                result.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }

            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(result);
        }
        #endregion

        #region 退回任务列表

        /// <summary>
        /// Pages plans from View_Tb_Visit_PlanFilter with the same filters and ordering as
        /// GetVisitPlanList. The two methods build identical SQL, so a change to one filter has to
        /// be made in both. There is no try block, so a missing or non-numeric page or rows field
        /// throws out of Operate.
        /// </summary>
        public string GetVisitAuditList(DataRow Row)
        {
            // Live plans only. Every later condition is appended with a leading AND.
            string lineWhere = " AND ISNULL(IsDelete,0)=0";

            #region 查询条件

            string[,] payParam = new string[,]
             {
                 { "CommID", "string=" },
                 { "VisitCategoryID", "string" },
                 { "QuestionnaireCategoryID", "string" },
                 { "RectificationPersonLiableName", "string" },
                 { "PlanName", "string" }

             };

            lineWhere += BaseFun.ConvertSearchSql(Row, payParam);
            // The value "全部" means no filter. IsScore is compared through ISNULL, so a plan with a
            // null IsScore matches a request for 0.
            if (Row.Table.Columns.Contains("IsScore") && !string.IsNullOrEmpty(Row["IsScore"].ToString()) && Row["IsScore"].ToString() != "全部")
            {
                lineWhere += " AND ISNULL(IsScore,0)='" + SqlText(Row["IsScore"].ToString()) + "'";
            }

            if (Row.Table.Columns.Contains("PlanBeginTimeStart") && !string.IsNullOrEmpty(Row["PlanBeginTimeStart"].ToString()))
            {
                // Style 23 renders PlanBeginTime as yyyy-mm-dd text, so the comparison works on
                // whole days and includes both ends. The request date passes through
                // AppGlobal.ChkStr and StrDateToDate before it is quoted.
                lineWhere += " And CONVERT(VARCHAR(100),PlanBeginTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["PlanBeginTimeStart"].ToString())) + "'";
            }

            if (Row.Table.Columns.Contains("PlanBeginTimeEnd") && !string.IsNullOrEmpty(Row["PlanBeginTimeEnd"].ToString()))
            {
                lineWhere += " And CONVERT(VARCHAR(100),PlanBeginTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["PlanBeginTimeEnd"].ToString())) + "'";
            }

            if (Row.Table.Columns.Contains("PlanEndTimeStart") && !string.IsNullOrEmpty(Row["PlanEndTimeStart"].ToString()))
            {
                lineWhere += " And CONVERT(VARCHAR(100),PlanEndTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["PlanEndTimeStart"].ToString())) + "'";
            }

            if (Row.Table.Columns.Contains("PlanEndTimeEnd") && !string.IsNullOrEmpty(Row["PlanEndTimeEnd"].ToString()))
            {
                lineWhere += " And CONVERT(VARCHAR(100),PlanEndTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["PlanEndTimeEnd"].ToString())) + "'";
            }

            // PlanState is also compared through ISNULL, so a null state counts as 0.
            if (Row.Table.Columns.Contains("PlanState") && !string.IsNullOrEmpty(Row["PlanState"].ToString()) && Row["PlanState"].ToString() != "全部")
            {
                lineWhere += " AND ISNULL(PlanState,0)='" + SqlText(Row["PlanState"].ToString()) + "'";
            }

            if (Row.Table.Columns.Contains("IsOverDue") && !string.IsNullOrEmpty(Row["IsOverDue"].ToString()) && Row["IsOverDue"].ToString() != "全部")
            {
                lineWhere += " AND IsOverDue='" + SqlText(Row["IsOverDue"].ToString()) + "'";
            }

            if (Row.Table.Columns.Contains("IsClose") && !string.IsNullOrEmpty(Row["IsClose"].ToString()) && Row["IsClose"].ToString() != "全部")
            {
                lineWhere += " AND IsClose='" + SqlText(Row["IsClose"].ToString()) + "'";
            }

            #endregion

            string tableName = @"View_Tb_Visit_PlanFilter";


            // Sorted on AddTime with flag 1. The counts land in the instance fields.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, lineWhere.ToString(), Convert.ToInt32(Row["page"]),
            Convert.ToInt32(Row["rows"].ToString()), "AddTime", 1, tableName, "ID");


            string str = JSONHelper.ToEasyUiGrid(ds);
            return str;
        }

        #endregion
        #region 回访详情



        /// <summary>
        /// 获取  回访详情集合
        /// </summary>
        /// <param name=""集合</param>
        /// <returns></returns>
        public string GetModelVisitingCustomersDetail(DataRow dr)
        {
            // Reads one live visit detail from View_Tb_Visit_VisitingCustomersDetailList by ID and
            // returns it as a JSON array. A failure returns an ExecResult built with an object
            // initializer.
            try
            {
                string strWhere = Help.GetSqlParamSplicing(dr, new string[,] {
 { "ID", "=" }
    });

                string sql = "SELECT TOP 1 * FROM  View_Tb_Visit_VisitingCustomersDetailList WHERE ISNULL(IsDelete,0)=0 " + strWhere;

                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
                return Newtonsoft.Json.JsonConvert.SerializeObject(dt);
            }

            catch (Exception ex)
            {
                Model.SystemBase.ExecResult res = new Model.SystemBase.ExecResult
                {
                    msg = "程序异常!",
                    data = ex.ToString()
                };
                return Newtonsoft.Json.JsonConvert.SerializeObject(res);
            }
        }



        /// <summary>
        /// 保存 回访详情
        /// </summary>
        /// <param name="">保存数据dt</param>
        /// <returns></returns>
        public string SaveVisitingCustomersDetail(DataRow dr)
        {
            // Records the examination of one visit detail. It rewrites the RealScore of the
            // detail's questionnaire rows from listVCQ, updates a fixed set of detail columns,
            // then runs Proc_Tb_Visit_Plan_StatisticsUpdate for the detail's PlanID. result.result
            // reflects only the detail UPDATE. The procedure runs whether or not that UPDATE
            // touched a row, but not after an exception.
            Model.SystemBase.ExecResult result = new Model.SystemBase.ExecResult();
            string sql = string.Empty;
            try
            {
                var viewModel = new ELBELIA.Model.Visit.Tb_Visit_VisitingCustomersDetail();
                AppGlobal.FillModel(dr, viewModel);

                viewModel.UpdateUserId = Bp.LoginUserCode;
                viewModel.UpdateTime = DateTime.Now;


                // Examiner, examination time and IsExamine are set after FillModel, so any values
                // the client sent for them are overwritten with the current user, the current time
                // and 1.
                viewModel.ExamineUserCode = Bp.LoginUserCode;
                viewModel.ExamineTime = DateTime.Now;
                viewModel.IsExamine = 1;



                //更新 Tb_Visit_VisitingCustomersQuestionnaire 档案调查问题设定表
                if (dr["listVCQ"].ToString().Length > 0)
                {
                    // listVCQ must exist as a column, and an empty value skips the score update.
                    // Its entries are id_score pairs separated by commas. Example: "q1_5,q2_3"
                    // sets RealScore to 5 for row q1 and 3 for row q2.
                    DataRow dr1 = null;
                    string nameTable = "Tb_Visit_VisitingCustomersQuestionnaire";
                    // The returned rows hold column names in a Name column for ID and RealScore.
                    // The same rows are later passed to UpdateSingleTable.
                    DataTable dt1 = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(BatchOperateSqlServer.GetColumnSortSql(nameTable, new string[] { "ID", "RealScore" })).Tables[0];
                    string selectsql = "";
                    foreach (DataRow rr in dt1.Rows)
                    {
                        selectsql += string.Format("{0},", rr["Name"]);
                    }
                    // Selecting those columns with WHERE 1<>1 gives an empty DataTable with ID and
                    // RealScore, ready to be filled from listVCQ.
                    sql = "SELECT " + selectsql.TrimEnd(',') + " FROM " + nameTable + " WHERE 1<>1";
                    DataTable dt3 = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];

                    string[] allData = dr["listVCQ"].ToString().Split(',');
                    foreach (string item in allData)
                    {
                        // The part before '_' is the questionnaire row ID and the part after it
                        // the score. An entry with no '_' throws IndexOutOfRangeException, which
                        // the catch below reports as a program error. Any extra '_' parts are
                        // ignored.
                        string[] item1 = item.Split('_');
                        dr1 = dt3.NewRow();
                        dr1["ID"] = item1[0];
                        dr1["RealScore"] = item1[1];
                        dt3.Rows.Add(dr1);
                    }
                    // Updates only RealScore, matching rows by ID. This runs before the detail
                    // UPDATE, so the scores are saved even if that UPDATE later affects no row.
                    BatchOperateSqlServer.UpdateSingleTable(Bp.LoginSQLConnStr, dt3, dt1, nameTable, new string[] { "RealScore" }, new string[] { "ID" });
                }



                // The fifth argument names the relation, phone, visit way, questionnaire score,
                // summary, examination and update columns, with ID as the key. The fourth
                // argument, which holds column lists in the other saves, is empty here.
                sql = SqlBuilderHelper.GetUpdateSql(viewModel, "", "ID", "", "RelationsWithOwners,ContactTelephone,VisitWayID,QuestionnaireRealScore,VisitSummary,IsExamine,ExamineUserCode,ExamineTime,UpdateUserId,UpdateTime");

                // true only when the detail row itself was updated.
                result.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;

                // Runs after the detail UPDATE, so the procedure sees the new examination state.
                // PlanID comes from the row through FillModel.
                new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedure("Proc_Tb_Visit_Plan_StatisticsUpdate",new SqlParameter[] { new SqlParameter("@PlanID",viewModel.PlanID) });
            }

            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(result);
        }


        /// <summary>
        /// 获取回访详情
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetVisitingCustomersDetailList(DataRow Row)
        {
            // Pages the visit details of one plan. PlanID is read without a check, so the row must
            // have that column; the other filters are optional.
            string lineWhere = " AND ISNULL(IsDelete,0)=0 AND PlanID='" + SqlText(Row["PlanID"].ToString()) + "'";
            string[,] payParam = new string[,]
             {
                 { "RegionName", "string" },
                 { "BuildName", "string" },
                 { "RoomSign", "string" },
                 { "CustName", "string" },
                 { "VisitUserName", "string" }
             };

            lineWhere += BaseFun.ConvertSearchSql(Row, payParam);

            // "是" keeps details with at least one file (FileCount above 0), and "否" keeps those
            // with none. Any other value adds no condition.
            if (Row.Table.Columns.Contains("IsAttachment") && !string.IsNullOrEmpty(Row["IsAttachment"].ToString()) && Row["IsAttachment"].ToString() != "全部")
            {
                if (Row["IsAttachment"].ToString() == "是")
                {
                    lineWhere += " AND ISNULL(FileCount,0) > 0 ";
                }

                else if (Row["IsAttachment"].ToString() == "否")
                {
                    lineWhere += " AND ISNULL(FileCount,0) = 0 ";
                }
            }

            if (Row.Table.Columns.Contains("IsIncident") && !string.IsNullOrEmpty(Row["IsIncident"].ToString()) && Row["IsIncident"].ToString() != "全部")
            {
                // Same rule on InicdentCount, spelled as the view's column.
                if (Row["IsIncident"].ToString() == "是")
                {
                    lineWhere += " AND ISNULL(InicdentCount,0) > 0 ";
                }

                else if (Row["IsIncident"].ToString() == "否")
                {
                    lineWhere += " AND ISNULL(InicdentCount,0) = 0 ";
                }
            }

            if (Row.Table.Columns.Contains("IsExamine") && !string.IsNullOrEmpty(Row["IsExamine"].ToString()) && Row["IsExamine"].ToString() != "全部")
            {
                // The value is compared with IsExamineName, a text column, not with the IsExamine
                // flag.
                lineWhere += " AND IsExamineName='" + SqlText(Row["IsExamine"].ToString()) + "'";
            }


            if (Row.Table.Columns.Contains("CompleteTimeStart") && !string.IsNullOrEmpty(Row["CompleteTimeStart"].ToString()))
            {
                // CompleteTime is compared by day as yyyy-mm-dd text, and both bounds are
                // inclusive.
                lineWhere += " And CONVERT(VARCHAR(100),CompleteTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["CompleteTimeStart"].ToString())) + "'";
            }

            if (Row.Table.Columns.Contains("CompleteTimeEnd") && !string.IsNullOrEmpty(Row["CompleteTimeEnd"].ToString()))
            {
                lineWhere += " And CONVERT(VARCHAR(100),CompleteTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["CompleteTimeEnd"].ToString())) + "'";
            }

            string tableName = @"View_Tb_Visit_VisitingCustomersDetailList";

            // Ordered by IsExamine, then AddTime, with flag 1. The counts go to the instance
            // fields.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, lineWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IsExamine,AddTime", 1, tableName, "ID");

            string str = JSONHelper.ToEasyUiGrid(ds);
            return str;
        }

        /// <summary>
        /// 获取  问卷回访调查问题设定表数据集
        /// </summary>
        /// <param name="">集合</param>
        /// <returns></returns>
        public string GetListDataTableVCQuestionnaire(DataRow dr)
        {
            // Returns every live questionnaire row of a visit detail, with an extra IssueResults
            // column. For single- and multiple-choice questions it holds the text of the option
            // whose ID equals IssueResult; for other questions it holds IssueResult itself. For a
            // choice question with no matching option, the LEFT JOIN leaves IssueResults null.
            try
            {
                string strWhere = Help.GetSqlParamSplicing(dr, new string[,] {
 { "VisitingCustomersDetailID", "=" }
,{ "Name", "like" }
    });

                string sql = @" SELECT t.*,CASE WHEN t.IssueProperty IN ('单选题','多选题') THEN b.[Option] ELSE t.IssueResult END AS IssueResults
                                     FROM Tb_Visit_VisitingCustomersQuestionnaire AS t
                                     LEFT OUTER JOIN Tb_Visit_VisitingCustomersQuestionnaireOption AS b ON t.ID = b.QuestionID AND t.IssueResult = b.ID
                                     WHERE ISNULL(IsDelete,0)= 0 " + strWhere;

                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
                return Newtonsoft.Json.JsonConvert.SerializeObject(dt);
            }

            catch (Exception ex)
            {
                Model.SystemBase.ExecResult res = new Model.SystemBase.ExecResult
                {
                    msg = "程序异常!",
                    data = ex.ToString()
                };
                return Newtonsoft.Json.JsonConvert.SerializeObject(res);
            }
        }

        #endregion
        #region 问卷回访任务



        /// <summary>
        /// Calls Proc_Tb_Visit_GetAuditDetailAccordingToPerson on
        /// PubConstant.PrivateConnectionString and returns the first result table as EasyUI JSON.
        /// PlanID, VisitUserCode and IsComplete are read without checks, so all three columns must
        /// exist. CommID and UserCode come from the bp BasePage field, not from the request. There
        /// is no try block, so errors reach the caller of Operate.
        /// </summary>
        public string GetVisitingPersonnelDetailList(DataRow Row)
        {
            SqlParameter[] parameters = {
                            new SqlParameter("@PlanID", SqlDbType.VarChar,50),
                            new SqlParameter("@CommID", SqlDbType.VarChar,50),
                            new SqlParameter("@VisitUserCode", SqlDbType.VarChar,3999),
                            new SqlParameter("@IsComplete", SqlDbType.VarChar,50),
                            new SqlParameter("@UserCode", SqlDbType.VarChar,50)
                    };
            parameters[0].Value = Row["PlanID"].ToString();
            parameters[1].Value = bp.LoginCommID;
            // VisitUserCode may carry up to 3999 characters, set by the parameter's declared size.
            parameters[2].Value = Row["VisitUserCode"].ToString();
            parameters[3].Value = Row["IsComplete"].ToString();
            parameters[4].Value = bp.LoginUserCode;
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Visit_GetAuditDetailAccordingToPerson", parameters, "RetDataSet").Tables[0];

            string returnString = JSONHelper.DataTableToEasyUiJson(dt);
            return returnString;
        }

        /// <summary>
        /// Same shape as GetVisitingPersonnelDetailList, with
        /// Proc_Tb_Visit_GetAuditDetailAccordingToContent. It passes PlanID, IssueName (declared up
        /// to 2000 characters) and the current user code, and likewise catches no exceptions.
        /// </summary>
        public string GetVisitingContentDetailList(DataRow Row)
        {
            SqlParameter[] parameters = {
                            new SqlParameter("@PlanID", SqlDbType.VarChar,50),
                            new SqlParameter("@IssueName", SqlDbType.VarChar,2000),
                        new SqlParameter("@UserCode", SqlDbType.VarChar,50)
                    };
            parameters[0].Value = Row["PlanID"].ToString();
            parameters[1].Value = Row["IssueName"].ToString();
            parameters[2].Value = bp.LoginUserCode;
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Visit_GetAuditDetailAccordingToContent", parameters, "RetDataSet").Tables[0];

            string returnString = JSONHelper.DataTableToEasyUiJson(dt);
            return returnString;
        }
        /// <summary>
        /// Lists each distinct option Sort used by the questionnaires of a plan's visit details.
        /// Each row gets a label made from '选项' and dbo.CapitalRMB of the Sort. GROUP BY c.Sort
        /// folds repeats into one row per option position, and NEWID gives each row a fresh ID on
        /// every call.
        /// </summary>
        public string GetVisitingContentDetailOptionsColumn(DataRow Row)
        {
            // The ISNULL(c.ID,'') test drops details and questions that have no options; the LEFT
            // JOINs would otherwise return them with a null Sort.
            string sql = @"   SELECT NEWID() ID,c.Sort,CASE WHEN ISNULL( c.Sort,'')!='' THEN  '选项'+dbo.CapitalRMB(c.Sort) ELSE '' END OptionsSort
                                      FROM Tb_Visit_VisitingCustomersDetail t
                                      LEFT JOIN Tb_Visit_VisitingCustomersQuestionnaire d ON t.ID = d.VisitingCustomersDetailID
                                      LEFT OUTER JOIN Tb_Visit_VisitingCustomersQuestionnaireOption AS c ON d.ID = c.QuestionID
                                      WHERE ISNULL(c.ID,'')!= '' AND t.PlanID = '" + SqlText(Row["PlanID"].ToString()) + @"'
                                      GROUP BY c.Sort ";
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            string res = JSONHelper.FromDataTable(dt);



            return res;
        }

        /// <summary>
        /// Closes a plan: IsClose is set to 1, and the current user, server time and reason are
        /// recorded. The reason is read from a column spelled CloseReasong. A missing ID or reason
        /// becomes an empty string, so the UPDATE then targets rows with an empty ID. Returns
        /// "true" once the statement has run, even if no row matched, or the exception message.
        /// </summary>
        public string ClosePlan(DataRow Row)
        {
            try
            {
                string ID = "";
                string Reason = "";
                if (Row.Table.Columns.Contains("ID") && !string.IsNullOrEmpty(Row["ID"].ToString()))
                {
                    ID = Row["ID"].ToString();
                }
                if (Row.Table.Columns.Contains("CloseReasong") && !string.IsNullOrEmpty(Row["CloseReasong"].ToString()))
                {
                    Reason = Row["CloseReasong"].ToString();
                }
                string sql = "Update Tb_Visit_Plan set IsClose=1,CloseUserCode='" + bp.LoginUserCode + "',CloseTime=getdate(),CloseReason='" + SqlText(Reason) + "' where ID='" + SqlText(ID) + "';";
                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql);
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "true";
        }
        /// <summary>
        /// 保存案件回访小区记录
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string SaveVisitIncidentAcceptManage(DataRow Row)
        {
            // Links an incident to a visit detail by inserting one row whose ID the server
            // generates with NEWID. The request's ID is the visit detail's ID and is stored in
            // VisitingCustomersDetailID. Missing fields are stored as empty strings, and calling
            // twice with the same values inserts two rows.
            try
            {
                string CommID = "";
                string PlanID = "";
                string ID = "";
                string IncidentId = "";
                if (Row.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(Row["CommID"].ToString()))
                {
                    CommID = Row["CommID"].ToString();
                }
                if (Row.Table.Columns.Contains("PlanID") && !string.IsNullOrEmpty(Row["PlanID"].ToString()))
                {
                    PlanID = Row["PlanID"].ToString();
                }
                if (Row.Table.Columns.Contains("ID") && !string.IsNullOrEmpty(Row["ID"].ToString()))
                {
                    ID = Row["ID"].ToString();
                }
                if (Row.Table.Columns.Contains("IncidentId") && !string.IsNullOrEmpty(Row["IncidentId"].ToString()))
                {
                    IncidentId = Row["IncidentId"].ToString();
                }

                string sql = "INSERT INTO Tb_Visit_VisitingCustomersDetailIncident(ID,CommID,PlanID,VisitingCustomersDetailID,IncidentId)VALUES(NEWID(),'" + SqlText(CommID) + "','" + SqlText(PlanID) + "','" + SqlText(ID) + "','" + SqlText(IncidentId) + "')";
                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql);
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "true";
        }
        #endregion
        #region 回访计划
        /// <summary>
        /// Pages plans for the plan list. The filter code matches GetVisitAuditList's, with the
        /// same view and ordering.
        /// </summary>
        private string GetVisitPlanList(DataRow Row)
        {
            string lineWhere = " AND ISNULL(IsDelete,0)=0";

            #region 查询条件
            string[,] payParam = new string[,]
             {
                 { "CommID", "string=" },
                 { "VisitCategoryID", "string" },
                 { "QuestionnaireCategoryID", "string" },
                 { "RectificationPersonLiableName", "string" },
                 { "PlanName", "string" }

             };

            lineWhere += BaseFun.ConvertSearchSql(Row, payParam);
            if (Row.Table.Columns.Contains("IsScore") && !string.IsNullOrEmpty(Row["IsScore"].ToString()) && Row["IsScore"].ToString() != "全部")
            {
                lineWhere += " AND ISNULL(IsScore,0)='" + SqlText(Row["IsScore"].ToString()) + "'";
            }

            // Date bounds compare yyyy-mm-dd text made by style 23 and include both ends, as in
            // GetVisitAuditList.
            if (Row.Table.Columns.Contains("PlanBeginTimeStart") && !string.IsNullOrEmpty(Row["PlanBeginTimeStart"].ToString()))
            {
                lineWhere += " And CONVERT(VARCHAR(100),PlanBeginTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["PlanBeginTimeStart"].ToString())) + "'";
            }

            if (Row.Table.Columns.Contains("PlanBeginTimeEnd") && !string.IsNullOrEmpty(Row["PlanBeginTimeEnd"].ToString()))
            {
                lineWhere += " And CONVERT(VARCHAR(100),PlanBeginTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["PlanBeginTimeEnd"].ToString())) + "'";
            }

            if (Row.Table.Columns.Contains("PlanEndTimeStart") && !string.IsNullOrEmpty(Row["PlanEndTimeStart"].ToString()))
            {
                lineWhere += " And CONVERT(VARCHAR(100),PlanEndTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["PlanEndTimeStart"].ToString())) + "'";
            }

            if (Row.Table.Columns.Contains("PlanEndTimeEnd") && !string.IsNullOrEmpty(Row["PlanEndTimeEnd"].ToString()))
            {
                lineWhere += " And CONVERT(VARCHAR(100),PlanEndTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["PlanEndTimeEnd"].ToString())) + "'";
            }

            if (Row.Table.Columns.Contains("PlanState") && !string.IsNullOrEmpty(Row["PlanState"].ToString()) && Row["PlanState"].ToString() != "全部")
            {
                lineWhere += " AND ISNULL(PlanState,0)='" + SqlText(Row["PlanState"].ToString()) + "'";
            }

            if (Row.Table.Columns.Contains("IsOverDue") && !string.IsNullOrEmpty(Row["IsOverDue"].ToString()) && Row["IsOverDue"].ToString() != "全部")
            {
                lineWhere += " AND IsOverDue='" + SqlText(Row["IsOverDue"].ToString()) + "'";
            }

            if (Row.Table.Columns.Contains("IsClose") && !string.IsNullOrEmpty(Row["IsClose"].ToString()) && Row["IsClose"].ToString() != "全部")
            {
                lineWhere += " AND IsClose='" + SqlText(Row["IsClose"].ToString()) + "'";
            }

            #endregion

            string tableName = @"View_Tb_Visit_PlanFilter";


            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, lineWhere.ToString(), Convert.ToInt32(Row["page"]),
            Convert.ToInt32(Row["rows"].ToString()), "AddTime", 1, tableName, "ID");


            string str = JSONHelper.ToEasyUiGrid(ds);
            return str;
        }

        /// <summary>
        /// Returns at most one live plan by ID from View_Tb_Visit_PlanFilter, using GetList with
        /// page 1 of size 1, as a plain DataTable. Without an ID the filter only excludes deleted
        /// plans, so the first plan in the AddTime ordering comes back.
        /// </summary>
        private string GetVisitPlanByID(DataRow Row)
        {
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" AND ISNULL(IsDelete,0)=0 ");
            Bll_Tb_CP_SysPoint BllSysPoint = new Bll_Tb_CP_SysPoint();

            if (Row.Table.Columns.Contains("ID") && !string.IsNullOrEmpty(Row["ID"].ToString()))
            {
                sbWhere.Append(" And ID = '" + SqlText(Row["ID"].ToString()) + "'");
            }


            string tableName = @"View_Tb_Visit_PlanFilter";


            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sbWhere.ToString(), 1, 1, "AddTime", 1, tableName, "ID");

            string str = JSONHelper.FromDataTable(ds.Tables[0]);
            return str;

        }

        /// <summary>
        /// Creates or edits a plan depending on OpType, compared case-insensitively. "insert"
        /// writes the row and then runs Proc_Tb_Visit_PlanInitPlanQuestionnaire. "edit" writes a
        /// column set chosen by PlanState. Any other OpType does nothing and still returns "true".
        /// Errors come back as the exception message, not as JSON.
        /// </summary>
        private string SaveVisitPlan(DataRow Row)
        {
            try
            {
                #region 模型转换与添加
                ELBELIA.Model.Visit.Tb_Visit_Plan viewModel = new ELBELIA.Model.Visit.Tb_Visit_Plan();
                AppGlobal.FillModel(Row, viewModel);
                // The plan ID is not generated here, so it must arrive in the row. The same ID is
                // handed to the initialisation procedure.
                if (Row["OpType"].ToString().ToLower() == "insert")
                {
                    viewModel.AddTime = DateTime.Now;
                    viewModel.AddUserId = bp.LoginUserCode;
                    // Counters and the close flag start at zero whatever the client sent, because
                    // they are set after FillModel.
                    viewModel.IsDelete = 0;
                    viewModel.QuestionnaireStandardScore = 0;
                    viewModel.VisitHouseholds = 0;
                    viewModel.ExamineHouseholds = 0;
                    viewModel.QuestionnaireRealScore = 0;
                    viewModel.IsClose = 0;


                    // The table name is passed explicitly here, unlike the reference-data saves.
                    string insertSql = SqlBuilderHelper.GetInsertSql(viewModel, "Tb_Visit_Plan");
                    new DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql(insertSql);

                    SqlParameter[] parameters = {
                            new SqlParameter("@PlanID", SqlDbType.VarChar,50),
                            new SqlParameter("@VisitCategoryID", SqlDbType.VarChar,50),
                            new SqlParameter("@QuestionnaireCategoryID", SqlDbType.VarChar,50),
                        new SqlParameter("@UserCode", SqlDbType.VarChar,50)
                    };
                    parameters[0].Value = viewModel.ID;
                    parameters[1].Value = viewModel.VisitCategoryID;
                    parameters[2].Value = viewModel.QuestionnaireCategoryID;
                    parameters[3].Value = bp.LoginUserCode;
                    // Runs only after the INSERT has executed, so the procedure can find the new
                    // plan by its ID. It uses PubConstant.PrivateConnectionString, while the
                    // INSERT used bp.LoginSQLConnStr.
                    DataSet retMessageSet = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Visit_PlanInitPlanQuestionnaire", parameters, "RetDataSet");
                }

                #endregion

                #region 模型转换与编辑
                if (Row["OpType"].ToString().ToLower() == "edit")
                {
                    viewModel.UpdateTime = DateTime.Now;
                    viewModel.UpdateUserId = bp.LoginUserCode;
                    string updateSql = "";
                    // PlanState comes from the request row. The three known states pass different
                    // column lists to GetUpdateSql; any other state leaves updateSql empty, so
                    // nothing is written.
                    switch (Row["PlanState"].ToString())
                    {
                        case "0":
                            // State 0 passes the key, CommID, state, counter, close and audit
                            // columns as the fourth argument. Proc_Tb_Visit_PlanValidate is called
                            // inside the switch, before updateSql runs after it, so the procedure
                            // sees the plan as it was before this edit.
                            updateSql = SqlBuilderHelper.GetUpdateSql(viewModel, "Tb_Visit_Plan", "ID", "ID,CommID,PlanState,QuestionnaireStandardScore,VisitHouseholds,ExamineHouseholds,QuestionnaireRealScore,IsClose,CloseUserCode,CloseTime,CloseReason,AddUserId,AddTime,DelUserId,DelTime,IsDelete");
                            SqlParameter[] parameters = {
                            new SqlParameter("@PlanID", SqlDbType.VarChar,50),
                            new SqlParameter("@VisitCategoryID", SqlDbType.VarChar,50),
                            new SqlParameter("@QuestionnaireCategoryID", SqlDbType.VarChar,50),
                        new SqlParameter("@UserCode", SqlDbType.VarChar,50)
                    };
                            parameters[0].Value = viewModel.ID;
                            parameters[1].Value = viewModel.VisitCategoryID;
                            parameters[2].Value = viewModel.QuestionnaireCategoryID;
                            parameters[3].Value = bp.LoginUserCode;
                            DataSet retMessageSet = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Visit_PlanValidate", parameters, "RetDataSet");
                            break;
                        case "1":
                            // State 1 also passes the plan's categories, dates, name, objective,
                            // room filters, coverage and planner columns in the fourth argument,
                            // on top of the state-0 list.
                            updateSql = SqlBuilderHelper.GetUpdateSql(viewModel, "Tb_Visit_Plan", "ID", "ID,CommID,VisitCategoryID,QuestionnaireCategoryID,IsScore,PlanBeginTime,PlanEndTime,PlanName,PlanObjective,RoomState,PropertyUses,TotalHouseholds,PlanCoverageRate,PlanUserCode,PlanTime,QuestionnaireStandardScore,Remark,PlanState,VisitHouseholds,ExamineHouseholds,QuestionnaireRealScore,IsClose,CloseUserCode,CloseTime,CloseReason,AddUserId,AddTime,DelUserId,DelTime,IsDelete");
                            break;
                        case "2":
                            // State 2 leaves the fourth argument empty and names RoleCode,
                            // RoleName, UserCode and UserName in the fifth.
                            updateSql = SqlBuilderHelper.GetUpdateSql(viewModel, "Tb_Visit_Plan", "ID", "", "RoleCode,RoleName,UserCode,UserName");
                            break;
                        default:
                            break;
                    }

                    // Skipped for unknown states. The procedure's result set above is not
                    // inspected.
                    if (updateSql.Length > 0)
                    {
                        new DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql(updateSql);
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "true";
        }


        /// <summary>
        /// In one batch, soft-deletes a plan and hard-deletes its Tb_Visit_PlanQuestionnaire rows.
        /// Without an ID, both statements target an empty ID or PlanID. Returns "true" or the
        /// exception message.
        /// </summary>
        private string DelVisitPlanByID(DataRow Row)
        {
            try
            {
                string PlanID = "";
                if (Row.Table.Columns.Contains("ID") && !string.IsNullOrEmpty(Row["ID"].ToString()))
                {
                    PlanID = SqlText(Row["ID"].ToString());
                }
                string sql = @"update Tb_Visit_Plan set IsDelete=1,DelUserId='" + bp.LoginUserCode + @"',DelTime=getdate() where ID='" + PlanID + @"';
                                    Delete Tb_Visit_PlanQuestionnaire where PlanID='" + PlanID + "';";
                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql);
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "true";
        }


        /// <summary>
        /// Returns all questionnaire rows of a plan, ordered by Sort; the page size of 999999 puts
        /// them all on page 1. Without an ID there is no filter, so every row of the view comes
        /// back.
        /// </summary>
        private string GetVisitPlanQuestionnaireList(DataRow Row)
        {
            StringBuilder sbWhere = new StringBuilder();

            if (Row.Table.Columns.Contains("ID") && !string.IsNullOrEmpty(Row["ID"].ToString()))
            {
                sbWhere.Append(" And PlanID = '" + SqlText(Row["ID"].ToString()) + "'");
            }


            string tableName = @"View_Tb_Visit_PlanQuestionnaireFilter";


            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sbWhere.ToString(), 1, 999999, "Sort", 0, tableName, "ID");

            string str = JSONHelper.FromDataTable(ds.Tables[0]);
            return str;

        }

        /// <summary>
        /// Returns one planned questionnaire row by ID as a plain DataTable, using page 1 of size
        /// 1. Without an ID, the first row of the view in the Sort ordering is returned.
        /// </summary>
        private string GetVisitPlanQuestionnaireByID(DataRow Row)
        {
            StringBuilder sbWhere = new StringBuilder();

            if (Row.Table.Columns.Contains("ID") && !string.IsNullOrEmpty(Row["ID"].ToString()))
            {
                sbWhere.Append(" And ID = '" + SqlText(Row["ID"].ToString()) + "'");
            }


            string tableName = @"View_Tb_Visit_PlanQuestionnaireFilter";


            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sbWhere.ToString(), 1, 1, "Sort", 1, tableName, "ID");

            string str = JSONHelper.FromDataTable(ds.Tables[0]);
            return str;

        }
        /// <summary>
        /// Saves one question of a plan's questionnaire and rebuilds its options, following
        /// SaveVisitIssueSet with three differences. OpType must be exactly "insert" to insert, the
        /// ID comes from the row instead of being generated, and the bulk-insert result is ignored.
        /// Afterwards Proc_Tb_Visit_PlanUpdateStandardScore runs for the plan, even when the batch
        /// affected no rows.
        /// </summary>
        private string SaveVisitPlanQuestionnaire(DataRow Row)
        {
            string sql = string.Empty;
            try
            {
                #region 模型转换与添加
                ELBELIA.Model.Visit.Tb_Visit_PlanQuestionnaire viewModel = new ELBELIA.Model.Visit.Tb_Visit_PlanQuestionnaire();
                AppGlobal.FillModel(Row, viewModel);
                if (Row["OpType"].ToString() == "insert")
                {
                    viewModel.AddUserId = Bp.LoginUserCode;
                    viewModel.AddTime = DateTime.Now;
                    sql = SqlBuilderHelper.GetInsertSql(viewModel);
                }
                else
                {
                    sql = SqlBuilderHelper.GetUpdateSql(viewModel, "", "ID", "AddUserId,AddTime");
                }
                #endregion

                // Runs in the same batch as the insert or update, clearing the question's existing
                // options before new ones are added.
                sql += " Delete From Tb_Visit_PlanQuestionnaireOption where QuestionID = '"+ SqlText(viewModel.ID) + "' ";

                
                if (new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0)
                {
                    if (viewModel.IssueProperty == "多选题" || viewModel.IssueProperty == "单选题")
                    {
                        DataTable optiondt = JSONHelper.JsonToDataTable(Row["OptionJson"].ToString()).Copy();

                        sql = "SELECT * FROM Tb_Visit_PlanQuestionnaireOption WHERE 1<>1";

                        DataTable pdt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];

                        for (int i = 0; i < optiondt.Rows.Count; i++)
                        {
                            DataRow r = pdt.NewRow();
                            r["ID"] = System.Guid.NewGuid().ToString();
                            r["QuestionID"] = viewModel.ID;
                            r["Sort"] = i + 1;
                            r["Option"] = optiondt.Rows[i]["Option"];
                            // Empty scores become 0, as in SaveVisitIssueSet. For example, options
                            // with scores "" and "3" get 0 and 3, with Sort 1 and 2.
                            r["OptionStandardScore"] = Convert.ToDecimal(string.IsNullOrEmpty(optiondt.Rows[i]["OptionStandardScore"].ToString()) ? "0" : optiondt.Rows[i]["OptionStandardScore"].ToString());
                            pdt.Rows.Add(r);
                        }

                        Common.BatchOperate.InsertSingleTable(Bp.LoginSQLConnStr, pdt, "Tb_Visit_PlanQuestionnaireOption");

                    }
                }
                SqlParameter[] parameters = {
                            new SqlParameter("@PlanID", SqlDbType.VarChar,50),
                            new SqlParameter("@UserCode", SqlDbType.VarChar,50)
                    };
                parameters[0].Value = viewModel.PlanID;
                parameters[1].Value = bp.LoginUserCode;
                // Called after the options are written, so the procedure runs on the final option
                // rows. PlanID comes from the row through FillModel.
                DataSet dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Visit_PlanUpdateStandardScore", parameters, "RetDataSet");
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "true";
        }
        /// <summary>
        /// Hard-deletes a plan question and its options, then runs
        /// Proc_Tb_Visit_PlanUpdateStandardScore for the PlanID given in the row. PlanID is read
        /// only after the deletes have run, so a missing PlanID column leaves the deletes done and
        /// returns the exception message.
        /// </summary>
        private string DelVisitPlanQuestionnaireByID(DataRow Row)
        {
            try
            {
                string ID = "";
                if (Row.Table.Columns.Contains("ID") && !string.IsNullOrEmpty(Row["ID"].ToString()))
                {
                    ID = SqlText(Row["ID"].ToString());
                }
                string sql = "Delete Tb_Visit_PlanQuestionnaire where ID='" + ID + "'";
                // The two DELETE statements go to the server as one batch.
                sql += " Delete Tb_Visit_PlanQuestionnaireOption where QuestionID='" + ID + "';";
                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql);
                SqlParameter[] parameters = {
                            new SqlParameter("@PlanID", SqlDbType.VarChar,50),
                            new SqlParameter("@UserCode", SqlDbType.VarChar,50)
                    };
                parameters[0].Value =Row["PlanID"].ToString();
                parameters[1].Value = bp.LoginUserCode;
                DataSet dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Visit_PlanUpdateStandardScore", parameters, "RetDataSet");

            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "true";
        }

        #region 回访问题设置-选项分录表

        /// <summary>
        /// 获取 回访问题设置-选项分录表列表
        /// </summary>
        /// <param name=""集合</param>
        /// <returns></returns>
        public string GetListVisitPlanQuestionnaireOption(DataRow dr)
        {
            // Lists up to 200 options of one plan question by Sort, with the same empty-QuestionID
            // guard as GetListVisitIssueSetOption. On error it returns only the exception message,
            // not an ExecResult.
            try
            {
                string strWhere = Help.GetSqlParamSplicing(dr, new string[,]
    {
 { "QuestionID", "=" }

    });

                if (string.IsNullOrEmpty(strWhere))
                {
                    strWhere += "  AND QuestionID='' ";
                }

                Bp.LoginExcelSQL = strWhere;
                int PageCount = 0;
                int Counts = 0;

                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), 1, 200, "Sort", 0, "Tb_Visit_PlanQuestionnaireOption", "ID");



                return JSONHelper.ToEasyUiGrid(ds);




            }

            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
        #endregion
        #region 三方接口
        /// <summary>
        /// Runs Proc_Tb_Visit_PlanReloadPlanQuestionnaire for the row's PlanID and the current
        /// user, and returns "true" or the exception message. The procedure's result set is not
        /// read.
        /// </summary>
        private string ReloadVisitPlanQuestionQuestionnaire(DataRow Row)
        {
            try
            {
                SqlParameter[] parameters = {
                            new SqlParameter("@PlanID", SqlDbType.VarChar,50),
                            new SqlParameter("@UserCode", SqlDbType.VarChar,50)
                    };
                parameters[0].Value = Row["PlanID"].ToString();
                parameters[1].Value = bp.LoginUserCode;
                DataSet dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Visit_PlanReloadPlanQuestionnaire", parameters, "RetDataSet");

            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "true";
        }

        /// <summary>
        /// Counts the live rooms of one community whose RoomState and PropertyUses are in the given
        /// comma lists, leaving out rows with IsSplitUnite 1 or 3. The count is returned as text.
        /// Any exception, such as a missing column, is swallowed and "0" is returned.
        /// </summary>
        private string GetCurrentHouseHoldCount(DataRow Row)
        {
            string count = "0";
            try
            {
                // Leading and trailing commas are trimmed before splitting. Example: ",A,B,"
                // becomes A','B, giving RoomState in ('A','B'); an empty value gives in ('').
                string RoomState = SqlText(Row["RoomState"].ToString()).TrimStart(',').TrimEnd(',');
                RoomState = string.Join("','", RoomState.Split(',')); 
                string PropertyUses = SqlText(Row["PropertyUses"].ToString()).TrimStart(',').TrimEnd(',');
                // PropertyUses is compared through ISNULL(...,''), so rooms with no use are
                // counted only when the list has an empty entry. For example, "A,,B" gives in
                // ('A','','B'); an empty value gives in ('') on its own.
                PropertyUses = string.Join("','", PropertyUses.Split(',')); 
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(" SELECT COUNT(*) FROM view_HSPR_Room_Filter WHERE ISNULL(IsDelete,0)=0 AND IsSplitUnite <> 1 AND IsSplitUnite <> 3 AND CommID='{0}' AND RoomState in ('{1}') AND ISNULL(PropertyUses,'') in ('{2}')", SqlText(Row["CommID"].ToString()), RoomState, PropertyUses);
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sb.ToString()).Tables[0];
                // A COUNT query returns one row. If it ever returned none, count would stay "0".
                if (dt.Rows.Count > 0)
                {
                    count = dt.Rows[0][0].ToString();
                }
                
            }
            catch (Exception)
            {
            }
            return count;
        }
        #endregion
        #endregion
        #region 获取机构下拉框
        /// <summary>
        /// Loads organ rows through VelneRo.Sys_Organ_Base_Filter with an empty SQLEx filter and
        /// turns them into EasyUI tree JSON. OrganCode is the node key, OrganName the text, and
        /// PrentOrganCode, spelled as the column, the parent link.
        /// </summary>
        private string GetOrganTreeByOrgan(DataRow Row)
        {
            string whereSql = string.Empty;
            TbSysOrgan model1 = new TbSysOrgan();
            model1.SQLEx = whereSql;
            DataTable dt = new VelneRo(Bp.LoginSQLConnStr).Sys_Organ_Base_Filter(ref model1);

            EasyUiTree eut = new EasyUiTree();
            string str = eut.GetTreeJsonByTable(dt, "OrganCode", "OrganName", "PrentOrganCode", "", "OrganCode,PrentOrganCode");
            return str;
        }
        #endregion

        #region 2018年12月05日-安回访人员维度、回访内容查看审核部分
        /// <summary>
        /// 获取角色编号、名称、部门下拉框
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetRoleList(DataRow Row)
        {
            // Pages roles together with department names. DepCode and RoleName filter through
            // like. CommID filters through CHARINDEX and only matches role data whose CommID is
            // six characters long, so the request value may list several IDs. Example:
            // "100001,100002" matches role data with CommID 100002. GROUP BY folds the joined rows
            // into one row per role and department, and funGetDepNames adds DepName from the sort
            // code.
            string whereSql = "";
            if (Row.Table.Columns.Contains("DepCode") && !string.IsNullOrEmpty(Row["DepCode"].ToString()))
            {
                whereSql += " AND d.SortDepCode LIKE '%" + SqlText(Row["DepCode"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("RoleName") && !string.IsNullOrEmpty(Row["RoleName"].ToString()))
            {
                whereSql += " AND sr.RoleName LIKE '%" + SqlText(Row["RoleName"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(Row["CommID"].ToString()))
            {
                whereSql += " AND CHARINDEX(CONVERT(VARCHAR(10),rd.CommID),'" + SqlText(Row["CommID"].ToString()) + "')>0 AND LEN(rd.CommID)=6 ";
            }
            // The whole query is wrapped as a derived table and passed to GetDefinitionList as its
            // table name. Filters therefore have to sit inside the parentheses, before the GROUP
            // BY appended next.
            string tableName = " (select aa.*,dbo.[funGetDepNames](aa.SortDepCode) AS DepName from(SELECT sr.RoleCode,sr.RoleName,d.DepCode,d.SortDepCode FROM dbo.Tb_Sys_Role sr LEFT JOIN dbo.Tb_Sys_RoleData rd ON rd.RoleCode = sr.RoleCode LEFT JOIN dbo.Tb_Sys_department d ON sr.DepCode=d.DepCode LEFT JOIN dbo.Tb_CP_TaskLevel tl ON CHARINDEX(sr.SysRoleCode,tl.TaskRoleCode)>0 WHERE 1=1";

            tableName += whereSql + " GROUP BY sr.RoleCode,sr.RoleName,d.DepCode,d.SortDepCode)aa ) ";



            // Ordered and keyed by RoleCode. page and rows must be numeric, since there is no try
            // block.
            DataSet ds = BaseGetData.GetDefinitionList(bp.LoginSQLConnStr, out PageCount, out Counts, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "RoleCode", 1, tableName, "RoleCode");

            string str = JSONHelper.ToEasyUiGrid(ds);
            return str;
        }

        /// <summary>
        /// 查询所有角色下的用户
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string SelUser(DataRow Row)
        {
            // Pages users from View_Tb_Visit_SysUserFilter with optional filters. RoleCode uses
            // CHARINDEX(RoleCode, value), so the value may hold several role codes, and a user
            // matches when any of their role codes occurs inside it. CommID keeps users who hold a
            // role whose role data has that CommID. UserName, LoginCode, RoleName and SysRoleName
            // go through AppGlobal.ToWildcard before being placed in like patterns.
            string lineWhere = "";
            if (Row.Table.Columns.Contains("RoleCode") && Row["RoleCode"].ToString() != "")
            {
                lineWhere += " and UserCode in (SELECT UserCode FROM dbo.Tb_Sys_UserRole WHERE CHARINDEX(RoleCode,'" + SqlText(Row["RoleCode"].ToString()) + "')>0)";
            }
            if (Row.Table.Columns.Contains("UserName") && Row["UserName"].ToString() != "")
            {
                lineWhere += " and UserName like '%" + AppGlobal.ToWildcard(Row["UserName"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("LoginCode") && Row["LoginCode"].ToString() != "")
            {
                lineWhere += " and LoginCode like '%" + AppGlobal.ToWildcard(Row["LoginCode"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("RoleName") && Row["RoleName"].ToString() != "")
            {
                lineWhere += " and UserRoleNames like '%" + AppGlobal.ToWildcard(Row["RoleName"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("SysRoleName") && Row["SysRoleName"].ToString() != "")
            {
                lineWhere += " and UserSysRoleNames like '%" + AppGlobal.ToWildcard(Row["SysRoleName"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("CkMobile") && Row["CkMobile"].ToString() != "")
            {
                // Any non-empty CkMobile limits the list to users whose isMobile is 1. The value
                // itself is not read.
                lineWhere += " and Isnull(isMobile,0) = 1 ";
            }
            if (Row.Table.Columns.Contains("CommID") && Row["CommID"].ToString() != "")
            {
                lineWhere += " AND UserCode in  (SELECT ur.UserCode FROM dbo.Tb_Sys_UserRole ur LEFT JOIN dbo.Tb_Sys_RoleData sr ON sr.RoleCode = ur.RoleCode WHERE sr.CommID='" + SqlText(Row["CommID"].ToString()) + "')";
            }

            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, lineWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "UserCode", 0, "View_Tb_Visit_SysUserFilter", "UserCode");

            string str = JSONHelper.ToEasyUiGrid(ds);
            return str;
        }

        /// <summary>
        /// 获取小区
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetComm(DataRow Row)
        {
            // Lists non-deleted communities through Bll_Tb_HSPR_Community.GetListJoin, filtered by
            // a comma list of organ codes and a name fragment. Example: hiSearchOrganCode "A1,A2"
            // adds and (community.OrganCode = 'A1' or community.OrganCode = 'A2' ). Any entry
            // equal to "01" drops the organ condition, and an empty value adds none.
            StringBuilder sbWhere = new StringBuilder();
            string content = "";
            string realOrgan = string.Empty;            //选择机构
            string realName = string.Empty;             //小区名称

            if (Row.Table.Columns.Contains("hiSearchOrganCode"))
            {
                realOrgan = Row["hiSearchOrganCode"].ToString();
            }
            if (Row.Table.Columns.Contains("searchCommname"))
            {
                realName = Row["searchCommname"].ToString();
            }
            
            // isnull(...)!=1 keeps rows whose IsDelete is null or 0.
            sbWhere.Append(" and isnull(community.IsDelete,0)!=1");
            var o1Arr = realOrgan.Split(',');
            if (!string.IsNullOrEmpty(realOrgan))
            {
                if (!o1Arr.Contains("01"))
                {
                    // The first code opens the parenthesis and each later code adds an OR term, so
                    // the group stays a single condition joined to the rest by AND.
                    for (int i = 0; i < o1Arr.Length; i++)
                    {
                        if (i == 0)
                        {
                            sbWhere.Append(" and (community.OrganCode = '" + SqlText(o1Arr[i]) + "'");
                        }
                        else
                        {
                            sbWhere.Append(" or community.OrganCode = '" + SqlText(o1Arr[i]) + "'");
                        }
                    }
                    sbWhere.Append(" ) ");
                }

            }
            if (!string.IsNullOrEmpty(realName))
            {
                // The name is placed in a like pattern with only its quotes doubled, so any % or _
                // in it acts as a wildcard.
                sbWhere.Append(" and community.CommName like '%" + SqlText(realName) + "%' ");
            }
            content = JSONHelper.DataTableToEasyUiJson(new Bll_Tb_HSPR_Community().GetListJoin(sbWhere.ToString()).Tables[0]);
            return content;
        }
        #endregion

    }
}
