/*
 * Builds a per-user merchant ledger report and serves its rows. StartTask records a task row,
 * empties the user's summary table and hands a stored-procedure call to Proc_Job_Begin.
 * TaskProgress lets the client poll that task row. GetList and GetListDetail then page through the
 * summary and detail tables, which are both suffixed with the login user code. The table names
 * depend on bp.LoginUserCode, so each user sees only their own last run.
 */
using ELBELIA.DBUtility;
using Model.SystemBase;
using ELBELIA.Model.Sys;
using Libraries.DivfManage;

using System;
using System.Data;
using System.Data.SqlClient;
using Common;
using Newtonsoft.Json;
using System.Web;
using ELBELIA.Model.Task;

namespace Libraries
{
    public class MerchantsAccount : BaseClass
    {

        public MerchantsAccount()
        {
            // Each user has their own summary table. StartTask truncates this table before a new
            // run, so an earlier run's rows are not mixed into the new one.
            TableName = "Tb_DivfManage_Report_MerchantsAccount_" + bp.LoginUserCode;
            TableView = "Tb_DivfManage_Report_MerchantsAccount_" + bp.LoginUserCode;
            Key = "ID";
        }



        public string GetList(DataRow dr)
        {
            ExportModel model = GetListSqlWhere(dr);
            return GetList(dr, model.SqlWhere, model.View,
                 dr["SortField"].ToString(),
                 dr["SortOrder"].ToString(),
                 "",
                 ""
                 );
        }

        public ExportModel GetListSqlWhere(DataRow dr)
        {
            ExportModel expModel = new ExportModel();
            string strWhere = "";

            // This is the column list for export. The summary list has no search filter, so the
            // whole per-user table is returned.
            expModel.Field = "管理单位,客商名称,客商类别,本期合作项目数量,本期签约合同数量,其中新签合同数量,其中续签合同数量,本期签约合同金额,本期签约金额贡献率,期初欠费金额,本期应收金额,本期收到期初欠费_本期应收金额,本期减免期初欠费_本期应收金额,期末欠费金额,期末收款达成率,期初未退金额,本期收款金额,本期退款金额,期末未退金额";
            expModel.SqlWhere = strWhere;
            expModel.View = "Tb_DivfManage_Report_MerchantsAccount_" + bp.LoginUserCode;
            return expModel;



        }

        public string GetListDetail(DataRow dr)
        {
            ExportModel model = GetListDetailSqlWhere(dr);
            return GetList(dr, model.SqlWhere, model.View,
                 dr["SortField"].ToString(),
                 dr["SortOrder"].ToString(),
                 "",
                 ""
                 );
        }

        public ExportModel GetListDetailSqlWhere(DataRow dr)
        {
            ExportModel expModel = new ExportModel();
            // Only MerchantsID and MerchantsCategoryID are used for exact-match filtering. These
            // are presumably the keys a summary row passes down when drilling into its detail.
            string strWhere = SqlHelper.GetSearchSql(dr, new string[,] { { "MerchantsID", "=" }, { "MerchantsCategoryID", "=" } });


            expModel.Field = "区域名称,项目名称,客商名称,客商类别,费用项目,期初欠费金额,本期应收金额,本期收到期初欠费_本期应收金额,本期减免期初欠费_本期应收金额,期末欠费金额,期初未退金额,本期收款金额,本期退款金额,期末未退金额";
            expModel.SqlWhere = strWhere;
            expModel.View = "Tb_DivfManage_Report_MerchantsAccount_Detail_" + bp.LoginUserCode;

            return expModel;

        }
        #region 生成任务

        public string TaskProgress(DataRow dr)
        {
            // TotalSeconds is a placeholder column of 0. It is overwritten below when a task row
            // exists.
            string strSql = "SELECT TOP 1 *,GETDATE() DataBaseDate,0 TotalSeconds FROM Tb_Task WHERE 1=1 " +
                                  "AND UserCode ='" + bp.LoginUserCode + "' " +
                                 "AND TaskName='客商台账'";

            DataTable dt = new DbHelperSQLP(BaseConfig).Query(strSql).Tables[0];

            // If the user never started this task, no row exists, the subtraction is skipped, and
            // an empty table is serialised.
            if (dt.Rows.Count > 0)
            {
                DateTime dtClient = DateTime.Parse(dr["ClientDate"].ToString());
                DateTime dtDataBase = DateTime.Parse(dt.Rows[0]["DataBaseDate"].ToString());
                // This gives the offset between the database clock and the client clock. For
                // example, a client date of 10:00:00 and a database date of 10:00:05 give
                // TotalSeconds = 5.
                TimeSpan timeSpan = dtDataBase.Subtract(dtClient);
                dt.Rows[0]["TotalSeconds"] = timeSpan.TotalSeconds;
            }
            return dt.ToJsonModel();
        }

        public string StartTask(DataRow dr)
        {
            ExecResult json = new ExecResult();
            string sql = string.Empty;
            string TaskCode = string.Empty;
            try
            {

                // CommID always goes through QuoteList, even when empty. An empty value becomes
                // the list of one empty item, ''''.
                string _CommID = QuoteList(dr["CommID"].ToString());
                string _SigningType = dr["SigningType"].ToString();
                // A non-blank filter becomes a quoted list. A blank filter stays blank, so the
                // procedure receives an empty string for it.
                if (!string.IsNullOrWhiteSpace(_SigningType)) 
                _SigningType = QuoteList(_SigningType);
                else
                    _SigningType = _SigningType.Replace("'", "''");
                string _ContractTypeID = dr["ContractTypeID"].ToString();
                if (!string.IsNullOrWhiteSpace(_ContractTypeID))
                    _ContractTypeID = QuoteList(_ContractTypeID);
                else
                    _ContractTypeID = _ContractTypeID.Replace("'", "''");
                string _BusinessType = dr["BusinessType"].ToString();
                if (!string.IsNullOrWhiteSpace(_BusinessType))
                    _BusinessType = QuoteList(_BusinessType);
                else
                    _BusinessType = _BusinessType.Replace("'", "''");
                string _MerchantsCategoryID = dr["MerchantsCategoryID"].ToString();
                if (!string.IsNullOrWhiteSpace(_MerchantsCategoryID))
                    _MerchantsCategoryID = QuoteList(_MerchantsCategoryID);
                else
                    _MerchantsCategoryID = _MerchantsCategoryID.Replace("'", "''");
                Tb_Task task = new Tb_Task();
                task.Id = Guid.NewGuid().ToString();
                task.UserCode = bp.LoginUserCode;
                sql = "SELECT GETDATE(),DATEADD(SECOND, 1, GETDATE())";
                // The task times come from the database clock rather than the web server's clock.
                // This matches the DataBaseDate that TaskProgress compares against.
                DataTable dt = new DbHelperSQLP(BaseConfig).Query(sql).Tables[0];
                task.StartDate = DateTime.Parse(dt.Rows[0][0].ToString());
                task.EndDate = DateTime.Parse(dt.Rows[0][0].ToString());
                task.TaskName = "客商台账";

                // Each list argument sits inside '{n}', so the doubled quotes from QuoteList make
                // the parameter a comma-separated quoted list. For example, "A,B" becomes
                // ''A'',''B'', which the server reads as 'A','B'.
                sql = string.Format("Proc_Tb_DivfManage_Report_MerchantsAccount '{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}'", bp.LoginUserCode, task.TaskName, dr["BeginDate"].ToString().Replace("'", "''"), dr["EndDate"].ToString().Replace("'", "''"), _CommID, _SigningType, _BusinessType, _ContractTypeID, _MerchantsCategoryID);

                task.SqlEx = sql.Replace("'", "''");
                task.Amount = 100;
                task.MessageInfo = "初始化数据中...";
                task.Curr = 1;
                #region 写任务表

                sql = "SELECT * " +
                  "FROM Tb_Task " +
                  "WHERE UserCode='" + task.UserCode + "' " +
                  "AND TaskName='" + task.TaskName + "'";
                dt = new DbHelperSQLP(BaseConfig).Query(sql).Tables[0];
                // A user keeps at most one Tb_Task row per task name. An existing row keeps its Id
                // and is updated instead of inserted.
                if (dt.Rows.Count == 0)
                {

                    sql = SqlBuilderHelper.GetInsertSql<Tb_Task>(task, "Tb_Task");
                }
                else
                {
                    task.Id = dt.Rows[0]["Id"].ToString();
                    sql = SqlBuilderHelper.GetUpdateSql<Tb_Task>(task, "Tb_Task", "Id", "", "MessageInfo,StartDate,EndDate,SqlEx,Curr");
                }
                // The task write and the truncation run as one batch. The IF EXISTS guard lets the
                // first run succeed before the per-user table has been created.
                sql += @" ;
IF EXISTS  
(  
    SELECT *  
    FROM dbo.sysobjects  
    WHERE id = OBJECT_ID('[dbo].[" + TableName + @"]')  
          AND OBJECTPROPERTY(id, 'IsUserTable') = 1  
)  
BEGIN  
    TRUNCATE TABLE [dbo].[" + TableName + @"];  
END;";

                new DbHelperSQLP(BaseConfig).ExecuteSql(sql);
                #endregion

                #region  登记作业Xml
                SqlParameter[] parms ={
                                        new SqlParameter("@CorpID",""),
                                        new SqlParameter("@UserCode",task.UserCode),
                                        new SqlParameter("@ReportName",task.TaskName),
                                        new SqlParameter("@ExecuteSQL",task.SqlEx.Replace("''", "'"))
                                    };
                // The job is registered under the user and report name with the executable
                // command, which now uses single quotes again.
                new DbHelperSQLP(BaseConfig).RunProcedure("Proc_Job_Begin", parms);

                #endregion

                // result is set true only when every step above completed. On an exception, the
                // message and the full exception text are returned instead.
                json.result = true;
            }
            catch (Exception ex)
            {
                json.msg = "程序异常!";
                json.data = ex.ToString();
            }
            return JsonConvert.SerializeObject(json);
        }

        private static string QuoteList(string value)
        {
            // Each comma-separated item is wrapped in doubled quotes. Embedded quotes are
            // quadrupled, because they go through two levels of quoting. For example, "x" becomes
            // ''x'', and "a,b" becomes ''a'',''b''.
            return "''" + string.Join("'',''", value.Replace("'", "''''").Split(',')) + "''";
        }

        #endregion


    }
}
