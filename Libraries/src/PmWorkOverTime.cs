/*
 * Overtime request form for the business flow, writing Tb_pm_WorkOverTime rows keyed by IID, which
 * Save takes from the row's BussId. Save updates the existing request or inserts a new one, and
 * both paths set the same pending audit state. Complete, Cancel and Reject each write a different
 * state text for that IID. Edit reads one row from View_pm_GetWorkOverTimeList as JSON, Del and
 * Select return empty strings, and DataRequest throws.
 */
using ELBELIA.BLL.Pm;
using ELBELIA.DBUtility;
using Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace Libraries
{
    public class PmWorkOverTime : BussFlowForm
    {
        BasePage Bp = new BasePage();

        public override string Save(DataRow Row)
        {
            string memo = "";
            // Memo is optional: when the column is missing, an empty string is stored.
            if (Row.Table.Columns.Contains("Memo"))
            {
                memo = Row["Memo"].ToString();
            }
            StringBuilder sbsql = new StringBuilder();
            string insql = 
                     " select * from dbo.Tb_pm_WorkOverTime where IID='" + Row["BussId"].ToString().Replace("'", "''") + "'";
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(insql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                // On update, PersonID is rewritten with the value already stored, so a changed
                // PersonID in the row has no effect after the first save.
                sbsql.AppendFormat("update Tb_pm_WorkOverTime set PersonID='{0}'", dt.Rows[0]["PersonID"].ToString().Replace("'", "''"));
                sbsql.AppendFormat(" ,OverBeginTime='{0}'", Row["OverBeginTime"].ToString().Replace("'", "''"));
                sbsql.AppendFormat(" ,OverEndTime='{0}'", Row["OverEndTime"].ToString().Replace("'", "''"));
                sbsql.AppendFormat(" ,OverType='{0}'", Row["OverType"].ToString().Replace("'", "''"));
                sbsql.AppendFormat(" ,Memo='{0}'", memo.Replace("'", "''"));
                // Every save, whether insert or update, returns the request to the same pending
                // state, so a resubmitted request is audited again.
                sbsql.AppendFormat(" ,AuditingState='审核中'");
                sbsql.AppendFormat(" WHERE IID='{0}'", Row["BussId"].ToString().Replace("'", "''"));
            }
            else
            {
                sbsql.Append("insert into Tb_pm_WorkOverTime(IID,PersonID,OverBeginTime,OverEndTime,OverType,Memo,IsDelete,CreateUser,CreateDate,AuditingState,AuditingUser,AuditingDate)");
                // AuditingUser and AuditingDate take the row's UserName and WorkStartDate, and
                // CreateUser takes Bp.LoginUserCode. CreateDate comes from getdate() on the
                // server.
                sbsql.AppendFormat(" values('{0}','{1}','{2}','{3}','{4}','{5}',0,'{6}',getdate(),'审核中','{7}','{8}')", 
                    Row["BussId"].ToString().Replace("'", "''"), 
                    Row["PersonID"].ToString().Replace("'", "''"), 
                    Row["OverBeginTime"].ToString().Replace("'", "''"),
                    Row["OverEndTime"].ToString().Replace("'", "''"), 
                    Row["OverType"].ToString().Replace("'", "''"),
                    memo.Replace("'", "''"), Bp.LoginUserCode,
                    Row["UserName"].ToString().Replace("'", "''"),
                    Row["WorkStartDate"].ToString().Replace("'", "''"));
            } 
           
            // The statement chosen above runs as a single ExecuteSql call.
            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sbsql.ToString());
            return "true";
        }

        public override string Edit(string Id)
        {
            StringBuilder sbsql = new StringBuilder();
            sbsql.Append("select * from View_pm_GetWorkOverTimeList where 1=1 ");
            sbsql.AppendFormat(" AND IID='{0}'", (Id ?? "").Replace("'", "''"));
            IDbConnection con = new System.Data.SqlClient.SqlConnection(PubConstant.PrivateConnectionString);
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sbsql.ToString()).Tables[0];
            string Str = "";
            // An IID with no matching view row yields an empty string instead of JSON.
            if (dt != null && dt.Rows.Count > 0)
            {
                Str = JSONHelper.FromDataTable(dt);
            }
            return Str;
        }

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
            // Only AuditingState changes, and "true" is returned whatever the number of rows
            // affected; Cancel and Reject differ only in the state text.
            string upSql = "update Tb_pm_WorkOverTime set AuditingState='已审核' where IID='" + (Id ?? "").Replace("'", "''") + "'";
            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(upSql);
            return "true";
        }

        public override string Cancel(string Id)
        {
            string upSql = "update Tb_pm_WorkOverTime set AuditingState='审批不通过' where IID='" + (Id ?? "").Replace("'", "''") + "'";
            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(upSql);
            return "true";
        }

        public override string Reject(string Id)
        {
            string upSql = "update Tb_pm_WorkOverTime set AuditingState='已驳回' where IID='" + (Id ?? "").Replace("'", "''") + "'";
            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(upSql);
            return "true";
        }

        public override string View()
        {
            return "FormView/WorkOverTimeHtml.htm";
        }

        public override string DataRequest(DataRow Row)
        {
            throw new NotSupportedException();
        }
    }
}
