/*
 * Stores and tracks an attendance-adjustment application in Tb_pm_NonCardDescriptionApplication,
 * keyed by the workflow business id. Save upserts the row from the submitted form: it first
 * queries by IID, then runs an UPDATE when a row exists or an INSERT otherwise, and either path
 * sets AuditingState to '审核中'. Edit returns the matching row of
 * View_pm_GetNonCardDescriptionApplicationList as JSON. Complete, Cancel and Reject each overwrite
 * only AuditingState for that IID as the approval ends, fails or is sent back. Every statement
 * opens its own DbHelperSQLP on PubConstant.PrivateConnectionString, so the lookup and the write
 * in Save are separate calls.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using ELBELIA.DBUtility;
using ELBELIA.BLL.Pm;
using ELBELIA.Model.Pm;
using BusinessRule;
using Newtonsoft.Json;

namespace Libraries
{
    /// <summary>
    /// 考勤调整申请
    /// </summary>
    public class PmNonCardDescriptionApplication : BussFlowForm
    {
        /// <summary>
        /// Read only in the insert branch of Save, where Bp.LoginUserCode becomes CreateUser.
        /// </summary>
        private BasePage Bp = new BasePage();
        /// <summary>
        /// 服务器端：保存用户数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public override string Save(DataRow Row)
        {
             
            // Memo is optional in the incoming row; when the column is absent the empty string is
            // stored instead of the indexer throwing on Row["Memo"].
            string memo = "";
            if (Row.Table.Columns.Contains("Memo"))
            {
                memo = Row["Memo"].ToString();
            }
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters;
            string selectSql = " select * from dbo.Tb_pm_NonCardDescriptionApplication where IID=@IID";
            // BussId is used as the table's IID, so this lookup decides update versus insert, and
            // the same value is what Edit, Complete, Cancel and Reject later match on.
            DataTable dd = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(selectSql, new SqlParameter("@IID", Row["BussId"].ToString())).Tables[0];
          
            // Both branches read PersonID, NoCardTime, NoCardTimeBegin and NoCardTimeEnd, and
            // inserts also read UserName and WorkStartDate; a missing column makes the DataRow
            // indexer throw before any write.
            if (dd.Rows.Count > 0)
            {
                // Resubmission overwrites the person, times and memo and puts the state back to
                // '审核中', so an edited application re-enters review; CreateUser, CreateDate,
                // AuditingUser and AuditingDate keep their first-save values.
                strSql.Append("update Tb_pm_NonCardDescriptionApplication set PersonID=@PersonID");
                strSql.Append(" ,NoCardTime=@NoCardTime");
                strSql.Append(" ,Memo=@Memo");
                strSql.Append(" ,BeginTime=@BeginTime");
                strSql.Append(" ,EndTime=@EndTime");
                strSql.AppendFormat(" ,AuditingState='审核中'");
                strSql.Append(" WHERE IID=@IID");
                // The form's NoCardTimeBegin and NoCardTimeEnd columns feed the table's BeginTime
                // and EndTime; every value is passed as a string.
                parameters = new SqlParameter[] {
                    new SqlParameter("@PersonID", Row["PersonID"].ToString()),
                    new SqlParameter("@NoCardTime", Row["NoCardTime"].ToString()),
                    new SqlParameter("@Memo", memo),
                    new SqlParameter("@BeginTime", Row["NoCardTimeBegin"].ToString()),
                    new SqlParameter("@EndTime", Row["NoCardTimeEnd"].ToString()),
                    new SqlParameter("@IID", Row["BussId"].ToString())
                };
            }
            else
            {
                // First save stores NoCardType as an empty string, IsDelete as 0 and CreateDate
                // from the database clock via getdate(); AuditingUser comes from the row's
                // UserName and AuditingDate from its WorkStartDate.
                strSql.Append("insert into Tb_pm_NonCardDescriptionApplication(IID,PersonID,NoCardTime,NoCardType,Memo,IsDelete,CreateUser,CreateDate,AuditingState,AuditingUser,AuditingDate,BeginTime,EndTime)");
                strSql.Append(" values(@IID,@PersonID,@NoCardTime,@NoCardType,@Memo,0,@CreateUser,getdate(),'审核中',@AuditingUser,@AuditingDate,@BeginTime,@EndTime)");
                parameters = new SqlParameter[] {
                    new SqlParameter("@IID", Row["BussId"].ToString()),
                    new SqlParameter("@PersonID", Row["PersonID"].ToString()),
                    new SqlParameter("@NoCardTime", Row["NoCardTime"].ToString()),
                    new SqlParameter("@NoCardType", ""),
                    new SqlParameter("@Memo", memo),
                    new SqlParameter("@CreateUser", "" + Bp.LoginUserCode),
                    new SqlParameter("@AuditingUser", Row["UserName"].ToString()),
                    new SqlParameter("@AuditingDate", Row["WorkStartDate"].ToString()),
                    new SqlParameter("@BeginTime", Row["NoCardTimeBegin"].ToString()),
                    new SqlParameter("@EndTime", Row["NoCardTimeEnd"].ToString())
                };
                
            }
            DbHelperSQLP dbHelperSQLP = new DbHelperSQLP(PubConstant.PrivateConnectionString);

            dbHelperSQLP.ExecuteSql(strSql.ToString(), parameters);

            // Returns "true" whenever no exception escapes; the value returned by ExecuteSql is
            // not inspected.
            return "true";
        }



        /// <summary>
        /// 编辑,修改数据
        /// </summary>
        /// <returns></returns>
        public override string Edit(string Id)
        {

            StringBuilder strSql = new StringBuilder();

            string js = "";
            strSql.Append("select * from View_pm_GetNonCardDescriptionApplicationList where 1=1 ");
            strSql.Append(" AND IID=@IID");
            System.Data.IDbConnection myConnection = new SqlConnection(PubConstant.PrivateConnectionString);
            // A null Id is queried as the empty string. When nothing matches, js stays empty, so
            // the caller gets "" rather than an empty JSON array.
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSql.ToString(), new SqlParameter("@IID", Id ?? "")).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                js = JSONHelper.FromDataTable(dt);
            }

            return js;
        }


        /// <summary>
        /// 编辑,修改数据
        /// </summary>
        /// <returns></returns>
        public override string Del(string Id)
        {


            return "";
        }




        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public override string Select(DataRow Row)
        {


            return "";
        }


        #region 审批流程中方法
        /// <summary>
        /// 审批完成事件
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Complete(string Id)
        {
            // Complete, Cancel and Reject change only AuditingState for the IID and return "true"
            // even when no row matches.
            string sql = "update Tb_pm_NonCardDescriptionApplication set AuditingState='已审核' where IID=@IID";
            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql, new SqlParameter("@IID", Id ?? ""));
            return "true";
        }

        /// <summary>
        /// 审批不通过事件
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Cancel(string Id)
        {
            string sql = "update Tb_pm_NonCardDescriptionApplication set AuditingState='审批不通过' where IID=@IID";
            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql, new SqlParameter("@IID", Id ?? ""));
            return "true";
        }

        /// <summary>
        /// 进程驳回时的处理事件
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Reject(string Id)
        {
            string sql = "update Tb_pm_NonCardDescriptionApplication set AuditingState='已驳回' where IID=@IID";
            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql, new SqlParameter("@IID", Id ?? ""));
            return "true";
        }
        #endregion

        /// <summary>
        /// 显示数据的表单位置
        /// </summary>
        /// <returns></returns>
        public override string View()
        {
            // Relative path of the HTML form that displays this application.
            return "FormView/NonCardDescriptionApplicationHtml.htm";
        }
    }
}
