/*
 * Imports reward and punishment rows from an uploaded worksheet into the database inside one
 * transaction, and returns JSON for grids and forms about quality standards, standard details,
 * task levels, observation points, problems and task statistics. Most read methods build a WHERE
 * fragment that begins with " AND ", hand it with page and rows values to a paging helper that
 * runs Proc_System_TurnPage, and convert the DataSet to EasyUI grid JSON or flat table JSON. The
 * save methods fill the shared M_Standard or M_StandardDetail model from the incoming DataRow,
 * then add or update it through B_Standard or B_StandardDetail. Several methods take comma lists
 * with a trailing comma and drop the last character before splitting.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Web.Services;
using ELBELIA.BLL;
using ELBELIA.Model;
using ELBELIA.BLL.Qm;
using ELBELIA.BLL.Sys;
using ELBELIA.BLL.Pm;
using ELBELIA.DBUtility;

using System.Transactions;

using Dapper;


namespace Libraries
{
    public partial class CsQuality : PubInfo
    {
        #region 技术质量/项目检查数据导入
        /// <summary>
        /// 项目检查数据导入
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string SavaPersonJC(DataRow Row)
        {
            // The result is "true" only when every row was imported; any other value is a message
            // for the caller to show.
            string resul = "true";
            DateTime di = DateTime.Now;
            // Holds the whole worksheet. If the read fails, the method returns before the table is
            // used.
            DataTable dt = new DataTable();
            ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryData B_Tb_Pm_SalaryData_s = new ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryData();
            ELBELIA.Model.Pm.Tb_Pm_PersonList M_Tb_Pm_PersonList = new ELBELIA.Model.Pm.Tb_Pm_PersonList();
            //返回数据
            #region  1打开散文件，返回数据
            //读取Excel中的数据到DataTable
            try
            {
                // The sheet name from Row["TableName"] is passed through AppGlobal.ChkStr and
                // wrapped in brackets, which is how OLE DB names a worksheet.
                string sql = "SELECT * FROM [" + AppGlobal.ChkStr(Row["TableName"].ToString()) + "]";
                // HDR=YES makes the first sheet row the column names, so every check below looks
                // cells up by header text. IMEX=1 reads mixed-type columns as text, which is why
                // each cell is taken with ToString and parsed afterwards.
                string strConn = "Provider=Microsoft.ACE.OLEDB.12.0; " + "Data Source=" + Row["FilePath"].ToString() + "; " + "Extended Properties='Excel 8.0;HDR=YES;IMEX=1;'";

                OleDbConnection conn = new OleDbConnection(strConn);
                OleDbDataAdapter oda = new OleDbDataAdapter(sql, conn);
                // Fill opens and closes the connection itself, so no explicit Open is needed here.
                oda.Fill(dt);
            }
            catch (Exception Eexc)
            {
                // A read failure returns before the transaction starts, so nothing has been
                // written.
                resul = "绑定上传的Excel错误." + Eexc.Message.ToString();
                return resul;
            }
            #endregion
            #region 2绑定数据
            ELBELIA.BLL.Pm.Bll_Tb_Pm_RewardPunishment B_RewardPunishment = new ELBELIA.BLL.Pm.Bll_Tb_Pm_RewardPunishment();
            ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList B_PersonList = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList();
            ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryItem B_SalaryItem = new ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryItem();
            ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryTemplateItem B_SalaryTemplateItem = new ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryTemplateItem();
            // Every insert below runs inside this scope. Complete is reached only after all rows
            // pass. Any throw, and the early returns for a checked-out or submitted month, leave
            // the scope without Complete, so rows already added in it are not committed.
            using (TransactionScope ts = new TransactionScope())
            {
                try
                {
                    // The template must have exactly 13 columns. Headers are then checked one by
                    // one, so a sheet with the right count but a renamed required header fails at
                    // that field instead.
                    if (dt.Columns.Count != 13)
                    {
                        throw new Exception("上传模版的列数不对，请确定后重新导入。");
                    }
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        #region 开时数据验证
                        // A fresh model for each row keeps values from one row out of the next.
                        ELBELIA.Model.Pm.Tb_Pm_RewardPunishment M_RewardPunishment = new ELBELIA.Model.Pm.Tb_Pm_RewardPunishment();
                        //1,查找人员
                        if (dt.Columns.Contains("奖惩人员") && !string.IsNullOrEmpty(dt.Rows[i]["奖惩人员"].ToString()))
                        {
                            // The person cell may be "sign-name" or just a name. With a dash, the
                            // text before the first '-' is matched to WorkSign and the rest to
                            // Name.
                            string workName = AppGlobal.StrToStr(dt.Rows[i]["奖惩人员"].ToString().Trim());
                            string where = "";
                            if (workName.IndexOf('-') > -1)
                            {
                                where = " WorkSign ='" + workName.Substring(0, workName.IndexOf('-')).Replace("'", "''") + "' ";
                                // Takes everything after the first dash. For "E12-abc" (length 7,
                                // dash at 3) it takes 3 characters from index 4, giving "abc".
                                workName = workName.Substring(workName.IndexOf('-') + 1, workName.Length - 1 - workName.IndexOf('-'));
                                where = where + " AND  Name ='" + workName.Replace("'", "''") + "'  ";
                            }
                            else
                                where = " Name ='" + workName.Replace("'", "''") + "' ";
                            where += " AND ISNULL(IsDelete,0)=0   AND (ISNULL(EntryDate,'')<>''  OR  ISNULL(FormalDate,'')<>'')    ";
                            where += " AND IsSalary ='是'  AND (ISNULL(DimissionDate,'')='') ";
                            where = where + " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";
                            where = where + " AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(RoleCode,'')='')";
                            // Only persons who are not deleted, have an entry or formal date, are
                            // marked salaried, have no dimission date, and whose department and
                            // role are blank or reachable from the login roles can match.
                            DataSet Person_Id = B_PersonList.GetList(where);
                            // If several persons match, the first returned row is used.
                            if (Person_Id.Tables.Count > 0 && Person_Id.Tables[0].Rows.Count > 0)
                                M_RewardPunishment.Pid = AppGlobal.StrToStr(Person_Id.Tables[0].Rows[0]["Id"].ToString());
                            else
                                throw new Exception(workName + "未能找到，请确定后导入。");
                        }
                        else
                        {
                            // A missing or blank person cell aborts the whole import with this
                            // message.
                            throw new Exception("人员不能为空！");
                        }
                        #region 记入工资年月
                        // The check time must parse, or the import stops with the offending text.
                        // An empty cell also fails TryParse and reports an empty value.
                        DateTime SalaryMonth = DateTime.MinValue;
                        if (dt.Columns.Contains("考核时间"))
                        {
                            if (DateTime.TryParse(dt.Rows[i]["考核时间"].ToString(), out SalaryMonth))
                            {
                                M_RewardPunishment.CheckDate = SalaryMonth;
                            }
                            else
                                throw new Exception("考核时间格式‘" + dt.Rows[i]["考核时间"].ToString().Trim() + "’错误，请检查后导入。");
                        }
                        else
                        {
                            throw new Exception("考核时间不能为空！");
                        }
                        // Loads the full person record; its DepCode and Id drive the checkout,
                        // submission and salary-data checks below.
                        M_Tb_Pm_PersonList = B_PersonList.GetModel(M_RewardPunishment.Pid);
                        // This value must be text that Convert.ToDateTime accepts, because its
                        // year and month feed the next three queries. Unparseable text throws a
                        // FormatException, which the catch returns as the message.
                        if (dt.Columns.Contains("记入工资年月") && !string.IsNullOrEmpty(dt.Rows[i]["记入工资年月"].ToString()))
                        {
                            M_RewardPunishment.SalaryMonth = AppGlobal.StrToStr(dt.Rows[i]["记入工资年月"].ToString().Trim());
                        }
                        else
                        {
                            throw new Exception("记入工资年月不能为空！");
                        }
                        //3结账不能考核
                        ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryCheckOut B_Tb_Pm_SalaryCheckOut = new ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryCheckOut();
                        // Year and month are compared as strings built from integers, so month
                        // five becomes '5' with no leading zero. A checked-out month for the
                        // person's department ends the import.
                        System.Data.DataTable dt_sa = B_Tb_Pm_SalaryCheckOut.GetList("DepCode='" + M_Tb_Pm_PersonList.DepCode.ToString() + "' AND IsCheckOut=1 AND SalaryYear='" + Convert.ToDateTime(M_RewardPunishment.SalaryMonth).Year.ToString() + "' AND SalaryMonth='" + Convert.ToDateTime(M_RewardPunishment.SalaryMonth).Month.ToString() + "'").Tables[0];
                        if (dt_sa.Rows.Count > 0)
                        {
                            // Returns a message rather than throwing. The using block then
                            // disposes the scope without Complete, so rows added earlier are not
                            // committed.
                            resul = "新增的月份已结账"; return resul;
                        }
                        ELBELIA.BLL.Pm.Bll_Tb_Pm_DepartSalarySubmit B_Tb_Pm_DepartSalarySubmit = new Bll_Tb_Pm_DepartSalarySubmit();
                        //提交已经填报就不能修改
                        DataTable dt_Submit = B_Tb_Pm_DepartSalarySubmit.GetList(" salaryyear='" + Convert.ToDateTime(M_RewardPunishment.SalaryMonth).Year.ToString() + "' AND SALARYMONTH='" + Convert.ToDateTime(M_RewardPunishment.SalaryMonth).Month.ToString() + "' AND DepCodeList LIKE '%" + M_Tb_Pm_PersonList.DepCode.ToString() + "%' AND (ISNULL(IsCheck,'')='是' OR ISNULL(IsFinalCheck,'')='是' OR ISNULL(CheckState,'')='审核中' OR ISNULL(CheckState,'')='已审核')").Tables[0];
                        if (dt_Submit.Rows.Count > 0)
                        {
                            resul = "新增工资项目已提交审核,无法新增";
                            return resul;
                        }
                        // If salary data already exists for this person and month, the row is
                        // rejected and the whole import stops.
                        DataTable dt_y = B_Tb_Pm_SalaryData_s.GetList("PersonId='" + M_Tb_Pm_PersonList.Id.ToString() + "' AND SalaryYear='" + Convert.ToDateTime(M_RewardPunishment.SalaryMonth).Year.ToString() + "' AND SalaryMonth='" + Convert.ToDateTime(M_RewardPunishment.SalaryMonth).Month.ToString() + "'").Tables[0];
                        if (dt_y.Rows.Count > 0)
                        {
                            throw new Exception("已生成工资,不能重复生成");

                        }
                        #endregion
                        #region 奖惩编号
                        // The reward or punishment number is required and is stored as given.
                        if (dt.Columns.Contains("奖惩编号") && !string.IsNullOrEmpty(dt.Rows[i]["奖惩编号"].ToString()))
                        {
                            M_RewardPunishment.Num = AppGlobal.StrToStr(dt.Rows[i]["奖惩编号"].ToString().Trim());
                        }
                        else
                        {
                            throw new Exception("奖惩编号不能为空！");
                        }
                        #endregion
                        #region 类别
                        // The category is required and is stored as text.
                        if (dt.Columns.Contains("奖惩类别") && !string.IsNullOrEmpty(dt.Rows[i]["奖惩类别"].ToString()))
                        {
                            M_RewardPunishment.Type = AppGlobal.StrToStr(dt.Rows[i]["奖惩类别"].ToString().Trim());
                        }
                        else
                        {
                            throw new Exception("奖惩类别不能为空！");
                        }
                        #endregion
                        #region 奖惩类型
                        if (dt.Columns.Contains("奖惩类型") && !string.IsNullOrEmpty(dt.Rows[i]["奖惩类型"].ToString()))
                        {
                            // The raw type text is stored first and then replaced by the
                            // dictionary Id. The lookup is done by name under DTYPE '奖惩类别'. A name
                            // with no match aborts the import.
                            M_RewardPunishment.SalaryId = AppGlobal.StrToStr(dt.Rows[i]["奖惩类型"].ToString().Trim());
                            DataSet RewardsType_Id = B_Dictionary.GetList(" DTYPE='奖惩类别' AND NAME='" + AppGlobal.StrToStr(dt.Rows[i]["奖惩类型"].ToString().Trim().Replace("'", "''")) + "' ");
                            if (RewardsType_Id.Tables.Count > 0 && RewardsType_Id.Tables[0].Rows.Count > 0)
                                M_RewardPunishment.SalaryId = AppGlobal.StrToStr(RewardsType_Id.Tables[0].Rows[0]["Id"].ToString());
                            else
                                throw new Exception(dt.Rows[i]["奖惩类型"].ToString().Trim() + "未能找到，请确定后导入。");
                        }
                        else
                        {
                            throw new Exception("奖惩类型不能为空！");
                        }
                        #endregion
                        #region 工资项目
                        if (dt.Columns.Contains("工资项目") && !string.IsNullOrEmpty(dt.Rows[i]["工资项目"].ToString()))
                        {
                            // The salary item name is replaced by the Id of the first salary item
                            // with that name. An unknown name aborts the import.
                            M_RewardPunishment.SalaryItemId = AppGlobal.StrToStr(dt.Rows[i]["工资项目"].ToString().Trim());

                            DataSet SalaryItemId = B_SalaryItem.GetList(" name ='" + AppGlobal.StrToStr(dt.Rows[i]["工资项目"].ToString().Trim().Replace("'", "''")) + "' ");
                            if (SalaryItemId.Tables.Count > 0 && SalaryItemId.Tables[0].Rows.Count > 0)
                                M_RewardPunishment.SalaryItemId = AppGlobal.StrToStr(SalaryItemId.Tables[0].Rows[0]["Id"].ToString());
                            else
                                throw new Exception(dt.Rows[i]["工资项目"].ToString().Trim() + "未能找到，请确定后导入。");
                        }
                        else
                        {
                            throw new Exception("工资项目不能为空！");
                        }
                        #endregion
                        #region 奖惩原因
                        // The reason is optional; a blank cell leaves it unset.
                        if (dt.Columns.Contains("奖惩原因") && !string.IsNullOrEmpty(dt.Rows[i]["奖惩原因"].ToString()))
                        {
                            M_RewardPunishment.Reason = AppGlobal.StrToStr(dt.Rows[i]["奖惩原因"].ToString().Trim());
                        }
                        #endregion
                        #region 奖惩方式、放大系数
                        if (dt.Columns.Contains("奖惩方式") && !string.IsNullOrEmpty(dt.Rows[i]["奖惩方式"].ToString()))
                        {
                            M_RewardPunishment.RewardsMode = AppGlobal.StrToStr(dt.Rows[i]["奖惩方式"].ToString().Trim());
                            // Only the exact text "金额" reads BaseValue from the amount column.
                            // Every other mode reads it from the score column. The chosen column
                            // must be non-blank.
                            if (M_RewardPunishment.RewardsMode == "金额")
                            {
                                if (dt.Columns.Contains("奖惩金额") && !string.IsNullOrEmpty(dt.Rows[i]["奖惩金额"].ToString()))
                                {
                                    M_RewardPunishment.BaseValue = AppGlobal.StrToDec(dt.Rows[i]["奖惩金额"].ToString().Trim());
                                }
                                else
                                {
                                    throw new Exception("奖惩金额不能为空！");
                                }
                            }
                            else
                            {
                                if (dt.Columns.Contains("奖惩分数") && !string.IsNullOrEmpty(dt.Rows[i]["奖惩分数"].ToString()))
                                {
                                    M_RewardPunishment.BaseValue = AppGlobal.StrToDec(dt.Rows[i]["奖惩分数"].ToString().Trim());
                                }
                                else
                                {
                                    throw new Exception("奖惩分数不能为空！");
                                }
                            }
                        }
                        else
                        {
                            throw new Exception("奖惩方式不能为空！");
                        }
                        #endregion
                        #region 考核人、考核时间
                        // The checker is optional.
                        if (dt.Columns.Contains("考核人") && !string.IsNullOrEmpty(dt.Rows[i]["考核人"].ToString()))
                        {
                            M_RewardPunishment.CheckUser = AppGlobal.StrToStr(dt.Rows[i]["考核人"].ToString().Trim());
                        }
                        if (dt.Columns.Contains("考核时间") && !string.IsNullOrEmpty(dt.Rows[i]["考核时间"].ToString()))
                        {
                            // Reassigns CheckDate from the same cell, this time through
                            // AppGlobal.StrToDate. The cell was already validated above.
                            M_RewardPunishment.CheckDate = AppGlobal.StrToDate(dt.Rows[i]["考核时间"].ToString().Trim());
                        }
                        #endregion
                        #region 经办人
                        if (dt.Columns.Contains("经办人") && !string.IsNullOrEmpty(dt.Rows[i]["经办人"].ToString()))
                        {
                            M_RewardPunishment.Managers = AppGlobal.StrToStr(dt.Rows[i]["经办人"].ToString().Trim());
                        }
                        else
                        {
                            throw new Exception("经办人不能为空！");
                        }
                        #endregion
                        #endregion
                        #region 保存数据
                        // Imported records are stored as already approved, with a new GUID and the
                        // current time as registration date.
                        M_RewardPunishment.CheckState = "已审核";
                        M_RewardPunishment.Id = Guid.NewGuid().ToString();
                        M_RewardPunishment.RegDate = System.DateTime.Now;
                        B_RewardPunishment.Add(M_RewardPunishment);
                        #endregion
                    }
                    // Reached only after every row has been validated and added, so the import is
                    // all-or-nothing.
                    ts.Complete();
                }
                catch (Exception ex)
                {
                    // Ends the scope without Complete. The first failing row's message is
                    // returned, and later rows are not processed.
                    ts.Dispose();
                    resul = ex.Message.ToString();
                    return resul;
                }
            }
            #endregion
            return resul;
        }
        #endregion
        #region 获取标准规则
        /// <summary>
        /// Returns one page of undeleted standards, optionally filtered by profession and type, as
        /// EasyUI grid JSON.
        /// </summary>
        public string GetHcbzListRule(DataRow Row)
        {
            string result;
            int PageCount, Counts;
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append(" AND ISNULL(IsDelete,0)=0 ");
            if (Row.Table.Columns.Contains("ProfessionalRule") && Row["ProfessionalRule"].ToString().Trim() != "")
            {
                strWhere.Append(" AND Professional ='" + Row["ProfessionalRule"].ToString().Trim().Replace("'", "''") + "' ");
            }
            if (Row.Table.Columns.Contains("txtTypeRule") && Row["txtTypeRule"].ToString().Trim() != "")
            {
                strWhere.Append(" AND Type ='" + Row["txtTypeRule"].ToString().Trim().Replace("'", "''") + "' ");
            }
            // Row["page"] and Row["rows"] are the grid's page number and page size.
            // Convert.ToInt32 throws if either is missing or not numeric.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageCount, out Counts,
                                        strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]),
                                        "Sort", 0, "View_Tb_Qm_Standard", "Id");
            result = JSONHelper.ToEasyUiGrid(ds);

            return result;
        }
        #endregion
        #region 获取标准明细规则
        public string GetHcbzDetailList(DataRow Row)
        {
            string result = "";
            int PageCount, Counts;
            // The default " AND 1=0 " makes the grid come back empty when no standards are
            // selected.
            string strWhere = " AND 1=0 ";
            if (Row.Table.Columns.Contains("StanIds") && Row["StanIds"].ToString().Trim() != "")
            {
                string StanIds = Row["StanIds"].ToString().Trim();
                // StanIds arrives with a trailing comma, which is dropped before quoting. For
                // example, "a,b," becomes "a,b" and then "'a','b'".
                strWhere = "  AND ISNULL(IsDelete,0)=0  AND StanId in (" + ToQuotedInList(StanIds.Substring(0, StanIds.Length - 1)) + ") ";
            }
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageCount, out Counts,
                                        strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]),
                                        "Sort", 0, "View_Tb_Qm_StandardDetail", "Id");
            result = JSONHelper.ToEasyUiGrid(ds);

            return result;
        }
        #endregion
        #region 修改标准启用状态
        public string updateIsUse(DataRow Row)
        {
            // Returns "0" when Ids is empty or Is is not an integer, and "1" after the update
            // call.
            string result = "0";
            if (Row["Ids"].ToString() != "")
            {
                string Ids = Row["Ids"].ToString();
                // Drops the trailing comma the client appends to the id list.
                Ids = Ids.Substring(0, Ids.Length - 1);
                int Is = 0;
                if (int.TryParse(Row["Is"].ToString(), out Is))
                {
                    B_Standard.updateIsUse(" Id in(" + ToQuotedInList(Ids) + ") ", Is);
                    result = "1";
                }
            }
            return result;
        }

        /// <summary>
        /// Turns a comma list into quoted SQL literals. Each item is trimmed, one pair of
        /// surrounding single quotes is removed, and inner quotes are doubled. For example, "'x',
        /// y" becomes "'x','y'". An empty input yields one empty literal, "''".
        /// </summary>
        private static string ToQuotedInList(string list)
        {
            List<string> items = new List<string>();
            foreach (string part in list.Split(','))
            {
                string item = part.Trim();
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                    item = item.Substring(1, item.Length - 2);
                items.Add("'" + item.Replace("'", "''") + "'");
            }
            return string.Join(",", items);
        }
        #endregion
        #region 获取标准实体
        /// <summary>
        /// 获取标准实体
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SelStandard(DataRow Row)
        {
            // Returns every row whose ID matches, as flat JSON; the form reads it as a single
            // standard.
            DataSet ds = B_Standard.GetList("ID='" + AppGlobal.ChkStr(Row["Id"].ToString()) + "'");
            String result = JSONHelper.FromDataTable(ds.Tables[0]);
            return result;
        }
        #endregion
        #region 标准明细实体
        public string SelStandardDetail(DataRow Row)
        {
            string result = "";
            int PageCount, Counts;
            // Without a DetailId the filter only excludes deleted rows. Page 1 with size 1 then
            // returns the first detail by Sort.
            string strWhere = " AND ISNULL(IsDelete,0)=0 ";
            if (Row.Table.Columns.Contains("DetailId") && Row["DetailId"].ToString().Trim() != "")
            {
                strWhere = strWhere + "  AND ID ='" + AppGlobal.ChkStr(Row["DetailId"].ToString()) + "'";
            }
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageCount, out Counts,
                                               strWhere, 1, 1, "Sort", 0, "View_Tb_Qm_StandardDetail", "Id");
            result = JSONHelper.FromDataTable(ds.Tables[0]);
            return result;
        }
        #endregion
        #region 保存标准
        /// <summary>
        /// 保存标准
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveStandard(DataRow Row)
        {
            string result = "0";
            //从DataRow中获取数据库中对象属性对应的值并赋值到字段
            AppGlobal.FillModel(Row, M_Standard);
            // A blank Id means a new standard. Codes must be unique among undeleted standards, and
            // a clash returns "-1" without saving.
            if (Row["Id"].ToString() == "")
            {
                DataTable Code = B_Standard.GetList("ISNULL(IsDelete,0)=0 AND Code='" + (M_Standard.Code ?? "").Replace("'", "''") + "'").Tables[0];
                if (Code.Rows.Count > 0)
                {
                    result = "-1";
                }
                else
                {
                    M_Standard.Id = System.Guid.NewGuid().ToString();
                    B_Standard.Add(M_Standard);
                    result = "1";
                }
            }
            else
            {
                // On update the standard's own Id is excluded, so keeping its current code is not
                // reported as a duplicate.
                DataTable Code = B_Standard.GetList("ISNULL(IsDelete,0)=0 AND Id<>'" + Row["Id"].ToString().Replace("'", "''") + "' AND Code='" + (M_Standard.Code ?? "").Replace("'", "''") + "'").Tables[0];
                if (Code.Rows.Count > 0)
                {
                    result = "-1";
                }
                else
                {
                    B_Standard.Update(M_Standard);
                    result = "1";
                }
            }
            return result;
        }
        #endregion
        #region 保存规则
        /// <summary>
        /// Adds one detail rule to each selected standard. Only non-blank rule fields are copied
        /// onto the shared M_StandardDetail, so other properties keep whatever it already holds.
        /// </summary>
        public string SaveStandardRule(DataRow Row)
        {
            if (Row.Table.Columns.Contains("TaskLevelIdRule") && Row["TaskLevelIdRule"].ToString().Trim() != "")
            {
                M_StandardDetail.TaskLevelId = Row["TaskLevelIdRule"].ToString().Trim();
            }
            if (Row.Table.Columns.Contains("TaskRoleIdRule") && Row["TaskRoleIdRule"].ToString().Trim() != "")
            {
                M_StandardDetail.TaskRoleId = Row["TaskRoleIdRule"].ToString().Trim();
            }
            if (Row.Table.Columns.Contains("CheckFrequencyRule") && Row["CheckFrequencyRule"].ToString().Trim() != "")
            {
                M_StandardDetail.CheckFrequency = Row["CheckFrequencyRule"].ToString().Trim();
            }
            if (Row.Table.Columns.Contains("IsControlDateRule") && Row["IsControlDateRule"].ToString().Trim() != "")
            {
                M_StandardDetail.IsControlDate = Row["IsControlDateRule"].ToString().Trim();
            }
            if (Row.Table.Columns.Contains("PointCoverageRule") && Row["PointCoverageRule"].ToString().Trim() != "")
            {
                // Convert.ToDecimal throws on non-numeric coverage text, and nothing is saved.
                M_StandardDetail.PointCoverage = Convert.ToDecimal(Row["PointCoverageRule"].ToString().Trim());
            }
            if (Row.Table.Columns.Contains("SaveRuleStanId") && Row["SaveRuleStanId"].ToString().Trim() != "")
            {
                string[] StanIdList;
                string StanId = Row["SaveRuleStanId"].ToString().Trim();
                // Drops the trailing comma before splitting the standard ids.
                StanId = StanId.Substring(0, StanId.Length - 1);
                StanIdList = StanId.Split(',');

                DataTable dt = new DataTable();
                for (int i = 0; i < StanIdList.Length; i++)
                {
                    dt = B_StandardDetail.GetMaxList(" ISNULL(IsDelete,0)=0 AND StanId='" + StanIdList[i].Replace("'", "''") + "'").Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        // The first cell of GetMaxList, when not null, is taken as the current
                        // highest Sort. The new rule goes after it: a max of 4 gives Sort 5. No
                        // rows or a null value starts at 1.
                        if (!Convert.IsDBNull(dt.Rows[0][0]))
                        {
                            M_StandardDetail.Sort = Convert.ToInt32(dt.Rows[0][0]) + 1;
                        }
                        else
                            M_StandardDetail.Sort = 1;
                    }
                    else
                    {
                        M_StandardDetail.Sort = 1;
                    }
                    M_StandardDetail.StanId = StanIdList[i];
                    M_StandardDetail.Id = System.Guid.NewGuid().ToString();
                    // The same model object is reused for every standard, with a fresh Id and
                    // StanId each time, so one rule becomes one detail row per standard.
                    B_StandardDetail.Add(M_StandardDetail);
                }
            }
            else
            {
                // Returns "0" and saves nothing when no standard ids were sent.
                return "0";
            }
            return "1";
        }
        #endregion
        #region 新增，修改标准明细
        /// <summary>
        /// 新增，修改标准明细
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveStandardDetail(DataRow Row)
        {
            //从DataRow中获取数据库中对象属性对应的值并赋值到字段
            AppGlobal.FillModel(Row, M_StandardDetail);
            //新增或修改类型,为修改
            if (Row.Table.Columns.Contains("hcbzszDetailOpType") && Row["hcbzszDetailOpType"].ToString().Trim() == "Edit")
            {
                // In edit mode with a blank DetailId nothing is saved, yet the method still
                // returns "1".
                if (Row["DetailId"].ToString() != "")
                {
                    M_StandardDetail.Id = Row["DetailId"].ToString().Trim();
                    B_StandardDetail.Update(M_StandardDetail);
                }
            }
            else//新增，
            {
                if (Row.Table.Columns.Contains("AddStanIds") && Row["AddStanIds"].ToString().Trim() != "")
                {
                    // The same filled model is added once for each comma-separated standard id,
                    // with a new GUID each time. This list is split as is, with no last character
                    // removed.
                    string[] StanIdList = Row["AddStanIds"].ToString().Trim().Split(',');
                    for (int i = 0; i < StanIdList.Length; i++)
                    {
                        M_StandardDetail.Id = System.Guid.NewGuid().ToString();
                        M_StandardDetail.StanId = StanIdList[i];
                        B_StandardDetail.Add(M_StandardDetail);
                    }
                }
                else
                {
                    // With no AddStanIds, a blank DetailId inserts a new detail and any other
                    // value updates that detail.
                    if (Row["DetailId"].ToString() == "")
                    {
                        M_StandardDetail.Id = System.Guid.NewGuid().ToString();
                        B_StandardDetail.Add(M_StandardDetail);
                    }
                    else
                    {
                        M_StandardDetail.Id = Row["DetailId"].ToString().Trim();
                        B_StandardDetail.Update(M_StandardDetail);
                    }
                }
            }



            // Always returns "1"; failures surface only as exceptions from the calls above.
            return "1";

        }
        #endregion
        #region 任务等级数据绑定
        public string BindTaskLevel(DataRow Row)
        {
            string result = "";
            int PageCount, Counts;
            string strWhere = " AND ISNULL(IsDelete,0)=0 ";
            // Uses this class's own GetList, not BaseGetData. It returns up to 100 undeleted task
            // levels as flat JSON without a total, suited to a dropdown.
            DataSet ds = GetList(Bp.LoginSQLConnStr.ToString(), out PageCount, out Counts,
                                        strWhere, 1, 100,
                                        "Sort", 0, "View_Tb_Qm_TaskLevel", "Id");
            result = JSONHelper.FromDataTable(ds.Tables[0]);
            return result;
        }
        /// <summary>
        /// Runs the paging procedure with a fixed column list of task-level fields, whatever
        /// SQLView is passed. StrCondition is appended after "WHERE 1=1", so it must start with AND
        /// or be empty.
        /// </summary>
        public static DataSet GetList(string LoginSQLConnStr, out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView, string SQLParaKey)
        {
            // Sets the static DbHelperSQL connection string to the login database. The procedure
            // itself runs below through a DbHelperSQLP built on
            // PubConstant.PrivateConnectionString.
            DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();
            SqlParameter[] Parameters = new SqlParameter[]{
                new SqlParameter("@FldName", SqlDbType.VarChar, 255),
				new SqlParameter("@PageSize", SqlDbType.Int),
				new SqlParameter("@PageIndex", SqlDbType.Int),
				new SqlParameter("@FldSort", SqlDbType.VarChar, 1000),
				new SqlParameter("@Sort", SqlDbType.Int),
				new SqlParameter("@StrCondition", SqlDbType.VarChar, 8000),
                new SqlParameter("@Id", SqlDbType.VarChar, 50),    
				new SqlParameter("@PageCount", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null),
				new SqlParameter("@Counts", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null)};
            // Parameters are filled by position, so these indexes must stay in step with the array
            // order above.
            Parameters[0].Value = "Id,TaskLevelName,Sort,TaskRoleId,TaskRoleName";
            Parameters[1].Value = PageSize;
            Parameters[2].Value = PageIndex;
            Parameters[3].Value = SortField;
            Parameters[4].Value = Sort;
            // The whole SELECT is passed as text in @StrCondition for the procedure to page.
            Parameters[5].Value = "SELECT " + "Id,TaskLevelName,Sort,TaskRoleId,TaskRoleName" + " FROM " + SQLView + " WHERE 1=1 " + StrCondition;
            Parameters[6].Value = SQLParaKey;
            DbHelperSQLP db = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds;
            ds = db.RunProcedure("Proc_System_TurnPage", Parameters, "RetDataSet");
            // The output parameters are read only after RunProcedure returns, which is when their
            // values are available.
            PageCount = Convert.ToInt32(Parameters[7].Value);
            Counts = Convert.ToInt32(Parameters[8].Value);

            return ds;
        }
        #endregion
        #region 重大/重要质量加载数据
        public string GetPointList(DataRow Row)
        {
            int PageCount, Counts;
            // Filters are substring matches. InPopedom is matched against ProjectCode, and the
            // project and point names against their own columns.
            string strWhere = " AND ISNULL(IsDelete,0)=0";
            if (Row.Table.Columns.Contains("InPopedom") && Row["InPopedom"].ToString() != "")
            {
                strWhere = strWhere + " AND ProjectCode like '%" + Row["InPopedom"].ToString().Replace("'", "''") + "%'";
            }
            if (Row.Table.Columns.Contains("ProjectName") && Row["ProjectName"].ToString() != "")
            {
                strWhere = strWhere + " AND ProjectName like '%" + Row["ProjectName"].ToString().Replace("'", "''") + "%'";
            }
            if (Row.Table.Columns.Contains("PointName") && Row["PointName"].ToString() != "")
            {
                strWhere = strWhere + " AND PointName like '%" + Row["PointName"].ToString().Replace("'", "''") + "%'";
            }
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageCount, out Counts,
                                        strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                                        "Sort", 0, "Tb_Qm_Point", "Id");
            String result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }
        #endregion
        #region 重大/重要质量——观察点列表
        public string GetPointObjectList(DataRow Row)
        {
            int PageCount, Counts;
            string strWhere = " AND ISNULL(IsDelete,0)=0";
            if (Row.Table.Columns.Contains("PointId") && Row["PointId"].ToString() != "")
            {
                strWhere = strWhere + " AND PointId = '" + Row["PointId"].ToString().Replace("'", "''") + "'";
            }
            // Fetches one page of observation objects for the point.
            DataSet dt = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageCount, out Counts,
                                        strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                                        "Sort", 0, "view_qm_PointObjectList", "Id");
            // Runs one query per row on the page, fetching up to 100000 linked standards for the
            // row's ObjId.
            for (int i = 0; i < dt.Tables[0].Rows.Count;i++ )
            {
                string strWhere1 = " AND ISNULL(IsDelete,0)=0";
                strWhere1 = strWhere1 + " AND ObjId = '" + dt.Tables[0].Rows[i]["ObjId"].ToString()+"'";
                DataTable dt1 = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageCount, out Counts,
                                        strWhere1, 1, 100000,
                                        "Sort", 0, "view_qm_ObjectStandardList", "Id").Tables[0];
                // Overwrites each row's IsDelete column with the number of standards linked to the
                // object, so the grid shows a count in that field.
                dt.Tables[0].Rows[i]["IsDelete"] = dt1.Rows.Count;
            }
            String result = JSONHelper.ToEasyUiGrid(dt);
            return result;
        }
        #endregion
        #region 重大/重要质量——判断重复
        public string GetPointWhetherThere(DataRow Row)
        {
            string strWhere = "";
            string strPointId = "";
            // For each selected point, finds other undeleted points with the same name. The result
            // is ",id1,id2" with a leading comma, or an empty string when nothing clashes.
            if (Row.Table.Columns.Contains("PointIds") && Row["PointIds"].ToString() != "")
            {
                string [] Point = Row["PointIds"].ToString().Split(',');
                SqlConnection dbCon = new SqlConnection(Bp.LoginSQLConnStr);
                for(int i=0;i<Point.Length;i++)
                {
                    M_Point = B_Point.GetModel(Point[i]);
                    strWhere = "SELECT * FROM Tb_Qm_Point WHERE ISNULL(IsDelete,0)=0 AND Id != @Id AND PointName = @PointName";
                    // Dapper opens and closes the connection when it is closed, and binds Id and
                    // PointName as parameters. A point with no name is compared against an empty
                    // string.
                    List<ELBELIA.Model.Qm.Tb_Qm_Point> tb_qm_point = dbCon.Query<ELBELIA.Model.Qm.Tb_Qm_Point>(strWhere, new { Id = Point[i], PointName = M_Point.PointName ?? "" }).ToList();
                    for (int j = 0; j < tb_qm_point.Count(); j++)
                    {
                        // If two selected points share a name, each finds the other, so both ids
                        // appear in the result.
                        strPointId = strPointId + "," + tb_qm_point[j].Id;
                    }
                }
            }
            return strPointId;
        }
        #endregion
        #region 实测实量问题库-----加载数据
        public string GetProblemList(DataRow Row)
        {
            int PageCount, Counts;
            // Matches ProblemType as a substring and pages the problem view for the grid.
            string strWhere = " AND ISNULL(IsDelete,0)=0";
            if (Row.Table.Columns.Contains("ProblemType") && Row["ProblemType"].ToString() != "")
            {
                strWhere = strWhere + " AND ProblemType like '%" + Row["ProblemType"].ToString().Replace("'", "''") + "%'";
            }
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageCount, out Counts,
                                        strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                                        "Sort", 0, "view_qm_ProblemList", "Id");
            String result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }
        #endregion
        #region 实测实量问题库——查看
        public string SelProblem(DataRow Row)
        {
            int PageCount, Counts;
            string strWhere = " AND ISNULL(IsDelete,0)=0";
            // Without an Id, the filter only excludes deleted rows, and up to 1000 problems are
            // returned as flat JSON.
            if (Row.Table.Columns.Contains("Id") && Row["Id"].ToString() != "")
            {
                strWhere = strWhere + " AND Id = '" + Row["Id"].ToString().Replace("'", "''") + "'";
            }
            DataTable dt = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageCount, out Counts,
                                        strWhere, 1, 1000,
                                        "Sort", 0, "VIEW_QM_SelProblem", "Id").Tables[0];
            String result = JSONHelper.FromDataTable(dt);
            return result;
        }
        #endregion

        #region 项目统计查询
        public string hcpwStatisticsColum(System.Data.DataRow Row)
        {
            string result = "";
            string StyleShow = "";
            string View = "View_Tb_Qm_Task_Ranking_Statistics_File";
            System.Text.StringBuilder strWhere = new System.Text.StringBuilder();
            // Only completed, undeleted tasks are counted. Each optional filter below narrows
            // them, and the date bounds are inclusive at both ends.
            strWhere.Append(" and isnull(isdelete,0)=0 AND TaskStatus='已完成' ");

            if (Row.Table.Columns.Contains("StyleShow") && Row["StyleShow"].ToString().Trim() == "All")
            {
                StyleShow = Row["StyleShow"].ToString().Trim();
            }
            if (Row.Table.Columns.Contains("TaskLevelId") && Row["TaskLevelId"].ToString().Trim() != "")
            {
                strWhere.Append(" and TaskLevelId='" + Row["TaskLevelId"].ToString().Trim().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("Professional") && Row["Professional"].ToString().Trim() != "")
            {
                strWhere.Append(" and Professional='" + Row["Professional"].ToString().Trim().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("BeginDateStart") && Row["BeginDateStart"].ToString().Trim() != "")
            {
                strWhere.Append(" and BeginDate >='" + Row["BeginDateStart"].ToString().Trim().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("BeginDateEnd") && Row["BeginDateEnd"].ToString().Trim() != "")
            {
                strWhere.Append(" and BeginDate <='" + Row["BeginDateEnd"].ToString().Trim().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("EndDateStart") && Row["EndDateStart"].ToString().Trim() != "")
            {
                strWhere.Append(" and EndDate >='" + Row["EndDateStart"].ToString().Trim().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("EndDateEnd") && Row["EndDateEnd"].ToString().Trim() != "")
            {
                strWhere.Append(" and EndDate <='" + Row["EndDateEnd"].ToString().Trim().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("CheckTimeStart") && Row["CheckTimeStart"].ToString().Trim() != "")
            {
                strWhere.Append(" and CheckTime >='" + Row["CheckTimeStart"].ToString().Trim().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("CheckTimeEnd") && Row["CheckTimeEnd"].ToString().Trim() != "")
            {
                strWhere.Append(" and CheckTime <='" + Row["CheckTimeEnd"].ToString().Trim().Replace("'", "''") + "'");
            }

            DataTable dt = new DataTable();
            DbHelperSQLP DbHelperSQLPObj = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // Reads only the profession code and name for the matching tasks, through the private
            // connection string.
            dt = DbHelperSQLPObj.Query("SELECT Professional,ProfessionalName FROM " + View
                                        + " WHERE 1=1 " + strWhere.ToString()).Tables[0];
            DataView dv = new DataView(dt);
            // ToTable(true, ...) keeps distinct rows over the columns GetColumnsByDataTable
            // returns, so repeated professions collapse to single entries for the column headers.
            dt = dv.ToTable(true, GetColumnsByDataTable(dt));
            result = JSONHelper.FromDataTable(dt);
            return result;
        }
        #endregion
    }
}
