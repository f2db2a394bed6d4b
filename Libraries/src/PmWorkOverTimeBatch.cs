/*
 * Batch version of the overtime form: one Tb_pm_WorkOverTime header row keyed by BussId, plus one
 * Tb_pm_WorkOverTimeBatch row for each person in the comma-separated DepCodePersonIDList. Save
 * inserts or updates the header and then writes the person rows. On update it first deletes every
 * person row for that IID, so the list is replaced, not merged. The audit callbacks set the header
 * state as the single form does, and Edit reads from View_pm_GetWorkOverTimeBatchList.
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
    public class PmWorkOverTimeBatch : BussFlowForm
    {
        BasePage Bp = new BasePage();

        public override string Save(DataRow Row)
        {
            string memo = "";
            // Memo is optional, as in the single form; a missing column stores an empty string.
            if (Row.Table.Columns.Contains("Memo"))
            {
                memo = Row["Memo"].ToString();
            }
            StringBuilder sbsql = new StringBuilder();
            string insql =
                     " select * from dbo.Tb_pm_WorkOverTime where IID='" + Row["BussId"].ToString().Replace("'", "''") + "'";
            // Whether a header row with this IID exists decides between the update and insert
            // branches.
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(insql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                // Existing person rows are cleared first, so the list sent now fully replaces the
                // old one. For example, an old list A,B and a new list B,C leaves only B and C.
                string deleteStr = "delete Tb_pm_WorkOverTimeBatch where IID='" + Row["BussId"].ToString().Replace("'", "''") + "'";
                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(deleteStr);
                // Unlike the single form, the update leaves PersonID untouched, because the people
                // are kept in the batch table.
                sbsql.AppendFormat("update Tb_pm_WorkOverTime set OverBeginTime='{0}'", Row["OverBeginTime"].ToString().Replace("'", "''"));
                sbsql.AppendFormat(" ,OverEndTime='{0}'", Row["OverEndTime"].ToString().Replace("'", "''"));
                sbsql.AppendFormat(" ,OverType='{0}'", Row["OverType"].ToString().Replace("'", "''"));
                sbsql.AppendFormat(" ,Memo='{0}'", memo.Replace("'", "''"));
                sbsql.AppendFormat(" ,AuditingState='审核中'");
                sbsql.AppendFormat(" WHERE IID='{0}'", Row["BussId"].ToString().Replace("'", "''"));
                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sbsql.ToString());
                string[] arrPerson = Row["DepCodePersonIDList"].ToString().Split(',');
                foreach (string dc in arrPerson)
                {
                    // Empty entries are skipped, so "A,,B," inserts two rows, for A and B, and an
                    // empty list inserts none. A duplicate such as "A,A" gives two rows for A.
                    if (!string.IsNullOrEmpty(dc))
                    {
                        // Each person row gets a server-generated NEWID() key and the request's
                        // IID.
                        string insertsql = "INSERT INTO dbo.Tb_pm_WorkOverTimeBatch(ID,IID,PersonId)VALUES(NEWID(),'" + Row["BussId"].ToString().Replace("'", "''") + "','" + dc.Replace("'", "''") + "')";
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(insertsql);
                    }

                }
            }
            else
            {
                sbsql.Append("insert into Tb_pm_WorkOverTime(IID,PersonID,OverBeginTime,OverEndTime,OverType,Memo,IsDelete,CreateUser,CreateDate,AuditingState,AuditingUser,AuditingDate)");
                // PersonID on a new header is stored as an empty string; AuditingUser and
                // AuditingDate take UserName and WorkStartDate, as in the single form.
                sbsql.AppendFormat(" values('{0}','{1}','{2}','{3}','{4}','{5}',0,'{6}',getdate(),'审核中','{7}','{8}')",
                    Row["BussId"].ToString().Replace("'", "''"),
                    "",
                    Row["OverBeginTime"].ToString().Replace("'", "''"),
                    Row["OverEndTime"].ToString().Replace("'", "''"),
                    Row["OverType"].ToString().Replace("'", "''"),
                    memo.Replace("'", "''"), Bp.LoginUserCode,
                    Row["UserName"].ToString().Replace("'", "''"),
                    Row["WorkStartDate"].ToString().Replace("'", "''"));
                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sbsql.ToString());
                // This is the same person-row loop as in the update branch, with no delete
                // beforehand on this path.
                string[] arrPerson = Row["DepCodePersonIDList"].ToString().Split(',');
                foreach (string dc in arrPerson)
                {
                    if (!string.IsNullOrEmpty(dc))
                    {
                        string insertsql = "INSERT INTO dbo.Tb_pm_WorkOverTimeBatch(ID,IID,PersonId)VALUES(NEWID(),'" + Row["BussId"].ToString().Replace("'", "''") + "','" + dc.Replace("'", "''") + "')";
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(insertsql);
                    }

                }

            }

            return "true";
        }

        public override string Edit(string Id)
        {
            StringBuilder sbsql = new StringBuilder();
            sbsql.Append("select * from View_pm_GetWorkOverTimeBatchList where 1=1 ");
            sbsql.AppendFormat(" AND IID='{0}'", (Id ?? "").Replace("'", "''"));
            IDbConnection con = new System.Data.SqlClient.SqlConnection(PubConstant.PrivateConnectionString);
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sbsql.ToString()).Tables[0];
            string Str = "";
            // An IID with no matching view row yields an empty string.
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
            // Only the header's AuditingState changes, batch rows are left as they are, and "true"
            // is returned whatever the number of rows affected.
            string upSql = "update Tb_pm_WorkOverTime set AuditingState='已审核' where IID='" + (Id ?? "").Replace("'", "''") + "'";
            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(upSql);
            return "true";
        }

        public override string Cancel(string Id)
        {
            // Cancel and Reject differ from Complete only in the state text they write.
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
            return "FormView/WorkOverTimeBatch.htm";
        }

        public override string DataRequest(DataRow Row)
        {
            throw new NotSupportedException();
        }
    }
}
