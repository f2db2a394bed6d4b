/*
 * Stores employee shift-change applications in Tb_pm_ShiftApplication through Dapper on the
 * private connection string. Save looks up the row by BussId and either updates the editable
 * fields or inserts a new row, in both cases setting AuditingState to "审核中". Complete marks the
 * row "已审核" and then runs Proc_pm_UpdateShiftApplication with the login user code. Cancel and
 * Reject only write their own states, and Edit returns the row from
 * View_pm_GetShiftApplicationList as JSON.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using ELBELIA.DBUtility;
using Dapper;
namespace Libraries
{
    /// <summary>
    /// 员工调班表单
    /// </summary>
    public class PmShiftApplication : BussFlowForm
    {
        BasePage Bp = new BasePage();
        public override string Save(DataRow Row)
        {
            // Memo and PersonIDBe are optional and default to an empty string; every other column
            // read below must exist, or DataRow indexing throws.
            string memo = "";
            if (Row.Table.Columns.Contains("Memo"))
            {
                memo = Row["Memo"].ToString();
            }
            string personIDBe = "";
            if (Row.Table.Columns.Contains("PersonIDBe"))
            {
                personIDBe = Row["PersonIDBe"].ToString();
            }
            StringBuilder strSql = new StringBuilder();
            string sql = " select * from dbo.Tb_pm_ShiftApplication where IID=@IID";
            IDbConnection conn = new SqlConnection(PubConstant.PrivateConnectionString);
            // BussId is the application key IID; a found row means update, none means insert.
            DataTable dtIsHas = conn.ExecuteReader(sql, new { IID = Row["BussId"].ToString() }).ToDataSet().Tables[0];
            object param;
            if (dtIsHas.Rows.Count > 0)
            {
                // The update rewrites person, times, shift types and plan IDs and resets the state
                // to "审核中", leaving IsDelete, creator, creation date and auditing user and date as
                // first written.
                strSql.Append("update Tb_pm_ShiftApplication set PersonID=@PersonID");
                strSql.Append(" ,ShiftBeginTime=@ShiftBeginTime");
                strSql.Append(" ,ShiftEndTime=@ShiftEndTime");
                //新增换班字段字段
                strSql.Append(" ,Memo=@Memo");
                strSql.Append(" ,ShiftTypeIDBe=@ShiftTypeIDBe");
                strSql.Append(" ,ShiftTypeNameBe=@ShiftTypeNameBe");
                strSql.Append(" ,ShiftTypeID=@ShiftTypeID");
                strSql.Append(" ,ShiftTypeName=@ShiftTypeName");
                //新增调班人工号
                strSql.Append(" ,PersonIDBe=@PersonIDBe");
                strSql.Append(" ,ShiftPlanID=@ShiftPlanID");
                strSql.Append(" ,ShiftPlanIDBe=@ShiftPlanIDBe");
                strSql.Append(" ,AuditingState='审核中'");
                strSql.Append(" WHERE IID=@IID");
                param = new
                {
                    PersonID = Row["PersonID"].ToString(),
                    ShiftBeginTime = Row["ShiftBeginTime"].ToString(),
                    ShiftEndTime = Row["ShiftEndTime"].ToString(),
                    Memo = memo,
                    ShiftTypeIDBe = Row["ShiftTypeIDBe"].ToString(),
                    ShiftTypeNameBe = Row["ShiftTypeNameBe"].ToString(),
                    ShiftTypeID = Row["ShiftTypeID"].ToString(),
                    ShiftTypeName = Row["ShiftTypeName"].ToString(),
                    PersonIDBe = personIDBe,
                    ShiftPlanID = Row["ShiftPlanID"].ToString(),
                    ShiftPlanIDBe = Row["ShiftPlanIDBe"].ToString(),
                    IID = Row["BussId"].ToString()
                };
            }
            else
            {
                // New rows get IsDelete 0, the database's current time as CreateDate, and
                // AuditingUser and AuditingDate from the UserName and WorkStartDate columns.
                strSql.Append("insert into Tb_pm_ShiftApplication(IID,PersonID,ShiftBeginTime,ShiftEndTime,Memo,IsDelete,CreateUser,CreateDate,AuditingState,AuditingUser,AuditingDate,\r\n                                ShiftTypeIDBe,ShiftTypeNameBe,ShiftTypeID,ShiftTypeName,PersonIDBe,ShiftPlanID,ShiftPlanIDBe)");
                strSql.Append(" values(@IID,@PersonID,@ShiftBeginTime,@ShiftEndTime,@Memo,0,@CreateUser,getdate(),'审核中',@AuditingUser,@AuditingDate,@ShiftTypeIDBe,@ShiftTypeNameBe,@ShiftTypeID,@ShiftTypeName,@PersonIDBe,@ShiftPlanID,@ShiftPlanIDBe)");
                param = new
                {
                    IID = Row["BussId"].ToString(),
                    PersonID = Row["PersonID"].ToString(),
                    ShiftBeginTime = Row["ShiftBeginTime"].ToString(),
                    ShiftEndTime = Row["ShiftEndTime"].ToString(),
                    Memo = memo,
                    CreateUser = Bp.LoginUserCode,
                    AuditingUser = Row["UserName"].ToString(),
                    AuditingDate = Row["WorkStartDate"].ToString(),
                    ShiftTypeIDBe = Row["ShiftTypeIDBe"].ToString(),
                    ShiftTypeNameBe = Row["ShiftTypeNameBe"].ToString(),
                    ShiftTypeID = Row["ShiftTypeID"].ToString(),
                    ShiftTypeName = Row["ShiftTypeName"].ToString(),
                    PersonIDBe = personIDBe,
                    ShiftPlanID = Row["ShiftPlanID"].ToString(),
                    ShiftPlanIDBe = Row["ShiftPlanIDBe"].ToString()
                };
            }

            // Both branches run through this one Execute with the parameter object built for their
            // SQL.
            conn.Execute(strSql.ToString(), param);
            return "true";
        }

        public override string Edit(string Id)
        {
            StringBuilder strSql = new StringBuilder();
            string jsonStr = "";
            strSql.Append("select * from View_pm_GetShiftApplicationList where 1=1 ");
            strSql.Append(" AND IID=@IID");
            IDbConnection conn = new SqlConnection(PubConstant.PrivateConnectionString);
            // Reads the view rather than the table, so the returned fields are whatever the view
            // exposes.
            DataTable dt = conn.ExecuteReader(strSql.ToString(), new { IID = Id }).ToDataSet().Tables[0];
            // Returns an empty string when no application has this IID.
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
            // The state is written first, in its own statement, and the procedure then runs with
            // the application IID and login user code.
            string sql = "update Tb_pm_ShiftApplication set AuditingState='已审核' where IID=@IID";
            new SqlConnection(PubConstant.PrivateConnectionString).Execute(sql, new { IID = Id });
            SqlParameter[] Parameters =  {
                new SqlParameter("@IID",SqlDbType.VarChar,50),    
                new SqlParameter("@UserCode",SqlDbType.VarChar,50)
            };

            Parameters[0].Value = Id;
            Parameters[1].Value = Bp.LoginUserCode;

            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_pm_UpdateShiftApplication", Parameters, "RetDataSet");
            // The method reports "true" whatever the procedure returns, as long as no exception is
            // thrown.
            string str = Libraries.JSONHelper.FromDataTable(ds.Tables[0]);
            return "true";
        }

        public override string Cancel(string Id)
        {
            // Cancel writes "审批不通过" and Reject "已驳回"; neither calls a procedure.
            string sql = "update Tb_pm_ShiftApplication set AuditingState='审批不通过' where IID=@IID";
            new SqlConnection(PubConstant.PrivateConnectionString).Execute(sql, new { IID = Id });
            return "true";
        }

        public override string Reject(string Id)
        {
            string sql = "update Tb_pm_ShiftApplication set AuditingState='已驳回' where IID=@IID";
            new SqlConnection(PubConstant.PrivateConnectionString).Execute(sql, new { IID = Id });
            return "true";
        }

        public override string View()
        {
            return "FormView/ShiftApplicationHtml.htm";
        }
    }
}
