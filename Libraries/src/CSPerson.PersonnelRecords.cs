/*
 * Serves the personnel pages: each public method takes its inputs as a DataRow of named fields and
 * returns JSON or a status text. Paged lists build a SQL condition string from whichever optional
 * columns the row has and add the department and role visibility filter. They hand it to PageView,
 * which also reads page and rows from the row and fills the PageCount and Counts fields.
 * Single-record checks and lookups use parameterised queries instead. The Excel imports match each
 * sheet row to a person by name and ID number, save matched rows one by one and collect a message
 * for each unmatched one.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using Dapper;
using ELBELIA.BLL.Pm;
using ELBELIA.Model.Pm;
using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    /// 人力资源：人员、合同、培训、工资数据、人力需求与班次类型的列表、查询与保存
    /// </summary>
    public partial class CSPerson : PubInfo
    {
        #region 通用条件
        /// <summary>
        /// 部门、岗位权限条件（与 SelectDepPersonList 等相同）
        /// </summary>
        private string PopeWhere()
        {
            // Each clause also lets through rows whose DepCode or RoleCode is NULL or empty, so a
            // record tied to no department or no role is visible to every login. The roles value
            // is spliced into both IN (...) lists as raw text, so it must already be a
            // comma-separated list of SQL literals.
            string where = " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";
            where += " AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(RoleCode,'')='')";
            return where;
        }

        /// <summary>
        /// 人员查询条件：姓名、工号、身份证、岗位、部门（逗号分隔的多个部门）
        /// </summary>
        private string PersonWhere(DataRow Row)
        {
            // The base condition always excludes deleted rows, and PopeWhere is always appended,
            // so even a row with none of the filter columns returns only undeleted, visible
            // records.
            string where = " AND ISNULL(IsDelete,0)=0";
            // Each filter column is looked up with Contains first, so an absent or blank field
            // adds nothing instead of throwing. Name, WorkSign, PaperCode and RoleName match as
            // substrings, so a WorkSign of "12" finds both "012" and "3124".
            if (Row.Table.Columns.Contains("Name") && Row["Name"].ToString().Trim() != "")
                where += " AND Name LIKE '%" + AppGlobal.ChkStr(Row["Name"].ToString().Trim()) + "%'";
            if (Row.Table.Columns.Contains("WorkSign") && Row["WorkSign"].ToString().Trim() != "")
                where += " AND WorkSign LIKE '%" + AppGlobal.ChkStr(Row["WorkSign"].ToString().Trim()) + "%'";
            if (Row.Table.Columns.Contains("PaperCode") && Row["PaperCode"].ToString().Trim() != "")
                where += " AND PaperCode LIKE '%" + AppGlobal.ChkStr(Row["PaperCode"].ToString().Trim()) + "%'";
            if (Row.Table.Columns.Contains("RoleName") && Row["RoleName"].ToString().Trim() != "")
                where += " AND RoleName LIKE '%" + AppGlobal.ChkStr(Row["RoleName"].ToString().Trim()) + "%'";
            if (Row.Table.Columns.Contains("DepCode") && Row["DepCode"].ToString().Trim() != "")
            {
                // Department codes are prefix matches on SortDepCode, so a code also matches every
                // longer code starting with it. "01,,0203" splits into two entries, the empty one
                // dropped, which become two LIKE tests joined by OR.
                string[] DepCodeGroup = Row["DepCode"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                // A value made only of commas splits to nothing; this check keeps the condition
                // from ending in an empty "AND ()".
                if (DepCodeGroup.Length > 0)
                {
                    where += " AND (";
                    for (int i = 0; i < DepCodeGroup.Length; i++)
                        where += (i == 0 ? "" : " OR") + " SortDepCode LIKE '" + AppGlobal.CutSqlStr(DepCodeGroup[i].Trim()) + "%'";
                    where += ")";
                }
            }
            return where + PopeWhere();
        }

        /// <summary>
        /// 一页数据（Proc_System_TurnPage）：表 0 当前页，表 1 TotalSize
        /// </summary>
        private DataSet PageView(DataRow Row, string StrCondition, string ViewName, string SortField, int Sort, string IdKey = "Id")
        {
            // BaseGetData.GetList writes PageCount and Counts through out, so these fields are
            // overwritten by every list call; SortField, Sort and IdKey pass through unchanged.
            return BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition, PageOf(Row), RowsOf(Row), SortField, Sort, ViewName, IdKey);
        }

        /// <summary>
        /// page defaults to 1 and rows to 10 when the column is missing; a present value that is
        /// blank or not a number throws from Convert.ToInt32 rather than falling back.
        /// </summary>
        private int PageOf(DataRow Row) { return Row.Table.Columns.Contains("page") ? Convert.ToInt32(Row["page"]) : 1; }
        private int RowsOf(DataRow Row) { return Row.Table.Columns.Contains("rows") ? Convert.ToInt32(Row["rows"].ToString()) : 10; }
        #endregion

        #region 人员变动 / 合同
        /// <summary>
        /// 人事异动记录（一个人员）
        /// </summary>
        public string GetChangeList(DataRow Row)
        {
            // Pid is required: a row without that column throws from the DataRow indexer rather
            // than listing every change.
            string StrCondition = " AND Pid='" + AppGlobal.ChkStr(Row["Pid"].ToString()) + "'";
            DataSet ds = PageView(Row, StrCondition, "View_Tb_Pm_Change_Filter", "checkid", 1);
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 合同条件：合同编号、起止日期、审核状态 + 人员条件
        /// </summary>
        private string ContractWhere(DataRow Row)
        {
            // Contract filters are laid on top of PersonWhere, so every contract list also gets
            // the deleted-row and visibility filters.
            string where = PersonWhere(Row);
            if (Row.Table.Columns.Contains("ContractNo") && Row["ContractNo"].ToString().Trim() != "")
                where += " AND ContractNo LIKE '%" + AppGlobal.ChkStr(Row["ContractNo"].ToString().Trim()) + "%'";
            // CheckState is an exact match, unlike the LIKE filters, so the text must equal the
            // stored state.
            if (Row.Table.Columns.Contains("CheckState") && Row["CheckState"].ToString().Trim() != "")
                where += " AND CheckState = '" + AppGlobal.ChkStr(Row["CheckState"].ToString().Trim()) + "'";
            // Both date bounds test EndDate: StartDate keeps contracts ending on or after it, and
            // EndDate keeps those ending on or before it, so together they select contracts that
            // expire inside the range.
            if (Row.Table.Columns.Contains("StartDate") && Row["StartDate"].ToString().Trim() != "")
                where += " AND EndDate >= '" + AppGlobal.StrToDate(Row["StartDate"].ToString().Trim()).ToString() + "'";
            if (Row.Table.Columns.Contains("EndDate") && Row["EndDate"].ToString().Trim() != "")
                where += " AND EndDate <= '" + AppGlobal.StrToDate(Row["EndDate"].ToString().Trim()).ToString() + "'";
            return where;
        }

        /// <summary>
        /// 合同台账（在职人员的合同）
        /// </summary>
        public string GetPersonContractLedger(DataRow Row)
        {
            // PersonState<>'已离职' also drops rows whose PersonState is NULL, because a comparison
            // with NULL is never true in SQL.
            string StrCondition = ContractWhere(Row) + " AND PersonState<>'已离职'";
            DataSet ds = PageView(Row, StrCondition, "View_Tb_Pm_Contract_Filter", "StartDate", 1);
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 人事合同台账管理（全部人员的合同）
        /// </summary>
        public string GetPersonnelContractledgerManagement(DataRow Row)
        {
            // Same condition as GetPersonContractLedger without the PersonState test, so contracts
            // of persons in any state are listed.
            DataSet ds = PageView(Row, ContractWhere(Row), "View_Tb_Pm_Contract_Filter", "StartDate", 1);
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 合同到期提醒：在职人员本月到期的合同（与桌面的到期合同数同一条件）
        /// </summary>
        public string GetContractReminderExpiration(DataRow Row)
        {
            // The bounds run from the first instant of the current month to 3 ms before the first
            // of next month, the last value a datetime holds in the month; in a 31-day month that
            // is day 1 00:00:00.000 to day 31 23:59:59.997.
            string StrCondition = ContractWhere(Row) + " AND PersonState<>'已离职' AND EndDate BETWEEN DATEADD(mm, DATEDIFF(mm,0,getdate()), 0) AND DATEADD(ms,-3,DATEADD(mm, DATEDIFF(m,0,getdate())+1, 0))";
            DataSet ds = PageView(Row, StrCondition, "View_Tb_Pm_Contract_Filter", "EndDate", 0);
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 一个人员的合同
        /// </summary>
        public string GetContractList(DataRow Row)
        {
            // No PersonWhere is used, so this adds its own deleted-row test and applies no
            // department or role filter.
            string StrCondition = " AND ISNULL(IsDelete,0)=0 AND Pid='" + AppGlobal.ChkStr(Row["Pid"].ToString()) + "'";
            DataSet ds = PageView(Row, StrCondition, "View_Tb_Pm_Contract_Filter", "StartDate", 0);
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 一个人员已审核的合同
        /// </summary>
        public string GetContractList1(DataRow Row)
        {
            // Same as GetContractList but restricted to CheckState '已审核'.
            string StrCondition = " AND ISNULL(IsDelete,0)=0 AND CheckState='已审核' AND Pid='" + AppGlobal.ChkStr(Row["Pid"].ToString()) + "'";
            DataSet ds = PageView(Row, StrCondition, "View_Tb_Pm_Contract_Filter", "StartDate", 0);
            return JSONHelper.ToEasyUiGrid(ds);
        }
        #endregion

        #region 工资项目 / 模板
        /// <summary>
        /// 打印工资项目
        /// </summary>
        public string GetPrintSalaryItemList(DataRow Row)
        {
            string StrCondition = " AND ISNULL(IsDelete,0)=0";
            if (Row.Table.Columns.Contains("Name") && Row["Name"].ToString().Trim() != "")
                StrCondition += " AND Name LIKE '%" + AppGlobal.ChkStr(Row["Name"].ToString().Trim()) + "%'";
            // This list pages a raw SELECT on Tb_Pm_SalaryItem through GetPrintSalaryItemList1
            // instead of a view; WHERE 1=1 lets StrCondition begin with AND like every other
            // condition in this file.
            DataSet ds = GetPrintSalaryItemList1(out PageCount, out Counts, "SELECT Id,Name,Sort,IsDelete FROM Tb_Pm_SalaryItem WHERE 1=1 " + StrCondition, PageOf(Row), RowsOf(Row), "Sort", 0);
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 工资模板的项目
        /// </summary>
        public string GetSalaryTemplateItemList(DataRow Row)
        {
            string StrCondition = " AND ISNULL(IsDelete,0)=0";
            // Without Pid, the items of every template are listed.
            if (Row.Table.Columns.Contains("Pid") && Row["Pid"].ToString().Trim() != "")
                StrCondition += " AND Pid='" + AppGlobal.ChkStr(Row["Pid"].ToString().Trim()) + "'";
            DataSet ds = PageView(Row, StrCondition, "View_Tb_Pm_SalaryTemplateItem_Filter", "Sort", 0);
            return JSONHelper.ToEasyUiGrid(ds);
        }
        #endregion

        #region 部门级别
        /// <summary>
        /// 根级部门级别的排序编码
        /// </summary>
        private string GetPersonRoleCode()
        {
            return GetPersonRoleCode("");
        }
        #endregion

        #region 人员资料
        /// <summary>
        /// 人员基础资料
        /// </summary>
        public string GetPersonList(DataRow Row)
        {
            string StrCondition = PersonWhere(Row);
            // An explicit PersonState replaces the default filter, so asking for '已离职' lists
            // former staff, while an absent or blank state hides them.
            if (Row.Table.Columns.Contains("PersonState") && Row["PersonState"].ToString().Trim() != "")
                StrCondition += " AND PersonState='" + AppGlobal.ChkStr(Row["PersonState"].ToString().Trim()) + "'";
            else
                StrCondition += " AND PersonState<>'已离职'";
            // SortField here is an expression list: DepSort is ordered as a number, so 10 follows
            // 9 rather than 1, and WorkSign comes next. A DepSort that cannot convert to int makes
            // the query fail in SQL.
            DataSet ds = PageView(Row, StrCondition, "View_Tb_Pm_PersonList_Filter", "convert(int, DepSort) Asc ,WorkSign ", 1);
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 派遣职工基础资料
        /// </summary>
        public string SelectDispatchPersonList(DataRow Row)
        {
            // Any UserSourceName containing '派遣' counts as dispatched.
            string StrCondition = PersonWhere(Row) + " AND PersonState<>'已离职' AND UserSourceName LIKE '%派遣%'";
            DataSet ds = PageView(Row, StrCondition, "View_Tb_Pm_PersonList_Filter", "convert(int, DepSort) Asc ,WorkSign ", 1);
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 解除（离职）人员台账
        /// </summary>
        public string SelectQuitPersonList(DataRow Row)
        {
            string StrCondition = PersonWhere(Row) + " AND PersonState='已离职'";
            DataSet ds = PageView(Row, StrCondition, "View_Tb_Pm_PersonList_Filter", "WorkDimissionDate", 1);
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 黑名单人员
        /// </summary>
        public string SelectBlacklistPersonList(DataRow Row)
        {
            // The blacklist view still gets PersonWhere, so it must expose IsDelete, DepCode and
            // RoleCode, which that condition always tests.
            DataSet ds = PageView(Row, PersonWhere(Row), "View_Tb_Pm_BlacklistPersonList_Filter", "Id", 1);
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 身份证号码是否已有人使用（本人除外）：返回同号人员
        /// </summary>
        public string PersonPaperCodeCheck(DataRow Row)
        {
            // Without an Id column the empty string is compared, so no person is excluded and
            // every holder of the number is returned.
            string Id = Row.Table.Columns.Contains("Id") ? Row["Id"].ToString() : "";
            // Values go as parameters, so PaperCode is compared exactly after trimming rather than
            // by LIKE; a row without PaperCode throws.
            DataSet ds = QueryWithParameters(PubConstant.PrivateConnectionString,
                "SELECT Id,Name,PaperCode,WorkSign,PersonState FROM Tb_Pm_PersonList WHERE ISNULL(IsDelete,0)=0 AND PaperCode=@PaperCode AND Id<>@Id",
                new { PaperCode = Row["PaperCode"].ToString().Trim(), Id = Id });
            return JSONHelper.FromDataTable(ds.Tables[0]);
        }

        /// <summary>
        /// 工号是否已有人使用（本人除外）：返回同工号人员
        /// </summary>
        public string SelectPersonWorkSign(DataRow Row)
        {
            // Works like PersonPaperCodeCheck with WorkSign in place of PaperCode.
            string Id = Row.Table.Columns.Contains("Id") ? Row["Id"].ToString() : "";
            DataSet ds = QueryWithParameters(PubConstant.PrivateConnectionString,
                "SELECT Id,Name,PaperCode,WorkSign,PersonState FROM Tb_Pm_PersonList WHERE ISNULL(IsDelete,0)=0 AND WorkSign=@WorkSign AND Id<>@Id",
                new { WorkSign = Row["WorkSign"].ToString().Trim(), Id = Id });
            return JSONHelper.FromDataTable(ds.Tables[0]);
        }

        /// <summary>
        /// 培训人员选择（在职人员）
        /// </summary>
        public string GetPersonListdialog(DataRow Row)
        {
            string StrCondition = PersonWhere(Row) + " AND PersonState<>'已离职'";
            DataSet ds = PageView(Row, StrCondition, "View_Tb_Pm_PersonList_Filter", "convert(int, DepSort) Asc ,WorkSign ", 1);
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 培训人员选择（在职人员，已在该培训中的除外）
        /// </summary>
        public string GetPersonListdialogDlg(DataRow Row)
        {
            string StrCondition = PersonWhere(Row) + " AND PersonState<>'已离职'";
            // Persons already linked to TrainID by an undeleted Tb_Pm_TrainManageSubtabulation row
            // are left out, so the dialog offers only those not yet in that training.
            if (Row.Table.Columns.Contains("TrainID") && Row["TrainID"].ToString().Trim() != "")
                StrCondition += " AND Id NOT IN (SELECT PId FROM Tb_Pm_TrainManageSubtabulation WHERE ISNULL(IsDelete,0)=0 AND TrainID='" + AppGlobal.ChkStr(Row["TrainID"].ToString().Trim()) + "')";
            DataSet ds = PageView(Row, StrCondition, "View_Tb_Pm_PersonList_Filter", "convert(int, DepSort) Asc ,WorkSign ", 1);
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 培训人员选择（含离职、黑名单人员）
        /// </summary>
        public string GetPersonList1(DataRow Row)
        {
            // There is no PersonState test and a separate view is used, so former staff are
            // offered as well; PersonWhere still applies.
            DataSet ds = PageView(Row, PersonWhere(Row), "View_Edit_Tb_Pm_PersonList_Filter", "Id", 1);
            return JSONHelper.ToEasyUiGrid(ds);
        }
        #endregion

        #region 培训
        /// <summary>
        /// 培训条件：培训对象、课件类型、培训起止日期
        /// </summary>
        private string TrainWhere(DataRow Row)
        {
            string where = " AND ISNULL(IsDelete,0)=0";
            if (Row.Table.Columns.Contains("TrainObject") && Row["TrainObject"].ToString().Trim() != "")
                where += " AND TrainObject LIKE '%" + AppGlobal.ChkStr(Row["TrainObject"].ToString().Trim()) + "%'";
            if (Row.Table.Columns.Contains("CoursewareType") && Row["CoursewareType"].ToString().Trim() != "")
                where += " AND CoursewareType = '" + AppGlobal.ChkStr(Row["CoursewareType"].ToString().Trim()) + "'";
            // Each bound tests its own column, so only trainings lying wholly between the two
            // dates match; either bound alone is allowed.
            if (Row.Table.Columns.Contains("TrainStartDate") && Row["TrainStartDate"].ToString().Trim() != "")
                where += " AND TrainStartDate >= '" + AppGlobal.StrToDate(Row["TrainStartDate"].ToString().Trim()).ToString() + "'";
            if (Row.Table.Columns.Contains("TrainEndDate") && Row["TrainEndDate"].ToString().Trim() != "")
                where += " AND TrainEndDate <= '" + AppGlobal.StrToDate(Row["TrainEndDate"].ToString().Trim()).ToString() + "'";
            return where;
        }

        /// <summary>
        /// 人员培训台账
        /// </summary>
        public string GetPersonTrain(DataRow Row)
        {
            // TrainID is passed as the key column in place of the default Id.
            DataSet ds = PageView(Row, TrainWhere(Row), "VIEW_Pm_TrainManage", "TrainStartDate", 1, "TrainID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 一个人员参加的培训
        /// </summary>
        public string SelectPersonIdTrain(DataRow Row)
        {
            string StrCondition = " AND PId='" + AppGlobal.ChkStr(Row["PId"].ToString().Trim()) + "'";
            DataSet ds = PageView(Row, StrCondition, "View_Pm_TrainDetailedList", "TrainStartDate", 1);
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 一次培训的培训对象明细
        /// </summary>
        public string GetTrainPersonDetail(DataRow Row)
        {
            string StrCondition = " AND TrainID='" + AppGlobal.ChkStr(Row["TrainID"].ToString().Trim()) + "'";
            DataSet ds = PageView(Row, StrCondition, "View_Pm_TrainDetailedList", "PId", 0);
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 人员培训统计（行政提供的原始培训数据）
        /// </summary>
        public string GetPersonTrainStatistics(DataRow Row)
        {
            DataSet ds = PageView(Row, TrainWhere(Row), "VIEW_Pm_TrainManageOrgan", "TrainStartDate", 1, "TrainID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 一次培训的费用
        /// </summary>
        public string SelectPersonTrainDetailed(DataRow Row)
        {
            // Returns every cost row of the training, with no deleted-row test.
            DataSet ds = QueryWithParameters(PubConstant.PrivateConnectionString,
                "SELECT * FROM Tb_Pm_TrainCost WHERE TrainID=@TrainID", new { TrainID = Row["TrainID"].ToString().Trim() });
            return JSONHelper.FromDataTable(ds.Tables[0]);
        }

        /// <summary>
        /// 读上传的 Excel 的一张表（与 SavaPersonJC 相同）
        /// </summary>
        private DataTable ReadImportSheet(DataRow Row)
        {
            DataTable upTab = new DataTable();
            string strSql = "SELECT * FROM [" + AppGlobal.ChkStr(Row["TableName"].ToString()) + "]";
            // HDR=YES makes the first sheet row supply the column names read by ImportCell, such
            // as "姓名", and IMEX=1 reads columns of mixed content as text.
            string Str = "Provider=Microsoft.ACE.OLEDB.12.0; Data Source=" + Row["FilePath"].ToString() + "; Extended Properties='Excel 8.0;HDR=YES;IMEX=1;'";
            OleDbConnection conn = new OleDbConnection(Str);
            OleDbDataAdapter olecmd = new OleDbDataAdapter(strSql, conn);
            // Fill opens and closes the connection itself, so no explicit Open is needed.
            olecmd.Fill(upTab);
            return upTab;
        }

        /// <summary>
        /// 按 姓名 + 身份证号 找人员 Id，找不到为 ""
        /// </summary>
        private string ImportPersonId(DataRow r)
        {
            // Name and ID number must both match exactly after trimming. A sheet lacking the 身份证号
            // column compares "", matching only persons whose PaperCode is empty but not NULL.
            string name = r.Table.Columns.Contains("姓名") ? r["姓名"].ToString().Trim() : "";
            string paper = r.Table.Columns.Contains("身份证号") ? r["身份证号"].ToString().Trim() : "";
            DataTable dt = QueryWithParameters(PubConstant.PrivateConnectionString,
                "SELECT TOP 1 Id FROM Tb_Pm_PersonList WHERE ISNULL(IsDelete,0)=0 AND Name=@Name AND PaperCode=@PaperCode",
                new { Name = name, PaperCode = paper }).Tables[0];
            // TOP 1 has no ORDER BY, so when two undeleted persons share name and number, which Id
            // comes back is not fixed.
            return dt.Rows.Count > 0 ? dt.Rows[0]["Id"].ToString() : "";
        }

        /// <summary>
        /// Absent columns read as "", so a sheet may leave out optional columns such as 备注.
        /// </summary>
        private static string ImportCell(DataRow r, string col)
        {
            return r.Table.Columns.Contains(col) ? r[col].ToString().Trim() : "";
        }

        /// <summary>
        /// 培训管理_导入保存：Excel 每行一名培训对象（姓名、身份证号、课时、成绩、是否合格、备注）加到 TrainID 的培训
        /// </summary>
        public string SaveTrainImport(DataRow Row)
        {
            DataTable upTab;
            // A failure opening or reading the file ends the import with the error text before
            // anything is saved.
            try { upTab = ReadImportSheet(Row); }
            catch (Exception ex) { return "绑定上传的Excel错误." + ex.Message.ToString(); }
            StringBuilder strMsg = new StringBuilder();
            for (int i = 0; i < upTab.Rows.Count; i++)
            {
                DataRow r = upTab.Rows[i];
                string pid = ImportPersonId(r);
                // Unmatched rows are reported and skipped while matched rows before and after are
                // still saved, so the import can be partial.
                if (pid == "")
                {
                    // The name is HTML-encoded because the messages are joined as markup with
                    // <br/>.
                    strMsg.Append("<br/>" + HttpUtility.HtmlEncode(ImportCell(r, "姓名")) + "-未找到该人员！");
                    continue;
                }
                Tb_Pm_TrainManageSubtabulation m = new Tb_Pm_TrainManageSubtabulation();
                m.Id = Guid.NewGuid().ToString();
                // Every row goes into the training named by TrainID in the request row, not one
                // named in the sheet.
                m.TrainID = Row["TrainID"].ToString();
                m.PId = pid;
                m.TrainClassHours = ImportCell(r, "课时");
                m.Achievenment = ImportCell(r, "成绩");
                // Only the exact text "否" marks a person as not qualified; a blank cell or any
                // other text gives 1.
                m.IsQualified = ImportCell(r, "是否合格") == "否" ? 0 : 1;
                m.Remarks = ImportCell(r, "备注");
                B_TrainManageSubtabulation.Add(m);
            }
            // The caller gets the literal "true" only when every row matched; otherwise it gets
            // the joined messages, each starting with <br/>.
            return strMsg.Length == 0 ? "true" : strMsg.ToString();
        }

        /// <summary>
        /// 培训管理_导入培训申请：Excel 每行一条培训（姓名、身份证号、培训对象、课件类型、开始日期、结束日期、课时）
        /// </summary>
        public string SaveTrainingImport(DataRow Row)
        {
            DataTable upTab;
            try { upTab = ReadImportSheet(Row); }
            catch (Exception ex) { return "绑定上传的Excel错误." + ex.Message.ToString(); }
            StringBuilder strMsg = new StringBuilder();
            for (int i = 0; i < upTab.Rows.Count; i++)
            {
                DataRow r = upTab.Rows[i];
                string pid = ImportPersonId(r);
                if (pid == "")
                {
                    strMsg.Append("<br/>" + HttpUtility.HtmlEncode(ImportCell(r, "姓名")) + "-未找到该人员！");
                    continue;
                }
                Tb_Pm_TrainManage m = new Tb_Pm_TrainManage();
                // Each sheet row creates its own training under a new TrainID and then links the
                // person through a subtable row with the same TrainID, so no two sheet rows share
                // a training.
                m.TrainID = Guid.NewGuid().ToString();
                m.PersonListID = pid;
                m.TrainObject = ImportCell(r, "培训对象");
                m.CoursewareType = ImportCell(r, "课件类型");
                m.TrainStartDate = AppGlobal.StrToDate(ImportCell(r, "开始日期"));
                m.TrainEndDate = AppGlobal.StrToDate(ImportCell(r, "结束日期"));
                m.ActualTrainClassHours = ImportCell(r, "课时");
                m.IsDelete = 0;
                B_PersonTrainManage.Add(m);
                Tb_Pm_TrainManageSubtabulation s = new Tb_Pm_TrainManageSubtabulation();
                s.Id = Guid.NewGuid().ToString();
                s.TrainID = m.TrainID;
                s.PId = pid;
                // The link's class hours copy the training's actual hours.
                s.TrainClassHours = System.Convert.ToString(m.ActualTrainClassHours);
                B_TrainManageSubtabulation.Add(s);
            }
            return strMsg.Length == 0 ? "true" : strMsg.ToString();
        }
        #endregion

        #region 工资数据
        /// <summary>
        /// 工资数据（View_Pm_SalaryData_Filter）
        /// </summary>
        public DataSet GetSalaryDataList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            // PersonId is passed as the key column, where GetSalaryJZDataList below passes Id.
            return BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition, PageIndex, PageSize, SortField, Sort, "View_Pm_SalaryData_Filter", "PersonId");
        }

        /// <summary>
        /// 工资数据（View_Pm_SalaryData_Filter_new，按人员/年/月/模板一行）
        /// </summary>
        public DataSet GetSalaryDataList_New(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            return BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition, PageIndex, PageSize, SortField, Sort, "View_Pm_SalaryData_Filter_new", "PersonId");
        }

        /// <summary>
        /// 工资结账记录
        /// </summary>
        public DataSet GetSalaryJZDataList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            return BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition, PageIndex, PageSize, SortField, Sort, "Tb_Pm_SalaryCheckOut", "Id");
        }

        /// <summary>
        /// 删除一个人员一个月一个模板的工资数据
        /// </summary>
        private void DelSalaryData(string PersonId, string SalaryYear, string SalaryMonth, string SalaryTemplateId)
        {
            // All four values together select the rows, so the same person and month under another
            // template are kept.
            ExecuteWithParameters(Bp.LoginSQLConnStr,
                "DELETE FROM Tb_Pm_SalaryData WHERE PersonId=@PersonId AND SalaryYear=@SalaryYear AND SalaryMonth=@SalaryMonth AND SalaryTemplateId=@SalaryTemplateId",
                new { PersonId = PersonId, SalaryYear = SalaryYear, SalaryMonth = SalaryMonth, SalaryTemplateId = SalaryTemplateId });
        }

        /// <summary>
        /// 发放（终审）一个人员一个月的工资
        /// </summary>
        private void GrantSalary2(string PersonId, string SalaryYear, string SalaryMonth)
        {
            // SalaryTemplateId is not in the condition, so every template's rows for that person
            // and month get IsAllowGrant '是'.
            ExecuteWithParameters(Bp.LoginSQLConnStr,
                "UPDATE Tb_Pm_SalaryData SET IsAllowGrant='是' WHERE PersonId=@PersonId AND SalaryYear=@SalaryYear AND SalaryMonth=@SalaryMonth",
                new { PersonId = PersonId, SalaryYear = SalaryYear, SalaryMonth = SalaryMonth });
        }

        /// <summary>
        /// 部门工资统计（部门提审）
        /// </summary>
        private string GetStatDepartSalary(string DepCodeList, string SalaryYear, string SalaryMonth, string Pids, string Id, string Roles, string SalaryTemplateId)
        {
            // Size -1 declares varchar(max) for the list parameters so long code and id lists are
            // not cut; the single values are varchar(36).
            SqlParameter[] parameter =
            {
                new SqlParameter("@DepCodeList", SqlDbType.VarChar, -1),
                new SqlParameter("@SalaryYear", SqlDbType.VarChar, 36),
                new SqlParameter("@SalaryMonth", SqlDbType.VarChar, 36),
                new SqlParameter("@Pids", SqlDbType.VarChar, -1),
                new SqlParameter("@Id", SqlDbType.VarChar, 36),
                new SqlParameter("@Roles", SqlDbType.VarChar, -1),
                new SqlParameter("@SalaryTemplateId", SqlDbType.VarChar, 36)
            };
            parameter[0].Value = DepCodeList;
            parameter[1].Value = SalaryYear;
            parameter[2].Value = SalaryMonth;
            parameter[3].Value = Pids;
            parameter[4].Value = Id;
            parameter[5].Value = Roles;
            parameter[6].Value = SalaryTemplateId;
            // The procedure runs on PubConstant.PrivateConnectionString, while the delete and
            // grant above use Bp.LoginSQLConnStr.
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = helper.RunProcedure("Proc_Pm_StatDepartSalary", parameter, "RetDataSet");
            // Only the first result table is turned into JSON.
            return JSONHelper.FromDataTable(ds.Tables[0]);
        }

        /// <summary>
        /// 部门工资统计（总部审核：多个部门提审单）
        /// </summary>
        private string GetStatDepartSalary_zs(string SalaryYear, string SalaryMonth, string SubmitIds, string Id, string SalaryTemplateId)
        {
            SqlParameter[] parameter =
            {
                new SqlParameter("@SalaryYear", SqlDbType.VarChar, 36),
                new SqlParameter("@SalaryMonth", SqlDbType.VarChar, 36),
                new SqlParameter("@SubmitIds", SqlDbType.VarChar, -1),
                new SqlParameter("@Id", SqlDbType.VarChar, 36),
                new SqlParameter("@SalaryTemplateId", SqlDbType.VarChar, 36)
            };
            parameter[0].Value = SalaryYear;
            parameter[1].Value = SalaryMonth;
            parameter[2].Value = SubmitIds;
            parameter[3].Value = Id;
            parameter[4].Value = SalaryTemplateId;
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // Same connection and first-table handling as GetStatDepartSalary; SubmitIds takes the
            // place of the department, person and role lists.
            DataSet ds = helper.RunProcedure("Proc_Pm_StatDepartSalary_zs", parameter, "RetDataSet");
            return JSONHelper.FromDataTable(ds.Tables[0]);
        }

        /// <summary>
        /// 个人一个月的工资
        /// </summary>
        public string SalaryGetModel(DataRow Row)
        {
            // Reads View_Pm_SalaryData_Filter ordered by Sort, while SalaryGetModelGuDing reads
            // the _new view for the same keys.
            DataSet ds = QueryWithParameters(PubConstant.PrivateConnectionString,
                "SELECT * FROM View_Pm_SalaryData_Filter WHERE PersonId=@PersonId AND SalaryYear=@SalaryYear AND SalaryMonth=@SalaryMonth ORDER BY Sort",
                new { PersonId = Row["PersonId"].ToString(), SalaryYear = Row["SalaryYear"].ToString(), SalaryMonth = Row["SalaryMonth"].ToString() });
            return JSONHelper.FromDataTable(ds.Tables[0]);
        }

        /// <summary>
        /// 个人一个月的工资（固定列，一行）
        /// </summary>
        public string SalaryGetModelGuDing(DataRow Row)
        {
            DataSet ds = QueryWithParameters(PubConstant.PrivateConnectionString,
                "SELECT * FROM View_Pm_SalaryData_Filter_new WHERE PersonId=@PersonId AND SalaryYear=@SalaryYear AND SalaryMonth=@SalaryMonth",
                new { PersonId = Row["PersonId"].ToString(), SalaryYear = Row["SalaryYear"].ToString(), SalaryMonth = Row["SalaryMonth"].ToString() });
            return JSONHelper.FromDataTable(ds.Tables[0]);
        }

        /// <summary>
        /// 个人一个月的工资修改次数
        /// </summary>
        public string SalaryGetModelCount(DataRow Row)
        {
            // The request's PersonId column is sent as PId, the column name of
            // Tb_Pm_SalaryValueUpdate, and this count uses Bp.LoginSQLConnStr rather than the
            // private connection.
            DataSet ds = QueryWithParameters(Bp.LoginSQLConnStr,
                "SELECT COUNT(1) FROM Tb_Pm_SalaryValueUpdate WHERE ISNULL(IsDelete,0)=0 AND PId=@PId AND SalaryYear=@SalaryYear AND SalaryMonth=@SalaryMonth",
                new { PId = Row["PersonId"].ToString(), SalaryYear = Row["SalaryYear"].ToString(), SalaryMonth = Row["SalaryMonth"].ToString() });
            return ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0][0].ToString() : "0";
        }
        #endregion

        #region 人力资源需求
        /// <summary>
        /// 人力资源需求
        /// </summary>
        public string GetXQList(DataRow Row)
        {
            string StrCondition = " AND ISNULL(IsDelete,0)=0";
            if (Row.Table.Columns.Contains("CheckState") && Row["CheckState"].ToString().Trim() != "")
                StrCondition += " AND CheckState='" + AppGlobal.ChkStr(Row["CheckState"].ToString().Trim()) + "'";
            // CHARINDEX(DepCode, value)>0 keeps rows whose DepCode occurs anywhere inside the
            // given text, so one value can hold several codes. A code inside a longer listed code
            // also matches; for example, DepCode "01" is found in "0102".
            if (Row.Table.Columns.Contains("DepCode") && Row["DepCode"].ToString().Trim() != "")
                StrCondition += " AND CHARINDEX(DepCode,'" + AppGlobal.ChkStr(Row["DepCode"].ToString().Trim()) + "')>0";
            // DemandID is passed as the key column of this table.
            DataSet ds = PageView(Row, StrCondition, "Tb_Pm_PersonDemand", "LaunchDate", 1, "DemandID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 需求评审：一条需求的岗位明细
        /// </summary>
        public string GetSelectDemandVice(DataRow Row)
        {
            DataSet ds = QueryWithParameters(PubConstant.PrivateConnectionString,
                "SELECT * FROM Tb_Pm_PersonDemandVice WHERE ISNULL(IsDelete,0)=0 AND DemandID=@DemandID ORDER BY Sort",
                new { DemandID = Row["DemandID"].ToString() });
            return JSONHelper.FromDataTable(ds.Tables[0]);
        }

        /// <summary>
        /// 岗位全称：上级部门-部门-岗位
        /// </summary>
        public string GetDepNameRoleName(DataRow Row)
        {
            // Only the department part comes from the database: the request's own RoleName is
            // appended after the path the SQL function builds from SortDepCode. A DepCode with no
            // department row gives "".
            DataSet ds = QueryWithParameters(PubConstant.PrivateConnectionString,
                "SELECT dbo.fun_tb_pm_parant_depnameNew(SortDepCode) +'-'+ DepName +'-'+ @RoleName AS DepNameRoleName FROM Tb_Sys_Department WHERE DepCode=@DepCode",
                new { DepCode = Row["DepCode"].ToString(), RoleName = Row["RoleName"].ToString() });
            return ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0][0].ToString() : "";
        }
        #endregion

        #region 班次类型管理
        /// <summary>
        /// 班次类型（未删除）
        /// </summary>
        private string SelectList(DataTable Data)
        {
            // Lists every undeleted shift type on Bp.LoginSQLConnStr, ordered by Sort.
            DataSet ds = QueryWithParameters(Bp.LoginSQLConnStr,
                "SELECT * FROM Tb_Pm_ShiftType WHERE ISNULL(IsDelete,0)=0 ORDER BY Sort", null);
            return JSONHelper.FromDataTable(ds.Tables[0]);
        }

        /// <summary>
        /// 一个班次类型（按 ID）
        /// </summary>
        private string Select(DataTable Data)
        {
            // The id is read from the ID column of the table's first row; an empty table throws on
            // Rows[0].
            DataSet ds = QueryWithParameters(Bp.LoginSQLConnStr,
                "SELECT * FROM Tb_Pm_ShiftType WHERE ShiftTypeID=@ShiftTypeID", new { ShiftTypeID = Data.Rows[0]["ID"].ToString() });
            return JSONHelper.FromDataTable(ds.Tables[0]);
        }

        /// <summary>
        /// 新增班次类型，算出每日工作时长（与 UpdateShiftType 相同算法）
        /// </summary>
        private string AddShiftType(DataRow Row)
        {
            string re = "保存失败";
            // The whole build and save is inside one try, so a missing column, a bad time or a
            // failed save all return the same text.
            try
            {
                Tb_Pm_ShiftType m = new Tb_Pm_ShiftType();
                // Times of day are joined to today's or tomorrow's date so a shift ending after
                // midnight spans forward: WorkTime 22:00 to ClosingTime 06:00 gives 8 hours with
                // IsClosingCrossDay "1" and -16 without it.
                string today = DateTime.Now.ToString("yyyy-MM-dd");
                string tomorrow = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd");
                // Only the text "1" sets the cross-day flag; a missing column or any other value
                // means 0.
                bool closingCross = Row.Table.Columns.Contains("IsClosingCrossDay") && Row["IsClosingCrossDay"].ToString().Equals("1");
                m.IsClosingCrossDay = closingCross ? 1 : 0;
                decimal totalHours = ShiftHours(today + " " + Row["WorkTime"].ToString(), (closingCross ? tomorrow : today) + " " + Row["ClosingTime"].ToString());
                m.IsNightShiftgCrossDay = 0;
                // Only the '一天四次' rule adds the second span from LateShiftTime to NightShiftTime;
                // for example, 08:00–12:00 plus 13:30–17:30 gives 4 + 4 = 8 hours.
                if (Row.Table.Columns.Contains("PunchingRules") && Row["PunchingRules"].ToString() == "一天四次")
                {
                    bool nightCross = Row.Table.Columns.Contains("IsNightShiftgCrossDay") && Row["IsNightShiftgCrossDay"].ToString().Equals("1");
                    m.IsNightShiftgCrossDay = nightCross ? 1 : 0;
                    totalHours += ShiftHours(today + " " + Row["LateShiftTime"].ToString(), (nightCross ? tomorrow : today) + " " + Row["NightShiftTime"].ToString());
                }
                // The indexers below need every column to exist; a missing one throws and the
                // catch returns "保存失败".
                m.ShiftTypeID = Guid.NewGuid().ToString();
                m.Sort = Row["Sort"].ToString();
                m.ShiftName = Row["ShiftName"].ToString();
                m.WorkTime = Row["WorkTime"].ToString();
                m.ClosingTime = Row["ClosingTime"].ToString();
                m.LateShiftTime = Row["LateShiftTime"].ToString();
                m.NightShiftTime = Row["NightShiftTime"].ToString();
                m.OndutyRegionTime = Row["OndutyRegionTime"].ToString();
                m.PunchingRules = Row["PunchingRules"].ToString();
                m.Remarks = Row["Remarks"].ToString();
                m.WorkTimeRegionBeginTime = Convert.ToString(Row["WorkTimeRegionBeginTime"]);
                m.WorkTimeRegionEndTime = Convert.ToString(Row["WorkTimeRegionEndTime"]);
                m.ClosingTimeRegionBeginTime = Convert.ToString(Row["ClosingTimeRegionBeginTime"]);
                m.ClosingTimeRegionEndTime = Convert.ToString(Row["ClosingTimeRegionEndTime"]);
                m.LateShiftTimeRegionBeginTime = Convert.ToString(Row["LateShiftTimeRegionBeginTime"]);
                m.LateShiftTimeRegionEndTime = Convert.ToString(Row["LateShiftTimeRegionEndTime"]);
                m.NightShiftTimeRegionBeginTime = Convert.ToString(Row["NightShiftTimeRegionBeginTime"]);
                m.NightShiftTimeRegionEndTime = Convert.ToString(Row["NightShiftTimeRegionEndTime"]);
                m.OndutyRegionTimeBeginTime = Convert.ToString(Row["OndutyRegionTimeBeginTime"]);
                m.OndutyRegionTimeEndTime = Convert.ToString(Row["OndutyRegionTimeEndTime"]);
                // The two on-duty flags are set only when their columns exist; "1" gives 1 and
                // anything else gives 0.
                if (Row.Table.Columns.Contains("IsOndutyRegionDay"))
                    m.IsOndutyRegionDay = Convert.ToString(Row["IsOndutyRegionDay"]) == "1" ? 1 : 0;
                if (Row.Table.Columns.Contains("IsOndutyRegion"))
                    m.IsOndutyRegion = Convert.ToString(Row["IsOndutyRegion"]) == "1" ? 1 : 0;
                // For '一天三次' the night-shift time and its window are stored as null; the hour
                // total already leaves them out, since only '一天四次' adds the second span.
                if (m.PunchingRules == "一天三次")
                {
                    m.NightShiftTime = null;
                    m.NightShiftTimeRegionBeginTime = null;
                    m.NightShiftTimeRegionEndTime = null;
                }
                // Rounded to one decimal: 7 h 50 min is 7 + 50/60 = 7.833, stored as 7.8.
                m.LongWorkingTime = Math.Round(totalHours, 1);
                m.AddUserID = Bp.LoginUserCode;
                m.AddTime = DateTime.Now;
                m.IsDelete = "0";
                B_ChargeMode.Add(m);
                re = "true";
            }
            catch
            {
                re = "保存失败";
            }
            return re;
        }

        /// <summary>
        /// 两个时刻间的小时数（整天、整小时、分钟，秒不计）
        /// </summary>
        private static decimal ShiftHours(string begin, string end)
        {
            // Convert.ToDateTime parses with the current culture, and text that does not parse
            // throws.
            TimeSpan timeSpan = Convert.ToDateTime(end) - Convert.ToDateTime(begin);
            // Seconds and milliseconds are dropped and minutes become a fraction: 1 day 2 h 30 min
            // 45 s gives 24 + 2 + 30/60 = 26.5. A negative span gives negative parts.
            return Convert.ToDecimal(timeSpan.Days * 24) + Convert.ToDecimal(timeSpan.Hours) + Convert.ToDecimal(timeSpan.Minutes) / Convert.ToDecimal(60);
        }

        /// <summary>
        /// 删除班次类型（置删除标记）
        /// </summary>
        private string DeleteShiftType(DataRow Row)
        {
            // An empty ID is refused before any update; a row without an ID column throws instead.
            if (Row["ID"].ToString() == "")
                return "删除失败，参数异常";
            // Soft delete: the row stays, marked IsDelete '1' with the deleting user, and the
            // ISNULL(IsDelete,0)=0 test in SelectList hides it.
            int n = ExecuteWithParameters(Bp.LoginSQLConnStr,
                "UPDATE Tb_Pm_ShiftType SET IsDelete='1', DelUserID=@DelUserID WHERE ShiftTypeID=@ShiftTypeID",
                new { DelUserID = Bp.LoginUserCode, ShiftTypeID = Row["ID"].ToString() });
            // A result of 0 reports "删除失败".
            return n > 0 ? "true" : "删除失败";
        }
        #endregion
    }
}
