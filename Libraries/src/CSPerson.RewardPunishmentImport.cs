/*
 * Imports reward and punishment records from an uploaded Excel sheet and lists imported records by
 * business id. SavaPersonJC loads the sheet through OLE DB into a DataTable, then makes two passes
 * over its rows. The first pass only validates, collecting HTML-encoded messages per person. If
 * any message was collected, nothing is inserted and the messages are returned. Otherwise a second
 * pass re-resolves each person and inserts one Tb_Pm_RewardPunishment per row, and the method
 * returns a summary string. GetJcDrList reads records back from an edit view as EasyUI JSON.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Data.SqlClient;
using ELBELIA.Model;
using ELBELIA.Model.Pm;
using ELBELIA.BLL.Pm;
using System.Transactions;
using ELBELIA.Model.Sys;
using ELBELIA.DBUtility;
using Dapper;
using DapperExtensions;

namespace Libraries
{
    /// <summary>
    /// 用于人员账户管理（添加、修改）
    /// </summary>
    public partial class CSPerson : PubInfo
    {
        #region 修改
        /// <summary>
        /// 奖惩信息导入
        /// </summary>
        private string SavaPersonJC(DataRow Row)
        {
            // Status sentinel for the whole method: it stays "true" on the normal path, becomes
            // "html" when validation fails, or holds an error text. It is rewritten into the final
            // user message at the end.
            string str = "true";
            DateTime RegDate = System.DateTime.Now;
            DataTable upTab = new DataTable();
            try
            {
                string strSql = "SELECT * FROM [" + AppGlobal.ChkStr(Row["TableName"].ToString()) + "]";
                // HDR=YES makes the sheet's first row the column names, which is why every cell
                // below is read by its Chinese header text. IMEX=1 reads mixed-type columns as
                // text, so dates and numbers arrive as strings and are parsed explicitly.
                string Str = "Provider=Microsoft.ACE.OLEDB.12.0; Data Source=" + Row["FilePath"].ToString() + "; Extended Properties='Excel 8.0;HDR=YES;IMEX=1;'";
                OleDbConnection conn = new OleDbConnection(Str);
                OleDbDataAdapter olecmd = new OleDbDataAdapter(strSql, conn);
                olecmd.Fill(upTab);
            }
            catch (Exception ex)
            {
                // A sheet that cannot be opened or read ends the import at once with this prefixed
                // message, before any validation runs.
                str = "绑定上传的Excel错误." + ex.Message.ToString();
                return str;
            }

            #region 逻辑
            Bll_Tb_Pm_SalaryData B_SalaryData = new Bll_Tb_Pm_SalaryData();

            Tb_Pm_PersonList modelPerson = new Tb_Pm_PersonList();
            Bll_Tb_Pm_RewardPunishment B_RewardPunishment = new Bll_Tb_Pm_RewardPunishment();

            Bll_Tb_Pm_PersonList B_PersonList = new Bll_Tb_Pm_PersonList();
            Bll_Tb_Pm_SalaryItem B_SalaryItem = new Bll_Tb_Pm_SalaryItem();
            Bll_Tb_Pm_Dictionary B_Dict = new Bll_Tb_Pm_Dictionary();
            Bll_Tb_Pm_SalaryTemplateItem B_SalaryTempItem = new Bll_Tb_Pm_SalaryTemplateItem();
            // Counts rows actually inserted in the second pass; it feeds the "导入成功" count in the
            // result.
            int zt = 0;
            // Accumulates one "<br/>"-prefixed, HTML-encoded message per problem. Its content
            // after the first pass decides whether anything is inserted at all.
            StringBuilder strMsg = new StringBuilder();

            #endregion
            try
            {
                // The template must have exactly 13 columns. The thrown message is caught by the
                // outer catch and returned as the result.
                if (upTab.Columns.Count != 13)
                {
                    throw new Exception("上传模版的列数不对,请确定后重新导入.(当前列数:" + upTab.Columns.Count.ToString() + ")");
                }
                Tb_Pm_RewardPunishment model = new Tb_Pm_RewardPunishment();
                DataTable Dt = new DataTable();//工资表结账情况（判断重计算的人员是否已结账）
                Bll_Tb_Pm_SalaryCheckOut B_SalaryCheckOut = new Bll_Tb_Pm_SalaryCheckOut();
                DataTable dtSubmit = new DataTable();//工资项目新增状态
                DataTable dtPer = new DataTable();
                DataSet CellData = new DataSet();
                // One connection serves all Dapper lookups of the validation pass. The insert pass
                // replaces it with a fresh one.
                IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);

                for (int i = 0; i < upTab.Rows.Count; i++)
                {
                    string ssName = "";
                    // A new model per row keeps values from a previous row from leaking into this
                    // one.
                    model = new Tb_Pm_RewardPunishment();
                    if (upTab.Columns.Contains("奖惩人员") && !String.IsNullOrEmpty(upTab.Rows[i]["奖惩人员"].ToString()))
                    {
                        ssName = AppGlobal.StrToStr(upTab.Rows[i]["奖惩人员"].ToString().Trim()); //送审姓名
                        string ssIdCard = AppGlobal.StrToStr(upTab.Rows[i]["身份证号"].ToString().Trim()); //送审身份证
                        string strWhere = "";
                        DynamicParameters args = new DynamicParameters();
                        // A name written as "code-name" is split at the first '-'. The part before
                        // it is matched against WorkSign and the rest against Name. For example,
                        // "A01-Zhang" looks up WorkSign "A01" with Name "Zhang", and no ID card is
                        // needed.
                        if (ssName.IndexOf('-') > -1)
                        {
                            strWhere = " WorkSign =@WorkSign ";
                            args.Add("WorkSign", ssName.Substring(0, ssName.IndexOf('-')));
                            ssName = ssName.Substring(ssName.IndexOf('-') + 1, ssName.Length - 1 - ssName.IndexOf('-'));
                            strWhere = strWhere + " AND  Name =@Name ";
                            args.Add("Name", ssName);
                        }
                        else
                        {
                            // Without a '-' the ID card number is required. A row with a name but
                            // no ID card gets a message and skips every later check.
                            if (upTab.Columns.Contains("身份证号") && !String.IsNullOrEmpty(upTab.Rows[i]["身份证号"].ToString()))
                            {
                                strWhere = " Name =@Name AND PaperCode=@PaperCode ";
                                args.Add("Name", ssName);
                                args.Add("PaperCode", ssIdCard);
                            }
                            else
                            {
                                strMsg.Append("<br/>" + HttpUtility.HtmlEncode(ssName) + "-请输入身份证号！");
                                continue;
                            }
                        }

                        // Only undeleted people who have an entry or formal date and are marked as
                        // paid ("是") can receive a record. Anyone else counts as not found.
                        strWhere += " AND ISNULL(IsDelete,0)=0   AND (ISNULL(EntryDate,'')<>''  OR  ISNULL(FormalDate,'')<>'')    ";
                        strWhere += " AND IsSalary ='是' ";

                        modelPerson = conn.Query<Tb_Pm_PersonList>("select top 1 * from Tb_Pm_PersonList where " + strWhere, args).SingleOrDefault();

                        if (modelPerson != null)
                        {
                            model.Pid = modelPerson.Id;
                        }
                        else
                        {
                            // An unresolved person skips the rest of the row, so the checks below
                            // always have a modelPerson for this row.
                            strMsg.Append("<br/>" + HttpUtility.HtmlEncode(ssName) + ":未能找到，请确定后导入。");
                            continue;
                        }
                    }
                    else
                    {
                        strMsg.Append("<br/>人员姓名不能为空！");
                        continue;
                    }

                    DateTime dtCheck = System.DateTime.MinValue;
                    if (upTab.Columns.Contains("考核时间"))
                    {
                        // On a failed parse, TryParse leaves dtCheck at DateTime.MinValue. The
                        // message is recorded but the row's other checks still run with that
                        // value.
                        if (DateTime.TryParse(upTab.Rows[i]["考核时间"].ToString(), out dtCheck))
                        {

                        }
                        else
                        {
                            strMsg.Append("<br/>人员 ‘" + HttpUtility.HtmlEncode(ssName) + "’：考核时间格式‘" + HttpUtility.HtmlEncode(upTab.Rows[i]["考核时间"].ToString().Trim()) + "’错误，请检查后导入。");
                        }
                    }
                    else
                    {
                        strMsg.Append("<br/>人员 ‘" + HttpUtility.HtmlEncode(ssName) + "’：考核时间不能为空！");
                    }

                    // Rejects months whose payroll is already closed for the person's department.
                    // Year and month come from the check time, not from "记入工资年月", and are compared
                    // as unpadded text: a March check time gives SalaryMonth='3'.
                    Dt = B_SalaryCheckOut.GetList("DepCode='" + modelPerson.DepCode.ToString() + "' AND IsCheckOut=1 AND SalaryYear='" + dtCheck.Year.ToString() + "' AND SalaryMonth='" + dtCheck.Month.ToString() + "'").Tables[0];
                    if (Dt.Rows.Count > 0)
                    {
                        strMsg.Append("<br/>人员 ‘" + HttpUtility.HtmlEncode(ssName) + "’：新增的月份已结账！");
                    }
                    if (upTab.Columns.Contains("记入工资年月") && !String.IsNullOrEmpty(upTab.Rows[i]["记入工资年月"].ToString()))
                        model.SalaryMonth = Convert.ToDateTime(AppGlobal.StrToStr(upTab.Rows[i]["记入工资年月"].ToString())).ToString("yyyy-MM"); //记入工资年月
                    else
                    {
                        strMsg.Append("<br/>人员 ‘" + HttpUtility.HtmlEncode(ssName) + "’：记入工资年月不能为空！");
                    }

                    Bll_Tb_Pm_DepartSalarySubmit B_submit = new Bll_Tb_Pm_DepartSalarySubmit();
                    // The "yyyy-MM" string is parsed back to get year and month. If it was left
                    // unset above, Convert.ToDateTime on a null string gives year 1, month 1. The
                    // department matches when its code appears anywhere in DepCodeList. Any
                    // checked, final-checked, in-review or approved submission blocks the row.
                    dtSubmit = B_submit.GetList(" salaryyear='" + Convert.ToDateTime(model.SalaryMonth).Year.ToString() + "' AND SALARYMONTH='" + Convert.ToDateTime(model.SalaryMonth).Month.ToString() + "' AND DepCodeList LIKE '%" + modelPerson.DepCode.ToString() + "%' AND (ISNULL(IsCheck,'')='是' OR ISNULL(IsFinalCheck,'')='是' OR ISNULL(CheckState,'')='审核中' OR ISNULL(CheckState,'')='已审核')").Tables[0];
                    if (dtSubmit.Rows.Count > 0)
                    {
                        strMsg.Append("<br/>人员 ‘" + HttpUtility.HtmlEncode(ssName) + "’：新增工资项目已提交审核,无法新增！");
                    }

                    // An existing, undeleted salary record for the person in the check-time month
                    // means pay is already generated. The row is reported and its remaining checks
                    // are skipped.
                    Tb_Pm_SalaryData modelSalary = conn.Query<Tb_Pm_SalaryData>("select top 1 * from Tb_Pm_SalaryData where ISNULL(IsDelete,0)=0 and PersonId='" + modelPerson.Id.ToString() + "' AND SalaryYear='" + dtCheck.Year.ToString() + "' AND SalaryMonth='" + dtCheck.Month.ToString() + "' ").SingleOrDefault();

                    if (modelSalary != null)
                    {
                        strMsg.Append("<br/>人员 ‘" + HttpUtility.HtmlEncode(ssName) + "’：已生成工资,不能重复生成."); continue;
                    }
                    if (upTab.Columns.Contains("奖惩编号") && !String.IsNullOrEmpty(upTab.Rows[i]["奖惩编号"].ToString()))
                    {
                        model.Num = AppGlobal.StrToStr(upTab.Rows[i]["奖惩编号"].ToString().Trim());//奖惩编号
                    }
                    else
                    {
                        // A missing number is generated for this person and written back into the
                        // sheet's cell. The insert pass then reads the same number from upTab
                        // instead of generating a second one.
                        model.Num = getRewardPunishmentNum(Row, model.Pid);//奖惩编号
                        upTab.Rows[i]["奖惩编号"] = model.Num;
                    }

                    if (upTab.Columns.Contains("奖惩性质") && !String.IsNullOrEmpty(upTab.Rows[i]["奖惩性质"].ToString()))
                        model.Type = AppGlobal.StrToStr(upTab.Rows[i]["奖惩性质"].ToString().Trim());//奖惩性质
                    else
                    {
                        strMsg.Append("<br/>人员 ‘" + HttpUtility.HtmlEncode(ssName) + "’：奖惩性质不能为空！");
                    }

                    if (upTab.Columns.Contains("奖惩类别") && !String.IsNullOrEmpty(upTab.Rows[i]["奖惩类别"].ToString()))
                    {

                        model.SalaryId = AppGlobal.StrToStr(upTab.Rows[i]["奖惩类别"].ToString().Trim());
                        // Validates the category name against the dictionary, with single quotes
                        // doubled for the SQL text. The row only gets a message here; the insert
                        // pass repeats the lookup to set SalaryId.
                        CellData = B_Dictionary.GetList(" DTYPE='奖惩类别' AND NAME='" + AppGlobal.StrToStr(upTab.Rows[i]["奖惩类别"].ToString().Trim()).Replace("'", "''") + "' ");
                        if (CellData.Tables.Count > 0 && CellData.Tables[0].Rows.Count > 0)
                            model.SalaryId = AppGlobal.StrToStr(CellData.Tables[0].Rows[0]["Id"].ToString());
                        else
                        {
                            strMsg.Append("<br/>人员 ‘" + HttpUtility.HtmlEncode(ssName) + "’：" + HttpUtility.HtmlEncode(upTab.Rows[i]["奖惩类别"].ToString().Trim()) + "未能找到，请确定后导入。");
                        }

                    }
                    else
                    {
                        strMsg.Append("<br/>人员 ‘" + HttpUtility.HtmlEncode(ssName) + "’：奖惩类别不能为空！");
                    }

                    if (upTab.Columns.Contains("奖惩原因") && !String.IsNullOrEmpty(upTab.Rows[i]["奖惩原因"].ToString()))
                        model.Reason = AppGlobal.StrToStr(upTab.Rows[i]["奖惩原因"].ToString().Trim());
                    if (upTab.Columns.Contains("奖惩方式") && !String.IsNullOrEmpty(upTab.Rows[i]["奖惩方式"].ToString()))
                    {
                        model.RewardsMode = AppGlobal.StrToStr(upTab.Rows[i]["奖惩方式"].ToString().Trim());
                        // Only the exact text "金额" selects an amount. Any other non-empty mode,
                        // such as "分数", is treated as a score. The stored mode is then rewritten
                        // to "money" or "score", and the matching value column is required.
                        if (model.RewardsMode == "金额")
                        {
                            if (upTab.Columns.Contains("奖惩金额") && !String.IsNullOrEmpty(upTab.Rows[i]["奖惩金额"].ToString()))
                            {
                                model.RewardsMode = "money";
                                model.BaseValue = AppGlobal.StrToDec(upTab.Rows[i]["奖惩金额"].ToString().Trim());
                            }
                            else
                            {
                                strMsg.Append("<br/>人员 ‘" + HttpUtility.HtmlEncode(ssName) + "’：奖惩金额不能为空！");
                            }
                        }
                        else
                        {
                            if (upTab.Columns.Contains("奖惩分数") && !String.IsNullOrEmpty(upTab.Rows[i]["奖惩分数"].ToString()))
                            {
                                model.RewardsMode = "score";
                                model.BaseValue = AppGlobal.StrToDec(upTab.Rows[i]["奖惩分数"].ToString().Trim());
                            }
                            else
                            {
                                strMsg.Append("<br/>人员 ‘" + HttpUtility.HtmlEncode(ssName) + "’：奖惩分数不能为空！");
                            }
                        }

                    }
                    else
                    {
                        strMsg.Append("<br/>人员 ‘" + HttpUtility.HtmlEncode(ssName) + "’：奖惩方式不能为空！");
                    }
                    if (upTab.Columns.Contains("考核人") && !String.IsNullOrEmpty(upTab.Rows[i]["考核人"].ToString()))
                        model.CheckUser = AppGlobal.StrToStr(upTab.Rows[i]["考核人"].ToString().Trim());

                    // Check time is optional at this point, but a present value has already been
                    // parse-checked above.
                    if (upTab.Columns.Contains("考核时间") && !String.IsNullOrEmpty(upTab.Rows[i]["考核时间"].ToString()))
                        model.CheckDate = AppGlobal.StrToDate(upTab.Rows[i]["考核时间"].ToString().Trim());

                    if (upTab.Columns.Contains("经办人") && !String.IsNullOrEmpty(upTab.Rows[i]["经办人"].ToString()))
                        model.Managers = AppGlobal.StrToStr(upTab.Rows[i]["经办人"].ToString().Trim());
                    else
                    {
                        strMsg.Append("<br/>人员 ‘" + HttpUtility.HtmlEncode(ssName) + "’：经办人不能为空！"); continue;
                    }
                }

                // Any collected message blocks the whole import: no row is inserted, even if most
                // rows were valid. Every message starts with "<br/>", so a non-empty builder
                // always passes the length test.
                if (strMsg.ToString().Trim() != "" && strMsg.ToString().Trim().Length > 1)
                {
                    str = "html";
                }
                else
                {
                    // Insert pass. It repeats the validation pass's lookups without reporting,
                    // because every row reaching it has already passed all checks.
                    conn = new SqlConnection(Bp.LoginSQLConnStr);
                    for (int i = 0; i < upTab.Rows.Count; i++)
                    {
                        string ssName = "";
                        model = new Tb_Pm_RewardPunishment();
                        if (upTab.Columns.Contains("奖惩人员") && !String.IsNullOrEmpty(upTab.Rows[i]["奖惩人员"].ToString()))
                        {
                            ssName = AppGlobal.StrToStr(upTab.Rows[i]["奖惩人员"].ToString().Trim()); //送审姓名
                            string ssIdCard = AppGlobal.StrToStr(upTab.Rows[i]["身份证号"].ToString().Trim()); //送审身份证
                            string strWhere = "";
                            DynamicParameters args = new DynamicParameters();
                            // Same person resolution as the first pass, so each row maps to the
                            // person it was validated against.
                            if (ssName.IndexOf('-') > -1)
                            {
                                strWhere = " WorkSign =@WorkSign ";
                                args.Add("WorkSign", ssName.Substring(0, ssName.IndexOf('-')));
                                ssName = ssName.Substring(ssName.IndexOf('-') + 1, ssName.Length - 1 - ssName.IndexOf('-'));
                                strWhere = strWhere + " AND  Name =@Name ";
                                args.Add("Name", ssName);
                            }
                            else
                            {
                                if (upTab.Columns.Contains("身份证号") && !String.IsNullOrEmpty(upTab.Rows[i]["身份证号"].ToString()))
                                {
                                    strWhere = " Name =@Name AND PaperCode=@PaperCode ";
                                    args.Add("Name", ssName);
                                    args.Add("PaperCode", ssIdCard);
                                }
                            }

                            strWhere += " AND ISNULL(IsDelete,0)=0   AND (ISNULL(EntryDate,'')<>''  OR  ISNULL(FormalDate,'')<>'')    ";
                            strWhere += " AND IsSalary ='是' ";

                            modelPerson = conn.Query<Tb_Pm_PersonList>("select top 1 * from Tb_Pm_PersonList where " + strWhere, args).SingleOrDefault();

                            if (modelPerson != null)
                            {
                                model.Pid = modelPerson.Id;
                            }
                            else
                            {
                                modelPerson.Id = "0";
                            }
                        }
                        DateTime dtCheck = System.DateTime.MinValue;
                        if (upTab.Columns.Contains("考核时间"))
                        {
                            // A valid check time is copied to the model here and set again further
                            // down through AppGlobal.StrToDate.
                            if (DateTime.TryParse(upTab.Rows[i]["考核时间"].ToString(), out dtCheck))
                            {
                                model.CheckDate = dtCheck;
                            }
                        }
                        if (upTab.Columns.Contains("记入工资年月") && !String.IsNullOrEmpty(upTab.Rows[i]["记入工资年月"].ToString()))
                            model.SalaryMonth = Convert.ToDateTime(AppGlobal.StrToStr(upTab.Rows[i]["记入工资年月"].ToString())).ToString("yyyy-MM"); //记入工资年月

                        // Same salary-existence check as the first pass, keyed on the check-time
                        // year and month. Rows with salary data fall into the empty branch and are
                        // left out silently.
                        Tb_Pm_SalaryData modelSalary = conn.Query<Tb_Pm_SalaryData>("select top 1 * from Tb_Pm_SalaryData where ISNULL(IsDelete,0)=0 and PersonId='" + modelPerson.Id.ToString() + "' AND SalaryYear='" + dtCheck.Year.ToString() + "' AND SalaryMonth='" + dtCheck.Month.ToString() + "' ").SingleOrDefault();

                        if (modelSalary != null)
                        {
                        }
                        else
                        {
                            // After the first pass every row has a number, either its own or the
                            // generated one written back into the sheet.
                            if (upTab.Columns.Contains("奖惩编号") && !String.IsNullOrEmpty(upTab.Rows[i]["奖惩编号"].ToString()))
                                model.Num = AppGlobal.StrToStr(upTab.Rows[i]["奖惩编号"].ToString().Trim());//奖惩编号

                            if (upTab.Columns.Contains("奖惩性质") && !String.IsNullOrEmpty(upTab.Rows[i]["奖惩性质"].ToString()))
                                model.Type = AppGlobal.StrToStr(upTab.Rows[i]["奖惩性质"].ToString().Trim());//奖惩性质

                            if (upTab.Columns.Contains("奖惩类别") && !String.IsNullOrEmpty(upTab.Rows[i]["奖惩类别"].ToString()))
                            {
                                // Parameterized lookup of the category. SalaryId is only assigned
                                // when a dictionary entry with that name exists.
                                ELBELIA.Model.Pm.Tb_Pm_Dictionary dict = conn.Query<Tb_Pm_Dictionary>("select top 1 * from Tb_Pm_Dictionary where  DTYPE='奖惩类别' AND NAME=@Name ", new { Name = AppGlobal.StrToStr(upTab.Rows[i]["奖惩类别"].ToString().Trim()) }).SingleOrDefault();
                                if (dict != null)
                                {
                                    model.SalaryId = dict.Id;
                                }
                            }
                            // The "工资项目" column is not checked in the first pass. It is only
                            // resolved here, against the person's own salary template items whose
                            // rule is "绩效考评". SalaryItemId stays unset when the column is empty or
                            // no item matches.
                            if (upTab.Columns.Contains("工资项目") && !String.IsNullOrEmpty(upTab.Rows[i]["工资项目"].ToString()))
                            {
                                string sql = " select top 1 ItemCode FROM View_Tb_Pm_PersonSalaryTemplateItem_Filter " +
                                    " where CalRule='绩效考评' " +
                                    " and salaryname =@SalaryName " +
                                    " AND PersonId=@PersonId ";
                                RewardPunishmentItemCode cmodel = conn.Query<RewardPunishmentItemCode>(sql, new { SalaryName = AppGlobal.StrToStr(upTab.Rows[i]["工资项目"].ToString().Trim()), PersonId = model.Pid }).SingleOrDefault();
                                if (cmodel != null)
                                {
                                    model.SalaryItemId = cmodel.ItemCode.ToString();
                                }
                            }

                            if (upTab.Columns.Contains("奖惩原因") && !String.IsNullOrEmpty(upTab.Rows[i]["奖惩原因"].ToString()))
                                model.Reason = AppGlobal.StrToStr(upTab.Rows[i]["奖惩原因"].ToString().Trim());
                            if (upTab.Columns.Contains("奖惩方式") && !String.IsNullOrEmpty(upTab.Rows[i]["奖惩方式"].ToString()))
                            {
                                model.RewardsMode = AppGlobal.StrToStr(upTab.Rows[i]["奖惩方式"].ToString().Trim());
                                // Same mode mapping as the validation pass: "金额" becomes "money"
                                // with the amount column, and anything else becomes "score" with
                                // the score column.
                                if (model.RewardsMode == "金额")
                                {
                                    if (upTab.Columns.Contains("奖惩金额") && !String.IsNullOrEmpty(upTab.Rows[i]["奖惩金额"].ToString()))
                                    {
                                        model.RewardsMode = "money";
                                        model.BaseValue = AppGlobal.StrToDec(upTab.Rows[i]["奖惩金额"].ToString().Trim());
                                    }
                                }
                                else
                                {
                                    if (upTab.Columns.Contains("奖惩分数") && !String.IsNullOrEmpty(upTab.Rows[i]["奖惩分数"].ToString()))
                                    {
                                        model.RewardsMode = "score";
                                        model.BaseValue = AppGlobal.StrToDec(upTab.Rows[i]["奖惩分数"].ToString().Trim());
                                    }
                                }

                            }
                            if (upTab.Columns.Contains("考核人") && !String.IsNullOrEmpty(upTab.Rows[i]["考核人"].ToString()))
                                model.CheckUser = AppGlobal.StrToStr(upTab.Rows[i]["考核人"].ToString().Trim());

                            if (upTab.Columns.Contains("考核时间") && !String.IsNullOrEmpty(upTab.Rows[i]["考核时间"].ToString()))
                                model.CheckDate = AppGlobal.StrToDate(upTab.Rows[i]["考核时间"].ToString().Trim());

                            if (upTab.Columns.Contains("经办人") && !String.IsNullOrEmpty(upTab.Rows[i]["经办人"].ToString()))
                                model.Managers = AppGlobal.StrToStr(upTab.Rows[i]["经办人"].ToString().Trim());

                            // Imported records are stored directly as approved, with a new GUID as
                            // Id and the current time as RegDate.
                            model.CheckState = "已审核";
                            model.Id = Guid.NewGuid().ToString();
                            model.RegDate = DateTime.Now;
                            // Inserted through the DapperExtensions Insert mapping for
                            // Tb_Pm_RewardPunishment. Only successful inserts are counted in zt.
                            conn.Insert<Tb_Pm_RewardPunishment>(model);
                            zt++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in either pass, including the column-count check, returns only its
                // message, and the summary below is not built.
                str = ex.Message.ToString();
                return str;
            }
            if (str == "true")
            {
                // When the validation pass collected nothing, this yields "导入成功：N条", where N is
                // the number of inserted rows.
                if (strMsg.ToString().Trim() != "")
                {
                    str = "导入成功：" + zt.ToString() + "条，导入失败人员：" + strMsg.ToString();
                }
                else
                {
                    str = "导入成功：" + zt.ToString() + "条";
                }
            }
            else if (str == "html")
            {
                // On validation failure the caller receives only the HTML message list, without a
                // success count.
                str = strMsg.ToString();
            }
            return str;
        }

        /// <summary>奖惩导入信息</summary>
        /// <param name="Row"></param>
        public string GetJcDrList(DataRow Row)
        {
            // Returns an empty string when the row has no BussId column or its value is empty.
            string str = "";
            if (Row.Table.Columns.Contains("BussId") && !String.IsNullOrEmpty(Row["BussId"].ToString()))
            {
                // Reads every record of the business id from the edit view, with single quotes
                // doubled in the id. The first result table is converted to EasyUI grid JSON.
                str = JSONHelper.DataTableToEasyUiJson(new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("SELECT *FROM View_Tb_Pm_RewardPunishment_Edit_Filter WHERE BussId='" + Row["BussId"]?.ToString().Replace("'", "''") + "'").Tables[0]);
            }
            return str;
        }
        #endregion

    



    }
}
