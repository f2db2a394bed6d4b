/*
 * Serves budget and contract base-data requests: each public method takes a DataRow of request
 * fields and returns a string, usually JSON for an EasyUI grid or tree, or a flag such as "1",
 * "true", "false" or a "false|message" text. The paged budget lists call stored procedures with
 * page size and index inputs and two output parameters, then copy those outputs into the shared
 * PageCount and Counts members. The save methods fill shared model members (M_…) from the row with
 * AppGlobal.FillModel, then call Add or Update on the matching B_… object depending on OpType. The
 * subject and contract-type save and delete methods end by rebuilding the whole tree, so the
 * caller gets the refreshed tree back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ELBELIA.DBUtility;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.BLL.Cost;
using ELBELIA.Model.Cost;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Dapper;

namespace Libraries
{
    public partial class CsCost : PubInfo
    {
        #region 资金预算汇总信息相关方法
        /// <summary>
        /// 获取资金预算汇总表
        /// </summary>
        /// <param name="Row">查询条件</param>
        /// <returns></returns>
        public string GetExecutiveDirectorDepartmentDetailedTable(DataRow Row)
        {
            // Points the static DbHelperSQL at the login connection; the procedure call below uses
            // its own DbHelperSQLP built from PubConstant.PrivateConnectionString.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            // Values are assigned by array position, so the index order here must match the
            // assignments below and the reads of the two output parameters at indexes 5 and 6.
            // Size -1 on @PlanId maps to NVARCHAR(MAX).
            SqlParameter[] paramet ={
                                        new SqlParameter("@PlanId",SqlDbType.NVarChar,-1),
                                        new SqlParameter("@PayDepCode",SqlDbType.NVarChar,36),
                                        new SqlParameter("@RoleCode",SqlDbType.NVarChar,36),
                                        new SqlParameter("@PageSize",SqlDbType.Int),
                                        new SqlParameter("@PageIndex",SqlDbType.Int),
                                        new SqlParameter("@PageCount",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
                                        new SqlParameter("@Counts",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)
                                    };
            paramet[0].Value = Row["PlanId"].ToString();
            paramet[1].Value = Row["DepCode"].ToString();
            // Strips single quotes from the login role list, e.g. "'R1','R2'" is sent as "R1,R2".
            paramet[2].Value = bp.LoginRoles.Replace("'", "");
            // "rows" is the page size and "page" the page index. Convert.ToInt32 throws on
            // non-numeric text or DBNull, and a missing column throws before any database call.
            paramet[3].Value = Convert.ToInt32(Row["rows"]);
            paramet[4].Value = Convert.ToInt32(Row["page"]);


            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Budget_ExecutiveDirectorDepartmentDetailedTable", paramet, "RetDataSet");

            // The output parameters are read only after RunProcedure has returned, because their
            // values are set when the procedure finishes.
            string sTr = JSONHelper.ToEasyUiGrid(ds);
            // PageCount and Counts are class members that each paged call overwrites, so callers
            // must read them right after this method returns.
            PageCount = Convert.ToInt32(paramet[5].Value);
            Counts = Convert.ToInt32(paramet[6].Value);

            return sTr;
        }
        #endregion

        #region 预算制定—费用类项目预算列表
        /// <summary>
        /// 获取预算制定—费用类项目预算列表
        /// </summary>
        /// <param name="Row">查询条件</param>
        /// <returns></returns>
        public string GetCostUnitSummaryTable(DataRow Row)
        {
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            SqlParameter[] paramet ={
                                        new SqlParameter("@PlanId",SqlDbType.NVarChar,-1),
                                        new SqlParameter("@PageSize",SqlDbType.Int),
                                        new SqlParameter("@PageIndex",SqlDbType.Int),
                                        new SqlParameter("@PageCount",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
                                        new SqlParameter("@Counts",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)
                                    };
            // Same page size, page index and output-parameter pattern as the summary table above,
            // without the department and role filters.
            paramet[0].Value = Row["PlanId"].ToString();
            paramet[1].Value = Convert.ToInt32(Row["rows"]);
            paramet[2].Value = Convert.ToInt32(Row["page"]);


            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Budget_CostUnitSummaryTable", paramet, "RetDataSet");

            string sTr = JSONHelper.ToEasyUiGrid(ds);
            // Outputs sit at indexes 3 and 4 here because this procedure takes only three inputs.
            PageCount = Convert.ToInt32(paramet[3].Value);
            Counts = Convert.ToInt32(paramet[4].Value);

            return sTr;
        }

         /// <summary>
        /// 获取预算制定—费用类项目预算详细列表
        /// </summary>
        /// <param name="Row">查询条件</param>
        /// <returns></returns>
        public string GetCostUnitDetailedTable(DataRow Row)
        {
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            SqlParameter[] paramet ={
                                        new SqlParameter("@PlanId",SqlDbType.NVarChar,-1),
                                        new SqlParameter("@DepCode",SqlDbType.NVarChar,36),
                                        new SqlParameter("@RoleCode",SqlDbType.NVarChar,36),
                                        new SqlParameter("@PageSize",SqlDbType.Int),
                                        new SqlParameter("@PageIndex",SqlDbType.Int),
                                        new SqlParameter("@PageCount",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
                                        new SqlParameter("@Counts",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)
                                    };
            // @DepCode takes the row's DepCode, and the role list is sent with quotes stripped, as
            // in the summary table.
            paramet[0].Value = Row["PlanId"].ToString();
            paramet[1].Value = Row["DepCode"].ToString();
            paramet[2].Value = bp.LoginRoles.Replace("'", "");
            paramet[3].Value = Convert.ToInt32(Row["rows"]);
            // The page index is fixed at 1, so Row["page"] is not read and only the first page of
            // Row["rows"] records comes back.
            paramet[4].Value = Convert.ToInt32(1);


            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Budget_CostUnitDetailedTable", paramet, "RetDataSet");

            string sTr = JSONHelper.ToEasyUiGrid(ds);
            // PageCount and Counts still reflect the procedure's own totals even though only page
            // 1 is fetched.
            PageCount = Convert.ToInt32(paramet[5].Value);
            Counts = Convert.ToInt32(paramet[6].Value);

            return sTr;
        }
        #endregion
        #region 预算制定—科目类项目预算列表
        /// <summary>
        /// 获取预算制定—科目类项目预算列表
        /// </summary>
        /// <param name="Row">查询条件</param>
        /// <returns></returns>
        public string GetCostSubjectSummaryTable(DataRow Row)
        {
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            SqlParameter[] paramet ={
                                        new SqlParameter("@PlanId",SqlDbType.NVarChar,-1),
                                        new SqlParameter("@CsId",SqlDbType.NVarChar,36),
                                        new SqlParameter("@PageSize",SqlDbType.Int),
                                        new SqlParameter("@PageIndex",SqlDbType.Int),
                                        new SqlParameter("@PageCount",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
                                        new SqlParameter("@Counts",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)
                                    };
            paramet[0].Value = Row["PlanId"].ToString();
            // An empty CsId is sent as an empty string, not as NULL.
            paramet[1].Value = Row["CsId"].ToString();
            paramet[2].Value = Convert.ToInt32(Row["rows"]);
            paramet[3].Value = Convert.ToInt32(Row["page"]);


            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Budget_CostSubjectSummaryTable", paramet, "RetDataSet");

            string sTr = JSONHelper.ToEasyUiGrid(ds);
            // Outputs sit at indexes 4 and 5 after the four inputs.
            PageCount = Convert.ToInt32(paramet[4].Value);
            Counts = Convert.ToInt32(paramet[5].Value);

            return sTr;
        }
         #endregion
        #region 当月超额付款

        /// <summary>
        /// 审批判断超额付款
        /// </summary>
        /// <param name="Row"></param>
        /// <returns>已审批付款金额减去上月及本月付款金额后的差额</returns>
        public string InspectDeclareMoney(DataRow Row)
        {
            // The row must hold CId and ThisMonth; ThisMonth is used below as a text prefix of
            // PlanMonth.
            string CId = Row["CId"].ToString();//合同Id
            string ThisMonth = Row["ThisMonth"].ToString();//年-月
            double PayMoneySum = 0;//已审批单据付款金额
            double LastPayMoneySum = 0;//上月付款总金额
            double DeclareMoneySum = 0;//本月付款总金额
         
            //已审批单据付款金额统计
            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
            string PayMoneySql = @"SELECT SUM(PayMoney) AS PayMoney FROM View_CM_AmountOfContractPayable 
                           WHERE ISNULL(IsEnd,0)=0 AND ISNULL(IsPastDue,0)=0 
                           AND CId=@CId AND Statue IN ('审核中','已审核')";
            IDataReader AmountOfContractPayableReader = conn.ExecuteReader(PayMoneySql, new { CId = CId });
            DataTable AmountOfContractPayableTable = DataConversion.ToDataSet(AmountOfContractPayableReader).Tables[0];
            // SUM without GROUP BY yields one row even with no matching records, with a NULL
            // value; NULL turns into "" through ToString, so the ternary maps it to 0.
            if (AmountOfContractPayableTable.Rows.Count > 0)
            {
                PayMoneySum = Convert.ToDouble(AmountOfContractPayableTable.Rows[0]["PayMoney"].ToString() == "" ? "0.00" : AmountOfContractPayableTable.Rows[0]["PayMoney"].ToString());
            }
            else 
            {
                PayMoneySum = 0;
            }
            // Closing the reader here comes before the next ExecuteReader on the same connection.
            AmountOfContractPayableReader.Dispose();
            AmountOfContractPayableReader.Close();

            //上月付款总金额
            string LastPayMoneySql = @"SELECT SUM(PayedMoney) AS PayedMoney FROM View_CM_LastMonthAmountOfContractPayable 
                           WHERE CId=@CId AND Statue IN ('审核中','已审核') AND AddTime < CONVERT(DATETIME,CONVERT(NVARCHAR(8),GETDATE(),120)+'01')";
            // The cutoff is the first day of the current server month: CONVERT(NVARCHAR(8),
            // GETDATE(), 120) keeps the "yyyy-mm-" part and "01" is appended. It depends on the
            // server clock, not on ThisMonth.
            IDataReader LastMonthAmountOfContractPayableReader = conn.ExecuteReader(LastPayMoneySql, new { CId = CId });
            DataTable LastMonthAmountOfContractPayableTable = DataConversion.ToDataSet(LastMonthAmountOfContractPayableReader).Tables[0];
            if (LastMonthAmountOfContractPayableTable.Rows.Count > 0)
            {
                LastPayMoneySum = Convert.ToDouble(LastMonthAmountOfContractPayableTable.Rows[0]["PayedMoney"].ToString() == "" ? "0.00" : LastMonthAmountOfContractPayableTable.Rows[0]["PayedMoney"].ToString());
            }
            else
            {
                LastPayMoneySum = 0;
            }
            LastMonthAmountOfContractPayableReader.Dispose();
            LastMonthAmountOfContractPayableReader.Close();

            //本月付款总金额
            string DeclareMoneySumSql = @"SELECT SUM(DeclareMoney) AS DeclareMoney FROM View_CM_FundPlanAmount 
                           WHERE CId=@CId AND Statue IN ('审核中','已审核') AND CONVERT(NVARCHAR(100),PlanMonth,120) like @ThisMonth + '%'  ";
            // Style 120 renders PlanMonth as "yyyy-mm-dd hh:mi:ss", so a "yyyy-mm" value in
            // ThisMonth matches every record of that month through LIKE.
            IDataReader ThisMonthAmountOfContractPayableReader = conn.ExecuteReader(DeclareMoneySumSql, new { CId = CId, ThisMonth = ThisMonth });
            DataTable ThisMonthAmountOfContractPayableTable = DataConversion.ToDataSet(ThisMonthAmountOfContractPayableReader).Tables[0];
            if (ThisMonthAmountOfContractPayableTable.Rows.Count > 0)
            {
                DeclareMoneySum = Convert.ToDouble(ThisMonthAmountOfContractPayableTable.Rows[0]["DeclareMoney"].ToString() == "" ? "0.00" : ThisMonthAmountOfContractPayableTable.Rows[0]["DeclareMoney"].ToString());
            }
            else
            {
                DeclareMoneySum = 0;
            }
            ThisMonthAmountOfContractPayableReader.Dispose();
            ThisMonthAmountOfContractPayableReader.Close();

            // Example: 10000 approved, 4000 paid before this month and 3500 declared this month
            // gives "2500". A negative result means the last two sums exceed the approved amount.
            // The text comes from double.ToString.
            return (PayMoneySum - LastPayMoneySum - DeclareMoneySum).ToString();
        }
      
        #endregion
        #region 基础数据-列表查询
        /// <summary>
        /// 查询数据字典
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetDictionaryList(DataRow Row)
        {
            int pagesNum, rowsNum;
            // Filters are built as raw SQL text that starts with " AND"; user values have single
            // quotes doubled, e.g. a'b becomes a''b.
            string sqlWhere = " AND ISNULL(IsDelete,0)=0 ";
            if (Row.Table.Columns.Contains("DType") && !string.IsNullOrEmpty(Row["DType"].ToString()))
            {
                sqlWhere += " And DType='" + Row["DType"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("Name") && !string.IsNullOrEmpty(Row["Name"].ToString()))
            {
                sqlWhere += "and Name LIKE '%" + Row["Name"].ToString().Replace("'", "''") + "%'";
            }
            // Orders by the sort column converted to int, so non-numeric sort values make the
            // query fail. Page index and size come from the row.
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr, out pagesNum, out rowsNum, sqlWhere, Convert.ToInt32(Row["page"]),
                Convert.ToInt32(Row["rows"].ToString()), " convert(int,sort) ", 0, "Tb_CM_Dictionary", "Id");
            string str = JSONHelper.ToEasyUiGrid(ds);
            return str;

        }
        #endregion
        #region 基础数据-保存数据字典
        /// <summary>
        /// 保存数据字典
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveDictionary(DataRow Row)
        {
            // M_Dictionary is a shared member, so its fields keep what FillModel copies in from
            // this row.
            AppGlobal.FillModel(Row, M_Dictionary);

            // Only the exact text "insert" creates a record, with a new Guid Id; any other OpType
            // updates by the Id the row supplied. The method returns "1" in both cases.
            if (Row["OpType"].ToString() == "insert")
            {
                M_Dictionary.Id = Guid.NewGuid().ToString();
                B_Dictionary.Add(M_Dictionary);
            }
            else
            {
                B_Dictionary.Update(M_Dictionary);
            }
            return "1";
        }
        #endregion

        #region 基础数据-保存合同费用科目
        /// <summary>
        /// Runs the check procedure and returns "" when it passes, "false|" plus the first row's
        /// Mesages value when the procedure returns rows, or "false|" with a fixed prefix and the
        /// exception text on any error.
        /// </summary>
        private string CostSubjectOperation(Tb_CM_CostSubject M_CostSubject, string OpType)
        {
            string strRetn = string.Empty;
            try
            {
                SqlParameter[] paras =
                {
                    new SqlParameter("@Type",SqlDbType.VarChar,36),
                    new SqlParameter("@SubjectName",SqlDbType.VarChar,255),
                    new SqlParameter("@ParentId",SqlDbType.VarChar,255),
                    new SqlParameter("@Sort",SqlDbType.Int),
                    new SqlParameter("@CsId",SqlDbType.VarChar,255),
                    new SqlParameter("@SubjectCode",SqlDbType.VarChar,255),
                    new SqlParameter("@IsArrearsRecover",SqlDbType.Int)
                };
                // The comparisons are case-sensitive ("insert", "edit", "Delete"); any other
                // OpType leaves @Type with no value.
                if (OpType.Equals("insert"))
                {
                    paras[0].Value = "InsertCostSubject";
                }
                else if (OpType.Equals("edit"))
                {
                    paras[0].Value = "UpdateCostSubject";
                }
                else if (OpType.Equals("Delete"))
                {
                    paras[0].Value = "DelCostSubject";
                }

                paras[1].Value = M_CostSubject.SubjectName;
                paras[2].Value = M_CostSubject.ParentId;
                paras[3].Value = M_CostSubject.Sort;
                paras[4].Value = M_CostSubject.CsId;
                paras[5].Value = M_CostSubject.SubjectCode;
                paras[6].Value = M_CostSubject.IsArrearsRecover;


                DataSet ds = new DbHelperSQLP(bp.LoginSQLConnStr).RunProcedure("Proc_CM_GetCostRepeatNEW", paras, "RetDataSet");

                // A pass is an empty or missing first table; any returned row counts as a
                // rejection.
                if (ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    if (dt.Rows.Count > 0) strRetn = "false|" + dt.Rows[0]["Mesages"];
                }

            }
            catch (Exception e)
            {
                strRetn = "false|验证失败:" + e.Message;
            }

            return strRetn;
        }
        /// <summary>
        /// 保存合同费用科目
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveCostSubject(DataRow Row)
        {
            // Fills the shared M_CostSubject from the row; the check runs before any write, and a
            // non-empty answer is returned as is with nothing saved.
            AppGlobal.FillModel(Row, M_CostSubject);
            //新增或修改时判断是否已存在同名id
            string str = CostSubjectOperation(M_CostSubject, Row["OpType"].ToString());
            if (!String.IsNullOrEmpty(str)) return str;

            // ASCII parentheses become full-width ones, e.g. "Fee(A)" becomes "Fee（A）". This runs
            // after the check, so the check saw the name as typed.
            M_CostSubject.SubjectName = M_CostSubject.SubjectName.Replace(')', '）').Replace('(', '（');
            // Only the presence of an IsRoot column is tested, not its value. A root insert keeps
            // the ParentId sent in the row.
            if (Row.Table.Columns.Contains("IsRoot"))
            {
                if (Row["OpType"].ToString() == "insert")
                {
                    M_CostSubject.CsId = Guid.NewGuid().ToString();
                    B_CostSubject.Add(M_CostSubject);
                }
                else
                {
                    B_CostSubject.Update(M_CostSubject);
                }
            }
            else
            {
                if (Row["OpType"].ToString() == "insert")
                {
                    // For a non-root insert the incoming CsId is the selected parent node: it
                    // moves into ParentId and the new record gets a fresh Guid.
                    M_CostSubject.ParentId = M_CostSubject.CsId;
                    M_CostSubject.CsId = Guid.NewGuid().ToString();
                    B_CostSubject.Add(M_CostSubject);
                }
                else
                {
                    B_CostSubject.Update(M_CostSubject);
                }

            }
            // Clearing SubjectName sends GetSubjectEasyUiTree down its full-list path instead of
            // the name search. This assignment throws if the row has no SubjectName column.
            Row["SubjectName"] = "";
            return GetSubjectEasyUiTree(Row);

        }
        /// <summary>
        /// 判断科目是否重复
        /// </summary>
        /// <param name="Row">科目编码</param>
        /// <returns></returns>
        public string JudgeRepetition(DataRow Row)
        {
            string message = "";
            // An empty code returns "" without any query. The row also needs Flag and, when Flag
            // is not "1", CsId.
            if (Row["SubjectCode"].ToString() != "")
            {

                #region 条件

                List<Tb_CM_CostSubject> oModelImpBases = null;

                #endregion
                System.Data.IDbConnection db = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr);
                // Flag "1" is a new code, so any existing row is a duplicate; otherwise any row
                // other than the record being edited (CsId) that holds the code is a duplicate.
                if (Row["Flag"].ToString() == "1")
                {
                    // The code is passed as a Dapper parameter; only rows not flagged deleted are
                    // counted.
                    oModelImpBases = db.Query<Tb_CM_CostSubject>("SELECT * FROM Tb_CM_CostSubject WHERE SubjectCode=@SubjectCode AND ISNULL(ISDELETE,0)=0 ", new { SubjectCode = Row["SubjectCode"].ToString() }).ToList<Tb_CM_CostSubject>();//全部记录可见   
                    if (oModelImpBases.Count > 0)
                    {
                        message = "true";
                    }
                }
                else
                {
                    oModelImpBases = db.Query<Tb_CM_CostSubject>("SELECT * FROM Tb_CM_CostSubject WHERE SubjectCode =@SubjectCode AND CsId<>@CsId AND ISNULL(ISDELETE,0)=0", new { SubjectCode = Row["SubjectCode"].ToString(), CsId = Row["CsId"].ToString() }).ToList<Tb_CM_CostSubject>();//全部记录可见   
                    if (oModelImpBases.Count > 0)
                    {
                        message = "true";
                    }
                }
            }
            // "true" means another live record already uses the code; "" means none, or that no
            // code was given.
            return message;
        }
        #endregion

        #region 删除科目
        /// <summary>
        /// 删除科目
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelCostSubject(DataRow Row)
        {
            SqlParameter[] paras = 
            {
                new SqlParameter("@CheckId",SqlDbType.VarChar,3000)
            };
            // The trimmed CsId goes to the delete procedure as @CheckId; its result is not read.
            paras[0].Value = Row["CsId"].ToString().Trim();



            new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_CM_CostSubject_Del", paras);
            // Clears the search name so the tree returned after the delete is the full list.
            Row["SubjectName"] = "";
            return GetSubjectEasyUiTree(Row);

        }

        /// <summary>
        /// Returns "" for an empty CsId; otherwise returns the first table from the lookup
        /// procedure as JSON.
        /// </summary>
        public string GetCostSubjectId(DataRow Row)
        {
            string str = "";
            if (Row["CsId"].ToString() != "")
            {
                SqlParameter[] paras = 
                {
                    new SqlParameter("@CsId",SqlDbType.VarChar,36),
                };
                paras[0].Value = Row["CsId"].ToString().Trim();
                DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_CM_CostSubject_get", paras, "RetDataSet").Tables[0];
                str = JSONHelper.FromDataTable(dt);
            }
            return str;
        }
        #endregion
        #region 获取合同费用科目树
        /// <summary>
        /// 获取合同费用科目树
        /// </summary>
        /// <param name="Row"></param> 
        /// <returns></returns>
        public string GetSubjectEasyUiTree(DataRow Row)
        {
            string sqlWhere = " 1=1 ";
            System.Data.DataTable dt = null;
            // A non-empty SubjectName selects the search path; otherwise the whole non-deleted
            // list is loaded.
            if (Row.Table.Columns.Contains("SubjectName") && !string.IsNullOrEmpty(Row["SubjectName"].ToString())) //根据名称搜索时, 需显示搜索结果节点的所有子节点
            {
                // The recursive CTE anchors on name matches of SubjectType '1' that are not
                // deleted, then adds every descendant through ParentId = CsId with no type or
                // delete filter. The final select blanks ParentId for level-1 rows, so each match
                // shows as a root: if B matches under parent A, B gets '' and its child C keeps
                // ParentId B. The closing join fetches the full columns for each node.
                string sql = @"
                                                     -- with 一个临时表（括号里包括的是你要查询的列名）
                                                    with tem_table(CsId,ParentId,SubjectName,curlevel)
                                                    as
                                                    (
                                                    --1，初始查询(这里的parent_id='000'是我门数据中最底层的根节点)
                                                    select   CsId,ParentId, SubjectName, 1 as level 
                                                         from 
                                                               dbo.Tb_CM_CostSubject 
                                                         where 
                                                             SubjectName like '%' + @SubjectName + '%'  and 
		                                                     SubjectType = '1' and  ISNULL(IsDelete,0)=0 -- parent_dept_id = '000'
                                                    union all
                                                    --2,递归条件
                                                    select   a.CsId, a.ParentId,  a.SubjectName, b.curlevel+1                          
                                                        from 
                                                             dbo.Tb_CM_CostSubject  a 
                                                        inner join 
                                                             tem_table  b
                                                        on (a.ParentId = b.CsId)
                                                    )
                                                    select case when  a.curlevel = 1 then '' else a.ParentId end ParentId
                                                    ,b.CsId,b.SubjectName,BudgetSubject,Sort,Remark,IsDelete,SubjectCode,SubjectType
                                                    ,SubjectPayService,SubjectFinancialSubjects,GetValueType,DisableType,LevelCode,Rate from tem_table as a  --3,递归完成后，一定不能少了这句查询语句，否则会报错
                                                    left outer join Tb_CM_CostSubject as b on a.CsId = b.CsId
                                                    order by curlevel,csid";
                // Both the connection and the reader are disposed when this block ends.
                using (IDbConnection conn = new SqlConnection(bp.LoginSQLConnStr))
                using (IDataReader reader = conn.ExecuteReader(sql, new { SubjectName = Row["SubjectName"].ToString() }))
                {
                    dt = DataConversion.ToDataSet(reader).Tables[0];
                }
            }
            else
            {
                // With IsCM "1" only SubjectType '1' subjects are listed. The ORDER BY clause
                // travels inside the filter text handed to GetList.
                if (Row.Table.Columns.Contains("IsCM") && Row["IsCM"].ToString().Equals("1"))
                {
                    sqlWhere += string.Format(" and SubjectType = '1' and {0} ", " ISNULL(IsDelete,0)=0 Order by Sort ASC");
                }
                else
                {
                    sqlWhere += " and " + "ISNULL(IsDelete,0)=0 Order by Sort ASC";
                }
                dt = B_CostSubject.GetList(sqlWhere).Tables[0];
            }
        

            EasyUiTree et = new EasyUiTree();
            // The same tree builder serves both paths; CsId, ParentId and Rate are the extra
            // columns passed in.
            string str = et.GetTreeJsonByTable(dt, "CsId", "SubjectName", "ParentId", "", "CsId,ParentId,Rate");
            return str;
        }
        #endregion
        #region 保存合同类型
        /// <summary>
        /// 保存合同类型
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveCostContractType(DataRow Row)
        {
            // Same root and child rules as SaveCostSubject, but there is no duplicate check and no
            // change to the name. The method returns the whole contract-type tree.
            AppGlobal.FillModel(Row, M_ContractType);

            if (Row.Table.Columns.Contains("IsRoot"))
            {
                if (Row["OpType"].ToString() == "insert")
                {
                    M_ContractType.CtId = Guid.NewGuid().ToString();
                    B_ContractType.Add(M_ContractType);
                }
                else
                {
                    B_ContractType.Update(M_ContractType);
                }
            }
            else
            {
                if (Row["OpType"].ToString() == "insert")
                {
                    // A child insert takes the incoming CtId as its parent and gets a new Guid of
                    // its own.
                    M_ContractType.ParentId = M_ContractType.CtId;
                    M_ContractType.CtId = Guid.NewGuid().ToString();
                    B_ContractType.Add(M_ContractType);
                }
                else
                {
                    B_ContractType.Update(M_ContractType);
                }

            }
            return GetContractTypeEasyUiTree();
        }
        #endregion

        #region 删除合同类型
        /// <summary>
        /// 删除合同类型
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelCostContractType(DataRow Row)
        {
            SqlParameter[] paras = 
            {
                new SqlParameter("@CheckId",SqlDbType.VarChar,3000)
            };
            // The trimmed CtId is passed to the delete procedure; the rebuilt tree is returned
            // whatever the procedure does.
            paras[0].Value = Row["CtId"].ToString().Trim();

            new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_CM_ContractType_Del", paras);
            return GetContractTypeEasyUiTree();
        }

        /// <summary>
        /// 根据合同类型Id获取合同类型实体
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetCostContractTypeId(DataRow Row)
        {
            string str = "";
            // An empty CtId returns "". Otherwise the id is placed in the filter text with single
            // quotes doubled.
            if (Row["CtId"].ToString() != "")
            {
                DataTable dt = B_ContractType.GetList("CtId='" + Row["CtId"].ToString().Trim().Replace("'", "''") + "'").Tables[0];
                str = JSONHelper.FromDataTable(dt);
            }
            return str;
        }
        #endregion
        #region 获取合同类型树
        /// <summary>
        /// 获取合同类型树
        /// </summary>
        /// <returns></returns>
        public string GetContractTypeEasyUiTree()
        {
            // Only non-deleted types are loaded, ordered by Sort through the ORDER BY in the
            // filter text.
            System.Data.DataTable dt = B_ContractType.GetList("ISNULL(IsDelete,0)=0 Order by Sort ASC").Tables[0];

            EasyUiTree et = new EasyUiTree();
            string str = et.GetTreeJsonByTable(dt, "CtId", "TypeName", "ParentId", "", "CtId,ParentId");
            return str;
        }
        #endregion

        #region 合同条款定义
        /// <summary>
        /// 合同条款定义
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetContractContentList(DataRow Row)
        {
            int tpagecount, tcount;
            string sqlWhere = " AND ISNULL(IsDelete,0)=0 ";
            // Without a CtId every non-deleted clause is listed. A given CtId is quoted with
            // single quotes doubled.
            if (Row.Table.Columns.Contains("CtId") && !string.IsNullOrEmpty(Row["CtId"].ToString()))
            {
                sqlWhere += " And CtId='" + Row["CtId"].ToString().Replace("'", "''") + "'";
            }

            // Sorted by Sort converted to int and keyed on CcId for paging.
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr, out tpagecount, out tcount, sqlWhere, Convert.ToInt32(Row["page"]),
                Convert.ToInt32(Row["rows"].ToString()), " convert(int,Sort) ", 0, "Tb_CM_ContractContent", "CcId");
            string str = JSONHelper.ToEasyUiGrid(ds);
            return str;
        }
        /// <summary>
        /// 保存合同条款定义
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveContractContent(DataRow Row)
        {
            AppGlobal.FillModel(Row, M_ContractContent);

            // Same pattern as SaveDictionary: "insert" assigns a new CcId, anything else updates.
            // The method returns "true" in both cases.
            if (Row["OpType"].ToString() == "insert")
            {
                M_ContractContent.CcId = Guid.NewGuid().ToString();
                B_ContractContent.Add(M_ContractContent);
            }
            else
            {
                B_ContractContent.Update(M_ContractContent);
            }
            return "true";
        }
        #endregion

        #region 合同费用控制设置
        /// <summary>
        /// 合同费用控制设置
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveCostControlSettings(DataRow Row)
        {
            string sql = "";
            string PlanWay = "";
            string PayWay = "";
            string ContractPrefix = "";
            string ContractWarningDays = "";
            string PayWarningDays = "";

            // Optional columns that are absent are saved as empty strings.
            if (Row.Table.Columns.Contains("PlanWay"))
            {
                PlanWay = Row["PlanWay"].ToString();
            }
            if (Row.Table.Columns.Contains("PayWay"))
            {
                PayWay = Row["PayWay"].ToString();
            }
            // IsCheckBudget and IsCheckContract must exist in the row; any value other than "1" is
            // stored as 0.
            int IsCheckBudget = Row["IsCheckBudget"].ToString() == "1" ? 1 : 0;
            int IsCheckContract = Row["IsCheckContract"].ToString() == "1" ? 1 : 0;
            if (Row.Table.Columns.Contains("ContractPrefix"))
            {
                ContractPrefix = Row["ContractPrefix"].ToString();
            }
            if (Row.Table.Columns.Contains("ContractWarningDays"))
            {
                ContractWarningDays = Row["ContractWarningDays"].ToString();
            }
            if (Row.Table.Columns.Contains("PayWarningDays"))
            {
                PayWarningDays = Row["PayWarningDays"].ToString();
            }

            string sqlSelect = "SELECT COUNT(1) FROM dbo.Tb_CM_ControlSettings";
            string sqlSelectRetn = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sqlSelect).Tables[0].Rows[0][0].ToString();
            // The table is treated as one settings row. When the count is exactly one, that row is
            // updated, with no WHERE clause. Any other count, zero or more than one, takes the
            // INSERT path and adds a row with NEWID().
            if (sqlSelectRetn == "1")
            {
                sql = @"UPDATE dbo.Tb_CM_ControlSettings SET IsCheckBudget=@IsCheckBudget,PlanWay=@PlanWay,PayWay=@PayWay,IsCheckContract=@IsCheckContract,ContractPrefix=@ContractPrefix,ContractWarningDays=@ContractWarningDays,PayWarningDays=@PayWarningDays";
            }
            else
            {
                sql = @"INSERT INTO dbo.Tb_CM_ControlSettings(Id,IsCheckBudget,PlanWay,PayWay,IsCheckContract,ContractPrefix,ContractWarningDays,PayWarningDays)VALUES(NEWID(),@IsCheckBudget,@PlanWay,@PayWay,@IsCheckContract,@ContractPrefix,@ContractWarningDays,@PayWarningDays)";
            }

            int sqlRetn;
            using (IDbConnection conn = new SqlConnection(PubConstant.PrivateConnectionString))
            {
                sqlRetn = conn.Execute(sql, new
                {
                    IsCheckBudget = IsCheckBudget,
                    PlanWay = PlanWay,
                    PayWay = PayWay,
                    IsCheckContract = IsCheckContract,
                    ContractPrefix = ContractPrefix,
                    ContractWarningDays = ContractWarningDays,
                    PayWarningDays = PayWarningDays
                });
            }

            // Execute returns the number of affected rows, so "true" means at least one row was
            // written.
            if (sqlRetn > 0) return "true";
            return "false";
        }
        #endregion
        #region 获取合同费用控制设置
        /// <summary>
        /// 获取合同费用控制设置
        /// </summary>
        /// <param name="Row"></param> 
        /// <returns></returns>
        public string GetCostControlSettings(DataRow Row)
        {
            string sql = "SELECT * FROM dbo.Tb_CM_ControlSettings";

            // Returns every settings row as JSON; the Row argument is not read.
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sql).Tables[0];
            string str = JSONHelper.FromDataTable(dt);
            return str;
        }
        #endregion

        #region 合同费用工作流设置
        /// <summary>
        /// 合同费用工作流设置
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveCostWorkFlow(DataRow Row)
        {
            // Remark1 to Remark8 are checked in order, and each non-empty one overwrites Remark,
            // so the highest-numbered wins: Remark2 "a" and Remark5 "b" leave Remark "b".
            AppGlobal.FillModel(Row, M_CostWorkFlow);
            if (Row.Table.Columns.Contains("Remark1") && !string.IsNullOrEmpty(Row["Remark1"].ToString()))
            {
                M_CostWorkFlow.Remark = Row["Remark1"].ToString();
            }
            if (Row.Table.Columns.Contains("Remark2") && !string.IsNullOrEmpty(Row["Remark2"].ToString()))
            {
                M_CostWorkFlow.Remark = Row["Remark2"].ToString();
            }
            if (Row.Table.Columns.Contains("Remark3") && !string.IsNullOrEmpty(Row["Remark3"].ToString()))
            {
                M_CostWorkFlow.Remark = Row["Remark3"].ToString();
            }
            if (Row.Table.Columns.Contains("Remark4") && !string.IsNullOrEmpty(Row["Remark4"].ToString()))
            {
                M_CostWorkFlow.Remark = Row["Remark4"].ToString();
            }
            if (Row.Table.Columns.Contains("Remark5") && !string.IsNullOrEmpty(Row["Remark5"].ToString()))
            {
                M_CostWorkFlow.Remark = Row["Remark5"].ToString();
            }
            if (Row.Table.Columns.Contains("Remark6") && !string.IsNullOrEmpty(Row["Remark6"].ToString()))
            {
                M_CostWorkFlow.Remark = Row["Remark6"].ToString();
            }
            if (Row.Table.Columns.Contains("Remark7") && !string.IsNullOrEmpty(Row["Remark7"].ToString()))
            {
                M_CostWorkFlow.Remark = Row["Remark7"].ToString();
            }
            if (Row.Table.Columns.Contains("Remark8") && !string.IsNullOrEmpty(Row["Remark8"].ToString()))
            {
                // Only Remark8 also copies Select8 into CostCategory, so that column must exist
                // whenever Remark8 is filled.
                M_CostWorkFlow.CostCategory = Row["Select8"].ToString();
                M_CostWorkFlow.Remark = Row["Remark8"].ToString();
            }

            // "insert" creates a record with a new Guid Id, and any other OpType updates. The
            // method returns "1" in both cases.
            if (Row["OpType"].ToString() == "insert")
            {
                M_CostWorkFlow.Id = Guid.NewGuid().ToString();
                B_CostWorkFlow.Add(M_CostWorkFlow);
            }
            else
            {
                B_CostWorkFlow.Update(M_CostWorkFlow);
            }

            return "1";
        }
        #endregion
    }
}
