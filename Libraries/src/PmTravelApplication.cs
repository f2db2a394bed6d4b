/*
 * Stores employee travel applications in Tb_pm_TravelApplication through Dapper on the private
 * connection string. Save looks up the row by BussId and either updates its person, dates, type,
 * memo and day count or inserts a new row, in both cases with AuditingState "审核中". Edit returns
 * the row from View_pm_GetTravelApplicationList as JSON, and Complete, Cancel and Reject each only
 * write a new state.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using ELBELIA.DBUtility;
using System.Web;
using Dapper;

namespace Libraries
{
    /// <summary>
    /// 员工调派表单
    /// </summary>
    public class PmTravelApplication : BussFlowForm
    {
        /// <summary>
        /// Supplies LoginUserCode as CreateUser when a new application is inserted.
        /// </summary>
        BasePage Bp = new BasePage();
        public override string Save(DataRow Row)
        {
            // Memo is optional and defaults to empty; the other columns read below must exist in
            // the row.
            string memo = "";
            if (Row.Table.Columns.Contains("Memo"))
            {
                memo = Row["Memo"].ToString();
            }
            StringBuilder strSql = new StringBuilder();
            string sql = " select * from dbo.Tb_pm_TravelApplication where IID=@IID";
            IDbConnection conn = new SqlConnection(PubConstant.PrivateConnectionString);
            // An existing row for BussId selects the update branch; none selects insert.
            DataTable dtIsHas = conn.ExecuteReader(sql, new { IID = Row["BussId"].ToString() }).ToDataSet().Tables[0];
            object param;
            if (dtIsHas.Rows.Count > 0)
            {
                // The update leaves IsDelete, creator, creation date and auditing user and date
                // unchanged, and restarts review with "审核中".
                strSql.Append("update Tb_pm_TravelApplication set PersonID=@PersonID");
                strSql.Append(" ,TravelBeginTime=@TravelBeginTime");
                strSql.Append(" ,TravelEndTime=@TravelEndTime");
                strSql.Append(" ,TravelType=@TravelType");
                strSql.Append(" ,Memo=@Memo");
                strSql.Append(" ,TravelDays=@TravelDays");
                strSql.Append(" ,AuditingState='审核中'");
                strSql.Append(" WHERE IID=@IID");
                // All values are bound as strings, including TravelDays, so conversion to the
                // column types happens in SQL Server.
                param = new
                {
                    PersonID = Row["PersonID"].ToString(),
                    TravelBeginTime = Row["TravelBeginTime"].ToString(),
                    TravelEndTime = Row["TravelEndTime"].ToString(),
                    TravelType = Row["TravelType"].ToString(),
                    Memo = memo,
                    TravelDays = Row["TravelDays"].ToString(),
                    IID = Row["BussId"].ToString()
                };
            }
            else
            {
                // AuditingUser and AuditingDate come from the UserName and WorkStartDate columns;
                // CreateDate is the database's current time.
                strSql.Append("insert into Tb_pm_TravelApplication(IID,PersonID,TravelBeginTime,TravelEndTime,TravelType,Memo,IsDelete,CreateUser,CreateDate,AuditingState,AuditingUser,AuditingDate,TravelDays)");
                strSql.Append(" values(@IID,@PersonID,@TravelBeginTime,@TravelEndTime,@TravelType,@Memo,0,@CreateUser,getdate(),'审核中',@AuditingUser,@AuditingDate,@TravelDays)");
                param = new
                {
                    IID = Row["BussId"].ToString(),
                    PersonID = Row["PersonID"].ToString(),
                    TravelBeginTime = Row["TravelBeginTime"].ToString(),
                    TravelEndTime = Row["TravelEndTime"].ToString(),
                    TravelType = Row["TravelType"].ToString(),
                    Memo = memo,
                    CreateUser = Bp.LoginUserCode,
                    AuditingUser = Row["UserName"].ToString(),
                    AuditingDate = Row["WorkStartDate"].ToString(),
                    TravelDays = Row["TravelDays"].ToString()
                };
            }
            // Runs whichever statement was built, with its matching parameter object.
            conn.Execute(strSql.ToString(), param);
            return "true";
        }

        public override string Edit(string Id)
        {
            StringBuilder strSql = new StringBuilder();
            string jsonStr = "";
            strSql.Append("select * from View_pm_GetTravelApplicationList where 1=1 ");
            strSql.Append(" AND IID=@IID");
            IDbConnection conn = new SqlConnection(PubConstant.PrivateConnectionString);
            DataTable dt = conn.ExecuteReader(strSql.ToString(), new { IID = Id }).ToDataSet().Tables[0];
            // An empty string is returned when no row matches.
            if (dt != null && dt.Rows.Count > 0)
            {
                jsonStr = Libraries.JSONHelper.FromDataTable(dt);
            }
            return jsonStr;
        }
        /// <summary>
        /// Del and Select change nothing and return an empty string.
        /// </summary>
        public override string Del(string Id)
        {
            return "";
        }

        public override string Select(DataRow Row)
        {
            return "";
        }

        public override string Complete(string Id)
        {
            // Unlike the shift form, approval only writes "已审核" and calls no procedure.
            string sql = "update Tb_pm_TravelApplication set AuditingState='已审核' where IID=@IID";
            new SqlConnection(PubConstant.PrivateConnectionString).Execute(sql, new { IID = Id });
            return "true";
        }

        public override string Cancel(string Id)
        {
            // Cancel writes "审批不通过"; Reject below writes "已驳回".
            string sql = "update Tb_pm_TravelApplication set AuditingState='审批不通过' where IID=@IID";
            new SqlConnection(PubConstant.PrivateConnectionString).Execute(sql, new { IID = Id });
            return "true";
        }

        public override string Reject(string Id)
        {
            string sql = "update Tb_pm_TravelApplication set AuditingState='已驳回' where IID=@IID";
            new SqlConnection(PubConstant.PrivateConnectionString).Execute(sql, new { IID = Id });
            return "true";
        }

        public override string View()
        {
            return "FormView/TravelApplicationHtml.htm";
        }
    }
}
