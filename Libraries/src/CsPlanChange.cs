/*
 * Serves the plan-adjustment screens. Operate takes the first row of the incoming table and
 * dispatches on the operation name to one query or delete routine, and each routine returns a JSON
 * string or the empty string. Most queries build a WHERE fragment that starts with " AND " and
 * double the single quotes in user values. GetList then wraps that fragment in a SELECT over a
 * view and runs the paging procedure Proc_System_TurnPage. GetPlanListDialog and GetPlanAdjust
 * also limit rows to departments tied to the login roles, while GetChangePlanNum and
 * GetChangeImportantPlan skip paging and query directly.
 */
using ELBELIA.DBUtility;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;

namespace Libraries
{
    public class CsPlanChange : PubInfo
    {
        /// <summary>
        /// 计划调整列表业务
        /// </summary>
        /// <param name="OpType">服务中统一传入的操作类型</param>
        /// <param name="Data">传入的datatable固定格式，服务的表头对应设计器该方法的表头</param>
        /// <returns>服务的该方法需要返回该值的表头</returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string strRes = "";
            DataSet ds = new DataSet();
            // Only the first row is read, so an empty table makes this indexer throw before any
            // dispatch.
            DataRow Row = Data.Rows[0];
            // An OpType not listed here matches no case and returns the empty string.
            switch (OpType)
            {
                case "GetPlanAdjust":
                    strRes = GetPlanAdjust(Row);
                    break;
                case "GetPlanAdjustDetail"://详情的子表
                    strRes = GetPlanAdjustDetail(Row);
                    break;
                case "PlanChangeDelete":
                    strRes = PlanChangeDelete(Row);
                    break;
                case "GetPlanListDialog":
                    strRes = GetPlanListDialog(Row);
                    break;
                case "GetChangePlanNum":
                    strRes = GetChangePlanNum(Row);
                    break;
                case "GetChangeImportantPlan":
                    strRes = GetChangeImportantPlan(Row);
                    break;

                case "GetPlanDetail":
                    strRes = GetPlanDetail(Row);
                    break;
              
            }
            return strRes;
        }



        private string GetPlanListDialog(DataRow Row)
        {
            int PageCount, Counts;
            StringBuilder strCondition = new StringBuilder();
            // Base filter for the picker dialog: not deleted, already approved ('已审核'), and no
            // adjustment under review ('审核中'); a null or empty ChangeAuditingState counts as not
            // under review.
            strCondition.Append(" AND ISNULL(ISDELETE,0)=0 AND (ISNULL(ChangeAuditingState,'')='' or ChangeAuditingState !='审核中') and AuditingState='已审核' ");
            // Each optional filter applies only when the column exists and is non-empty; single
            // quotes are doubled so the value stays inside the LIKE literal, e.g. a'b becomes
            // '%a''b%'.
            if (Row.Table.Columns.Contains("PlanNO") && !string.IsNullOrEmpty(Row["PlanNO"].ToString()))
            {
                strCondition.Append(" AND PlanNO like '%" + Row["PlanNO"].ToString().Replace("'", "''") + "%'");
            }
            if (Row.Table.Columns.Contains("PlanCycleName") && !string.IsNullOrEmpty(Row["PlanCycleName"].ToString()))
            {
                strCondition.Append(" AND PlanCycleName like '%" + Row["PlanCycleName"].ToString().Replace("'", "''") + "%'");
            }
            if (Row.Table.Columns.Contains("BlameDepCodeName") && !string.IsNullOrEmpty(Row["BlameDepCodeName"].ToString()))
            {
                strCondition.Append(" AND BlameDepCodeName like '%" + Row["BlameDepCodeName"].ToString().Replace("'", "''") + "%'");
            }
            if (Row.Table.Columns.Contains("BlamePIdName") && !string.IsNullOrEmpty(Row["BlamePIdName"].ToString()))
            {
                strCondition.Append(" AND BlamePIdName like '%" + Row["BlamePIdName"].ToString().Replace("'", "''") + "%'");
            }
           
            //分页信息
            int PageIndex = Convert.ToInt32(Row["page"]);
            int PageSize = Convert.ToInt32(Row["rows"].ToString());

            //增加登录用户责任科室的查询条件
            strCondition.Append(" AND (BlameDepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePlan WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(BlameDepCode,'')='') ");

            //调用查询
            DataSet ds = GetList(out PageCount, out Counts, strCondition.ToString(), PageIndex, PageSize, " AddTime ", 1, "View_Tb_Plan_PlanListDetail_Dialog_File", "DetailId");

            //返回结果
            String json = JSONHelper.ToEasyUiGrid(ds);
            return json;

        }


        private string GetPlanDetail(DataRow Row)
        {
            int PageCount, Counts, PageIndex, PageSize;
            StringBuilder strCondition = new StringBuilder();


            // Without a DetailId nothing is queried and the empty string is returned; with one, an
            // exact match is requested as page 1 with a page size of 1.
            if (Row.Table.Columns.Contains("DetailId") && !string.IsNullOrEmpty(Row["DetailId"].ToString()))
            {
                strCondition.Append(" AND DetailId = '" + Row["DetailId"].ToString().Replace("'", "''") + "'");
                PageIndex = 1;
                PageSize = 1;
            }
            else { return ""; }




                    //调用查询
                    DataTable dt = GetList(out PageCount, out Counts, strCondition.ToString(), PageIndex, PageSize, " AddTime ", 1, "View_Tb_Plan_PlanListDetail_Dialog_File", "DetailId").Tables[0];

                    //返回结果
                    String json = JSONHelper.FromDataTable(dt);
                    return json;

        }


        private string GetPlanAdjust(DataRow Row)
        {
            int PageCount, Counts;
            StringBuilder strCondition = new StringBuilder();
            strCondition.Append(" AND ISNULL(ISDELETE,0)=0 ");
            // PlanNO, BlameDepCodeId, BlamePIdName, ChangeType, AuditingState, BeginAddTime and
            // EndAddTime are read without a Contains check, so the row must carry these columns or
            // the indexer throws; the other filters are optional.
            if (!string.IsNullOrEmpty(Row["PlanNO"].ToString()))
            {
                strCondition.Append(" AND PlanNO like '%" + Row["PlanNO"].ToString().Replace("'", "''") + "%'");
            }
            if (Row.Table.Columns.Contains("PlanCycle") && !string.IsNullOrEmpty(Row["PlanCycle"].ToString()))
            {
                strCondition.Append(" AND PlanCycle = '" + Row["PlanCycle"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("PlanTypeID") && !string.IsNullOrEmpty(Row["PlanTypeID"].ToString()))
            {
                // PlanTypeID holds a comma-separated list of codes, which SqlInList turns into
                // quoted SQL literals for the IN clause.
                strCondition.Append(" AND PlanType in (" + SqlInList(Row["PlanTypeID"].ToString()) + ")");
            }
            if (Row.Table.Columns.Contains("PlanName") && !string.IsNullOrEmpty(Row["PlanName"].ToString()))
            {
                strCondition.Append(" AND PlanName like '%" + Row["PlanName"].ToString().Replace("'", "''") + "%'");
            }
            if (Row.Table.Columns.Contains("AddPIdName") && !string.IsNullOrEmpty(Row["AddPIdName"].ToString()))
            {
                strCondition.Append(" AND AddPIdName like '%" + Row["AddPIdName"].ToString().Replace("'", "''") + "%'");
            }
            if (!string.IsNullOrEmpty(Row["BlameDepCodeId"].ToString()))
            {
                strCondition.Append(" AND BlameDepCode in (" + SqlInList(Row["BlameDepCodeId"].ToString()) + ")");
            }
            if (!string.IsNullOrEmpty(Row["BlamePIdName"].ToString()))
            {
                strCondition.Append(" AND BlamePIdName like '%" + Row["BlamePIdName"].ToString().Replace("'", "''") + "%'");
            }
            if (!string.IsNullOrEmpty(Row["ChangeType"].ToString()))
            {
                strCondition.Append(" AND ChangeType = '" + Row["ChangeType"].ToString().Trim().Replace("'", "''") + "'");
            }
            if (!string.IsNullOrEmpty(Row["AuditingState"].ToString()))
            {
                strCondition.Append(" AND AuditingState = '" + Row["AuditingState"].ToString().Trim().Replace("'", "''") + "'");
            }
            // Style 23 renders AddTime as yyyy-mm-dd, so the bounds are compared as text and must
            // use that same form; because the time part is dropped, both bounds include the whole
            // day.
            if (!string.IsNullOrEmpty(Row["BeginAddTime"].ToString()))
            {
                strCondition.Append(" AND  CONVERT(varchar(100), AddTime, 23)  >= '" + Row["BeginAddTime"].ToString().Trim().Replace("'", "''") + "'");
            }
            if (!string.IsNullOrEmpty(Row["EndAddTime"].ToString()))
            {
                strCondition.Append(" AND  CONVERT(varchar(100), AddTime, 23)  <= '" + Row["EndAddTime"].ToString().Trim().Replace("'", "''") + "'");
            }
            //结项状态
            if (Row.Table.Columns.Contains("IsClose") && !string.IsNullOrEmpty(Row["IsClose"].ToString()) && Row["IsClose"].ToString() != "全部")
            {
                strCondition.Append(" and IsClose='" + Row["IsClose"].ToString().Replace("'", "''") + "'");
            }
            //计划主题
            if (Row.Table.Columns.Contains("PlanTheme") && !string.IsNullOrEmpty(Row["PlanTheme"].ToString()))
            {
                strCondition.Append(" and PlanTheme like '%" + Row["PlanTheme"].ToString().Replace("'", "''") + "%'");
            }

            //增加登录用户责任科室的查询条件
            strCondition.Append(" AND (BlameDepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePlan WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(BlameDepCode,'')='') ");

            //调用查询
            DataSet ds = GetList(out PageCount, out Counts, strCondition.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), " AddTime ", 1, "View_Tb_Plan_Change_File", "ChangeId");

            //返回结果
            String json = JSONHelper.ToEasyUiGrid(ds);
            return json;


        }
        /// <summary>
        /// Turns a comma-separated value into a quoted SQL list: each item is trimmed of spaces,
        /// then of surrounding single quotes, and any inner quotes are doubled. For example "A,
        /// 'B'" gives 'A','B', and an empty piece such as the middle of "A,,B" yields '' in its
        /// place.
        /// </summary>
        private static string SqlInList(string value)
        {
            StringBuilder list = new StringBuilder();
            foreach (string item in value.Split(','))
            {
                string code = item.Trim().Trim('\'');
                if (list.Length > 0) list.Append(",");
                list.Append("'").Append(code.Replace("'", "''")).Append("'");
            }
            return list.ToString();
        }

        #region 调整清单明细数据
        private string GetPlanAdjustDetail(DataRow Row)
        {
            int PageCount, Counts;



            StringBuilder strCondition = new StringBuilder();
            strCondition.Append(" AND ISNULL(ISDELETE,0)=0 ");
            // A PlanId is required; without it the method returns the empty string and no query
            // runs.
            if (!string.IsNullOrEmpty(Row["PlanId"].ToString()))
            {
                strCondition.Append(" AND PlanId = '" + Row["PlanId"].ToString().Replace("'", "''") + "'");
            }
            else { return ""; }

            //调用查询
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strCondition.ToString(), 1, 1, "AddTime", 1, "View_Tb_Plan_PlanListDetail", "PlanId");
            // When more than one row matches, the query runs again with the page size set to that
            // total, so every row lands on page 1; e.g. Counts 7 gives a second call with page
            // size 7. With 0 or 1 match, the first result is returned as is.
            if (Counts > 1)
            {
                int total = Counts;
                ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strCondition.ToString(), 1, total, "AddTime", 1, "View_Tb_Plan_PlanListDetail", "PlanId");
            }

            //返回结果
            String json = JSONHelper.ToEasyUiGrid(ds);
            return json;
            
        }
        #endregion


        #region 计划调整删除操作
        private string PlanChangeDelete(DataRow Row)
        {
            string strRes = "";
            StringBuilder strCondition = new StringBuilder();
            // ChangeIdList is a comma-separated list of change ids. Each piece goes untrimmed to
            // its own Bll_Tb_Plan_Change.Delete call, so "a, b" passes " b". The column must
            // exist, and the empty string is returned once the loop ends.
            if (!string.IsNullOrEmpty(Row["ChangeIdList"].ToString()))
            {
                string[] IIDList = Row["ChangeIdList"].ToString().Split(',');
                foreach (string item in IIDList)
                {
                    ELBELIA.BLL.Plan.Bll_Tb_Plan_Change Bll = new ELBELIA.BLL.Plan.Bll_Tb_Plan_Change();
                    Bll.Delete(item);

                }
            }


            return strRes;
        }
        #endregion


        #region 调整内容为计划状态为最新状态下的内容
        /// <summary>
        /// 获取当前重要计划下拉框的内容
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetChangePlanNum(DataRow Row)
        {
            StringBuilder strCondition = new StringBuilder();
            // The value read from the ChangeId column is compared with the detail's DetailId, so
            // the query returns the important-plan fields and ChangeId of every change row linked
            // to that detail.
            string sql_str = "select ImportantPlan,ImportantPlanTitlenId,ImportantPlanTitlen,ChangeId from Tb_Plan_Change a left join Tb_Plan_PlanListDetail b on a.DetailId=b.DetailId where b.DetailId='" + Row["ChangeId"].ToString().Replace("'", "''") + "'";
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataTable dt = helper.Query(sql_str).Tables[0];
            //返回结果
            String result = JSONHelper.FromDataTable(dt);           
            return  result;
        }
        public string GetChangeImportantPlan(DataRow Row)
        {
            StringBuilder strCondition = new StringBuilder();
            // Looks up the plan cost of the detail whose DetailId equals the supplied
            // ImportantPlanTitlenId.
            string sql_str = "select PlanCost from Tb_Plan_PlanListDetail where DetailId='" + Row["ImportantPlanTitlenId"].ToString().Replace("'", "''") + "'";
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataTable dt = helper.Query(sql_str).Tables[0];
            //返回结果
            String result = JSONHelper.FromDataTable(dt);
            return result;
        }
        #endregion


        /// <summary>
        ///  分页操作
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="StrCondition"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="SortField"></param>
        /// <param name="Sort"></param>
        /// <param name="View"></param>
        /// <param name="KeyId"></param>
        /// <returns></returns>
        private DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string View, string KeyId)
        {
            // Sets the static connection string from the login connection; the procedure call
            // below runs through a helper built on PubConstant.PrivateConnectionString.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();


            // Parameters 7 and 8 are outputs, and their positions must match the indexes read
            // after the call.
            SqlParameter[] parameters = {
			        new SqlParameter("@FldName", SqlDbType.VarChar, 255),
			        new SqlParameter("@PageSize",SqlDbType.Int),
			        new SqlParameter("@PageIndex", SqlDbType.Int),
			        new SqlParameter("@FldSort", SqlDbType.VarChar, 1000),
			        new SqlParameter("@Sort", SqlDbType.Int),
			        new SqlParameter("@StrCondition", SqlDbType.VarChar, 8000),
			        new SqlParameter("@Id", SqlDbType.VarChar, 50),
			        new SqlParameter("@PageCount", SqlDbType.Int, 4,ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null),
			        new SqlParameter("@Counts", SqlDbType.Int,4,ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null)};

            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // The whole query text, not just a condition, is passed in @StrCondition, declared as
            // varchar(8000). StrCondition must start with " AND " so it joins onto WHERE 1=1: "
            // AND PlanId = 'x'" gives SELECT * FROM view WHERE 1=1  AND PlanId = 'x'.
            parameters[5].Value = "SELECT * FROM " + View + " WHERE 1=1 " + StrCondition;
            parameters[6].Value = KeyId;
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds;

            ds = helper.RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");
            // The output values are read only after RunProcedure returns.
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);



            return ds;
        }


    }
}
