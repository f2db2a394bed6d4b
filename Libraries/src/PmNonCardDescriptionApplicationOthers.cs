/*
 * Handles a missed-punch appeal that names several people. It keeps a header row in
 * Tb_pm_NonCardDescriptionApplicationOthers and one Tb_pm_NonCardPeasionOthers row per person,
 * linked by NonCardDescriptionID equal to BussId. Save checks whether the header exists: on
 * resubmission it deletes the old person rows, reinserts the current list and then updates the
 * header; on first save it inserts the person rows and then the header. Edit reads the combined
 * view as JSON, Del sets IsDelete, and Complete, Cancel and Reject only move AuditingState. Each
 * statement runs as its own ExecuteSql call on a new DbHelperSQLP.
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
    /// 漏卡申诉给带班管理员
    /// </summary>
    internal class PmNonCardDescriptionApplicationOthers : BussFlowForm
    {
        /// <summary>
        /// Read only on first save, where Bp.LoginUserCode becomes CreateUser.
        /// </summary>
        private BasePage Bp = new BasePage();
        /// <summary>
        /// 服务器端：保存用户数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public override string Save(DataRow Row)
        {
            // Memo is optional in the incoming row; an absent column stores the empty string.
            string memo = "";
            if (Row.Table.Columns.Contains("Memo"))
            {
                memo = Row["Memo"].ToString();
            }
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters;
            string selectSql = " select * from dbo.Tb_pm_NonCardDescriptionApplicationOthers where IID=@IID";
            // The header lookup by IID chooses between the resubmission branch and the first-save
            // branch.
            DataTable dd = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(selectSql, new SqlParameter("@IID", Row["BussId"].ToString())).Tables[0];
                if (dd.Rows.Count > 0)
                {
                    // Resubmission replaces the person list wholesale: every link row for this
                    // BussId is deleted first, so people dropped from PersonId no longer remain
                    // linked.
                    string deleteSql = "delete Tb_pm_NonCardPeasionOthers where NonCardDescriptionID=@NonCardDescriptionID";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(deleteSql, new SqlParameter("@NonCardDescriptionID", Row["BussId"].ToString())); 
                    // PersonId is a comma-separated string, split without trimming or filtering:
                    // "a,b" gives two inserts, "a,,b" gives three with one empty id, a repeated id
                    // is inserted twice, and an empty string still inserts one row with an empty
                    // PersonID.
                    string[] PersonId = Row["PersonId"].ToString().Split(',');
                    //存在就新增人员
                    for (int j = 0; j < PersonId.Length; j++)
                    { 
                        // strSql is reused as a scratch buffer for each insert and cleared after
                        // the call, so it is empty again when the header statement is built below.
                        strSql.Append("insert into Tb_pm_NonCardPeasionOthers(NonCardDescriptionID,PersonID)");
                        strSql.Append(" values(@NonCardDescriptionID,@PersonID)");
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql.ToString(), new SqlParameter("@NonCardDescriptionID", Row["BussId"].ToString()), new SqlParameter("@PersonID", PersonId[j]));
                        strSql.Clear();
                    }  
                    
                    // The header carries no PersonID; people live only in the link table.
                    // Resetting AuditingState to '审核中' sends the edited appeal back into review.
                    strSql.Append("update Tb_pm_NonCardDescriptionApplicationOthers set NoCardTime=@NoCardTime");
                    strSql.Append(" ,Memo=@Memo");
                    strSql.Append(" ,BeginTime=@BeginTime");
                    strSql.Append(" ,EndTime=@EndTime");
                    strSql.AppendFormat(" ,AuditingState='审核中'");
                    strSql.Append(" WHERE IID=@IID");
                    parameters = new SqlParameter[] {
                        new SqlParameter("@NoCardTime", Row["NoCardTime"].ToString()),
                        new SqlParameter("@Memo", memo),
                        new SqlParameter("@BeginTime", Row["NoCardTimeBegin"].ToString()),
                        new SqlParameter("@EndTime", Row["NoCardTimeEnd"].ToString()),
                        new SqlParameter("@IID", Row["BussId"].ToString())
                    };
                }
                else
                {
                    // First save writes the person rows before the header exists, each tagged with
                    // BussId, which becomes the header's IID just below.
                    string[] PersonId = Row["PersonId"].ToString().Split(',');
                    for (int i = 0; i < PersonId.Length; i++)
                    { 
                        strSql.Append("insert into Tb_pm_NonCardPeasionOthers(NonCardDescriptionID,PersonID)");
                        strSql.Append(" values(@NonCardDescriptionID,@PersonID)");
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql.ToString(), new SqlParameter("@NonCardDescriptionID", Row["BussId"].ToString()), new SqlParameter("@PersonID", PersonId[i]));
                        strSql.Clear();
                    }  

                    // The header insert stores NoCardType as an empty string, IsDelete as 0,
                    // CreateDate from getdate(), AuditingUser from UserName and AuditingDate from
                    // WorkStartDate.
                    strSql.Append("insert into Tb_pm_NonCardDescriptionApplicationOthers(IID,NoCardTime,NoCardType,Memo,IsDelete,CreateUser,CreateDate,AuditingState,AuditingUser,AuditingDate,BeginTime,EndTime)");
                    strSql.Append(" values(@IID,@NoCardTime,@NoCardType,@Memo,0,@CreateUser,getdate(),'审核中',@AuditingUser,@AuditingDate,@BeginTime,@EndTime)");
                    parameters = new SqlParameter[] {
                        new SqlParameter("@IID", Row["BussId"].ToString()),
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

            // Only the header statement runs here; the person rows were already written inside the
            // branch. Returns "true" unless an exception escapes.
            dbHelperSQLP.ExecuteSql(strSql.ToString(), parameters);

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
            strSql.Append("select * from View_pm_GetNonCardDescriptionApplicationListOthers where 1=1 ");
            strSql.Append(" AND IID=@IID");
            System.Data.IDbConnection myConnection = new SqlConnection(PubConstant.PrivateConnectionString);
            // A null Id is queried as the empty string; no match leaves js as "".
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

            StringBuilder strSql = new StringBuilder();
            // Del matches on IID and only sets IsDelete, so the row stays in the
            // table.
            strSql.Append("UPDATE Tb_pm_NonCardDescriptionApplicationOthers SET IsDelete=1  where 1=1 ");
            strSql.Append(" AND IID=@IID");
            System.Data.IDbConnection myConnection = new SqlConnection(PubConstant.PrivateConnectionString);
            // The result of ExecuteSql decides the reply: above zero returns "true", otherwise
            // "false". The person link rows are not touched.
            int  intNum= new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql.ToString(), new SqlParameter("@IID", Id ?? ""));
            if (intNum > 0)
            {
                return "true";
            }
            else
            {
                return "false";
            }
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
            // Complete, Cancel and Reject change only AuditingState on the header and return
            // "true" even when no row matches.
            string sql = "update Tb_pm_NonCardDescriptionApplicationOthers set AuditingState='已审核' where IID=@IID";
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
            string sql = "update Tb_pm_NonCardDescriptionApplicationOthers set AuditingState='审批不通过' where IID=@IID";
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
            string sql = "update Tb_pm_NonCardDescriptionApplicationOthers set AuditingState='已驳回' where IID=@IID";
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
            // Relative path of the HTML form for this multi-person appeal.
            return "FormView/NonCardDescriptionApplicationHtmlOthers.htm";  
        }
    }
}
