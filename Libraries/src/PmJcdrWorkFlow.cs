/*
 * Handles the workflow steps for a batch of reward and punishment records imported from an
 * uploaded spreadsheet. Save reads the sheet and validates each row against the person, period and
 * dictionary tables. It inserts one detail row per sheet row plus a single header row, all under
 * one transaction and keyed by the incoming BussId. Complete, Cancel and Reject later look up that
 * header and its detail rows by the same id, stamp the same status text on both, and record the
 * time and the logged-in user on the header. The two model fields are shared instance state that
 * each method overwrites before use.
 */
using System;
using System.Linq;
using System.Data;
using System.Transactions;
using Common;

namespace Libraries
{
  /// <summary>
  /// Workflow handler plugged into the BussFlowForm base. Each override returns a string result,
  /// where "true" means success and any other text is a message for the caller.
  /// </summary>
  public  class PmJcdrWorkFlow: BussFlowForm
    {
        /// <summary>
        /// Reused as scratch objects across methods. Every method reassigns them before reading, so
        /// values from an earlier call are replaced rather than relied on.
        /// </summary>
        private ELBELIA.BLL.Pm.Bll_Tb_Pm_RewardPunishment B_Bll = new ELBELIA.BLL.Pm.Bll_Tb_Pm_RewardPunishment();
        private ELBELIA.Model.Pm.Tb_Pm_RewardPunishment M_Model = new ELBELIA.Model.Pm.Tb_Pm_RewardPunishment();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_RewardsGuideInto B_RewardsGuideInto = new ELBELIA.BLL.Pm.Bll_Tb_Pm_RewardsGuideInto();
        ELBELIA.Model.Pm.Tb_Pm_RewardsGuideInto M_RewardsGuideInto = new ELBELIA.Model.Pm.Tb_Pm_RewardsGuideInto();
        public override string Del(string Id)
        {
            return "";
        }
        public override string Select(DataRow Row)
        {
            return "";
        }
        /// <summary>
        /// Marks the header and every detail row sharing this BussId with the not-approved status.
        /// The header is loaded first but written last, after the loop over the detail rows. None
        /// of these updates runs inside a transaction.
        /// </summary>
        public override string Cancel(string Id)
        {
            M_RewardsGuideInto = B_RewardsGuideInto.GetModel(Id);
            M_RewardsGuideInto.CheckStatus = "审核不通过";
            M_RewardsGuideInto.CheckStatusDate =DateTime.Now;
            M_RewardsGuideInto.CheckStatusMan = new BasePage().LoginUserName;
            // Detail rows are linked to the header only through BussId, which SavaPersonJC set to
            // the same value as the header ID.
            DataTable table1 = B_Bll.GetList(" BussId='" + AppGlobal.CutSqlStr(Id) + "'").Tables[0];
            for (int i = 0; i < table1.Rows.Count; i++)
            {
                M_Model = new ELBELIA.Model.Pm.Tb_Pm_RewardPunishment();
                // Builds a fresh model from the row, so only CheckState differs from the stored
                // record when Update writes it back.
                M_Model = BaseModel<ELBELIA.Model.Pm.Tb_Pm_RewardPunishment>.ToModel(table1.Rows[i]);
                M_Model.CheckState = "审核不通过";
                B_Bll.Update(M_Model);
            }
            B_RewardsGuideInto.Update(M_RewardsGuideInto);
            return "true";
        }

        /// <summary>
        /// Approval path. It mirrors Cancel with the approved status, but updates the detail rows
        /// before loading the header.
        /// </summary>
        public override string Complete(string Id)
        {
            DataTable table1 = new ELBELIA.BLL.Pm.Bll_Tb_Pm_RewardPunishment().GetList("BussId='" + AppGlobal.CutSqlStr(Id) + "'").Tables[0];
            for (int i = 0; i < table1.Rows.Count; i++)
            {
                M_Model = new ELBELIA.Model.Pm.Tb_Pm_RewardPunishment();
                M_Model = BaseModel<ELBELIA.Model.Pm.Tb_Pm_RewardPunishment>.ToModel(table1.Rows[i]);
                M_Model.CheckState = "已审核";
                B_Bll.Update(M_Model);
            }
            M_RewardsGuideInto = B_RewardsGuideInto.GetModel(Id);
            M_RewardsGuideInto.CheckStatus = "已审核";
            M_RewardsGuideInto.CheckStatusDate = DateTime.Now;
            M_RewardsGuideInto.CheckStatusMan = new BasePage().LoginUserName;
            B_RewardsGuideInto.Update(M_RewardsGuideInto);
            return "true";
        }

        public override string DataRequest(DataRow Row)
        {
            string ret = "";
            return ret;
        }

        /// <summary>
        /// Returns a one-element JSON array carrying the id unescaped. For example, Id "x1" gives
        /// [{"jcdrBussId":"x1"}].
        /// </summary>
        public override string Edit(string Id)
        {
            return "[{\"jcdrBussId\":\"" + Id + "\"}]";
        }

        /// <summary>
        /// Rejection path, with the same steps and ordering as Cancel but using the rejected status
        /// text.
        /// </summary>
        public override string Reject(string Id)
        {
            M_RewardsGuideInto = B_RewardsGuideInto.GetModel(Id);
            M_RewardsGuideInto.CheckStatus = "驳回";
            M_RewardsGuideInto.CheckStatusDate = DateTime.Now;
            M_RewardsGuideInto.CheckStatusMan = new BasePage().LoginUserName;
            DataTable table1 = B_Bll.GetList(" BussId='" + AppGlobal.CutSqlStr(Id) + "'").Tables[0];
            for (int i = 0; i < table1.Rows.Count; i++)
            {
                M_Model = new ELBELIA.Model.Pm.Tb_Pm_RewardPunishment();
                M_Model = BaseModel<ELBELIA.Model.Pm.Tb_Pm_RewardPunishment>.ToModel(table1.Rows[i]);
                M_Model.CheckState = "驳回";
                B_Bll.Update(M_Model);
            }
            B_RewardsGuideInto.Update(M_RewardsGuideInto);
            return "true";
        }

        public override string Save(DataRow Row)
        {
            return SavaPersonJC(Row);
        }

        public override string View()
        {
            return "FormView/jcdrWorkFlow.html";
        }

        /// <summary>
        /// Returns "false" when the role check fails. It returns an error message when the sheet
        /// cannot be read or any row fails validation, and "true" only after every row and the
        /// header are added and the scope is completed.
        /// </summary>
        private string SavaPersonJC(DataRow Row)
        {
            string Info = "true";
            // The permission check compares the string "false". Any other return value lets the
            // import proceed.
            if (BaseFun.CheckIsCanOperate(Global_Var.LoginRoles.ToString(), "1005") == "false")
            {
                return "false";
            }
            ELBELIA.BLL.Pm.Bll_Tb_Pm_Dictionary BLLDic = new ELBELIA.BLL.Pm.Bll_Tb_Pm_Dictionary();
            DateTime CheckDate = System.DateTime.Now;
            //查找上传的Excel的内容。
            DataTable dt = new DataTable();
            try
            {
                // Reads the sheet named by Row["TableName"] from the file at Row["FilePath"].
                string sql = "SELECT * FROM [" + AppGlobal.CutSqlStr(AppGlobal.ChkStr(Row["TableName"].ToString())) + "]";
                System.Data.OleDb.OleDbConnectionStringBuilder conBuilder = new System.Data.OleDb.OleDbConnectionStringBuilder();
                conBuilder.Provider = "Microsoft.ACE.OLEDB.12.0";
                conBuilder.DataSource = AppGlobal.CutSqlStr(Row["FilePath"].ToString());
                // HDR=YES makes the first sheet row supply the column names used below. IMEX=1
                // reads mixed-type columns as text, so cells arrive as strings to be parsed here.
                conBuilder["Extended Properties"] = "Excel 8.0;HDR=YES;IMEX=1;";
                string strCon = conBuilder.ConnectionString;
                System.Data.OleDb.OleDbConnection objOleDbConn = new System.Data.OleDb.OleDbConnection(strCon);
                System.Data.OleDb.OleDbDataAdapter objOleDbDa = new System.Data.OleDb.OleDbDataAdapter(sql, objOleDbConn);
                objOleDbDa.Fill(dt);
            }
            catch (Exception ex)
            {
                // Read failures return before any transaction is opened, so nothing has been
                // written yet.
                Info = "绑定上传的Excel错误." + ex.Message.ToString();
                return Info;
            }
            ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryData BSalaryData = new ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryData();
            ELBELIA.Model.Pm.Tb_Pm_PersonList MPersonList = new ELBELIA.Model.Pm.Tb_Pm_PersonList();
            ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList BPersonList = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList();
            ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryItem BSalaryItem = new ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryItem();
            ELBELIA.BLL.Pm.Bll_Tb_Pm_Dictionary BLLDicList = new ELBELIA.BLL.Pm.Bll_Tb_Pm_Dictionary();
            ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryTemplateItem Bll_Tb_Pm_SalaryTemplateItem = new ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryTemplateItem();
            // The using wraps the whole try. Any return or throw inside it disposes the scope
            // without Complete, so detail rows added for earlier sheet rows are rolled back too.
            using (TransactionScope Scope = new TransactionScope())
            try
            {
                int NoUpload = 0;
                // Checked once before the loop. A sheet with exactly 13 columns and no data rows
                // still reaches the header insert, with GuideIntoCount 0.
                if (dt.Columns.Count != 13)
                {
                    throw new Exception("上传模版的列数不对，请确定后重新导入。");
                }
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    M_Model = new ELBELIA.Model.Pm.Tb_Pm_RewardPunishment();
                    //人员姓名
                    if (dt.Columns.Contains("奖惩人员") && !string.IsNullOrEmpty(dt.Rows[i]["奖惩人员"].ToString()))
                    {
                        string strName = AppGlobal.StrToStr(dt.Rows[i]["奖惩人员"].ToString().Trim());
                        string strPaperCode = AppGlobal.StrToStr(dt.Rows[i]["身份证号"].ToString().Trim());
                        string strWhere = "";
                        // A name cell containing '-' is split at the first hyphen into work sign
                        // and name. For example, "AB12-Xyz" has its hyphen at 4, giving WorkSign
                        // "AB12" and Name Substring(5, 8-1-4) = "Xyz". "AB-12-Xyz" splits into
                        // "AB" and "12-Xyz".
                        if (strName.IndexOf('-') > -1)
                        {
                            strWhere = " WorkSign ='" + AppGlobal.CutSqlStr(strName.Substring(0, strName.IndexOf('-'))) + "' ";
                            strName = strName.Substring(strName.IndexOf('-') + 1, strName.Length - 1 - strName.IndexOf('-'));
                            strWhere = strWhere + " AND  Name ='" + AppGlobal.CutSqlStr(strName) + "' ";
                        }
                        else
                        {
                            //同名同姓需要判断身份证号码
                            if (dt.Columns.Contains("身份证号") && !string.IsNullOrEmpty(dt.Rows[i]["身份证号"].ToString()))
                                strWhere = " Name ='" + AppGlobal.CutSqlStr(strName) + "' AND PaperCode='" + AppGlobal.CutSqlStr(strPaperCode) + "' ";
                            else
                                throw new Exception("无工号的人员请输入身份证号！");
                        }
                        // Limits the match to people who are not deleted and have an entry or
                        // formal date. The next clause also requires the salary flag and no leave
                        // date.
                        strWhere += " AND ISNULL(IsDelete,0)=0   AND (ISNULL(EntryDate,'')<>''  OR  ISNULL(FormalDate,'')<>'')    ";
                        //IsSalary,是否算工资
                        strWhere += " AND IsSalary ='是'  AND (ISNULL(DimissionDate,'')='') ";
                        DataSet ds = BPersonList.GetList(strWhere);
                        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                        {
                            // If several people match, the first returned row is taken.
                            M_Model.Pid = AppGlobal.StrToStr(ds.Tables[0].Rows[0]["Id"].ToString());
                        }
                        else
                            throw new Exception(strName + "未能找到，请确定后导入。");
                    }
                    else
                    {
                        throw new Exception("人员姓名不能为空！");
                    }


                    DateTime Date;
                    //考核时间
                    if (dt.Columns.Contains("考核时间"))
                    {
                        // The column must exist and parse as a date. An empty cell fails TryParse
                        // and raises the format error rather than the missing-column one.
                        if (System.DateTime.TryParse(dt.Rows[i]["考核时间"].ToString(), out Date))
                        {

                            M_Model.CheckDate = Date;
                        }
                        else
                            throw new Exception("考核时间格式‘" + dt.Rows[i]["考核时间"].ToString().Trim() + "’错误，请检查后导入。");
                    }
                    else
                    {
                        throw new Exception("考核时间不能为空！");
                    }
                    // Loads the full person record, whose DepCode and Id drive the period checks
                    // below.
                    MPersonList = BPersonList.GetModel(M_Model.Pid);
                    if (dt.Columns.Contains("记入工资年月") && !string.IsNullOrEmpty(dt.Rows[i]["记入工资年月"].ToString()))
                    {
                        M_Model.SalaryMonth = AppGlobal.StrToStr(dt.Rows[i]["记入工资年月"].ToString().Trim());

                    }
                    else
                    {
                        throw new Exception("记入工资年月不能为空！");
                    }
                    #region 基础条件检查
                    //结账判断
                    ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryCheckOut BSalaryCheckOut = new ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryCheckOut();
                    // SalaryMonth must be convertible by Convert.ToDateTime. Year and month are
                    // compared as unpadded strings, so month five is matched as "5".
                    DataTable dtSalaryCheckOut = BSalaryCheckOut.GetList("DepCode='" + AppGlobal.CutSqlStr(MPersonList.DepCode.ToString()) + "' AND IsCheckOut=1 AND SalaryYear='" + AppGlobal.CutSqlStr(Convert.ToDateTime(M_Model.SalaryMonth).Year.ToString()) + "' AND SalaryMonth='" + AppGlobal.CutSqlStr(Convert.ToDateTime(M_Model.SalaryMonth).Month.ToString()) + "'").Tables[0];
                    if (dtSalaryCheckOut.Rows.Count > 0)
                    {
                        // This returns rather than throws, but the effect is the same. The scope
                        // ends without Complete and every row added so far is discarded.
                        Info = "新增的月份已结账";
                        return Info;
                    }

                    #endregion
                    #region
                    //是否包含的部门已经审核提交 
                    //是否已经提交
                    ELBELIA.BLL.Pm.Bll_Tb_Pm_DepartSalarySubmit BLLDepartSalarySubmit = new ELBELIA.BLL.Pm.Bll_Tb_Pm_DepartSalarySubmit();
                    // The department test is a LIKE substring match on DepCodeList. It blocks the
                    // row when that period holds a submission in any of the checked or in-review
                    // states.
                    DataTable dtDepart = BLLDepartSalarySubmit.GetList(" salaryyear='" + AppGlobal.CutSqlStr((Convert.ToDateTime(M_Model.SalaryMonth).Year).ToString().Trim()) + "' AND SALARYMONTH='" + AppGlobal.CutSqlStr(Convert.ToDateTime(M_Model.SalaryMonth).Month.ToString().Trim()) + "' AND DepCodeList LIKE '%" + AppGlobal.CutSqlStr(MPersonList.DepCode.ToString()) + "%' AND (ISNULL(IsCheck,'')='是' OR ISNULL(IsFinalCheck,'')='是' OR ISNULL(CheckState,'')='审核中' OR ISNULL(CheckState,'')='已审核')").Tables[0];
                    if (dtDepart.Rows.Count > 0)
                    {
                        Info = "新增工资项目已提交审核,无法新增";
                        return Info;
                    }
                    // Existing salary data for this person and period stops the whole import.
                    DataTable dt2 = BSalaryData.GetList("PersonId='" + AppGlobal.CutSqlStr(MPersonList.Id.ToString()) + "' AND SalaryYear='" + AppGlobal.CutSqlStr(Convert.ToDateTime(M_Model.SalaryMonth).Year.ToString()) + "' AND SalaryMonth='" + AppGlobal.CutSqlStr(Convert.ToDateTime(M_Model.SalaryMonth).Month.ToString()) + "'").Tables[0];
                    if (dt2.Rows.Count > 0)
                    {
                        throw new Exception("已生成工资,不能重复生成");
                    }
                    #endregion


                    //奖惩编号
                    if (dt.Columns.Contains("奖惩编号") && !string.IsNullOrEmpty(dt.Rows[i]["奖惩编号"].ToString()))
                    {
                        M_Model.Num = AppGlobal.StrToStr(dt.Rows[i]["奖惩编号"].ToString().Trim());
                    }
                    else
                    {
                        throw new Exception("奖惩编号不能为空！");
                    }
                    //奖惩性质
                    if (dt.Columns.Contains("奖惩性质") && !string.IsNullOrEmpty(dt.Rows[i]["奖惩性质"].ToString()))
                    {
                        M_Model.Type = AppGlobal.StrToStr(dt.Rows[i]["奖惩性质"].ToString().Trim());
                    }
                    else
                    {
                        throw new Exception("奖惩性质不能为空！");
                    }

                    //奖惩类别
                    if (dt.Columns.Contains("奖惩类别") && !string.IsNullOrEmpty(dt.Rows[i]["奖惩类别"].ToString()))
                    {
                        // SalaryId is first set to the category name. It is then replaced by the
                        // dictionary Id, and a name that is not in the dictionary stops the
                        // import.
                        M_Model.SalaryId = AppGlobal.StrToStr(dt.Rows[i]["奖惩类别"].ToString().Trim());
                        DataSet ds = BLLDic.GetList(" DTYPE='奖惩类别' AND NAME='" + AppGlobal.StrToStr(AppGlobal.CutSqlStr(dt.Rows[i]["奖惩类别"].ToString().Trim()))   + "' ");
                        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                            M_Model.SalaryId = AppGlobal.StrToStr(ds.Tables[0].Rows[0]["Id"].ToString());
                        else
                            throw new Exception(dt.Rows[i]["奖惩类别"].ToString().Trim() + "未能找到，请确定后导入。");
                    }
                    else
                    {
                        throw new Exception("奖惩类别不能为空！");
                    }

                    //奖惩原因
                    if (dt.Columns.Contains("奖惩原因") && !string.IsNullOrEmpty(dt.Rows[i]["奖惩原因"].ToString()))
                    {
                        M_Model.Reason = AppGlobal.StrToStr(dt.Rows[i]["奖惩原因"].ToString().Trim());
                    }

                    //奖惩方式
                    if (dt.Columns.Contains("奖惩方式") && !string.IsNullOrEmpty(dt.Rows[i]["奖惩方式"].ToString()))
                    {

                        M_Model.RewardsMode = AppGlobal.StrToStr(dt.Rows[i]["奖惩方式"].ToString().Trim());
                        // The amount mode takes BaseValue from the amount column. Any other mode
                        // value takes it from the score column, and each source is required for
                        // its mode.
                        if (M_Model.RewardsMode == "金额")
                        {
                            if (dt.Columns.Contains("奖惩金额") && !string.IsNullOrEmpty(dt.Rows[i]["奖惩金额"].ToString()))
                            {
                                M_Model.BaseValue = AppGlobal.StrToDec(dt.Rows[i]["奖惩金额"].ToString().Trim());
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
                                M_Model.BaseValue = AppGlobal.StrToDec(dt.Rows[i]["奖惩分数"].ToString().Trim());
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

                    //考核人
                    if (dt.Columns.Contains("考核人") && !string.IsNullOrEmpty(dt.Rows[i]["考核人"].ToString()))
                    {
                        M_Model.CheckUser = AppGlobal.StrToStr(dt.Rows[i]["考核人"].ToString().Trim());
                    }


                    //考核时间
                    if (dt.Columns.Contains("考核时间") && !string.IsNullOrEmpty(dt.Rows[i]["考核时间"].ToString()))
                    {
                        // Reassigns CheckDate from the same cell through StrToDate, after the
                        // strict TryParse check above has already passed.
                        M_Model.CheckDate = AppGlobal.StrToDate(dt.Rows[i]["考核时间"].ToString().Trim());
                    }

                    //经办人
                    if (dt.Columns.Contains("经办人") && !string.IsNullOrEmpty(dt.Rows[i]["经办人"].ToString()))
                    {
                        M_Model.Managers = AppGlobal.StrToStr(dt.Rows[i]["经办人"].ToString().Trim());
                    }
                    else
                    {
                        throw new Exception("经办人不能为空！");
                    }
                    // Every imported row starts unreviewed. Complete, Cancel or Reject later
                    // change it together with the header.
                    M_Model.CheckState = "未审核";

                    // A new GUID per row keeps detail ids unique even when the same sheet is
                    // imported again.
                    M_Model.Id = Guid.NewGuid().ToString();

                    // BussId is the only link between these detail rows and the header written
                    // after the loop.
                    M_Model.BussId = Row["BussId"].ToString();
                    M_Model.RegDate = DateTime.Now;
                    B_Bll.Add(M_Model);
                    // Counts only rows that were actually added. The count is stored on the header
                    // as the import total.
                    NoUpload++;
                }//end for
                // ID and WorkFlowId both take the BussId, so GetModel(Id) in the workflow methods
                // finds this header.
                M_RewardsGuideInto.ID = Row["BussId"].ToString();
                M_RewardsGuideInto.WorkFlowId = Row["BussId"].ToString();
                M_RewardsGuideInto.CheckStatus = "未审核";
                M_RewardsGuideInto.GuideIntoCount = NoUpload;
                M_RewardsGuideInto.GuideIntoDate = DateTime.Now;
                M_RewardsGuideInto.GuideIntoMan = new BasePage().LoginUserName;
                B_RewardsGuideInto.Add(M_RewardsGuideInto);
                // The detail inserts and the header insert commit only here, as a single unit.
                Scope.Complete();
            }//end try
            catch (Exception ex)
            {
                // Validation messages thrown inside the loop come back to the caller as the result
                // string.
                Info = ex.Message.ToString();
                return Info;
            }
            return Info;
        }


    }
}
