/*
 * Serves the budget-adjustment screens with several operations: paged list queries returned as
 * easyUI grid JSON, a cost-subject tree for one plan, a stored-procedure call that applies an
 * approved adjustment, and a check that proposed adjustments do not push remaining budget below
 * zero. Each list method builds a WHERE fragment from the optional columns present in the request
 * row, quotes values through EscapeSqlLiteral, and passes the fragment to BaseGetData.GetList with
 * a view name. It then serializes the resulting DataSet. CostAndBudgetValidate parses the posted
 * adjustment rows with JsonToDataTable_PlanEx and compares per-program sums against rows from a
 * stored procedure. BudgetChangeCallBack.Complete calls BudgetChangeUpdate when an adjustment is
 * approved.
 */
using ELBELIA.BLL.Budget;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;

namespace Libraries
{
    public partial class Budget : PubInfo
    {
        private BasePage bp = new BasePage();

        /// <summary>
        /// Business-layer object that GetSubjectEasyUiTree uses to load cost subjects. The model
        /// and business pairs below are created once for each Budget instance.
        /// </summary>
        private ELBELIA.BLL.Cost.Bll_Tb_CM_CostSubject B_CostSubject = new ELBELIA.BLL.Cost.Bll_Tb_CM_CostSubject();

        private ELBELIA.Model.Cost.Tb_CM_CostSubject M_CostSubject = new ELBELIA.Model.Cost.Tb_CM_CostSubject();

        private ELBELIA.Model.Budget.Tb_Budget_Plan M_Plan = new ELBELIA.Model.Budget.Tb_Budget_Plan();

        private ELBELIA.BLL.Budget.Bll_Tb_Budget_Plan B_Plan = new ELBELIA.BLL.Budget.Bll_Tb_Budget_Plan();

        private ELBELIA.Model.Budget.Tb_Budget_Change M_Change = new ELBELIA.Model.Budget.Tb_Budget_Change();

        private ELBELIA.BLL.Budget.Bll_Tb_Budget_Change B_Change = new ELBELIA.BLL.Budget.Bll_Tb_Budget_Change();

        private ELBELIA.Model.Budget.Tb_Budget_Files M_File = new ELBELIA.Model.Budget.Tb_Budget_Files();

        private ELBELIA.BLL.Budget.Bll_Tb_Budget_Files B_File = new ELBELIA.BLL.Budget.Bll_Tb_Budget_Files();

        private ELBELIA.Model.Budget.Tb_Budget_Template M_Template = new ELBELIA.Model.Budget.Tb_Budget_Template();

        private ELBELIA.BLL.Budget.Bll_Tb_Budget_Template B_Template = new ELBELIA.BLL.Budget.Bll_Tb_Budget_Template();

        private ELBELIA.Model.Budget.Tb_Budget_TemplateDetail M_TemplateDetail = new ELBELIA.Model.Budget.Tb_Budget_TemplateDetail();

        private ELBELIA.BLL.Budget.Bll_Tb_Budget_TemplateDetail B_TemplateDetail = new ELBELIA.BLL.Budget.Bll_Tb_Budget_TemplateDetail();

        private string ConnecStr = "";

        /// <summary>
        /// SQL字符串转义
        /// </summary>
        private static string EscapeSqlLiteral(object value)
        {
            // Doubles each single quote so the value can sit inside a '...' SQL literal, for
            // example O'Neil becomes O''Neil. A null value becomes an empty string. The LIKE
            // wildcards % and _ are left as they are, so they still act as wildcards in the
            // substring filters.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// easyUI列表获取
        /// </summary>
        /// <returns></returns>

        public string GetBudgetChangeList(DataRow Row)
        {
            // Every condition starts with " and", so the finished fragment is only valid SQL when
            // it is joined after another condition.
            StringBuilder sb = new StringBuilder();
            // Excludes soft-deleted rows. A NULL IsDelete counts as not deleted.
            sb.Append(" and ISNULL(IsDelete,0)=0 ");

            // A filter is added only when the request row has the column and its value is
            // non-empty. DBNull also converts to an empty string, so it is skipped. Text filters
            // use LIKE '%value%', which matches any substring.
            if (Row.Table.Columns.Contains("ChangeNO") && !string.IsNullOrEmpty(Row["ChangeNO"].ToString()))
            {//搜索条件
                sb.Append(" and ChangeNO like '%" + EscapeSqlLiteral(Row["ChangeNO"]) + "%'");
            }
            if (Row.Table.Columns.Contains("BudgetCompanyCode") && !string.IsNullOrEmpty(Row["BudgetCompanyCode"].ToString()))
            {//搜索条件
                // BudgetCompanyCode filters the BudgetCompany column by substring, not by exact
                // match, so one code can match several companies whose codes contain it.
                sb.Append(" and BudgetCompany like '%" + EscapeSqlLiteral(Row["BudgetCompanyCode"]) + "%'");
            }
            if (Row.Table.Columns.Contains("BudgetYear") && !string.IsNullOrEmpty(Row["BudgetYear"].ToString()))
            {//搜索条件
                sb.Append(" and BudgetYear = '" + EscapeSqlLiteral(Row["BudgetYear"]) + "'");
            }
            if (Row.Table.Columns.Contains("ChangeType") && !string.IsNullOrEmpty(Row["ChangeType"].ToString()))
            {//搜索条件
                sb.Append(" and ChangeType like '%" + EscapeSqlLiteral(Row["ChangeType"]) + "%'");
            }
            if (Row.Table.Columns.Contains("CreateUser") && !string.IsNullOrEmpty(Row["CreateUser"].ToString()))
            {//搜索条件
                // The CreateUser input is matched against the view's username column.
                sb.Append(" and username like '%" + EscapeSqlLiteral(Row["CreateUser"]) + "%'");
            }
            if (Row.Table.Columns.Contains("CreateDate") && !string.IsNullOrEmpty(Row["CreateDate"].ToString()))
            {//搜索条件
                // CreateDate and CreateDatenew give an inclusive lower and upper bound on
                // CreateDate. Either bound may be sent alone, and the text is compared as SQL
                // Server converts it.
                sb.Append(" and CreateDate >= '" + EscapeSqlLiteral(Row["CreateDate"]) + "'");
            }
            if (Row.Table.Columns.Contains("CreateDatenew") && !string.IsNullOrEmpty(Row["CreateDatenew"].ToString()))
            {//搜索条件
                sb.Append(" and CreateDate <= '" + EscapeSqlLiteral(Row["CreateDatenew"]) + "'");
            }
            if (Row.Table.Columns.Contains("AuditingState") && !string.IsNullOrEmpty(Row["AuditingState"].ToString()))
            {//搜索条件
                sb.Append(" and AuditingState = '" + EscapeSqlLiteral(Row["AuditingState"]) + "'");
            }
            // Any non-empty RadioValue other than "0" limits rows to the financial-budget source.
            // Unlike GetBudgetChangeSearchList, the value "1" does not select the plan-adjustment
            // source here.
            if (Row.Table.Columns.Contains("RadioValue") && !string.IsNullOrEmpty(Row["RadioValue"].ToString()) && Row["RadioValue"].ToString() != "0")
            {
                sb.Append(" and ChangeSource = '财务预算' ");
            }
            // Limits rows to companies listed in Tb_Budget_Permissions for the given role codes.
            // The role value is spliced directly into IN (...), so it must already be a
            // comma-separated list of quoted values.
            sb.Append(" AND BudgetCompany IN(SELECT UnitId FROM Tb_Budget_Permissions WHERE RoleCode IN (" + Bp.LoginRoles + "))  ");
            string viewName = "View_Tb_Budget_Change";
            // Row["page"] and Row["rows"] must be present and numeric, or Convert.ToInt32 throws.
            // PageCount and Counts are written through out parameters, and CreateDate and ChangeID
            // are passed as column names for the view.
            DataSet data = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CreateDate", 1, viewName, "ChangeID");
            // Converts the DataSet into the JSON shape that easyUI grids read.
            string jsonData = JSONHelper.ToEasyUiGrid(data);

            return jsonData;
        }

        /// <summary>
        /// easyUI列表获取 用于 按计划 添加预算调整
        /// </summary>
        /// <returns></returns>

        public string GetBudgetChangeByPlanList(DataRow Row)
        {
            // Uses the same filters and role restriction as GetBudgetChangeList, except for
            // RadioValue, but reads View_Tb_Budget_ChangeByPlan instead.
            StringBuilder sb = new StringBuilder();
            sb.Append(" and ISNULL(IsDelete,0)=0 ");

            if (Row.Table.Columns.Contains("ChangeNO") && !string.IsNullOrEmpty(Row["ChangeNO"].ToString()))
            {//搜索条件
                sb.Append(" and ChangeNO like '%" + EscapeSqlLiteral(Row["ChangeNO"]) + "%'");
            }
            if (Row.Table.Columns.Contains("BudgetCompanyCode") && !string.IsNullOrEmpty(Row["BudgetCompanyCode"].ToString()))
            {//搜索条件
                sb.Append(" and BudgetCompany like '%" + EscapeSqlLiteral(Row["BudgetCompanyCode"]) + "%'");
            }
            if (Row.Table.Columns.Contains("BudgetYear") && !string.IsNullOrEmpty(Row["BudgetYear"].ToString()))
            {//搜索条件
                sb.Append(" and BudgetYear = '" + EscapeSqlLiteral(Row["BudgetYear"]) + "'");
            }
            if (Row.Table.Columns.Contains("ChangeType") && !string.IsNullOrEmpty(Row["ChangeType"].ToString()))
            {//搜索条件
                sb.Append(" and ChangeType like '%" + EscapeSqlLiteral(Row["ChangeType"]) + "%'");
            }
            if (Row.Table.Columns.Contains("CreateUser") && !string.IsNullOrEmpty(Row["CreateUser"].ToString()))
            {//搜索条件
                sb.Append(" and username like '%" + EscapeSqlLiteral(Row["CreateUser"]) + "%'");
            }
            if (Row.Table.Columns.Contains("CreateDate") && !string.IsNullOrEmpty(Row["CreateDate"].ToString()))
            {//搜索条件
                sb.Append(" and CreateDate >= '" + EscapeSqlLiteral(Row["CreateDate"]) + "'");
            }
            if (Row.Table.Columns.Contains("CreateDatenew") && !string.IsNullOrEmpty(Row["CreateDatenew"].ToString()))
            {//搜索条件
                sb.Append(" and CreateDate <= '" + EscapeSqlLiteral(Row["CreateDatenew"]) + "'");
            }
            if (Row.Table.Columns.Contains("AuditingState") && !string.IsNullOrEmpty(Row["AuditingState"].ToString()))
            {//搜索条件
                sb.Append(" and AuditingState = '" + EscapeSqlLiteral(Row["AuditingState"]) + "'");
            }
            sb.Append(" AND BudgetCompany IN(SELECT UnitId FROM Tb_Budget_Permissions WHERE RoleCode IN (" + Bp.LoginRoles + "))  ");
            string viewName = "View_Tb_Budget_ChangeByPlan";
            DataSet data = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CreateDate", 1, viewName, "ChangeID");
            string jsonData = JSONHelper.ToEasyUiGrid(data);

            return jsonData;
        }

        /// <summary>
        /// easyUI列表获取 用于 按计划 添加预算调整的详情
        /// </summary>
        /// <returns></returns>

        public string GetBudgetChangeDetailByPlanList(DataRow Row)
        {
            // Lists the by-plan edit rows of one change. If ChangeID is absent or empty, every
            // undeleted row in the view can match. No role restriction is applied here.
            StringBuilder sb = new StringBuilder();
            sb.Append(" and ISNULL(IsDelete,0)=0 ");
            if (Row.Table.Columns.Contains("ChangeID") && !string.IsNullOrEmpty(Row["ChangeID"].ToString()))
            {//搜索条件
                sb.Append(" and ChangeID = '" + EscapeSqlLiteral(Row["ChangeID"]) + "'");
            }
            string viewName = "View_Tb_Budget_ChangeByPlan_EditDetails";
            // The literals 1 and 20 take the place of Row["page"] and Row["rows"], so only the
            // first 20 matching rows are returned whatever the grid asks for.
            DataSet data = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sb.ToString(), 1, 20, "CreateDate", 1, viewName, "ChangeID");
            string jsonData = JSONHelper.ToEasyUiGrid(data);

            return jsonData;
        }

        /// <summary>
        /// easyUI列表获取 调整细列表
        /// </summary>
        /// <returns></returns>

        public string GetBudgetChangeDetailsList(DataRow Row)
        {
            // Detail rows are filtered by exact company, program, month and plan. There is no role
            // restriction and no request-driven paging.
            StringBuilder sb = new StringBuilder();
            sb.Append(" and ISNULL(IsDelete,0)=0 ");
            if (Row.Table.Columns.Contains("BudgetCompanyId") && !string.IsNullOrEmpty(Row["BudgetCompanyId"].ToString()))
            {//搜索条件
                sb.Append(" and BudgetCompany = '" + EscapeSqlLiteral(Row["BudgetCompanyId"]) + "'");
            }
            if (Row.Table.Columns.Contains("BudgetProgramId") && !string.IsNullOrEmpty(Row["BudgetProgramId"].ToString()))
            {//搜索条件
                sb.Append(" and BudgetProgram = '" + EscapeSqlLiteral(Row["BudgetProgramId"]) + "'");
            }
            // BudgetProgramId and BudgetProgramId1 both add an equality on BudgetProgram. If both
            // are sent with different values, the two ANDed conditions leave the result empty.
            if (Row.Table.Columns.Contains("BudgetProgramId1") && !string.IsNullOrEmpty(Row["BudgetProgramId1"].ToString()))
            {//搜索条件
                sb.Append(" and BudgetProgram = '" + EscapeSqlLiteral(Row["BudgetProgramId1"]) + "'");
            }
            if (Row.Table.Columns.Contains("ChangeMonth") && !string.IsNullOrEmpty(Row["ChangeMonth"].ToString()))
            {//搜索条件
                string v = Row["ChangeMonth"].ToString();
                // Pads the month to two digits: "3" becomes '03' and "11" stays '11'. An already
                // padded "03" converts to 3 and becomes '003'. Non-numeric text makes
                // Convert.ToInt32 throw.
                if (Convert.ToInt32(v) < 10)
                {
                    sb.Append(" and BudgetMonth = '0" + EscapeSqlLiteral(v) + "'");
                }
                else
                    sb.Append(" and BudgetMonth = '" + EscapeSqlLiteral(v) + "'");
            }
            if (Row.Table.Columns.Contains("PlanID") && !string.IsNullOrEmpty(Row["PlanID"].ToString()))
            {//搜索条件
                sb.Append(" and PlanID = '" + EscapeSqlLiteral(Row["PlanID"]) + "'");
            }
            // PlanIDs is compared with PlanID in the same way as PlanID, so two different values
            // also give an empty result.
            if (Row.Table.Columns.Contains("PlanIDs") && !string.IsNullOrEmpty(Row["PlanIDs"].ToString()))
            {//搜索条件
                sb.Append(" and PlanID = '" + EscapeSqlLiteral(Row["PlanIDs"]) + "'");
            }
            string viewName = "View_Tb_Budget_Change_Details";
            // BudgetPlanID is the key column here rather than ChangeID. Paging is fixed at the
            // first 20 rows.
            DataSet data = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sb.ToString(), 1, 20, "CreateDate", 1, viewName, "BudgetPlanID");
            string jsonData = JSONHelper.ToEasyUiGrid(data);

            return jsonData;
        }

        /// <summary>
        /// easyUI调整编辑信息列表获取
        /// </summary>
        /// <returns></returns>
        public string GetBudgetChangeDetailsList1(DataRow Row)
        {
            // Returns the edit rows of one change from View_Tb_Budget_Change_EditDetails, limited
            // to the first 20 rows. Without a ChangeID, every undeleted row can match.
            StringBuilder sb = new StringBuilder();
            sb.Append(" and ISNULL(IsDelete,0)=0 ");
            if (Row.Table.Columns.Contains("ChangeID") && !string.IsNullOrEmpty(Row["ChangeID"].ToString()))
            {//搜索条件
                sb.Append(" and ChangeID = '" + EscapeSqlLiteral(Row["ChangeID"]) + "'");
            }
            string viewName = "View_Tb_Budget_Change_EditDetails";
            DataSet data = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sb.ToString(), 1, 20, "CreateDate", 1, viewName, "ChangeID");
            string jsonData = JSONHelper.ToEasyUiGrid(data);

            return jsonData;
        }

        /// <summary>
        /// easyUI列表获取
        /// </summary>
        /// <returns></returns>

        public string GetBudgetChangeSearchList(DataRow Row)
        {
            // A search variant of GetBudgetChangeList. It keeps the role restriction but is
            // limited to the first 20 rows.
            StringBuilder sb = new StringBuilder();
            sb.Append(" and ISNULL(IsDelete,0)=0 ");
            if (Row.Table.Columns.Contains("ChangeNO") && !string.IsNullOrEmpty(Row["ChangeNO"].ToString()))
            {//搜索条件
                sb.Append(" and ChangeNO like '%" + EscapeSqlLiteral(Row["ChangeNO"]) + "%'");
            }
            if (Row.Table.Columns.Contains("BudgetCompanyCode") && !string.IsNullOrEmpty(Row["BudgetCompanyCode"].ToString()))
            {//搜索条件
                sb.Append(" and BudgetCompany like '%" + EscapeSqlLiteral(Row["BudgetCompanyCode"]) + "%'");
            }
            if (Row.Table.Columns.Contains("BudgetYear") && !string.IsNullOrEmpty(Row["BudgetYear"].ToString()))
            {//搜索条件
                sb.Append(" and BudgetYear = '" + EscapeSqlLiteral(Row["BudgetYear"]) + "'");
            }
            if (Row.Table.Columns.Contains("ChangeType") && !string.IsNullOrEmpty(Row["ChangeType"].ToString()))
            {//搜索条件
                sb.Append(" and ChangeType like '%" + EscapeSqlLiteral(Row["ChangeType"]) + "%'");
            }
            if (Row.Table.Columns.Contains("CreateUser") && !string.IsNullOrEmpty(Row["CreateUser"].ToString()))
            {//搜索条件
                sb.Append(" and username like '%" + EscapeSqlLiteral(Row["CreateUser"]) + "%'");
            }
            if (Row.Table.Columns.Contains("CreateDate") && !string.IsNullOrEmpty(Row["CreateDate"].ToString()))
            {//搜索条件
                // Here CreateDate must equal the value exactly, unlike the >= bound in the list
                // methods. A stored time part therefore has to match as well.
                sb.Append(" and CreateDate = '" + EscapeSqlLiteral(Row["CreateDate"]) + "'");
            }
            if (Row.Table.Columns.Contains("AuditingState") && !string.IsNullOrEmpty(Row["AuditingState"].ToString()))
            {//搜索条件
                sb.Append(" and AuditingState = '" + EscapeSqlLiteral(Row["AuditingState"]) + "'");
            }
            // 1计划调整  2财务预算  
            if (Row.Table.Columns.Contains("RadioValue") && !string.IsNullOrEmpty(Row["RadioValue"].ToString()) && Row["RadioValue"].ToString() != "0")
            {
                // RadioValue values other than "0", "1" and "2" add no source filter at all.
                if (Row["RadioValue"].ToString() == "1")
                {
                    sb.Append(" and ChangeSource = '计划调整' ");
                }
                else if (Row["RadioValue"].ToString() == "2")
                {
                    sb.Append(" and ChangeSource = '财务预算' ");
                }
            }

            sb.Append(" AND BudgetCompany IN(SELECT UnitId FROM Tb_Budget_Permissions WHERE RoleCode IN (" + Bp.LoginRoles + "))  ");
            string viewName = "View_Tb_Budget_Change";
            DataSet data = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sb.ToString(), 1, 20, "CreateDate", 1, viewName, "ChangeID");
            string jsonData = JSONHelper.ToEasyUiGrid(data);

            return jsonData;
        }

        /// <summary>
        /// Searches individual adjustment details in View_Tb_Budget_ChangeDetails_Filer. It adds
        /// exact filters on BudgetMonth and BudgetProgramId, and is limited to the first 20 rows.
        /// </summary>
        public string GetBudgetChangeDetailsSearchList(DataRow Row)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" and ISNULL(IsDelete,0)=0 ");
            if (Row.Table.Columns.Contains("ChangeNO") && !string.IsNullOrEmpty(Row["ChangeNO"].ToString()))
            {//搜索条件
                sb.Append(" and ChangeNO like '%" + EscapeSqlLiteral(Row["ChangeNO"]) + "%'");
            }
            if (Row.Table.Columns.Contains("BudgetCompanyCode") && !string.IsNullOrEmpty(Row["BudgetCompanyCode"].ToString()))
            {//搜索条件
                sb.Append(" and BudgetCompany like '%" + EscapeSqlLiteral(Row["BudgetCompanyCode"]) + "%'");
            }
            if (Row.Table.Columns.Contains("BudgetYear") && !string.IsNullOrEmpty(Row["BudgetYear"].ToString()))
            {//搜索条件
                sb.Append(" and BudgetYear = '" + EscapeSqlLiteral(Row["BudgetYear"]) + "'");
            }
            if (Row.Table.Columns.Contains("BudgetMonth") && !string.IsNullOrEmpty(Row["BudgetMonth"].ToString()))
            {//搜索条件
                // BudgetMonth is used exactly as sent, with none of the zero padding that
                // GetBudgetChangeDetailsList applies to ChangeMonth. The caller must send the
                // stored form.
                sb.Append(" and BudgetMonth = '" + EscapeSqlLiteral(Row["BudgetMonth"]) + "'");
            }
            if (Row.Table.Columns.Contains("ChangeType") && !string.IsNullOrEmpty(Row["ChangeType"].ToString()))
            {//搜索条件
                sb.Append(" and ChangeType like '%" + EscapeSqlLiteral(Row["ChangeType"]) + "%'");
            }
            if (Row.Table.Columns.Contains("CreateUser") && !string.IsNullOrEmpty(Row["CreateUser"].ToString()))
            {//搜索条件
                sb.Append(" and username like '%" + EscapeSqlLiteral(Row["CreateUser"]) + "%'");
            }
            if (Row.Table.Columns.Contains("CreateDate") && !string.IsNullOrEmpty(Row["CreateDate"].ToString()))
            {//搜索条件
                // Only a lower bound on CreateDate is offered in this search.
                sb.Append(" and CreateDate >= '" + EscapeSqlLiteral(Row["CreateDate"]) + "'");
            }
            if (Row.Table.Columns.Contains("AuditingState") && !string.IsNullOrEmpty(Row["AuditingState"].ToString()))
            {//搜索条件
                sb.Append(" and AuditingState = '" + EscapeSqlLiteral(Row["AuditingState"]) + "'");
            }
            if (Row.Table.Columns.Contains("BudgetProgramId") && !string.IsNullOrEmpty(Row["BudgetProgramId"].ToString()))
            {//搜索条件
                sb.Append(" and BudgetProgram = '" + EscapeSqlLiteral(Row["BudgetProgramId"]) + "'");
            }

            if (Row.Table.Columns.Contains("RadioValue") && !string.IsNullOrEmpty(Row["RadioValue"].ToString()) && Row["RadioValue"].ToString() != "0")
            {
                if (Row["RadioValue"].ToString() == "1")
                {
                    sb.Append(" and ChangeSource = '计划调整' ");
                }
                else if (Row["RadioValue"].ToString() == "2")
                {
                    sb.Append(" and ChangeSource = '财务预算' ");
                }
            }
            sb.Append(" AND BudgetCompany IN(SELECT UnitId FROM Tb_Budget_Permissions WHERE RoleCode IN (" + Bp.LoginRoles + "))  ");
            string viewName = "View_Tb_Budget_ChangeDetails_Filer";
            DataSet data = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sb.ToString(), 1, 20, "CreateDate", 1, viewName, "ChangeID");
            string jsonData = JSONHelper.ToEasyUiGrid(data);

            return jsonData;
        }

        public string GetSubjectEasyUiTree(DataRow Row)
        {
            // The PlanId column must exist in the row, or indexing throws. An empty value skips
            // the query and returns an empty string.
            string PlanId = Row["PlanId"].ToString();
            if (!string.IsNullOrEmpty(PlanId))
            {
                // Loads undeleted cost subjects whose CsId appears as BudgetProgram in the plan's
                // Tb_Budget_PlanDetailTemp rows, ordered by Sort. Subjects that the plan does not
                // reference are not in the table.
                DataTable  dtSubject= B_CostSubject.GetList("ISNULL(IsDelete,0)=0 and CsId in (select BudgetProgram from Tb_Budget_PlanDetailTemp where PlanID in ('" + EscapeSqlLiteral(Row["PlanId"]) + "')) Order by Sort ASC").Tables[0];
                string jsonData = "";
                EasyUiTree easyUiTree = new EasyUiTree();
                // Builds the tree with CsId as node id, SubjectName as text and ParentId as the
                // parent link.
                jsonData = easyUiTree.GetTreeJsonByTable(dtSubject, "CsId", "SubjectName"
                , "ParentId", "", "CsId,ParentId");
                return jsonData;
            }
            return "";
        }

        /// <summary>
        ///  预算调整在执行更新修改预算数据
        /// </summary>
        /// <param name="ChangeID"></param>
        public void BudgetChangeUpdate(string ChangeID)
        {
            // Runs Proc_Budget_Change_Update for one change. The ChangeID parameter is declared as
            // VarChar(50).
            SqlParameter[] parameters ={
                        new SqlParameter("@ChangeID",SqlDbType.VarChar,50)
                                      };
            parameters[0].Value = ChangeID;

            // This call uses PubConstant.PrivateConnectionString, not the login connection that
            // the list methods pass to GetList.
            DataSet ds = ELBELIA.DBUtility.DbHelperSQLP.RunProcedure(ELBELIA.DBUtility.PubConstant.PrivateConnectionString, "Proc_Budget_Change_Update", parameters, "RetDataSet");
        }

        /// <summary>
        /// 预算调增预算费用减少验证
        /// </summary>
        /// <param name="Row"></param>
        public string CostAndBudgetValidate(DataRow Row)
        {
            // Returns "true" when the adjustments fit, or a message naming the offending subjects.
            // Any exception, such as a missing column or a number that cannot be parsed, also ends
            // in "true".
            try
            {
                // Assigns the shared static DbHelperSQL.ConnectionString. The procedure call below
                // still receives PrivateConnectionString.
                ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
                // BudgetProgramIDList is passed as one string of up to 3999 characters.
                SqlParameter[] parameters ={
                        new SqlParameter("@BudgetProgramIDList",SqlDbType.VarChar,3999),
                        new SqlParameter("@BudgetYear",SqlDbType.VarChar,100),
                        new SqlParameter("@BudgetCompany",SqlDbType.VarChar,100)
                                      };
                parameters[0].Value = Row["BudgetProgramIDList"].ToString();
                parameters[1].Value = Row["BudgetYear"].ToString();
                parameters[2].Value = Row["BudgetCompany"].ToString();

                DataTable dt = ELBELIA.DBUtility.DbHelperSQLP.RunProcedure(ELBELIA.DBUtility.PubConstant.PrivateConnectionString, "Proc_Budget_CostAndBudgetValidate", parameters, "RetDataSet").Tables[0];

                // An empty result from the procedure skips all checks and falls through to "true".
                if (dt.Rows.Count > 0)
                {
                    // When the first cell holds the marker text meaning no validation is needed,
                    // the method returns "true" at once.
                    if (dt.Rows[0][0].ToString() == "不需要验证")
                    {
                        return "true";
                    }
                    // Needs columns named budgetprogram, subjectname and ChangeBudgetValue.
                    // DataTable filter expressions match column names without regard to case by
                    // default. If no object is parsed, the result is null, Rows throws, and the
                    // method returns "true".
                    DataTable changeDt = JsonToDataTable_PlanEx(Row["DataObj"].ToString());
                    if (changeDt.Rows.Count > 0)
                    {
                        for (int z = 0; z < dt.Rows.Count; z++)
                        {
                            double changeValue = 0.00;
                            // Rows with the same TopParentBudgetProgram form one control level. A
                            // group of three rows is checked three times, once against each row's
                            // own SurplusMoney.
                            DataRow[] newDrs = dt.Select("TopParentBudgetProgram='" + dt.Rows[z]["TopParentBudgetProgram"].ToString() + "'");
                            // More than one row under a top parent means the programs are
                            // controlled together, so their changes are summed as one amount.
                            if (newDrs.Length > 1)
                            {//拥有费用>1表示 有父级预算
                                string budgetprogramIDList = "";
                                string subjectNames = "";
                                for (int i = 0; i < newDrs.Length; i++)
                                {
                                    budgetprogramIDList += "'" + newDrs[i]["BudgetProgram"].ToString() + "',";
                                }
                                if (budgetprogramIDList.Length > 0)
                                {
                                    // Removes the trailing comma, so 'A','B', becomes 'A','B' for
                                    // the IN filter.
                                    budgetprogramIDList = budgetprogramIDList.Substring(0, budgetprogramIDList.Length - 1);
                                }
                                // Sums ChangeBudgetValue over the group's programs. If no posted
                                // row matches, Compute returns DBNull, which converts to "", so
                                // double.Parse throws and the result is "true".
                                changeValue = double.Parse(changeDt.Compute("Sum(ChangeBudgetValue)", "budgetprogram in (" + budgetprogramIDList + ")").ToString());

                                // Example: SurplusMoney 100 with changes -60 and -50 gives 100 +
                                // (-110) = -10, so the check fails. A total of exactly zero
                                // passes.
                                if (double.Parse(dt.Rows[z]["SurplusMoney"].ToString()) + changeValue < 0)
                                {
                                    DataRow[] costDrs = changeDt.Select("budgetprogram in (" + budgetprogramIDList + ")");
                                    for (int i = 0; i < costDrs.Length; i++)
                                    {
                                        subjectNames += "【" + costDrs[i]["subjectname"].ToString() + "】";
                                    }
                                    // Returns on the first failing group and names every posted
                                    // subject in that group.
                                    return subjectNames + "在同一管控级别下，调整费用之和超过预算费用，请确认并修改；";
                                }
                            }
                            else
                            {
                                // A program with no shared top parent is checked on its own, using
                                // the sum of its posted changes.
                                changeValue = double.Parse(changeDt.Compute("Sum(ChangeBudgetValue)", "budgetprogram='" + dt.Rows[z]["BudgetProgram"].ToString() + "'").ToString());

                                if (double.Parse(dt.Rows[z]["SurplusMoney"].ToString()) + changeValue < 0)
                                {
                                    string subjectNames = "";
                                    DataRow[] costDrs = changeDt.Select("budgetprogram ='" + dt.Rows[z]["BudgetProgram"].ToString() + "'");
                                    for (int i = 0; i < costDrs.Length; i++)
                                    {
                                        subjectNames += "【" + costDrs[i]["subjectname"].ToString() + "】";
                                    }
                                    return subjectNames + "调整费用超过预算费用，请确认并修改；";
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return "true";
            }
            return "true";
        }

        //将json字符串转换为DataTable
        private DataTable JsonToDataTable_PlanEx(string strJson)
        {
            try
            {
                strJson = strJson.Replace(",\"", "◆\"").Replace("\":", "\"\u0002").ToString();

                // After the replacement above, :[ only follows an unquoted key such as {rows:[.
                // For a bare array nothing matches and the table name stays empty.
                System.Text.RegularExpressions.Regex objReg = new System.Text.RegularExpressions.Regex("(?<={)[^:]+(?=:\\[)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                string tableName = objReg.Match(strJson).Value;

                DataTable tb = null;

                // Strips the first character and the last one, which is expected to be the closing
                // ]. An empty string makes Substring throw.
                if (strJson.Substring(0, 1) == "[")
                {
                    strJson = strJson.Substring(1, strJson.Length - 2);
                }
                // Each {...} that contains no inner braces becomes one row. Nested objects are not
                // parsed as such.
                objReg = new System.Text.RegularExpressions.Regex("(?<={)[^}]+(?=})");

                System.Text.RegularExpressions.MatchCollection matches = objReg.Matches(strJson);
                for (int j = 0; j < matches.Count; j++)
                {
                    string strRow = matches[j].Value;
                    string[] strRows = strRow.Split('◆');

                    // The first object defines the columns. Values are later assigned by position,
                    // so every object must list the same fields in the same order. An extra field
                    // throws IndexOutOfRange.
                    if (tb == null)
                    {
                        tb = new DataTable();
                        tb.TableName = tableName;
                        foreach (string str in strRows)
                        {
                            DataColumn dc = new DataColumn();
                            string[] strCell = str.Split('\u0002');

                            // A quoted key loses its surrounding quotes, so "ChangeBudgetValue"
                            // with quotes becomes the column name ChangeBudgetValue.
                            if (strCell[0].Substring(0, 1) == "\"")
                            {
                                int a = strCell[0].Length;
                                dc.ColumnName = strCell[0].Substring(1, a - 2);
                            }
                            else
                            {
                                dc.ColumnName = strCell[0];
                            }
                            // Only ChangeBudgetValue is typed decimal, so Compute can sum it
                            // numerically. Every other column stays a string.
                            if (dc.ColumnName == "ChangeBudgetValue")
                                dc.DataType = typeof(decimal);
                            tb.Columns.Add(dc);
                        }
                        tb.AcceptChanges();
                    }

                    DataRow dr = tb.NewRow();
                    for (int k = 0; k < strRows.Length; k++)
                    {
                        dr[k] = strRows[k].Split('\u0002')[1].Trim().Replace("，", ",").Replace("：", ":").Replace("\"", "");
                    }

                    tb.Rows.Add(dr);
                    tb.AcceptChanges();
                }

                return tb;
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception that carries only the message.
                throw new Exception(ex.Message);
            }
        }
    }
}
