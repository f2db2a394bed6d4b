/*
 * Runs the approval workflow for plan compilation with SQL built from concatenated text and
 * quote-doubled values. Save opens an application: it writes one Tb_Plan_PlanJhbzspApplication row
 * per selected plan, all sharing one new ApplicationCode, and marks those plans '审核中' (under
 * review). Edit lists the plans under an ApplicationCode. Complete, Cancel and Reject each set one
 * state ('已审核', '审批不通过', '已驳回') on both the application rows and their plans. Del and Select
 * return the empty string, and View returns the form page path.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Text;
using ELBELIA.DBUtility;
using ELBELIA.BLL;
using System.Transactions;
using Libraries;

namespace Libraries
{
    /// <summary>
    /// 下年度计划编制审批-BPM审批格式控件
    /// </summary>
    public class Pmjhbzsp : BussFlowForm
    {
        /// <summary>
        /// Supplies the login user code that Save writes as InputUser.
        /// </summary>
        private BasePage Bp = new BasePage();

        /// <summary>
        /// Doubles single quotes so a value stays inside a SQL string literal; null stays null, and
        /// string.Format then writes it as empty text.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region 保存
        public override string Save(DataRow Row)
        {
            string Memo = "";
            // Memo, the approval reason, is optional; Title has no column check and must be
            // present.
            if (Row.Table.Columns.Contains("Memo"))
            {
                Memo = Row["Memo"].ToString();//审批理由
            }
            StringBuilder where = new StringBuilder();
            // A GUID in "N" format (32 hex digits, no hyphens) written as ApplicationCode on every
            // row of this request, while each row gets its own IID from newid().
            var IID = System.Guid.NewGuid().ToString("N");
            string sql = @"INSERT INTO [dbo].[Tb_Plan_PlanJhbzspApplication]
                                 ([IID],[ApplicationCode] ,[Memo] ,[PlanID] ,[Title],[InputUser] ,[InputDate],[AuditingState],[IsDelete])
                                  VALUES
                                   ";

            string wheresql = string.Empty;
            System.Text.StringBuilder wherein = new System.Text.StringBuilder();
            // Without a PlanIDList nothing is written, and a prompt string is returned instead of
            // "true".
            if (Row.Table.Columns.Contains("PlanIDList") && !string.IsNullOrEmpty(Row["PlanIDList"].ToString()))
            {
                string[] IIDList = Row["PlanIDList"].ToString().Split(',');
                // Each id adds a VALUES tuple and an IN entry, both with a leading comma that
                // Remove(0, 1) strips later. For example "P1,P2" yields ,(...'P1'...),(...'P2'...)
                // and ,'P1','P2'. DateTime.Now is written in the current culture's text form.
                foreach (string item in IIDList)
                {
                    wherein.Append("," + "'" + SqlText(item) + "'");
                    wheresql += string.Format(",(newid(),'{0}','{1}','{2}','{3}','{4}','{5}','{6}',0)"
                        , IID, SqlText(Memo), SqlText(item), SqlText(Row["Title"].ToString()), SqlText(Bp.LoginUserCode), DateTime.Now, "审核中");
                }
            }
            else { return "请选择需要操作人员!"; }
           // The insert runs before the plan update, and each runs as a separate ExecuteSql call
           // on its own helper.
           int result = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql + wheresql.Remove(0, 1));
           string updatesql = string.Format(@" update  Tb_Plan_PlanList  set 
                                                            AuditingState='{0}'
                                                            where 1 = 1  and PlanId in ({1})", "审核中",wherein.Remove(0,1));
       int result1= new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(updatesql);


            // Returns "true" without checking the affected-row counts.
            return "true";
        }
        #endregion

        #region 修改
        public override string Edit(string ApplicationCode)
        {
            System.Text.StringBuilder strSql = new StringBuilder();
            string DataTableStr = "";
            strSql.Append(@"select * from view_Plan_PlaningList_Filter  ");
            // Selects plans whose PlanID appears in any application row with this code; the
            // subquery does not filter on isdelete.
            strSql.AppendFormat(" where PlanID in (select planID from Tb_Plan_PlanJhbzspApplication where ApplicationCode = '{0}') ", SqlText(ApplicationCode));
            IDbConnection con = new SqlConnection(PubConstant.PrivateConnectionString);
            DataTable dtablejh = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSql.ToString()).Tables[0];
          
            // When no plan matches, the empty string is returned rather than empty JSON.
            if (dtablejh != null && dtablejh.Rows.Count > 0)
            {
                DataTableStr = JSONHelper.DataTableToEasyUiJson(dtablejh);
            }
            return DataTableStr;
        }
        #endregion

        #region 删除方法
        /// <summary>
        /// Both this method and Select return the empty string.
        /// </summary>
        public override string Del(string Id)
        {
            return "";
        }
        #endregion

        #region 查询
        public override string Select(DataRow Row)
        {
            return "";
        }
        #endregion

        #region 审核通过
        public override string Complete(string ApplicationCode)
        {
            // This update matches every application row with the code, while the plan ids below
            // come only from rows not flagged deleted.
            string Sql = "update Tb_Plan_PlanJhbzspApplication set AuditingState='已审核' where ApplicationCode='" + SqlText(ApplicationCode) + "'";
            StringBuilder where = new StringBuilder();
            where.Append("select * from Tb_Plan_PlanJhbzspApplication where 1=1 ");
            where.AppendFormat(" AND ApplicationCode='{0}' and isnull(isdelete,0)=0 ", SqlText(ApplicationCode));
            IDbConnection con = new SqlConnection(PubConstant.PrivateConnectionString);
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(where.ToString()).Tables[0];
            // If no undeleted row exists, neither table is touched, yet "true" is still returned.
            if (dt.Rows.Count > 0)
            {
                StringBuilder wherecup = new System.Text.StringBuilder();
                foreach (DataRow row in dt.Rows)
                {
                    // Builds ,'id1','id2' and strips the first comma to form the IN list.
                    wherecup.Append("," + "'" + SqlText(row["PlanID"].ToString()) + "'");
                }
                int result = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(Sql);
                string updatecu = string.Format(@" update  Tb_Plan_PlanList  set 
                                                            AuditingState='{0}'
                                                            where 1 = 1  and PlanId in ({1})", "已审核", wherecup.Remove(0, 1));
                int resultcu= new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(updatecu);
            }

            return "true";
        }
        #endregion

        #region 审批不通过
        /// <summary>
        /// 审批不通过
        /// </summary>
        /// <param name="ApplicationCode"></param>
        /// <returns></returns>
        public override string Cancel(string ApplicationCode)
        {
            // Follows the same sequence as Complete, but sets the state '审批不通过' (approval not
            // passed).
            string Sql = "update Tb_Plan_PlanJhbzspApplication set AuditingState='审批不通过' where ApplicationCode='" + SqlText(ApplicationCode) + "'";

            StringBuilder where = new StringBuilder();
            where.Append("select * from Tb_Plan_PlanJhbzspApplication where 1=1 ");
            where.AppendFormat(" AND ApplicationCode='{0}' and isnull(isdelete,0)=0 ", SqlText(ApplicationCode));
            IDbConnection con = new SqlConnection(PubConstant.PrivateConnectionString);
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(where.ToString()).Tables[0];
            if (dt.Rows.Count > 0)
            {
                StringBuilder wherecup = new System.Text.StringBuilder();
                foreach (DataRow row in dt.Rows)
                {
                    wherecup.Append("," + "'" + SqlText(row["PlanID"].ToString()) + "'");
                }
                int result = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(Sql);
                string updatecup = string.Format(@" update  Tb_Plan_PlanList  set 
                                                            AuditingState='{0}'
                                                            where 1 = 1 and PlanId in ({1})", "审批不通过", wherecup.Remove(0, 1));
                int resultcup = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(updatecup);
            }
            return "true";
        }
        #endregion

        #region
        /// <summary>
        /// 驳回
        /// </summary>
        /// <param name="ApplicationCode"></param>
        /// <returns></returns>
        public override string Reject(string ApplicationCode)
        {
            // Follows the same sequence as Complete, but sets the state '已驳回' (rejected).
            string Sql = "update Tb_Plan_PlanJhbzspApplication set AuditingState='已驳回' where ApplicationCode='" + SqlText(ApplicationCode) + "'";

            StringBuilder where = new StringBuilder();
            where.Append("select * from Tb_Plan_PlanJhbzspApplication where 1=1 ");
            where.AppendFormat(" AND ApplicationCode='{0}' and isnull(isdelete,0)=0 ", SqlText(ApplicationCode));
            IDbConnection con = new SqlConnection(PubConstant.PrivateConnectionString);
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(where.ToString()).Tables[0];
            if (dt.Rows.Count > 0)
            {
                StringBuilder wherecup = new System.Text.StringBuilder();
                foreach (DataRow row in dt.Rows)
                {
                    wherecup.Append("," + "'" + SqlText(row["PlanID"].ToString()) + "'");
                }
                int result = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(Sql);
                string updatecup = string.Format(@" update  Tb_Plan_PlanList  set 
                                                            AuditingState='{0}'
                                                            where 1 = 1 and PlanId in ({1})", "已驳回", wherecup.Remove(0, 1));
                int resultcup = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(updatecup);
            }
            return "true";
        }
        #endregion

        #region 视图
        public override string View()
        {
            // Relative path of the page that renders this form.
            string url = "FormView/jhbzsp.htm";

            return url;
        }
        #endregion
    }
}
