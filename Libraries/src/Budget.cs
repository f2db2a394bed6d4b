/*
 * Serves the budget module as part of the Budget class. Most methods take a DataRow of request
 * fields and turn it into a SQL filter fragment, stored-procedure parameters or a Dapper query;
 * they return a JSON string for EasyUI grids and trees, or a short text result such as "true".
 * Queries run either on Bp.LoginSQLConnStr or on PubConstant.PrivateConnectionString, and several
 * methods first assign the login connection string to a static DbHelperSQL.ConnectionString. Most
 * paged list methods write the class fields PageCount and Counts through out parameters, so those
 * fields hold the figures of the latest such call. GetCostSubjectAmount gives a subject's actual
 * monthly amount and, for fee-based subjects, combines GetYs and GetCd over the same month window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using ELBELIA.BLL;
using ELBELIA.BLL.Cost;
using ELBELIA.DBUtility;
using ELBELIA.Model;
using ELBELIA.Model.Budget;
using ELBELIA.Model.Cost;
using Dapper;
using ELBELIA.Common;
using Newtonsoft.Json;
using System.Text;
using System.Data.SqlTypes;
using DapperExtensions;
using System.Linq;
using Model.SystemBase;


namespace Libraries
{
    public partial class Budget : PubInfo
    {
        /// <summary>
        /// 分页：总页数、总行数
        /// </summary>
        private int PageCount, Counts;

        #region 预算-收入预估表

        #region 删除预估表
        /// <summary>
        /// Soft-deletes room income rows named in the comma-separated idList field by setting
        /// IsDelete=1 and recording the deleting user code and time; no row is physically removed.
        /// Returns the serialized ExecResult, whose result is true only when at least one row was
        /// updated.
        /// </summary>
        public string DelRoomIncome(DataRow dr)
        {
            ExecResult res = new ExecResult();
            string sql = "";
            #region
            try
            {
                // The trailing comma is trimmed so the split does not yield an empty id.
                string ids = dr["idList"].ToString().TrimEnd(',');
                // Each quote is doubled, then the ids are rejoined with "','" so that wrapping
                // them in quotes below yields a list: "a1,b2," becomes a1','b2 and then
                // IN('a1','b2').
                ids = string.Join("','", ids.Replace("'", "''").Split(','));
        
                sql += "" +
                       " UPDATE Tb_Budget_RoomIncome " +
                       " SET IsDelete=1,DelUserId='" + this.bp.LoginUserCode + "',DelTime=GETDATE() " +
                       " WHERE ID IN('" + ids + "')";
                // Zero matching rows gives result false with no msg set.
                res.result = new DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception er)
            {
                // On an exception result is not set here; msg carries a fixed text and data
                // carries the full exception text, including the stack trace.
                res.msg = "程序异常!";
                res.data = er.ToString();
            }
            return JsonConvert.SerializeObject(res);
            #endregion
        }
        #endregion

        #region 明细-列表
        /// <summary>
        /// Pages the rule rows of one room income record. The RoomIncomeID equality filter comes
        /// from Help.GetSqlParamSplicing and deleted rows are excluded. The page and rows fields
        /// must be present and convertible to int, or Convert.ToInt32 throws. Rows are sorted on ID
        /// with order flag 1.
        /// </summary>
        public string GetListRoomIncomeRule(DataRow dr)
        {
            string strSql = Help.GetSqlParamSplicing(dr, new string[,] { { "RoomIncomeID", "=" } });
            strSql += "  AND ISNULL(IsDelete,0)=0 ";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strSql, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "ID", 1, "View_Tb_Budget_RoomIncomeRule", "ID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// Same paging as the rule list, but over the detail table, sorted on Sort with flag 0; no
        /// IsDelete condition is added here.
        /// </summary>
        public string GetListRoomIncomeDetailed(DataRow dr)
        {
            string strSql = Help.GetSqlParamSplicing(dr, new string[,] { { "RoomIncomeID", "=" } });
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strSql, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "Sort", 0, "Tb_Budget_RoomIncomeDetailed", "ID");
            return JSONHelper.ToEasyUiGrid(ds);
        }
        #endregion


        #endregion



        #region 预算-管控模式设置

        /// <summary>
        /// Saves one control-mode record with DapperExtensions after filling the model from the
        /// row's columns. The return is "true" whenever no exception escapes; failures propagate to
        /// the caller.
        /// </summary>
        private string SaveBudgetControlModelSet(DataRow Row)
        {
            string backVal = "";
            Tb_Budget_ControlModel tbbudget = new Tb_Budget_ControlModel();
            IDbConnection myconn = new SqlConnection(Bp.LoginSQLConnStr);
            AppGlobal.FillModel(Row, tbbudget);
            // Convert.ToInt32 turns a null PeriodState into 0, so both a missing and a zero state
            // are stored as 1.
            if (Convert.ToInt32(tbbudget.PeriodState) == 0)
            {
                tbbudget.PeriodState=1;
            }

            // Only a null or empty Id creates a record; any other value goes to Update.
            if (tbbudget.Id != "" && tbbudget.Id != null)
            {
                myconn.Update(tbbudget);
            }
            else
            {
                // New records get a GUID string as key, so the key is set before Insert rather
                // than generated by the database.
                tbbudget.Id = System.Guid.NewGuid().ToString();
                myconn.Insert(tbbudget);
                
            }
            backVal = "true";
            return backVal;
        }

        
        #endregion

         #region 生成部门科目关联表

        /// <summary>
        /// Pages the accounting-subject view for a picker dialog, sorted on IID with flag 0.
        /// PageCount and Counts here are locals that hide the class fields, so this call leaves
        /// those fields unchanged.
        /// </summary>
        private string Voucher_AccSubjDlg(DataRow Row)
        {
            int PageCount = 0;
            int Counts = 0;
            string strSQL = "and Isnull(IsDelete,0)=''";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strSQL.ToString(),
                                                      Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                                                      "IID", 0, "view_UFVoucher_AccSubj_Filter", "IID");

            string retJSON = JSONHelper.ToEasyUiGrid(ds);
            return retJSON;
        }
        #endregion

        #region 查询预算科目方式设置
        private string SelBudgetControlModelSet(DataRow Row)
        {
            string RetVal = "";
            Tb_Budget_ControlModel bday = new Tb_Budget_ControlModel();
            DataTable tb = null;
            IDbConnection myconn = new SqlConnection(Bp.LoginSQLConnStr);

            DynamicParameters dp = new DynamicParameters();
            dp = new DynamicParameters();
            dp.Add("@Where", "");
            IDataReader dr = myconn.ExecuteReader("Proc_Budget_ControlModelSet_Filter_Id", dp, null, null, CommandType.StoredProcedure);

            // The whole first result table is copied into a DataTable before the reader is closed,
            // so nothing reads from the reader afterwards.
            tb = dr.ToDataSet().Tables[0];

            

            dr.Close();

            RetVal = JSONHelper.FromDataTable(tb);

            return RetVal;
        }
        #endregion

        #region 保存权限部门设置
        /// <summary>
        /// 保存权限部门设置
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string SaveBudgetAuthority(DataRow Row)
        {
            // SelRoleMenuList holds comma-separated entries of the form role_costId_flag. Flag "1"
            // grants the role on that unit by inserting a permission row; any other flag revokes
            // it by deleting matching rows. An empty list returns "true" without touching the
            // database.
            string RoleMenu = Row["SelRoleMenuList"].ToString();

            if (RoleMenu != "")
            {
                Tb_Budget_Permissions tbp = new Tb_Budget_Permissions();

                DataTable dtView = null;

                string[] RoleMenuArr = RoleMenu.Split(',');

                IDbConnection myconn = new SqlConnection(Bp.LoginSQLConnStr);

                DynamicParameters dp = new DynamicParameters();
                dp = new DynamicParameters();
                dp.Add("@Where", " AND ISNULL(IsDelete,0)=0 ");
                // Only non-deleted permission-view rows are loaded; they serve as the lookup of
                // known cost ids for each entry.
                IDataReader dr = myconn.ExecuteReader("Proc_View_Tb_Budget_Permissions_Filter_Id", dp, null, null, CommandType.StoredProcedure);

                dtView = dr.ToDataSet().Tables[0];

                dr.Close();


                // Example: "R1_C9_1,R2_C9_0" inserts a row with UnitId C9 and RoleCode R1, then
                // deletes the rows for C9 and R2. Entries are applied one by one without a
                // transaction, so an exception returns its message while earlier entries stay
                // written. An entry with fewer than three parts also throws here.
                try
                {
                    foreach (var ss in RoleMenuArr)
                    {
                        string[] roleS = ss.Split('_');
                        // Entries whose cost id is absent from the loaded view are skipped without
                        // any message.
                        DataRow[] da = dtView.Select(" CostId='" + roleS[1] + "'");
                        if (da.Length > 0)
                        {
                            // DataTable.Select compares strings case-insensitively by default, so
                            // the stored CostId replaces the typed one to keep the database
                            // casing.
                            roleS[1] = da[0]["CostId"].ToString();

                            if (roleS[2].ToString() == "1")
                            {
                                tbp.UnitId = roleS[1];
                                tbp.RoleCode = roleS[0];
                                // The same model instance is reused across entries, so each insert
                                // needs a fresh GUID.
                                tbp.Id = System.Guid.NewGuid().ToString();
                                myconn.Insert(tbp);
                            }
                            else
                            {
                                // Revocation deletes rows outright rather than setting IsDelete,
                                // and it removes every row for that unit and role pair.
                                myconn.Execute("DELETE FROM Tb_Budget_Permissions WHERE UNITID = @UnitId AND RoleCode=@RoleCode ", new { UnitId = roleS[1], RoleCode = roleS[0] });

                            }

                        }

                    }

                }
                catch (Exception msg)
                {
                    return msg.Message.ToString();
                }

            }
            return "true";
        }
        #endregion

        #region 编辑数据
        /// <summary>
        /// Builds the permission tree for the selected roles. SelRoleCode holds comma-separated
        /// entries whose first tab-separated part is the role code. Those codes go both to the view
        /// procedure and into the tree builder's final argument.
        /// </summary>
        public string BindBudgetAuthority(DataRow Row)
        {
            string strSQLEx = " AND ISNULL(IsDelete,0)=0 Order by Sort ASC";

            string SelRoleCode = Row["SelRoleCode"].ToString();

            string CodeList = "";

            if (SelRoleCode != "")
            {
                string[] RoleMenuArr = SelRoleCode.Split(',');
                foreach (var ss in RoleMenuArr)
                {
                    // Example: "R1\tAdmin,R2\tUser" collects ",R1,R2", and Substring(1) drops the
                    // leading comma to give "R1,R2".
                    string[] RoleMenu = ss.Split('\t');
                    CodeList = CodeList + "," + RoleMenu[0];
                }
                CodeList = CodeList.Substring(1);
            }

            DataTable dt = BuildView(strSQLEx, CodeList);

            //转换成树形结构
            EasyUiTree tree = new EasyUiTree();
            string orderby = "Sort";
            // With no roles selected the final argument stays "Sort"; otherwise it becomes, for
            // example, "Sort,R1,R2".
            if (CodeList != "")
            {
                orderby += "," + CodeList;
            }
            // Nodes are keyed by CostId, labelled by CastName and nested under ParentId.
            string json = tree.GetTreeJsonByTable(dt, "CostId", "CastName", "ParentId", "", orderby);

            return json;
        }

        //提取数据
        private DataTable BuildView(string strSQL, string RoleCode)
        {

            // Passes the filter fragment and the role-code list to the build-role-view procedure
            // and returns its first table. The static DbHelperSQL connection string is set to the
            // login database, while the call itself goes through a DbHelperSQLP built on
            // PubConstant.PrivateConnectionString.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;

            SqlParameter[] iChecks ={
                                    new SqlParameter("@SQLEx",strSQL),
                                 new SqlParameter("@RoleCode",RoleCode)

                                      };
            DataSet cht = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Budget_Permissions_BuildRoleView", iChecks, "RetDataSet");

            return cht.Tables[0];

        }
        #endregion

        #region 获取公司单位树状结构
        /// <summary>
        /// Returns the unit tree for the current login roles. The role list goes to the procedure
        /// as one varchar of up to 3999 characters, and the rows become an EasyUI tree keyed by
        /// CostId under ParentId.
        /// </summary>
        public string GetCompanyTree()
        {

            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;

            SqlParameter[] iChecks ={
                                 new SqlParameter("@LoginRoles", SqlDbType.VarChar,3999)                                

                                      };

            iChecks[0].Value = bp.LoginRoles;

            DataSet cht = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Budget_GetUnitTreeByRole", iChecks, "RetDataSet");


            DataTable dt = cht.Tables[0];

            //转换成树形结构
            EasyUiTree tree = new EasyUiTree();
            string json = tree.GetTreeJsonByTable(dt, "CostId", "CastName", "ParentId", "", "CostId");

            return json;
        }

        #region 获取最底一级公司单据
        public string GetCompanyTreeBottom(DataRow Row)
        {

            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;

            SqlParameter[] iChecks ={
                                 new SqlParameter("@LoginRoles", SqlDbType.VarChar,3999) ,
                                  new SqlParameter("@ParentIdSe", SqlDbType.VarChar,399)                               

                                      };

            iChecks[0].Value = bp.LoginRoles;
            iChecks[1].Value = Row["ParentId"];

            DataSet cht = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Budget_GetUnitTreeByRoleBottom", iChecks, "RetDataSet");


            DataTable dt = cht.Tables[0];

            //转换成树形结构
            EasyUiTree tree = new EasyUiTree();
            string json = tree.GetTreeJsonByTable(dt, "CostId", "CastName", "ParentId", "", "CostId,IsBottom");

            return json;
        }
        #endregion
        #endregion

        #region 根据部门名称查询 部门与单位相关性
        /// <summary>
        /// 根据部门名称查询 部门与单位相关性
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetUserUnitbyDep(DataRow Row)
        {
            string strSQL = "";
            // The DepCode filter is added only when the column exists and is non-empty; without it
            // the view is read unfiltered and the first unit by Sort is returned.
            if (Row.Table.Columns.Contains("DepCode") && !string.IsNullOrEmpty(Row["DepCode"].ToString()))
            {
                strSQL += " And DepCode='" + Row["DepCode"].ToString().Replace("'", "''") + "'";
            }

            // Only one row, page 1 sorted by Sort with flag 0, is fetched.
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr, out PageCount, out Counts, strSQL, 1, 1, " Sort ", 0, "View_Budget_GetCostUnitByDepCode", "UdId");
            string backVal = "";
            // The loop body always reads row 0, so the result is "CostId|CastName" of that row,
            // for example "C100|Office", or an empty string when no row matches.
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                backVal = ds.Tables[0].Rows[0]["CostId"].ToString() + "|" + ds.Tables[0].Rows[0]["CastName"].ToString();
            }
            return backVal;
        }



        #endregion

        #region 绑定模板内容
        /// <summary>
        /// 绑定模板内容
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTemplateDetailList(DataRow Row)
        {
            // Loads the non-deleted detail lines of one template, ordered by sort, with the
            // template id bound as a Dapper parameter.
            string strSQL = " SELECT * FROM View_Budget_TemplateDetailList WHERE TemplateID=@ID AND ISNULL(IsDelete,0)=0 order by sort";

            IDbConnection myconn = new SqlConnection(bp.LoginSQLConnStr);
            DataTable tb = myconn.ExecuteReader(strSQL, new { ID = Row["ID"].ToString() }).ToDataSet().Tables[0];


            // Builds a state tree keyed by BudgetProgram under ParentId and labelled by
            // BudgetProgramName. Each node carries the listed columns and has "open" as its state.
            string backVal = new EasyUiTree().GetStateTreeJsonByTable_Ex(tb, "BudgetProgram", "BudgetProgramName", "ParentId", "",
                "TemplateDetailID,BudgetProgram,BudgetProgramName,ParentId,BudgetPlanWay,BudgetExecuteWay,CalculationFormula,IsUpdate", "open");
            return backVal;
        }

        /// <summary>
        /// 编辑模板内容
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetEditTemplateDetail(DataRow Row)
        {
            // Fetches one template detail line by id for the edit form and returns it as a JSON
            // table.
            string strSQL = "SELECT * FROM View_Budget_TemplateDetailList WHERE TemplateDetailID=@TemplateDetailID ";

            IDbConnection myconn = new SqlConnection(bp.LoginSQLConnStr);
            DataTable tb = myconn.ExecuteReader(strSQL, new { TemplateDetailID = Row["TemplateDetailID"].ToString() }).ToDataSet().Tables[0];

            string backVal = JSONHelper.FromDataTable(tb);
            return backVal;
        }
        #endregion

        #region 获取费用科目的实际值，用于预算实施计算
        /// <summary>
        /// 获取费用科目的实际值，用于预算实施计算
        /// </summary>
        /// <param name="UnitId">成本中心</param>
        /// <param name="CsId">费用科目CostId</param>
        /// <param name="Year">年份</param>
        /// <param name="Month">月份</param>
        /// <returns></returns>
        public decimal GetCostSubjectAmount(string UnitId, string CsId, string Year, string Month)
        {
            // Returns the actual amount of one cost subject for one cost center and month.
            // Subjects with SubjectType 1 sum approved payments. All others derive the amount from
            // fee data of the projects linked to the cost center, and return 0 when the subject
            // has no SubjectPayService or the center has no linked project.
            Decimal CostVal;
            CostVal = 0;
            ELBELIA.BLL.Cost.Bll_Tb_CM_CostSubject bllSubject = new ELBELIA.BLL.Cost.Bll_Tb_CM_CostSubject();
            Tb_CM_CostSubject modSubject = new Tb_CM_CostSubject();
            modSubject = bllSubject.GetModel(CsId);
            // Year and Month are joined as text, so a non-numeric or out-of-range value makes
            // Convert.ToDateTime throw.
            DateTime BeginTime = Convert.ToDateTime(Year + "-" + Month + "-01 00:00:00");//获取月份第一天
            // One second before the next month's start gives the last second of the month, so
            // month 2 ends on its final day whatever the year's length.
            DateTime EndTime = BeginTime.AddMonths(1).AddSeconds(-1);//获取月份最后一天
            //先判断科目的费用来源，如果是付款数据则从付款表获取，如果是收款则取收款相关内容计算
            if (modSubject.SubjectType == 1)//科目类型是否正常
            {
                IDbConnection myconn = new SqlConnection(Bp.LoginSQLConnStr);
                // The window bounds are pasted in as text, BeginTime through DateTime.ToString(),
                // which follows the current culture's format; unit and subject are bound
                // parameters. Only payments whose approval carries the fixed status literal are
                // summed.
                string sqlPayment = @"SELECT SUM(A.ActualPayment) AS ActualPayment    
								 FROM dbo.Tb_CM_PayDetail A           
								 LEFT   JOIN dbo.Tb_CM_PayApproval PA ON Pa.payid = A.payid  
								 Where a.PayMonth >= '" + BeginTime.ToString() + "' and a.PayMonth <= '" + EndTime.ToDateTime235959() + "'  and pa.Statue='已审核' and a.CostId = @UnitId and a.BudgetCsId=@CsId ";

                DataTable tbPayment = myconn.ExecuteReader(sqlPayment, new { UnitId, CsId }).ToDataSet().Tables[0];
                // SUM returns one row even when nothing matches, holding NULL, which reaches
                // AppGlobal.StrToDec as an empty string.
                if (tbPayment.Rows.Count > 0)
                {
                    CostVal = AppGlobal.StrToDec(tbPayment.Rows[0]["ActualPayment"].ToString());
                }

            }
            else//取收款相关内容计算
            {
                //先取当前成本中心的关联项目
                List<Tb_CM_CostUnitToComm> lstCostComm = new List<Tb_CM_CostUnitToComm>();
                // The cost center id has its quotes doubled before being put in the filter, and a
                // null id becomes an empty string.
                lstCostComm = new Bll_Tb_CM_CostUnitToComm().GetModelList(" CostId ='" + (UnitId ?? "").Replace("'", "''") + "'  ");
                var lstCommId = from o in lstCostComm select o.CommId;
                // The project ids are joined with commas as they stand and later placed inside IN
                // (...), so they must be values that SQL accepts unquoted.
                string strCommIds = string.Join(",", lstCommId.ToArray());

                if (modSubject.SubjectPayService == null || modSubject.SubjectPayService == "" || strCommIds == "")
                    return decimal.Parse("0.00");

                // Example for GetValueType 0: dues of 1000 with offsets of 150 in the month yield
                // 850.
                if (modSubject.GetValueType == 0)//找对应费用逻辑
                {
                    CostVal = GetYs(strCommIds, modSubject.SubjectPayService, BeginTime.ToString(), EndTime.ToString()) - GetCd(strCommIds, modSubject.SubjectPayService, BeginTime.ToString(), EndTime.ToString());
                }
                else
                {
                    if (modSubject.SubjectPayService != "")
                    {
                        IDbConnection myconn = new SqlConnection(Bp.LoginSQLConnStr);
                        // Otherwise the amount is the sum of Amount for the linked projects,
                        // restricted to rows tagged with the current login user code, with
                        // SubjectPayService used as the corp cost id list.
                        string sql = string.Format(@"select sum(Amount) as Amount from Tb_HSPR_FeesCorpChargeRateValue where commid in({0}) and SearchUserCode='{1}' and   corpCostID IN ({2}) ", strCommIds, Bp.LoginUserCode, modSubject.SubjectPayService);//1是用户编号
                        DataTable tb = myconn.ExecuteReader(sql).ToDataSet().Tables[0];
                        if (tb.Rows.Count > 0)
                        {
                            CostVal = AppGlobal.StrToDec(tb.Rows[0]["Amount"].ToString());
                        }
                    }
                }
            }
            return CostVal;
        }

        /// <summary>
        /// 获取应收（该时间段内的应该收到的金额）
        /// </summary>
        /// <param name="strCommIds"></param> 项目Id
        /// <param name="CostId"></param> 费用Id
        /// <param name="begintime"></param> 开始时间
        /// <param name="endtime"></param> 结束时间
        /// <returns></returns>
        public decimal GetYs(string strCommIds, string CostId, string begintime, string endtime)
        {
            decimal Rs;
            Rs = 0;
            // Sums DueAmount of fees whose due date lies in the window, inclusive at both ends as
            // BETWEEN is; the outer ISNULL yields 0 when no fee matches. The WHERE condition on
            // CostItem.CorpCostID drops fees without a matching cost item, so the LEFT JOIN acts
            // like an inner join. CostId and strCommIds are inserted as raw IN lists.
            string sSql = @"select isnull(sum(ISNULL(DueAmount,0)),0) from Tb_HSPR_Fees as Fees  with(nolock)  
						left join Tb_HSPR_CostItem as CostItem  with(nolock)
						on Fees.CommID = CostItem.CommID
						 and fees.CostID = CostItem.CostID
							 where fees.FeesDueDate between '" + begintime + "' and '" + endtime + "' And CostItem.CorpCostID in (" + CostId + " ) and Fees.CommID in (" + strCommIds + ")";

            // The query runs on PubConstant.PrivateConnectionString, not on the login connection
            // used for the payment sum.
            Rs = AppGlobal.StrToDec(new DbHelperSQLP(PubConstant.PrivateConnectionString).GetSingle(sSql).ToString());
            return Rs;
        }

        /// <summary>
        /// 获取减免
        /// </summary>
        /// <param name="strCommIds"></param>项目Id
        /// <param name="CostId"></param>费用科目Id
        /// <param name="begintime"></param>开始时间
        /// <param name="endtime"></param>结束时间
        /// <returns></returns>
        public decimal GetJm(string strCommIds, string CostId, string begintime, string endtime)
        {
            decimal Rs;
            Rs = 0;
            // Sums waived amounts for fees due in the window whose waiver date also lies in the
            // window. Both dates must fall inside, so a waiver recorded this month against a fee
            // due in another month is not counted.
            string sSql = @" select isnull(sum(ISNULL(FeesDetail.OffsetAmount,0)),0) from Tb_HSPR_OffsetWaivDetail as FeesDetail  with(nolock)
					left join Tb_HSPR_OffsetWaiv as offsetpre with(nolock) 
					on FeesDetail.CommID = offsetpre.CommID and FeesDetail.OffsetID = offsetpre.OffsetID
						left join Tb_HSPR_Fees as Fees  with(nolock)
						on FeesDetail.CommID = Fees.CommID and FeesDetail.FeesID = Fees.FeesID and FeesDetail.IsDelete = 0
					left join Tb_HSPR_CostItem as CostItem  with(nolock)
					on Fees.CommID = CostItem.CommID
						and fees.CostID = CostItem.CostID
							where fees.FeesDueDate between  '" + begintime + "' and '" + endtime + @"' 
						   And CostItem.CorpCostID in (" + CostId + @"  )
							and	offsetpre.WaivDate between  '" + begintime + "' and '" + endtime + @"'	and Fees.CommID    in (" + strCommIds + ")";


            Rs = AppGlobal.StrToDec(new DbHelperSQLP(PubConstant.PrivateConnectionString).GetSingle(sSql).ToString());
            return Rs;
        }

        /// <summary>
        ///  获取收款（该时间段内收到的金额）
        /// </summary>
        /// <param name="strCommIds"></param>项目Id
        /// <param name="CostId"></param>费用科目Id
        /// <param name="begintime"></param>开始时间
        /// <param name="endtime"></param>结束时间
        /// <returns></returns>
        public decimal GetSS(string strCommIds, string CostId, string begintime, string endtime)
        {
            decimal Rs;
            Rs = 0;
            // Sums charged amounts where both the fee due date and the charge date lie in the
            // window. FeesDetail.IsDelete = 0 sits in the join to Fees, so a deleted detail row
            // gets no fee match; its FeesDueDate is then NULL and the BETWEEN test drops it.
            string sSql = @"select isnull(sum(ISNULL(ChargeAmount,0)),0) from Tb_HSPR_FeesDetail as FeesDetail  with(nolock)
		 left join Tb_HSPR_Fees as Fees  with(nolock)
		 on FeesDetail.CommID = Fees.CommID and FeesDetail.FeesID = Fees.FeesID and FeesDetail.IsDelete = 0
		left join Tb_HSPR_CostItem as CostItem  with(nolock)
		on Fees.CommID = CostItem.CommID
		 and fees.CostID = CostItem.CostID
			 where fees.FeesDueDate between  '" + begintime + "' and '" + endtime + @"'
				and	feesdetail.ChargeDate between  '" + begintime + "' and '" + endtime + @"'
				  And CostItem.CorpCostID in (" + CostId + @" ) and Fees.CommID in (" + strCommIds + ")";

            Rs = AppGlobal.StrToDec(new DbHelperSQLP(PubConstant.PrivateConnectionString).GetSingle(sSql).ToString());
            return Rs;
        }

        /// <summary>
        /// 获取冲抵
        /// </summary>
        /// <param name="strCommIds"></param>项目Id
        /// <param name="CostId"></param>费用科目Id
        /// <param name="begintime"></param>开始时间
        /// <param name="endtime"></param>结束时间
        /// <returns></returns>
        public decimal GetCd(string strCommIds, string CostId, string begintime, string endtime)
        {
            decimal Rs;
            Rs = 0;
            // Sums offset amounts for fees due in the window whose offset PreDate is also in the
            // window; GetCostSubjectAmount subtracts this from GetYs. Deleted detail rows drop out
            // through the Fees join, as in GetSS.
            string sSql = @"select isnull(sum(ISNULL(OffsetAmount,0)),0) from Tb_HSPR_OffsetPreDetail as FeesDetail  with(nolock)
						left join Tb_HSPR_OffsetPre as offsetpre with(nolock) 
						on FeesDetail.CommID = offsetpre.CommID and FeesDetail.OffsetID = offsetpre.OffsetID
							left join Tb_HSPR_Fees as Fees  with(nolock)
							on FeesDetail.CommID = Fees.CommID and FeesDetail.FeesID = Fees.FeesID and FeesDetail.IsDelete = 0
						left join Tb_HSPR_CostItem as CostItem  with(nolock)
						on Fees.CommID = CostItem.CommID
							and fees.CostID = CostItem.CostID
								where fees.FeesDueDate between  '" + begintime + "' and '" + endtime + @"'
								and	offsetpre.PreDate between  '" + begintime + "' and '" + endtime + @"'
								  And CostItem.CorpCostID in (" + CostId + " ) and Fees.CommID in (" + strCommIds + ")";
            Rs = AppGlobal.StrToDec(new DbHelperSQLP(PubConstant.PrivateConnectionString).GetSingle(sSql).ToString());
            return Rs;
        }

        #endregion

        #region 判断公式正确和错误性
        /// <summary>
        /// 判断公式正确和错误性
        /// </summary>
        /// <param name="TemplateId"></param>
        /// <param name="Formula"></param>
        /// <returns></returns>
        private string RuleCheck(string TemplateId, string Formula)
        {
            // Asks the check procedure whether a formula is valid for a template and returns the
            // Result column of its first row. Any exception, including one from an empty result
            // table, gives "error".
            try
            {
                // @TemplateId is sized 36, the length of the GUID strings that
                // Guid.NewGuid().ToString() produces elsewhere in this class.
                SqlParameter[] iChecks ={
                                         new SqlParameter("@TemplateId",SqlDbType.VarChar,36), 
                                         new SqlParameter("@Formula",SqlDbType.VarChar,3000)};
                iChecks[0].Value = TemplateId;
                iChecks[1].Value = Formula;
                DataSet cht = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Budget_CheckFormulaIsRight", iChecks, "RetDataSet");
                DataTable dt = cht.Tables[0];
                string bakcVal = dt.Rows[0]["Result"].ToString();
                return bakcVal;
            }
            catch
            {
                return "error";
            }

        }
        #endregion

        #region 预算实施列表
        /// <summary>
        /// 预算实施列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetBudgetImplementList(DataRow Row)
        {
            // Builds the implementation-list filter. Each condition is added only when its column
            // exists and is non-empty, with quotes doubled in the value.
            StringBuilder strSQL = new StringBuilder();
            if (Row.Table.Columns.Contains("ImplementNO") && !string.IsNullOrEmpty(Row["ImplementNO"].ToString()))
            {
                // The number and creator filters match substrings through LIKE '%...%'.
                strSQL.Append(" AND ImplementNO like '%" + Row["ImplementNO"].ToString().Replace("'", "''") + "%'");
            }
            if (Row.Table.Columns.Contains("BudgetCompanyCode") && !string.IsNullOrEmpty(Row["BudgetCompanyCode"].ToString()))
            {
                strSQL.Append(" and BudgetCompany='" + Row["BudgetCompanyCode"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("BudgetYear") && !string.IsNullOrEmpty(Row["BudgetYear"].ToString()))
            {
                strSQL.Append(" and BudgetYear = '" + Row["BudgetYear"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("BudgetMonth") && !string.IsNullOrEmpty(Row["BudgetMonth"].ToString()))
            {
                // Both sides are cast to int, so "03" and "3" select the same month; a non-numeric
                // value fails in SQL.
                strSQL.Append(" and cast(BudgetMonth as int) = cast('" + Row["BudgetMonth"].ToString().Replace("'", "''") + "' as int )");
            }
            if (Row.Table.Columns.Contains("CreateUser") && !string.IsNullOrEmpty(Row["CreateUser"].ToString()))
            {
                strSQL.Append(" and CreateUserName like '%" + Row["CreateUser"].ToString().Replace("'", "''") + "%'");
            }
            if (Row.Table.Columns.Contains("CreateDate_Begin") && !string.IsNullOrEmpty(Row["CreateDate_Begin"].ToString()))
            {
                // Date bounds pass through AppGlobal.ChkStr and StrToDate and go back into the SQL
                // as DateTime.ToString() text.
                strSQL.Append(" And CreateDate >= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(Row["CreateDate_Begin"].ToString())).ToString() + "' ");
            }
            if (Row.Table.Columns.Contains("CreateDate_End") && !string.IsNullOrEmpty(Row["CreateDate_End"].ToString()))
            {
                strSQL.Append(" And CreateDate <= '" + AppGlobal.StrToDate(AppGlobal.ChkStr(Row["CreateDate_End"].ToString())).ToString() + "' ");
            }
            // The 全部 value means no state filter.
            if (Row.Table.Columns.Contains("AuditingState") && !string.IsNullOrEmpty(Row["AuditingState"].ToString()) && Row["AuditingState"].ToString() != "全部")
            {
                strSQL.Append(" and AuditingState='" + Row["AuditingState"].ToString().Replace("'", "''") + "'");
            }
            // The list is limited to companies for which the login roles hold permission rows.
            // Bp.LoginRoles is inserted unchanged, so it must already be text that fits inside IN
            // (...).
            strSQL.Append(" AND BudgetCompany IN(SELECT UnitId FROM Tb_Budget_Permissions WHERE RoleCode IN (" + Bp.LoginRoles + "))  ");
            strSQL.Append(" AND isnull(isdelete,0)=0 ");
            string tableName = "View_Budget_BudgetImplementList";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strSQL.ToString(),
                                                      Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                                                      "CreateDate", 1, tableName, "ImplementID");
            string retJSON = JSONHelper.ToEasyUiGrid(ds);
            return retJSON;
        }

        /// <summary>
        /// 预算实施明细列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetBudgetImplementDetailList(DataRow Row)
        {
            StringBuilder strSQL = new StringBuilder();
            if (Row.Table.Columns.Contains("BudgetCompanyCode") && !string.IsNullOrEmpty(Row["BudgetCompanyCode"].ToString()))
            {
                strSQL.Append(" and BudgetCompany='" + Row["BudgetCompanyCode"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("BudgetYear") && !string.IsNullOrEmpty(Row["BudgetYear"].ToString()))
            {
                strSQL.Append(" and BudgetYear = '" + Row["BudgetYear"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("BudgetProgramCode") && !string.IsNullOrEmpty(Row["BudgetProgramCode"].ToString()))
            {
                // The code is wrapped as a single quoted value, so the filter matches exactly one
                // program code even if the text holds commas.
                strSQL.Append(" and BudgetProgram in ('" + Row["BudgetProgramCode"].ToString().Replace("'", "''") + "')");
            }
            if (Row.Table.Columns.Contains("BudgetMonth_Begin") && !string.IsNullOrEmpty(Row["BudgetMonth_Begin"].ToString()))
            {
                // The month range is inclusive at both ends and compares as integers.
                strSQL.Append(" And cast(BudgetMonth as int) >= cast('" + AppGlobal.ChkStr(Row["BudgetMonth_Begin"].ToString()).Replace("'", "''") + "' as int) ");
            }
            if (Row.Table.Columns.Contains("BudgetMonth_End") && !string.IsNullOrEmpty(Row["BudgetMonth_End"].ToString()))
            {
                strSQL.Append(" And cast(BudgetMonth as int) <= cast('" + AppGlobal.ChkStr(Row["BudgetMonth_End"].ToString()).Replace("'", "''") + "' as int) ");
            }
            if (Row.Table.Columns.Contains("AuditingState") && !string.IsNullOrEmpty(Row["AuditingState"].ToString()) && Row["AuditingState"].ToString() != "全部")
            {
                strSQL.Append(" and AuditingState='" + Row["AuditingState"].ToString().Replace("'", "''") + "'");
            }
            strSQL.Append(" AND BudgetCompany IN(SELECT UnitId FROM Tb_Budget_Permissions WHERE RoleCode IN (" + Bp.LoginRoles + "))  ");
            strSQL.Append(" AND isnull(isdelete,0)=0 ");
            string tableName = "View_Budget_BudgetImplementDetail";
            // Rows are sorted by program and then by month as an integer, so month 10 follows
            // month 9 instead of month 1.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strSQL.ToString(),
                                                      Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                                                      "BudgetProgram,cast(BudgetMonth as int)", 0, tableName, "ImplementDetailID");
            string retJSON = JSONHelper.ToEasyUiGrid(ds);
            return retJSON;
        }
        #endregion

        #region 判断是否制定了预算没有返回值就是已经做了预算
        public string ValidateIsImplementYet(DataRow Row)
        {
            // Returns a text result: the fixed no-budget message when ValidateIsBudgetYet returns
            // "true"; otherwise "true" when the procedure's first cell is "0" and "false" for any
            // other value. The static connection string of BusinessRule.DbHelperSQL is set to the
            // login database before the procedure runs.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            SqlParameter[] iChecks ={ 
                                      new SqlParameter("@Year", SqlDbType.VarChar,50),
                                      new SqlParameter("@Month", SqlDbType.VarChar,50),
                                       new SqlParameter("@BudgetCompany", SqlDbType.VarChar,50)
                                      };
            // The parameters are filled before the budget check but are used only in the procedure
            // branch. BudgetYear, BudgetMonth and BudgetCompanyCode must be columns of the row,
            // otherwise the indexer throws.
            iChecks[0].Value = Row["BudgetYear"].ToString();
            iChecks[1].Value = Row["BudgetMonth"].ToString();
            iChecks[2].Value = Row["BudgetCompanyCode"].ToString();
            string backResult = ValidateIsBudgetYet(Row);
            //先判断预算没有预算就直接退出
            if (backResult == "true")
            {
                return "没有做过预算";
            }
            else {
                //判断公司下是否已经实施了预算。
                DataSet cht = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Budget_ValidateIsImplementYet", iChecks, "RetDataSet");
                DataTable dt = cht.Tables[0];
                // The procedure must return at least one row, because Rows[0] throws on an empty
                // table.
                if (dt.Rows[0][0].ToString() == "0")
                {
                    return "true";
                }
                else
                {
                    return "false";
                }
            }
        }
        #endregion
    }
}
