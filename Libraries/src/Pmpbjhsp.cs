/*
 * Files an approval request for a batch of shift plans and keeps each plan's isAudit flag in step
 * with the workflow outcome. Save inserts one Tb_Plan_PbjhspApplication row holding the selected
 * ids as quoted text, then sets isAudit '0' on those Tb_Pm_ShiftPlan rows whose isAudit is null or
 * 0. Complete, Cancel and Reject each read the application back, set its AuditingState, rebuild
 * parameter placeholders from the stored list through BuildShiftPlanIdList, and stamp the plans
 * with '1', '-2' or '-1' plus AuditOperID. Complete updates the listed plans whatever their
 * isAudit; Cancel and Reject touch only those with isAudit null or 0.
 */
using System;
using System.Collections.Generic;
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
    /// 调整计划审批
    /// </summary>
    public class Pmpbjhsp : BussFlowForm
    {
        /// <summary>
        /// Supplies Bp.LoginUserCode for CreateUser, AuditingUser and AuditOperID.
        /// </summary>
        private BasePage Bp = new BasePage();
        /// <summary>
        /// 服务器端：保存用户数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public override string Save(DataRow Row)
        {
            // Memo is optional; an absent column stores the empty string.
            string memo = "";
            if (Row.Table.Columns.Contains("Memo"))
            {
                memo = Row["Memo"].ToString();
            }
            StringBuilder strSql = new StringBuilder();
                // Save only inserts; there is no existence check on IID.
                strSql.Append(@"insert into Tb_Plan_PbjhspApplication
                                    (IID,ShiftPlanIDList,Memo,CreateUser,CreateDate,AuditingState,AuditingUser,AuditingDate,IsDelete,ShiftPlanNameList,Year,Month)
                                    VALUES
                                   ");
                string strsql2 = string.Empty;

                StringBuilder strIDSql = new StringBuilder();
                StringBuilder strstringSql = new StringBuilder();
                List<SqlParameter> idParameters = new List<SqlParameter>();
                SqlParameter[] parameters;
                // An absent or empty ShiftPlanIDList returns a prompt message instead of "true",
                // before anything is written.
                if (Row.Table.Columns.Contains("ShiftPlanIDList") && !string.IsNullOrEmpty(Row["ShiftPlanIDList"].ToString()))
                {
                    string[] strShiftPlanIDList = Row["ShiftPlanIDList"].ToString().Split(',');

                    // Each id gets a numbered placeholder for the shift-plan update and a quoted
                    // copy for the stored list: for "7,9", strIDSql becomes
                    // ",@ShiftPlanID0,@ShiftPlanID1" and strstringSql becomes ",'7','9'".
                    foreach (string x in strShiftPlanIDList)
                    {
                        string parameterName = "@ShiftPlanID" + idParameters.Count;
                        strIDSql.Append("," + parameterName);
                        idParameters.Add(new SqlParameter(parameterName, x.Split(',')[0]));

                        strstringSql.Append(",'" + x.Split(',')[0] + "'");
                    }


                 strsql2 += " (@IID,@ShiftPlanIDList,@Memo,@CreateUser,@CreateDate,@AuditingState,@AuditingUser,@AuditingDate,'0',@ShiftPlanNameList,@Year,@Month)";
                 // Remove(0, 1) drops the leading comma, so the stored list reads '7','9';
                 // BuildShiftPlanIdList strips those quotes again later. CreateDate comes from the
                 // application server's clock here.
                 parameters = new SqlParameter[] {
                     new SqlParameter("@IID", Row["BussId"].ToString()),
                     new SqlParameter("@ShiftPlanIDList", strstringSql.Remove(0, 1).ToString()),
                     new SqlParameter("@Memo", memo),
                     new SqlParameter("@CreateUser", "" + Bp.LoginUserCode),
                     new SqlParameter("@CreateDate", DateTime.Now),
                     new SqlParameter("@AuditingState", "审核中"),
                     new SqlParameter("@AuditingUser", "" + Bp.LoginUserCode),
                     new SqlParameter("@AuditingDate", Row["WorkStartDate"].ToString()),
                     new SqlParameter("@ShiftPlanNameList", Row["ShiftPlanNameList"].ToString()),
                     new SqlParameter("@Year", Row["Year"].ToString()),
                     new SqlParameter("@Month", Row["Month"].ToString())
                 };
                }
                else
                {
                    return "请选择需要操作人员!";
                }

                // The application row is inserted before the plans are marked, as two separate
                // statements.
                int IntNum = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql.ToString() + strsql2, parameters);      

                // Only placeholder names are formatted into the SQL text, and the ids travel as
                // parameters; with two ids this yields iid in (@ShiftPlanID0,@ShiftPlanID1).
                string strBSHSql = string.Format(@" update  Tb_Pm_ShiftPlan  set 
                                                            isAudit='{0}',AuditOperID=@AuditOperID
                                                            where 1 = 1 and isnull(isAudit,0) = 0 and iid in ({1})", "0", strIDSql.Remove(0, 1));
                // Appended after the numbered ids, so the array passed to ExecuteSql covers every
                // placeholder in strBSHSql.
                idParameters.Add(new SqlParameter("@AuditOperID", "" + Bp.LoginUserCode));

                int BHSIntNum = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strBSHSql, idParameters.ToArray());

            // Returns "true" whatever the two statements report.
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
            strSql.Append("select * from view_Tb_Plan_PbjhspApplication where 1=1 ");
            strSql.Append(" AND IID=@IID");
            System.Data.IDbConnection myConnection = new SqlConnection(PubConstant.PrivateConnectionString);
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSql.ToString(), new SqlParameter("@IID", Id ?? "")).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                // Unlike the other forms' Edit, this one formats the table with
                // DataTableToEasyUiJson.
                js = JSONHelper.DataTableToEasyUiJson(dt);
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

            string sql = "update Tb_Plan_PbjhspApplication set AuditingState='已审核' where IID=@IID";



            StringBuilder strSql4 = new StringBuilder();
            strSql4.Append("select * from Tb_Plan_PbjhspApplication where 1=1 ");
            strSql4.Append(" AND IID=@IID and isnull(isdelete,0)=0 ");
            System.Data.IDbConnection myConnection4 = new SqlConnection(PubConstant.PrivateConnectionString);
            // The application is read before its state changes. If no undeleted row matches, the
            // AuditingState update below still runs, and dt.Rows[0] then throws before any shift
            // plan changes.
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSql4.ToString(), new SqlParameter("@IID", Id ?? "")).Tables[0];

            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql, new SqlParameter("@IID", Id ?? ""));

            List<SqlParameter> idParameters = new List<SqlParameter>();
            // Complete sets isAudit '1' on every listed plan, with no isnull(isAudit,0)=0 filter.
            string strBSHSql = string.Format(@" update  Tb_Pm_ShiftPlan  set 
                                                            isAudit='{0}',AuditOperID=@AuditOperID
                                                            where 1 = 1  and iid in ({1})", "1", BuildShiftPlanIdList(dt.Rows[0]["ShiftPlanIDList"], idParameters));
            // Added last so the numbered placeholders from BuildShiftPlanIdList keep their names.
            idParameters.Add(new SqlParameter("@AuditOperID", "" + Bp.LoginUserCode));

            int BHSIntNum = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strBSHSql, idParameters.ToArray());


            return "true";
        }

        /// <summary>
        /// 审批不通过事件
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Cancel(string Id)
        {
            string sql = "update Tb_Plan_PbjhspApplication set AuditingState='审批不通过' where IID=@IID";




            StringBuilder strSql4 = new StringBuilder();
            strSql4.Append("select * from Tb_Plan_PbjhspApplication where 1=1 ");
            strSql4.Append(" AND IID=@IID and isnull(isdelete,0)=0 ");
            System.Data.IDbConnection myConnection4 = new SqlConnection(PubConstant.PrivateConnectionString);
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSql4.ToString(), new SqlParameter("@IID", Id ?? "")).Tables[0];

            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql, new SqlParameter("@IID", Id ?? ""));
            List<SqlParameter> idParameters = new List<SqlParameter>();
            // Cancel marks only the listed plans that are still unaudited, with '-2'.
            string strBSHSql = string.Format(@" update  Tb_Pm_ShiftPlan  set 
                                                            isAudit='{0}',AuditOperID=@AuditOperID
                                                            where 1 = 1 and isnull(isAudit,0) = 0 and iid in ({1})", "-2", BuildShiftPlanIdList(dt.Rows[0]["ShiftPlanIDList"], idParameters));
            idParameters.Add(new SqlParameter("@AuditOperID", "" + Bp.LoginUserCode));

            int BHSIntNum = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strBSHSql, idParameters.ToArray());


            return "true";
        }

        /// <summary>
        /// 进程驳回时的处理事件
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Reject(string Id)
        {
            string sql = "update Tb_Plan_PbjhspApplication set AuditingState='已驳回' where IID=@IID";



            StringBuilder strSql4 = new StringBuilder();
            strSql4.Append("select * from Tb_Plan_PbjhspApplication where 1=1 ");
            strSql4.Append(" AND IID=@IID and isnull(isdelete,0)=0 ");
            System.Data.IDbConnection myConnection4 = new SqlConnection(PubConstant.PrivateConnectionString);
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSql4.ToString(), new SqlParameter("@IID", Id ?? "")).Tables[0];

            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql, new SqlParameter("@IID", Id ?? ""));

            List<SqlParameter> idParameters = new List<SqlParameter>();
            // Reject marks only the listed plans that are still unaudited, with '-1'.
            string strBSHSql = string.Format(@" update  Tb_Pm_ShiftPlan  set 
                                                            isAudit='{0}',AuditOperID=@AuditOperID
                                                            where 1 = 1 and isnull(isAudit,0) = 0 and iid in ({1})", "-1", BuildShiftPlanIdList(dt.Rows[0]["ShiftPlanIDList"], idParameters));
            idParameters.Add(new SqlParameter("@AuditOperID", "" + Bp.LoginUserCode));

            int BHSIntNum = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strBSHSql, idParameters.ToArray());


            return "true";
        }
        #endregion

        /// <summary>
        /// 把保存的班次计划ID列表转换为参数列表
        /// </summary>
        /// <param name="shiftPlanIdList"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private static string BuildShiftPlanIdList(object shiftPlanIdList, List<SqlParameter> parameters)
        {
            StringBuilder strIDSql = new StringBuilder();
            // Splits the stored text on commas and strips spaces and single quotes from each
            // piece, so "'7','9'" yields parameter values 7 and 9.
            foreach (string x in shiftPlanIdList.ToString().Split(','))
            {
                // Numbering starts at parameters.Count, so the names stay unique if the list
                // already holds entries.
                string parameterName = "@ShiftPlanID" + parameters.Count;
                strIDSql.Append("," + parameterName);
                parameters.Add(new SqlParameter(parameterName, x.Trim().Trim('\'')));
            }
            // Remove(0, 1) drops the leading comma. An empty stored string still yields one
            // placeholder with an empty value, because Split returns one empty element.
            return strIDSql.Remove(0, 1).ToString();
        }

        /// <summary>
        /// 显示数据的表单位置
        /// </summary>
        /// <returns></returns>
        public override string View()
        {
            // Relative path of the HTML form for this approval request.
            return "FormView/pbjhsp.htm";
        }
    }
}
