/*
 * Handles the income-budget requests of the Budget class. Each method takes a DataRow of request
 * fields and returns either JSON or the text "true", and any exception's message comes back as the
 * result instead of being thrown. Create methods first check for a non-deleted plan with the same
 * community and year, then insert the header row, then run a stored procedure that builds the
 * detail rows. Save methods clear a temp table, bulk-load rows decoded from JSON into it, then run
 * an update procedure. SQL built by concatenation passes input values through SqlText and
 * SqlInList, defined at the end.
 */
using DapperExtensions;
using ELBELIA.DBUtility;
using ELBELIA.Model;
using Microsoft.CSharp;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Libraries
{
    public partial class Budget : PubInfo
    {
        #region 预计应收

        #region 欠款催缴方案

        /// <summary>
        /// 更新客户欠费明细是否选择
        /// </summary>
        /// <param name="dr">dr参数</param>
        /// <returns>处理结果</returns>
        private string IncomeManage_UpdateArrearsDetailAllIsSel(DataRow dr)
        {
            // Two filters are built: WhereStr limits the updated detail table to one plan and
            // community, while WhereStr0 picks, from the filter view, which IIDs qualify under the
            // optional screens below; only rows in both get IsSel changed.
            try
            {
                //传入参数

                string WhereStr = Help.GetSqlParamSplicing(dr, new[,] { { "ArrearsRecoveryPlanID", "=" }, { "CommID", "=" } });

                // WhereStr0 starts with the same plan and community filter as WhereStr, but it is
                // used only inside the IID subquery against the view, so the extra screens narrow
                // the selection without touching the outer table filter.
                string WhereStr0 = Help.GetSqlParamSplicing(dr, new[,] { { "ArrearsRecoveryPlanID", "=" }, { "CommID", "=" } });
                // Each optional screen applies only when the column exists in the row and its text
                // is non-empty; a missing column and an empty value both leave that dimension
                // unfiltered.
                if (dr.Table.Columns.Contains("BuildSNums") && dr["BuildSNums"].ToString() != "")
                {
                    // SqlInList quotes every comma-separated item, so BuildSNums "1, 2" becomes
                    // BuildSNum in ('1','2').
                    WhereStr0 += " AND BuildSNum in (" + SqlInList(dr["BuildSNums"].ToString()) + ") ";
                }
                if (dr.Table.Columns.Contains("RegionSNums") && dr["RegionSNums"].ToString() != "")
                {
                    WhereStr0 += " AND RegionSNum in (" + SqlInList(dr["RegionSNums"].ToString()) + ") ";
                }
                if (dr.Table.Columns.Contains("RoomStates") && dr["RoomStates"].ToString() != "")
                {
                    WhereStr0 += " AND RoomState in (" + SqlInList(dr["RoomStates"].ToString()) + ") ";
                }
                if (dr.Table.Columns.Contains("CostIDs") && dr["CostIDs"].ToString() != "")
                {
                    WhereStr0 += " AND CostID in (" + SqlInList(dr["CostIDs"].ToString()) + ") ";
                }
                //客户1
                if (dr.Table.Columns.Contains("CustID") && dr["CustID"].ToString() != "")
                {
                    WhereStr0 += " AND CustID  ='" + SqlText(dr["CustID"].ToString()) + "' ";
                }
                //客户2
                if (dr.Table.Columns.Contains("RoomID") && dr["RoomID"].ToString() != "")
                {
                    WhereStr0 += " AND RoomID  ='" + SqlText(dr["RoomID"].ToString()) + "' ";
                }
                //客户类别
                if (dr.Table.Columns.Contains("CustTypeID") && dr["CustTypeID"].ToString() != "" && dr["CustTypeID"].ToString() != "全部")
                {
                    // The condition above also skips this screen when the value is "全部", so that
                    // choice matches every customer type.
                    WhereStr0 += " AND CustTypeID  ='" + SqlText(dr["CustTypeID"].ToString()) + "' ";
                }
                //开始日期和结束日期
                if (dr.Table.Columns.Contains("FeesStartDate") && !string.IsNullOrEmpty(dr["FeesStartDate"].ToString()))
                {
                    // Both sides compare as yyyy-MM-dd text: CONVERT style 23 renders FeesDueDate
                    // that way and the input is reformatted to match, so any time of day in the
                    // input is dropped and the whole start day is included. A value
                    // Convert.ToDateTime cannot parse throws, and its message is returned.
                    WhereStr0 += " And CONVERT(VARCHAR(100),FeesDueDate,23) >= '" + Convert.ToDateTime(dr["FeesStartDate"].ToString()).ToString("yyyy-MM-dd") + "' ";
                }
                if (dr.Table.Columns.Contains("FeesEndDate") && !string.IsNullOrEmpty(dr["FeesEndDate"].ToString()))
                {
                    // The end bound uses <= on day text, so every due date on the end day itself
                    // is included.
                    WhereStr0 += " And CONVERT(VARCHAR(100),FeesDueDate,23) <= '" + Convert.ToDateTime(dr["FeesEndDate"].ToString()).ToString("yyyy-MM-dd") + "' ";
                }

                // Flag is read without a column check, so a row without it throws and the message
                // is returned; its text becomes the new IsSel value of every matched row.
                string Flag = dr["Flag"].ToString();
                // The "1=1" gives both appended fragments a fixed condition to follow, whether or
                // not any optional screen was added.
                string sqlStr = @" UPDATE Tb_Budget_ArrearsRecoveryPlanDetail SET IsSel='" + SqlText(Flag) + "',UpdateUserCode='" + Bp.LoginUserCode + "',UpdateTime=getDate() " +
                           " WHERE 1=1 " + WhereStr + " AND IID IN ( select IID from view_Tb_Budget_ArrearsRecoveryPlanDetail_Filter where 1=1 " + WhereStr0 + " );";

                // The whole change is one UPDATE statement; "true" is returned only if it runs
                // without throwing.
                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlStr);
            }
            catch (Exception ex)
            {
                // Callers detect success only by comparing the result with "true", since failures
                // come back as plain message text.
                return ex.Message.ToString();
            }
            return "true";
        }

        /// <summary>
        /// 获取客户欠费汇总表
        /// </summary>
        /// <param name="dr">dr参数</param>
        /// <returns>处理结果</returns>
        private string IncomeManage_GetArrearsSummerDetailList(DataRow dr)
        {
            try
            {
                // Both keys are read without a column check; a row missing either throws and its
                // message is returned.
                string ArrearsRecoveryPlanID = dr["ArrearsRecoveryPlanID"].ToString();
                string CommID = dr["CommID"].ToString();
               

                // Whether a clear-up rate setting exists for this plan and community decides the
                // source of the summary: stored sum-detail rows if one exists, otherwise rows
                // produced by the create procedure.
                string sqlStrQ = @"select * from Tb_Budget_ArrearsRecoveryPlanClearUpRateSetting where ArrearsRecoveryPlanID='" + SqlText(ArrearsRecoveryPlanID) + "' AND CommID='" + SqlText(CommID) + "'; ";
                DataTable dtN = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlStrQ).Tables[0];
                #region 直接查找清欠比例表的数据
                if (dtN.Rows.Count > 0)
                {
                    // Rows are returned ordered by CostID, read over the login connection.
                    string sqlStrF = @"select * from Tb_Budget_ArrearsRecoveryPlanSumDetail  where ArrearsRecoveryPlanID='" + SqlText(ArrearsRecoveryPlanID) + "' AND CommID='" + SqlText(CommID) + "' order by CostID";
                    DataTable dtS = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlStrF).Tables[0];
                    return JSONHelper.DataTableToEasyUiJson(dtS);
                }
                #endregion
                #region 存储过程方式查找,并进行插入到明细表
                else
                {
                    //创建储存过程参数
                    SqlParameter[] prams = 
                    { 
                    new SqlParameter("@ArrearsRecoveryPlanID",SqlDbType.VarChar,50),
                    new SqlParameter("@UserCode",SqlDbType.VarChar,50),
                    new SqlParameter("@CommID",SqlDbType.Int)
                    };
                    // CommID is still text here while the parameter is Int, so the conversion
                    // happens when the procedure runs, and a non-numeric value fails there.
                    prams[0].Value = ArrearsRecoveryPlanID;
                    prams[1].Value = Bp.LoginUserCode;
                    prams[2].Value = CommID;

                    // The procedure runs on the connection returned for this community's
                    // "CHARGE"/"Main" key, not on LoginSQLConnStr. The result is stored in the
                    // ConnecStr field, which later create methods also overwrite.
                    ConnecStr = bp.GetBurstConnection(CommID, "CHARGE", "Main");

                    #region
                    // Only the first table of the returned "RetDataSet" is serialized; any further
                    // tables the procedure returns are ignored.
                    DataTable dt = new DbHelperSQLP(ConnecStr).RunProcedure("Proc_Tb_Budget_ArrearsRecoveryPlanSumDetailCreate", prams, "RetDataSet").Tables[0];

                    return JSONHelper.DataTableToEasyUiJson(dt);
                    #endregion
                }
                #endregion
            }
            catch (Exception ex)
            {
                // This is the only exit for failures; both success branches return JSON from
                // inside the try.
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// 保存客户欠费计算设置
        /// </summary>
        /// <param name="dr">dr参数</param>
        /// <returns>处理结果</returns>
        private string IncomeManage_SaveArrearsPlanClearUpSetting(DataRow dr)
        {
            try
            {
                // AppGlobal.FillModel populates eobj from the row, and whether eobj.IID came back
                // empty decides between insert and update.
                ELBELIA.Model.Budget.Tb_Budget_ArrearsRecoveryPlanClearUpRateSetting eobj = new ELBELIA.Model.Budget.Tb_Budget_ArrearsRecoveryPlanClearUpRateSetting();
                AppGlobal.FillModel(dr, eobj);

                string sqlStr = "";
                // Both empty and null IID mean a new setting.
                if (eobj.IID == "" || eobj.IID == null)
                {
                    // Format "N" gives 32 hex digits without hyphens. Deleting any earlier setting
                    // for the same plan and community in the same batch as the insert keeps one
                    // setting per pair on this path.
                    eobj.IID = System.Guid.NewGuid().ToString("N");
                    eobj.AddUserCode = Bp.LoginUserCode;
                    eobj.AddTime = System.DateTime.Now;
                    //新增时删除之前的记录
                    sqlStr = string.Format(@"DELETE Tb_Budget_ArrearsRecoveryPlanClearUpRateSetting WHERE ArrearsRecoveryPlanID='{0}' AND CommID='{1}'; ", SqlText(eobj.ArrearsRecoveryPlanID), SqlText(Convert.ToString(eobj.CommID))) + SqlBuilderHelper.GetInsertSql<ELBELIA.Model.Budget.Tb_Budget_ArrearsRecoveryPlanClearUpRateSetting>(eobj, "");

                }
                else
                {
                    // Updates only refresh the update audit fields; the add audit fields set on
                    // insert are left as stored.
                    eobj.UpdateUserCode = Bp.LoginUserCode;
                    eobj.UpdateTime = System.DateTime.Now;

                    // IID is passed as the key, and the second list names the plan, community and
                    // add-audit columns, which this branch does not set.
                    sqlStr = SqlBuilderHelper.GetUpdateSql<ELBELIA.Model.Budget.Tb_Budget_ArrearsRecoveryPlanClearUpRateSetting>(eobj, "",
                      "IID",
                     "ArrearsRecoveryPlanID,CommID,AddUserCode,AddTime", "");
                }

                // The setting is written before the detail is regenerated, so if the procedure
                // below fails the saved setting stays and its error message is returned.
                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlStr);

                //重新生成欠费明细
                string FeesCost = "";
                // FeesCost is optional; when absent or empty, an empty string reaches @CostIDs.
                if (dr.Table.Columns.Contains("FeesCost") && dr["FeesCost"].ToString() != "")
                {
                    FeesCost = dr["FeesCost"].ToString();
                }

                //创建储存过程参数
                SqlParameter[] prams = 
                    { 
                    new SqlParameter("@ArrearsRecoveryPlanID",SqlDbType.VarChar,50),
                    new SqlParameter("@UserCode",SqlDbType.VarChar,50),
                    new SqlParameter("@CommID",SqlDbType.Int),
                     new SqlParameter("@CostIDs",SqlDbType.VarChar)
                    };
                // Plan and community come from the filled model rather than the raw row, so they
                // match what was just saved.
                prams[0].Value = eobj.ArrearsRecoveryPlanID;
                prams[1].Value = Bp.LoginUserCode;
                prams[2].Value = eobj.CommID;
                prams[3].Value = FeesCost;//费项



                // Regeneration runs on PubConstant.PrivateConnectionString, while the first-time
                // summary build in IncomeManage_GetArrearsSummerDetailList uses the per-community
                // connection.
                new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Budget_ArrearsRecoveryPlanSumDetailUpdate", prams, "RetDataSet");

            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            // "true" is reached only after both the save and the procedure succeed.
            return "true";
        }

        /// <summary>
        /// 获取客户欠费计算设置
        /// </summary>
        /// <param name="dr">dr参数</param>
        /// <returns>处理结果</returns>
        private string IncomeManage_GetArrearsPlanClearUpSetting(DataRow dr)
        {
            try
            {
                // Only plan and community filter the setting table; no sort is applied.
                string WhereStr0 = Help.GetSqlParamSplicing(dr, new[,] { { "ArrearsRecoveryPlanID", "=" }, { "CommID", "=" } });
                string sqlStrF = @"SELECT * FROM  Tb_Budget_ArrearsRecoveryPlanClearUpRateSetting WHERE 1=1 " + WhereStr0;
                DataTable dtS = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlStrF).Tables[0];
                // FromDataTable is used here, while the summary methods use DataTableToEasyUiJson,
                // so the two results come back in different JSON shapes.
                return JSONHelper.FromDataTable(dtS);
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        #endregion

        #region 基础收入计划逻辑操作页面

        /// <summary>
        /// 获取基础收入计划基础数据
        /// </summary>
        /// <param name="dr">dr参数</param>
        /// <returns>处理结果</returns>
        private string IncomeManage_GetBasicList(DataRow dr)
        {


            // List filtering is by community and plan year only; page and rows are required row
            // columns and must convert to integers.
            string sqlWhere = Help.GetSqlParamSplicing(dr, new[,] { { "CommID", "=" }, { "BasicBudgetPlanYear", "=" } });
            // ISNULL treats a NULL IsDelete as not deleted, so only rows explicitly marked 1 are
            // hidden.
            sqlWhere += "  AND ISNULL(IsDelete,0)=0 ";
            // The sort key converts the year to int, so years sort numerically. PageCount and
            // Counts are out fields that receive paging totals.
            DataSet dspage = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sqlWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "CommID,Convert(int,BasicBudgetPlanYear)", 1, "View_Tb_Budget_BasicIncomePlanFilter", "ID");

            return JSONHelper.ToEasyUiGrid(dspage);

        }

        /// <summary>
        /// 删除基础收入计划基础数据
        /// </summary>
        /// <param name="dr">dr参数</param>
        /// <returns>处理结果</returns>
        private string IncomeManage_DelBasicPlan(DataRow dr)
        {
            try
            {
                // idList is a comma-separated list of header IDs, quoted item by item through
                // SqlInList.
                string idList = dr["idList"].ToString();

                // Headers are soft-deleted with delete audit data, but their detail rows are
                // removed outright, in one batch. Already-deleted headers are skipped, so their
                // earlier audit values stay.
                string sqlStr = @" UPDATE Tb_Budget_BasicIncomePlan SET IsDelete=1,DelUserCode='" + Bp.LoginUserCode + "',DelTime=GETDATE() " +
                    "WHERE ISNULL(IsDelete,0)=0 AND ID in (" + SqlInList(idList) + ");DELETE Tb_Budget_BasicIncomePlanDetail WHERE BasicIncomeID in (" + SqlInList(idList) + ");";


                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlStr);
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "true";
        }

        /// <summary>
        /// 生成基础收入计划基础数据
        /// </summary>
        /// <param name="Row">Row参数</param>
        /// <returns>处理结果</returns>
        private string IncomeManage_CreateBasicIncomePlan(DataRow Row)
        {

            // The new plan ID is made before the try, so the header insert and the detail
            // procedure share the same key.
            string ID = Guid.NewGuid().ToString("N");
            try
            {
                string CommID = Row["CommID"].ToString();
                string CommName = Row["CommName"].ToString();
                string BasicBudgetPlanYear = Row["BasicBudgetPlanYear"].ToString();

                #region 判断是否已经有记录了
                // A duplicate is a non-deleted plan for the same community and year; a
                // soft-deleted plan does not block a new one.
                string sqlStr = @"SELECT * FROM dbo.Tb_Budget_BasicIncomePlan WHERE ISNULL(IsDelete,0)=0 AND CommID='" + SqlText(CommID) + "' AND BasicBudgetPlanYear='" + SqlText(BasicBudgetPlanYear) + "' ";

                DataTable dtC = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sqlStr).Tables[0];
                if (dtC.Rows.Count > 0)
                {
                    // Returning this message instead of "true" tells the caller nothing was
                    // created.
                    return "项目【" + CommName + "】已在" + BasicBudgetPlanYear + "做过基础收入计划，请删除后再生成!";
                }
                #endregion

                // Values from the row are copied into the model, then the audit fields and
                // generated ID override any supplied values.
                ELBELIA.Model.Budget.Tb_Budget_BasicIncomePlan eobj = new ELBELIA.Model.Budget.Tb_Budget_BasicIncomePlan();
                AppGlobal.FillModel(Row, eobj);

                eobj.AddUserCode = Bp.LoginUserCode;
                eobj.AddTime = System.DateTime.Now;
                eobj.ID = ID;
                string sqlStrX = SqlBuilderHelper.GetInsertSql<ELBELIA.Model.Budget.Tb_Budget_BasicIncomePlan>(eobj, "");
                // The header insert runs on its own before the detail procedure; if the procedure
                // then fails, the header row remains and the error message is returned.
                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlStrX);
                #region 明细数据
                ///选择费项
                string CostIDs = "";
                ///选择房屋状态
                string RoomStates = "";
                // Cost and room-state selections are optional; an empty string is passed when
                // absent, and the procedure decides how to treat it.
                if (Row.Table.Columns.Contains("CostIDs") && Row["CostIDs"].ToString() != "")
                {
                    CostIDs = Row["CostIDs"].ToString();
                }
                if (Row.Table.Columns.Contains("RoomStates") && Row["RoomStates"].ToString() != "")
                {
                    RoomStates = Row["RoomStates"].ToString();
                }
                //创建储存过程参数
                SqlParameter[] prams = 
                    { 
                    new SqlParameter("@BasicIncomeID",SqlDbType.VarChar,50),
                    new SqlParameter("@UserCode",SqlDbType.VarChar,50),
                    new SqlParameter("@CommID",SqlDbType.Int),
                        new SqlParameter("@BasicBudgetPlanYear",SqlDbType.VarChar,50),
                        new SqlParameter("@ChargeRateType",SqlDbType.VarChar,50),
                         new SqlParameter("@CostIDs",SqlDbType.VarChar),
                     new SqlParameter("@RoomStates",SqlDbType.VarChar)
                    };
                prams[0].Value = eobj.ID;
                prams[1].Value = Bp.LoginUserCode;
                prams[2].Value = eobj.CommID;
                prams[3].Value = eobj.BasicBudgetPlanYear;
                // ChargeRateType comes from the filled model, so its row column must match the
                // model property for FillModel to set it.
                prams[4].Value = eobj.ChargeRateType;//计费标准
                prams[5].Value = CostIDs;//费项
                prams[6].Value = RoomStates;//房屋状态

                // Detail generation uses the per-community connection, stored in the shared
                // ConnecStr field like the arrears summary.
                ConnecStr = bp.GetBurstConnection(eobj.CommID.ToString(), "CHARGE", "Main");

                new DbHelperSQLP(ConnecStr).RunProcedure("Proc_Tb_Budget_BasicIncomePlanDetailCreate", prams, "RetDataSet");
                #endregion

            }
            catch (Exception ex)
            {
                return ex.Message.ToString();

            }
            return "true";
        }

        /// <summary>
        /// 保存基础收入计划基础数据
        /// </summary>
        /// <param name="Row">Row参数</param>
        /// <returns>处理结果</returns>
        private string IncomeManage_SaveBasicIncomePlan(DataRow Row)
        {
            try
            {

                // Without a non-empty DetailResult nothing is deleted or written, and the fixed
                // failure message is returned.
                if (Row.Table.Columns.Contains("DetailResult") && Row["DetailResult"].ToString() != "")
                {
                    string CommID = Row["CommID"].ToString();
                    string BasicIncomeID = Row["BasicIncomeID"].ToString();
                    // Temp rows for this plan and community are cleared first, so the bulk load
                    // below holds only the current upload.
                    new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql("DELETE Tb_Budget_BasicIncomePlanDetailTemp WHERE CommID='" + SqlText(CommID) + "' AND BasicIncomeID='" + SqlText(BasicIncomeID) + "'");

                    string DetailResult = Row["DetailResult"].ToString();
                    // Json.NET expects an array of objects here, and the column types come from
                    // the first row's values. The bulk copy then maps columns by name, so the JSON
                    // property names must match temp-table columns.
                    DataTable Dt = JsonConvert.DeserializeObject<DataTable>(DetailResult);
                    //SqlBulkCopy批量写入
                    SqlBulkCopyByDatatable(Bp.LoginSQLConnStr, "Tb_Budget_BasicIncomePlanDetailTemp", Dt);


                    //创建储存过程参数
                    SqlParameter[] prams = 
                    { 
                         new SqlParameter("@BasicIncomeID",SqlDbType.VarChar,50),
                         new SqlParameter("@CommID",SqlDbType.Int),
                          new SqlParameter("@UserCode",SqlDbType.VarChar,50)
                    };
                    // The update procedure moves the uploaded temp rows into place for this plan.
                    // It runs on PrivateConnectionString, while the temp table was filled over
                    // LoginSQLConnStr.
                    prams[0].Value = BasicIncomeID;
                    prams[1].Value = CommID;
                    prams[2].Value = bp.LoginUserCode;
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Budget_BasicIncomePlanDetailUpdate", prams, "RetDataSet");
                    // Success is only reported after the delete, bulk load and procedure all
                    // complete.
                    return "true";
                }
                return "基础收入计划保存失败，请联系管理员";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        #endregion

        #region 其他收入计划逻辑操作页面

        /// <summary>
        /// 获取其他收入计划基础数据
        /// </summary>
        /// <param name="dr">dr参数</param>
        /// <returns>处理结果</returns>
        private string IncomeManage_GetOtherPlanList(DataRow dr)
        {


            // Same paging scheme as the basic plan list, keyed by OtherBudgetPlanYear against the
            // other-plan filter view.
            string sqlWhere = Help.GetSqlParamSplicing(dr, new[,] { { "CommID", "=" }, { "OtherBudgetPlanYear", "=" } });
            sqlWhere += "  AND ISNULL(IsDelete,0)=0 ";
            // The year is converted to int in the sort key, so the years order numerically rather
            // than as text.
            DataSet dspage = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sqlWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "CommID,Convert(int,OtherBudgetPlanYear)", 1, "View_Tb_Budget_OtherIncomePlanFilter", "ID");

            return JSONHelper.ToEasyUiGrid(dspage);

        }

        /// <summary>
        /// 删除其他收入计划基础数据
        /// </summary>
        /// <param name="dr">dr参数</param>
        /// <returns>处理结果</returns>
        private string IncomeManage_DelOtherPlan(DataRow dr)
        {
            try
            {
                string idList = dr["idList"].ToString();

                // Same pattern as basic plan deletion: headers are soft-deleted, matching detail
                // rows under OtherIncomeID are hard-deleted, in one batch.
                string sqlStr = @" UPDATE Tb_Budget_OtherIncomePlan SET IsDelete=1,DelUserCode='" + Bp.LoginUserCode + "',DelTime=GETDATE() " +
                    "WHERE ISNULL(IsDelete,0)=0 AND ID in (" + SqlInList(idList) + ");DELETE Tb_Budget_OtherIncomePlanDetail WHERE OtherIncomeID in (" + SqlInList(idList) + ");";


                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlStr);
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "true";
        }

        /// <summary>
        /// 生成其他收入计划基础数据
        /// </summary>
        /// <param name="Row">Row参数</param>
        /// <returns>处理结果</returns>
        private string IncomeManage_CreateOtherIncomePlan(DataRow Row)
        {

            // The ID is made before the try, so the header row and the detail procedure use the
            // same key.
            string ID = Guid.NewGuid().ToString("N");
            try
            {
                string CommID = Row["CommID"].ToString();
                string CommName = Row["CommName"].ToString();
                string OtherBudgetPlanYear = Row["OtherBudgetPlanYear"].ToString();

                #region 判断是否已经有记录了
                // A duplicate is any non-deleted other plan for the same community and year.
                string sqlStr = @"SELECT * FROM dbo.Tb_Budget_OtherIncomePlan WHERE ISNULL(IsDelete,0)=0 AND CommID='" + SqlText(CommID) + "' AND OtherBudgetPlanYear='" + SqlText(OtherBudgetPlanYear) + "' ";

                DataTable dtC = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sqlStr).Tables[0];
                if (dtC.Rows.Count > 0)
                {
                    // This message replaces "true" when a plan already exists, and nothing is
                    // written.
                    return "项目【" + CommName + "】已在" + OtherBudgetPlanYear + "做过其他收入计划，请删除后再生成!";
                }
                #endregion

                // Unlike the basic plan, no charge-rate type is passed on, so the procedure gets
                // six parameters.
                ELBELIA.Model.Budget.Tb_Budget_OtherIncomePlan eobj = new ELBELIA.Model.Budget.Tb_Budget_OtherIncomePlan();
                AppGlobal.FillModel(Row, eobj);

                eobj.AddUserCode = Bp.LoginUserCode;
                eobj.AddTime = System.DateTime.Now;
                eobj.ID = ID;
                string sqlStrX = SqlBuilderHelper.GetInsertSql<ELBELIA.Model.Budget.Tb_Budget_OtherIncomePlan>(eobj, "");
                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlStrX);
                #region 明细数据
                ///选择费项
                string CostIDs = "";
                ///选择房屋状态
                string RoomStates = "";
                // Both selections default to an empty string when the column is missing or empty.
                if (Row.Table.Columns.Contains("CostIDs") && Row["CostIDs"].ToString() != "")
                {
                    CostIDs = Row["CostIDs"].ToString();
                }
                if (Row.Table.Columns.Contains("RoomStates") && Row["RoomStates"].ToString() != "")
                {
                    RoomStates = Row["RoomStates"].ToString();
                }
                //创建储存过程参数
                SqlParameter[] prams = 
                    { 
                    new SqlParameter("@OtherIncomeID",SqlDbType.VarChar,50),
                    new SqlParameter("@UserCode",SqlDbType.VarChar,50),
                    new SqlParameter("@CommID",SqlDbType.Int),
                        new SqlParameter("@OtherBudgetPlanYear",SqlDbType.VarChar,50),
                         new SqlParameter("@CostIDs",SqlDbType.VarChar),
                     new SqlParameter("@RoomStates",SqlDbType.VarChar)
                    };
                prams[0].Value = eobj.ID;
                prams[1].Value = Bp.LoginUserCode;
                prams[2].Value = eobj.CommID;
                prams[3].Value = eobj.OtherBudgetPlanYear;
                prams[4].Value = CostIDs;//费项
                prams[5].Value = RoomStates;//房屋状态

                // Generation runs on the per-community connection, which overwrites the shared
                // ConnecStr field.
                ConnecStr = bp.GetBurstConnection(eobj.CommID.ToString(), "CHARGE", "Main");

                // If this fails after the header insert above, the header stays and the exception
                // message is returned.
                new DbHelperSQLP(ConnecStr).RunProcedure("Proc_Tb_Budget_OtherIncomePlanDetailCreate", prams, "RetDataSet");
                #endregion

            }
            catch (Exception ex)
            {
                return ex.Message.ToString();

            }
            return "true";
        }

        /// <summary>
        /// 保存其他收入计划基础数据
        /// </summary>
        /// <param name="Row">Row参数</param>
        /// <returns>处理结果</returns>
        private string IncomeManage_SaveOtherIncomePlan(DataRow Row)
        {
            try
            {

                // Mirrors the basic plan save: clear the temp rows, bulk-load the JSON, run the
                // update procedure; a missing DetailResult returns the failure text.
                if (Row.Table.Columns.Contains("DetailResult") && Row["DetailResult"].ToString() != "")
                {
                    string CommID = Row["CommID"].ToString();
                    string OtherIncomeID = Row["OtherIncomeID"].ToString();
                    // The delete is scoped to this plan and community so other plans' pending temp
                    // rows stay untouched.
                    new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql("DELETE Tb_Budget_OtherIncomePlanDetailTemp WHERE CommID='" + SqlText(CommID) + "' AND OtherIncomeID='" + SqlText(OtherIncomeID) + "'");

                    string DetailResult = Row["DetailResult"].ToString();
                    // Column names in the JSON must match Tb_Budget_OtherIncomePlanDetailTemp,
                    // since the bulk copy maps them by name.
                    DataTable Dt = JsonConvert.DeserializeObject<DataTable>(DetailResult);
                    //SqlBulkCopy批量写入
                    SqlBulkCopyByDatatable(Bp.LoginSQLConnStr, "Tb_Budget_OtherIncomePlanDetailTemp", Dt);


                    //创建储存过程参数
                    SqlParameter[] prams = 
                    { 
                         new SqlParameter("@OtherIncomeID",SqlDbType.VarChar,50),
                         new SqlParameter("@CommID",SqlDbType.Int),
                          new SqlParameter("@UserCode",SqlDbType.VarChar,50)
                    };
                    prams[0].Value = OtherIncomeID;
                    prams[1].Value = CommID;
                    prams[2].Value = bp.LoginUserCode;
                    // The procedure runs on PrivateConnectionString after the temp load over
                    // LoginSQLConnStr.
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Budget_OtherIncomePlanDetailUpdate", prams, "RetDataSet");
                    return "true";
                }
                return "其他收入计划保存失败，请联系管理员";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        #endregion

        #region 汇总计划

        #region 汇总的基础信息

        /// <summary>
        /// 获取汇总计划表的预计收入
        /// </summary>
        /// <param name="dr">dr参数</param>
        /// <returns>处理结果</returns>
        private string IncomeManage_GetTotalPlanList(DataRow dr)
        {

            // Total plans page the same way as the other lists, filtered by community and
            // TotalBudgetPlanYear.
            string sqlWhere = Help.GetSqlParamSplicing(dr, new[,] { { "CommID", "=" }, { "TotalBudgetPlanYear", "=" } });
            sqlWhere += "  AND ISNULL(IsDelete,0)=0 ";
            DataSet dspage = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sqlWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "CommID,Convert(int,TotalBudgetPlanYear)", 1, "View_Tb_Budget_TotalIncomePlanFilter", "ID");

            return JSONHelper.ToEasyUiGrid(dspage);

        }

        /// <summary>
        /// 删除汇总计划基础数据
        /// </summary>
        /// <param name="dr">dr参数</param>
        /// <returns>处理结果</returns>
        private string IncomeManage_DelTotalPlan(DataRow dr)
        {
            try
            {
                string idList = dr["idList"].ToString();

                // Headers are soft-deleted and their total detail rows are removed in one batch.
                string sqlStr = @" UPDATE Tb_Budget_TotalIncomePlan SET IsDelete=1,DelUserCode='" + Bp.LoginUserCode + "',DelTime=GETDATE() " +
                    "WHERE ISNULL(IsDelete,0)=0 AND ID in (" + SqlInList(idList) + ");DELETE Tb_Budget_TotalIncomePlanDetail WHERE TotalIncomeID in (" + SqlInList(idList) + ");";


                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlStr);
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return "true";
        }

        /// <summary>
        /// 生成汇总计划数
        /// </summary>
        /// <param name="Row">Row参数</param>
        /// <returns>处理结果</returns>
        private string IncomeManage_CreateTotalIncomePlan(DataRow Row)
        {

            // ID is shared by the header insert and the detail procedure.
            string ID = Guid.NewGuid().ToString("N");
            try
            {
                string CommID = Row["CommID"].ToString();
                string CommName = Row["CommName"].ToString();
                string TotalBudgetPlanYear = Row["TotalBudgetPlanYear"].ToString();

                #region 判断是否已经有记录了
                // Only one non-deleted total plan per community and year can be created on this
                // path.
                string sqlStr = @"SELECT * FROM dbo.Tb_Budget_TotalIncomePlan WHERE ISNULL(IsDelete,0)=0 AND CommID='" + SqlText(CommID) + "' AND TotalBudgetPlanYear='" + SqlText(TotalBudgetPlanYear) + "' ";

                DataTable dtC = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sqlStr).Tables[0];
                if (dtC.Rows.Count > 0)
                {
                    return "项目【" + CommName + "】已在" + TotalBudgetPlanYear + "做过汇总收入计划，请删除后再生成!";
                }
                #endregion

                ELBELIA.Model.Budget.Tb_Budget_TotalIncomePlan eobj = new ELBELIA.Model.Budget.Tb_Budget_TotalIncomePlan();
                AppGlobal.FillModel(Row, eobj);

                eobj.AddUserCode = Bp.LoginUserCode;
                eobj.AddTime = System.DateTime.Now;
                eobj.ID = ID;
                string sqlStrX = SqlBuilderHelper.GetInsertSql<ELBELIA.Model.Budget.Tb_Budget_TotalIncomePlan>(eobj, "");
                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sqlStrX);
                #region 明细数据
                ///选择费项
                string CostIDs = "";
                if (Row.Table.Columns.Contains("CostIDs") && Row["CostIDs"].ToString() != "")
                {
                    CostIDs = Row["CostIDs"].ToString();
                }

                //创建储存过程参数
                SqlParameter[] prams = 
                    { 
                    new SqlParameter("@TotalIncomeID",SqlDbType.VarChar,50),
                    new SqlParameter("@UserCode",SqlDbType.VarChar,50),
                    new SqlParameter("@CommID",SqlDbType.Int),
                     new SqlParameter("@TotalBudgetPlanYear",SqlDbType.VarChar,50)
                    };
                // Only plan ID, user, community and year reach the procedure; no cost or
                // room-state selections are passed.
                prams[0].Value = eobj.ID;
                prams[1].Value = Bp.LoginUserCode;
                prams[2].Value = eobj.CommID;
                prams[3].Value = eobj.TotalBudgetPlanYear;

                // The total detail is built on PrivateConnectionString, not on a per-community
                // connection.
                new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Budget_TotalIncomePlanDetailCreate", prams, "RetDataSet");
                #endregion

            }
            catch (Exception ex)
            {
                return ex.Message.ToString();

            }
            return "true";
        }
        #endregion

        #region 基础收入计划的获取费项和标准

        /// <summary>
        /// 查询筛选项的费项名字
        /// </summary>
        /// <param name="Row">Row参数</param>
        /// <returns>处理结果</returns>
        private string IncomeManage_GetPlanCostList(DataRow Row)
        {
            try
            {
                // KeyID holds the plan ID, and FlagTable decides whether it is matched against
                // BasicIncomeID or OtherIncomeID.
                string KeyID = Row["KeyID"].ToString();
                string CommID = Row["CommID"].ToString();
                string CostName = Row["CostName"].ToString();
                string FlagTable = Row["FlagTable"].ToString();
                string sqlStr = "";
                // Only the values "BasicIncomePlanDetail" and "OtherIncomePlanDetail" build a
                // query; any other value leaves sqlStr empty.
                if (FlagTable == "BasicIncomePlanDetail")
                {
                    // LIKE '%…%' makes CostName a substring match, and an empty CostName matches
                    // every row. Rows with no CostID are dropped, and grouping leaves one row per
                    // cost.
                    sqlStr = "select CostID,CostName from Tb_Budget_BasicIncomePlanDetail  where BasicIncomeID='" + SqlText(KeyID) + "' AND CommID='" + SqlText(CommID) + "' AND CostName LIKE '%" + SqlText(CostName) + "%' " +
                              "AND ISNULL(CostID,0)>0 group by CostID,CostName order by CostID";
                }
                else if (FlagTable == "OtherIncomePlanDetail")
                {
                    sqlStr = "select CostID,CostName from Tb_Budget_OtherIncomePlanDetail  where OtherIncomeID='" + SqlText(KeyID) + "' AND CommID='" + SqlText(CommID) + "' AND CostName LIKE '%" + SqlText(CostName) + "%' " +
                              "AND ISNULL(CostID,0)>0 group by CostID,CostName order by CostID";
                }

                // Both detail tables are read over the login connection.
                DataTable dtS = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlStr).Tables[0];


                return JSONHelper.DataTableToEasyUiJson(dtS);
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// 查询筛选项的标准名字
        /// </summary>
        /// <param name="Row">Row参数</param>
        /// <returns>处理结果</returns>
        private string IncomeManage_GetPlanStanardListByCostID(DataRow Row)
        {
            try
            {
                // KeyID, CommID, CostID, StandardName and FlagTable are all read without column
                // checks, so a missing one throws and its message is returned.
                string KeyID = Row["KeyID"].ToString();
                string CommID = Row["CommID"].ToString();
                string CostID = Row["CostID"].ToString();
                string StandardName = Row["StandardName"].ToString();
                string FlagTable = Row["FlagTable"].ToString();
                string sqlStr = "";
                // Only the basic plan detail table is searched for standards; any other FlagTable
                // leaves sqlStr empty.
                if (FlagTable == "BasicIncomePlanDetail")
                {
                    // CostID is compared as quoted text to ISNULL(CostID,0), so SQL Server
                    // converts it. Rows with no standard are dropped, StandardName is a substring
                    // match, and grouping gives one row per standard.
                    sqlStr = "select StandardID,StandardName from Tb_Budget_BasicIncomePlanDetail  where BasicIncomeID='" + SqlText(KeyID) + "' AND CommID='" + SqlText(CommID) + "' AND ISNULL(CostID,0) ='" + SqlText(CostID) + "' AND ISNULL(StandardID,0)>0 AND StandardName LIKE '%" + SqlText(StandardName) + "%' " +
                              "group by StandardID,StandardName order by StandardID";
                }
                else
                {
                }


                DataTable dtS = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlStr).Tables[0];


                // Results are returned in the same JSON shape as the cost list.
                return JSONHelper.DataTableToEasyUiJson(dtS);
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Copies every row of dt into TableName, pairing each source column with the destination
        /// column of the same name, so every DataTable column must exist in the destination table.
        /// </summary>
        private void SqlBulkCopyByDatatable(string connectionString, string TableName, DataTable dt)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                // The bulk copy opens its own connection from connectionString.
                // UseInternalTransaction makes each batch its own transaction, and with the
                // default batch size of zero all rows go as one batch, so a failure writes none of
                // them.
                using (SqlBulkCopy sqlbulkCopy = new SqlBulkCopy(connectionString, SqlBulkCopyOptions.UseInternalTransaction))
                {
                    try
                    {
                        //设置目标表名称
                        sqlbulkCopy.DestinationTableName = TableName;

                        //列对应
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {

                            sqlbulkCopy.ColumnMappings.Add(dt.Columns[i].ColumnName, dt.Columns[i].ColumnName);

                        }
                        sqlbulkCopy.WriteToServer(dt);
                    }
                    catch (Exception ex)
                    {
                        // Errors go up to the caller, whose catch returns the message as its
                        // result.
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// 转义SQL字符串字面量中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value stays inside a quoted SQL literal, e.g. it's
            // becomes it''s; null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 将逗号分隔的值转为带引号的SQL列表
        /// </summary>
        private static string SqlInList(string list)
        {
            // A null list is treated as empty, and splitting "" yields one empty item, so the
            // result is '' and an IN clause built from it matches only empty values.
            string[] items = (list ?? "").Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                // Each item is trimmed, stripped of surrounding quotes, trimmed again and then
                // escaped, so " 1, '2' ,3" becomes '1','2','3'. An empty item such as the middle
                // of "a,,b" becomes ''.
                items[i] = "'" + SqlText(items[i].Trim().Trim('\'').Trim()) + "'";
            }
            return string.Join(",", items);
        }

        #endregion
    }
}
