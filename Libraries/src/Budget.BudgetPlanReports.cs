/*
 * Runs SQL Server stored procedures for budget reports, filtered by values from a request DataRow,
 * and returns the results as strings for EasyUI grids and trees. Each method reads optional filter
 * columns and binds them as SqlParameters. It runs the procedure through DbHelperSQLP on
 * PubConstant.PrivateConnectionString and converts the returned tables with JSONHelper or
 * EasyUiTree. Flat list reports return their first table as grid JSON, the project summaries
 * return a CostId/ParentID tree, and the two summary reports join four result tables with "~". The
 * paged drill-down also writes the PageCount and Counts members. Every method turns any exception
 * into an empty string, the same value it returns when there is nothing to show.
 */
using Dapper;
using ELBELIA.DBUtility;
using ICSharpCode.SharpZipLib.Zip;
using KernelDev;
using Libraries;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Services;
namespace Libraries
{
    public partial class Budget : PubInfo
    {
        /// <summary>
        /// 方法名		应用模块: 费用一览表
        /// 输入: 参数1： Row["BudgetCompany"]（预算单位）； 参数2： Row["BudgetYear"]（预算年度）； 参数3：Row["BudgetLevel"]（预算等级）；参数4： Row["WayOfValueSelect"]）（取值方式）                                
        /// </summary>
        /// <returns></returns>
        private string Budget_BudgetPlan_FeesReport(DataRow Row)
        {
            //BudgetCompany:预算单位；BudgetYear:预算年度；BudgetLevel:预算等级；WayOfValueSelect:取值方式
            try
            {
                // Builds the fee list from four optional filters and returns only the first result
                // table as EasyUI grid JSON. The tax, shared revenue, union fund and escrow fund
                // reports below repeat this body line for line with another procedure name, so a
                // change to filter or parameter handling has to be made in all five copies.
                string BudgetCompany = "";
                string BudgetYear = "";
                string BudgetLevel = "";
                string WayOfValueSelect = "";

                // A missing column or an empty value leaves "" in place. Every filter except
                // BudgetLevel reaches the procedure as an empty string; an empty BudgetLevel is sent as DBNull.
                if (Row.Table.Columns.Contains("BudgetCompany") && Row["BudgetCompany"].ToString() != "")
                {
                    BudgetCompany = Row["BudgetCompany"].ToString();//预算单位
                }
                if (Row.Table.Columns.Contains("BudgetYear") && Row["BudgetYear"].ToString() != "")
                {
                    BudgetYear = Row["BudgetYear"].ToString();//预算年度
                }
                if (Row.Table.Columns.Contains("BudgetLevel") && Row["BudgetLevel"].ToString() != "")
                {
                    BudgetLevel = Row["BudgetLevel"].ToString();//预算等级
                }
                if (Row.Table.Columns.Contains("WayOfValueSelect") && Row["WayOfValueSelect"].ToString() != "")
                {
                    WayOfValueSelect = Row["WayOfValueSelect"].ToString();//取值方式
                }

                // The names here must match the procedure's declared parameters. The VarChar
                // entries created without a size take their length from the bound value when the
                // command runs.
                SqlParameter[] parameters ={
                    new SqlParameter("@BudgetCompany" ,SqlDbType.VarChar),
                    new SqlParameter("@BudgetYear", SqlDbType.VarChar,50),
                    new SqlParameter("@BudgetLevel", SqlDbType.Int),
                    new SqlParameter("@WayOfValueSelect", SqlDbType.VarChar,100)
                };
                parameters[0].Value = BudgetCompany;
                parameters[1].Value = BudgetYear;
                // BudgetLevel is typed Int but holds a string. A value such as "2" is converted
                // when the command executes, while text that isn't a whole number fails at that
                // point and the catch returns "". An empty level is sent as DBNull because ""
                // cannot become an integer.
                parameters[2].Value = BudgetLevel == "" ? (object)DBNull.Value : BudgetLevel;
                parameters[3].Value = WayOfValueSelect;

                DbHelperSQLP h = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                DataSet ds;
                string spname = "Proc_Budget_BudgetPlan_FeesReport";
                ds = h.RunProcedure(spname, parameters, "RetDataSet");
                // A procedure that returns no result set gives "", the same value as a failure, so
                // the caller cannot tell the two apart from the return value.
                if (ds.Tables.Count > 0)
                {
                    // Any further tables the procedure returns are ignored.
                    return JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);
                }
                return "";
            }
            catch
            {
                // Every exception is swallowed here and reported as an empty string, whether it
                // comes from a missing column, a level that can't be converted, or a database
                // error.
                return "";
            }
        }

        /// <summary>
        /// 方法名		应用模块: 税金一览表
        /// 输入: 参数1： Row["BudgetCompany"]（预算单位）； 参数2： Row["BudgetYear"]（预算年度）； 参数3：Row["BudgetLevel"]（预算等级）；参数4： Row["WayOfValueSelect"]）（取值方式）                                
        /// </summary>
        /// <returns></returns>
        private string Budget_BudgetPlan_TaxesReport(DataRow Row)
        {
            //BudgetCompany:预算单位；BudgetYear:预算年度；BudgetLevel:预算等级；WayOfValueSelect:取值方式
            try
            {
                // Same flow as the fee list, differing only in the procedure it runs.
                string BudgetCompany = "";
                string BudgetYear = "";
                string BudgetLevel = "";
                string WayOfValueSelect = "";

                if (Row.Table.Columns.Contains("BudgetCompany") && Row["BudgetCompany"].ToString() != "")
                {
                    BudgetCompany = Row["BudgetCompany"].ToString();//预算单位
                }
                if (Row.Table.Columns.Contains("BudgetYear") && Row["BudgetYear"].ToString() != "")
                {
                    BudgetYear = Row["BudgetYear"].ToString();//预算年度
                }
                if (Row.Table.Columns.Contains("BudgetLevel") && Row["BudgetLevel"].ToString() != "")
                {
                    BudgetLevel = Row["BudgetLevel"].ToString();//预算等级
                }
                if (Row.Table.Columns.Contains("WayOfValueSelect") && Row["WayOfValueSelect"].ToString() != "")
                {
                    WayOfValueSelect = Row["WayOfValueSelect"].ToString();//取值方式
                }

                SqlParameter[] parameters ={
                    new SqlParameter("@BudgetCompany" ,SqlDbType.VarChar),
                    new SqlParameter("@BudgetYear", SqlDbType.VarChar,50),
                    new SqlParameter("@BudgetLevel", SqlDbType.Int),
                    new SqlParameter("@WayOfValueSelect", SqlDbType.VarChar,100)
                };
                parameters[0].Value = BudgetCompany;
                parameters[1].Value = BudgetYear;
                // As in the fee list, an empty level goes as DBNull and a non-numeric one makes
                // the call fail and return "".
                parameters[2].Value = BudgetLevel == "" ? (object)DBNull.Value : BudgetLevel;
                parameters[3].Value = WayOfValueSelect;

                DbHelperSQLP h = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                DataSet ds;
                string spname = "Proc_Budget_BudgetPlan_TaxesReport";
                ds = h.RunProcedure(spname, parameters, "RetDataSet");
                if (ds.Tables.Count > 0)
                {
                    return JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);
                }
                return "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 方法名		应用模块: 公摊收入一览表
        /// 输入: 参数1： Row["BudgetCompany"]（预算单位）； 参数2： Row["BudgetYear"]（预算年度）； 参数3：Row["BudgetLevel"]（预算等级）；参数4： Row["WayOfValueSelect"]）（取值方式）                                
        /// </summary>
        /// <returns></returns>
        private string Budget_BudgetPlan_PublicRevenueReport(DataRow Row)
        {
            //BudgetCompany:预算单位；BudgetYear:预算年度；BudgetLevel:预算等级；WayOfValueSelect:取值方式
            try
            {
                // Same flow as the fee list, differing only in the procedure it runs.
                string BudgetCompany = "";
                string BudgetYear = "";
                string BudgetLevel = "";
                string WayOfValueSelect = "";

                if (Row.Table.Columns.Contains("BudgetCompany") && Row["BudgetCompany"].ToString() != "")
                {
                    BudgetCompany = Row["BudgetCompany"].ToString();//预算单位
                }
                if (Row.Table.Columns.Contains("BudgetYear") && Row["BudgetYear"].ToString() != "")
                {
                    BudgetYear = Row["BudgetYear"].ToString();//预算年度
                }
                if (Row.Table.Columns.Contains("BudgetLevel") && Row["BudgetLevel"].ToString() != "")
                {
                    BudgetLevel = Row["BudgetLevel"].ToString();//预算等级
                }
                if (Row.Table.Columns.Contains("WayOfValueSelect") && Row["WayOfValueSelect"].ToString() != "")
                {
                    WayOfValueSelect = Row["WayOfValueSelect"].ToString();//取值方式
                }

                SqlParameter[] parameters ={
                    new SqlParameter("@BudgetCompany" ,SqlDbType.VarChar),
                    new SqlParameter("@BudgetYear", SqlDbType.VarChar,50),
                    new SqlParameter("@BudgetLevel", SqlDbType.Int),
                    new SqlParameter("@WayOfValueSelect", SqlDbType.VarChar,100)
                };
                parameters[0].Value = BudgetCompany;
                parameters[1].Value = BudgetYear;
                // An empty level becomes DBNull here as well, not an empty string.
                parameters[2].Value = BudgetLevel == "" ? (object)DBNull.Value : BudgetLevel;
                parameters[3].Value = WayOfValueSelect;

                DbHelperSQLP h = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                DataSet ds;
                string spname = "Proc_Budget_BudgetPlan_PublicRevenueReport";
                ds = h.RunProcedure(spname, parameters, "RetDataSet");
                if (ds.Tables.Count > 0)
                {
                    return JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);
                }
                return "";
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// 方法名		应用模块: 工会经费一览表
        /// 输入: 参数1： Row["BudgetCompany"]（预算单位）； 参数2： Row["BudgetYear"]（预算年度）； 参数3：Row["BudgetLevel"]（预算等级）；参数4： Row["WayOfValueSelect"]）（取值方式）                                
        /// </summary>
        /// <returns></returns>
        private string Budget_BudgetPlan_LabourUnionReport(DataRow Row)
        {
            //BudgetCompany:预算单位；BudgetYear:预算年度；BudgetLevel:预算等级；WayOfValueSelect:取值方式
            try
            {
                // Same flow as the fee list, differing only in the procedure it runs.
                string BudgetCompany = "";
                string BudgetYear = "";
                string BudgetLevel = "";
                string WayOfValueSelect = "";

                if (Row.Table.Columns.Contains("BudgetCompany") && Row["BudgetCompany"].ToString() != "")
                {
                    BudgetCompany = Row["BudgetCompany"].ToString();//预算单位
                }
                if (Row.Table.Columns.Contains("BudgetYear") && Row["BudgetYear"].ToString() != "")
                {
                    BudgetYear = Row["BudgetYear"].ToString();//预算年度
                }
                if (Row.Table.Columns.Contains("BudgetLevel") && Row["BudgetLevel"].ToString() != "")
                {
                    BudgetLevel = Row["BudgetLevel"].ToString();//预算等级
                }
                if (Row.Table.Columns.Contains("WayOfValueSelect") && Row["WayOfValueSelect"].ToString() != "")
                {
                    WayOfValueSelect = Row["WayOfValueSelect"].ToString();//取值方式
                }

                SqlParameter[] parameters ={
                    new SqlParameter("@BudgetCompany" ,SqlDbType.VarChar),
                    new SqlParameter("@BudgetYear", SqlDbType.VarChar,50),
                    new SqlParameter("@BudgetLevel", SqlDbType.Int),
                    new SqlParameter("@WayOfValueSelect", SqlDbType.VarChar,100)
                };
                parameters[0].Value = BudgetCompany;
                parameters[1].Value = BudgetYear;
                // The Int typing of BudgetLevel applies here too, so only whole-number text or an
                // empty value reaches the procedure.
                parameters[2].Value = BudgetLevel == "" ? (object)DBNull.Value : BudgetLevel;
                parameters[3].Value = WayOfValueSelect;

                DbHelperSQLP h = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                DataSet ds;
                string spname = "Proc_Budget_BudgetPlan_LabourUnionReport";
                ds = h.RunProcedure(spname, parameters, "RetDataSet");
                if (ds.Tables.Count > 0)
                {
                    return JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);
                }
                return "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 方法名		应用模块: 再提公用维修基金、上缴物业公司一览表
        /// 输入: 参数1： Row["BudgetCompany"]（预算单位）； 参数2： Row["BudgetYear"]（预算年度）； 参数3：Row["BudgetLevel"]（预算等级）；参数4： Row["WayOfValueSelect"]）（取值方式）                                
        /// </summary>
        /// <returns></returns>
        private string Budget_BudgetPlan_EscrowFundsReport(DataRow Row)
        {
            //BudgetCompany:预算单位；BudgetYear:预算年度；BudgetLevel:预算等级；WayOfValueSelect:取值方式
            try
            {
                // Same flow as the fee list, differing only in the procedure it runs.
                string BudgetCompany = "";
                string BudgetYear = "";
                string BudgetLevel = "";
                string WayOfValueSelect = "";

                if (Row.Table.Columns.Contains("BudgetCompany") && Row["BudgetCompany"].ToString() != "")
                {
                    BudgetCompany = Row["BudgetCompany"].ToString();//预算单位
                }
                if (Row.Table.Columns.Contains("BudgetYear") && Row["BudgetYear"].ToString() != "")
                {
                    BudgetYear = Row["BudgetYear"].ToString();//预算年度
                }
                if (Row.Table.Columns.Contains("BudgetLevel") && Row["BudgetLevel"].ToString() != "")
                {
                    BudgetLevel = Row["BudgetLevel"].ToString();//预算等级
                }
                if (Row.Table.Columns.Contains("WayOfValueSelect") && Row["WayOfValueSelect"].ToString() != "")
                {
                    WayOfValueSelect = Row["WayOfValueSelect"].ToString();//取值方式
                }

                SqlParameter[] parameters ={
                    new SqlParameter("@BudgetCompany" ,SqlDbType.VarChar),
                    new SqlParameter("@BudgetYear", SqlDbType.VarChar,50),
                    new SqlParameter("@BudgetLevel", SqlDbType.Int),
                    new SqlParameter("@WayOfValueSelect", SqlDbType.VarChar,100)
                };
                parameters[0].Value = BudgetCompany;
                parameters[1].Value = BudgetYear;
                // An empty level becomes DBNull; any other value must convert to an integer when
                // the command runs.
                parameters[2].Value = BudgetLevel == "" ? (object)DBNull.Value : BudgetLevel;
                parameters[3].Value = WayOfValueSelect;

                DbHelperSQLP h = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                DataSet ds;
                string spname = "Proc_Budget_BudgetPlan_EscrowFundsReport";
                ds = h.RunProcedure(spname, parameters, "RetDataSet");
                if (ds.Tables.Count > 0)
                {
                    return JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);
                }
                return "";
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// 方法名		应用模块: 项目总预算（费用）
        /// 输入: 参数1： Row["BudgetCompany"]（预算单位）； 参数2： Row["BudgetYear"]（预算年度）； 参数3：Row["BudgetProgram"]（预算方案）； 参数4：Row["AuditingState"]（审核状态）        
        /// </summary>
        /// <returns></returns>
        private string Budget_BudgetPlan_ProjectSummaryReport(DataRow Row)
        {
            // Builds the project total budget as an EasyUI tree rather than a flat grid. Besides
            // the four filters, the procedure also receives bp.LoginRoles as @LoginRoles.
            try
            {
                // The tree builder is created first but is used only when the first result table
                // has more than one row.
                EasyUiTree et = new EasyUiTree();
                string BudgetCompany = "";
                string BudgetYear = "";
                string BudgetProgram = "";
                string AuditingState = "";

                if (Row.Table.Columns.Contains("BudgetCompany") && Row["BudgetCompany"].ToString() != "")
                {
                    BudgetCompany = Row["BudgetCompany"].ToString();//预算单位
                }
                if (Row.Table.Columns.Contains("BudgetYear") && Row["BudgetYear"].ToString() != "")
                {
                    BudgetYear = Row["BudgetYear"].ToString();//预算年度
                }
                if (Row.Table.Columns.Contains("BudgetProgram") && Row["BudgetProgram"].ToString() != "")
                {
                    BudgetProgram = Row["BudgetProgram"].ToString();//预算方案
                }
                if (Row.Table.Columns.Contains("AuditingState") && Row["AuditingState"].ToString() != "")
                {
                    AuditingState = Row["AuditingState"].ToString();//审核状态
                }

                // Unlike the flat reports, every filter here is VarChar, so an empty value is sent
                // as "" and none is turned into DBNull.
                SqlParameter[] parameters ={
                    new SqlParameter("@BudgetCompany" ,SqlDbType.VarChar),
                    new SqlParameter("@BudgetYear", SqlDbType.VarChar,50),
                    new SqlParameter("@BudgetProgram", SqlDbType.VarChar),
                    new SqlParameter("@AuditingState", SqlDbType.VarChar,50),
                    new SqlParameter("@LoginRoles", SqlDbType.VarChar)
                };
                parameters[0].Value = BudgetCompany;
                parameters[1].Value = BudgetYear;
                parameters[2].Value = BudgetProgram;
                parameters[3].Value = AuditingState;
                parameters[4].Value = bp.LoginRoles;

                DbHelperSQLP h = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                DataSet ds;
                string spname = "Proc_Budget_BudgetPlan_ProjectSummaryReport";
                ds = h.RunProcedure(spname, parameters, "RetDataSet");
                // The first table is indexed without checking Tables.Count, so a procedure that
                // returns no result set throws here and the catch returns "". A table with exactly
                // one row also returns "". For example, 1 row gives "", while 2 rows give a tree.
                if (ds.Tables[0].Rows.Count > 1)
                {
                    string strEasyUiTree = "";
                    // Rows are linked into a tree with CostId as the node key, CostName as its
                    // text and ParentID as the parent link. The comma-separated list names the
                    // columns the builder takes from each row, so a renamed column in the
                    // procedure has to be renamed here too. The string "open" is passed as the
                    // last argument.
                    strEasyUiTree = et.GetStateTreeJsonByTable_Ex(ds.Tables[0], "CostId", "CostName", "ParentID", "", "CostId,CostName,ParentID,Sort,LevelCode,TotalIncome,TotalCost,PreTaxProfit,ProfitRateStr,ManagementCommission", "open");
                    return strEasyUiTree;
                }
                return "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 方法名		应用模块: 收入一览表
        /// 输入: 参数1： Row["BudgetCompany"]（预算单位）； 参数2： Row["BudgetYear"]（预算年度）； 参数3：Row["BudgetLevel"]（预算等级）；
        ///      参数4： Row["AuditingState"]）（审核状态）        
        ///      参数5： Row["IsSelectTop"]）（是否筛选收入为0的记录）        
        /// 输出: 表头~表体~列名~合计列
        /// </summary>
        /// <returns></returns>
        private string Budget_BudgetPlan_IncomeSummaryReport(DataRow Row)
        {
            // Returns four parts joined by "~": a single header value, a tree of column headings,
            // the column names, and a tree of totals whose fields depend on those column names.
            try
            {
                string BudgetCompany = "";
                string BudgetYear = "";
                string BudgetLevel = "";
                string AuditingState = "";
                string IsSelectTop = "";
                if (Row.Table.Columns.Contains("BudgetCompany") && Row["BudgetCompany"].ToString() != "")
                {
                    BudgetCompany = Row["BudgetCompany"].ToString();//预算单位
                }
                if (Row.Table.Columns.Contains("BudgetYear") && Row["BudgetYear"].ToString() != "")
                {
                    BudgetYear = Row["BudgetYear"].ToString();//预算年度
                }
                if (Row.Table.Columns.Contains("BudgetLevel") && Row["BudgetLevel"].ToString() != "")
                {
                    BudgetLevel = Row["BudgetLevel"].ToString();//预算等级
                }
                if (Row.Table.Columns.Contains("AuditingState") && Row["AuditingState"].ToString() != "")
                {
                    AuditingState = Row["AuditingState"].ToString();//审核状态
                }
                if (Row.Table.Columns.Contains("IsSelectTop") && Row["IsSelectTop"].ToString() != "")
                {
                    IsSelectTop = Row["IsSelectTop"].ToString();//是否筛选收入为0的记录
                }

                // Here BudgetLevel is VarChar(50), so an empty level reaches the procedure as ""
                // rather than DBNull, unlike the flat reports. IsSelectTop is passed through as
                // plain text.
                SqlParameter[] parameters ={
                    new SqlParameter("@BudgetCompany" ,SqlDbType.VarChar),
                    new SqlParameter("@BudgetYear", SqlDbType.VarChar,50),
                    new SqlParameter("@BudgetLevel", SqlDbType.VarChar,50),
                    new SqlParameter("@AuditingState", SqlDbType.VarChar,50),
                    new SqlParameter("@IsSelectTop", SqlDbType.VarChar,50),
                    new SqlParameter("@LoginRoles", SqlDbType.VarChar)
                };
                parameters[0].Value = BudgetCompany;
                parameters[1].Value = BudgetYear;
                parameters[2].Value = BudgetLevel;
                parameters[3].Value = AuditingState;
                parameters[4].Value = IsSelectTop;
                parameters[5].Value = bp.LoginRoles;

                DbHelperSQLP h = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                DataSet ds;
                string spname = "Proc_Budget_BudgetPlan_IncomeSummaryReport";
                ds = h.RunProcedure(spname, parameters, "RetDataSet");
                // The body reads four result tables, plus the first row of the first two. If the
                // procedure returns fewer tables, or an empty header or column-name table, the
                // indexing throws and the catch returns "".
                if (ds.Tables.Count > 0)
                {
                    // Tables 0 and 1 each carry one value in their first cell: the header string,
                    // then the comma-separated column names that shape the totals tree.
                    string SqlHeader = ds.Tables[0].Rows[0][0].ToString();//表头
                    string colNames = ds.Tables[1].Rows[0][0].ToString();//创建表时存放的列名
                    EasyUiTree et = new EasyUiTree();
                    // Table 2 becomes the heading tree, keyed by CsId, with SubjectName as text
                    // and ParentId as parent. Its fixed field list carries RowSpan and ColSpan
                    // with each heading row.
                    string SqlBody = et.GetStateTreeJsonByTable_Ex(ds.Tables[2], "CsId", "SubjectName", "ParentId", "", "CsId,ParentId,SubjectName,LevelCode,Sort,FiledName,RowSpan,ColSpan", "open");
                    EasyUiTree et1 = new EasyUiTree();
                    // The totals field list is the five fixed columns followed by colNames as
                    // returned. With colNames "A,B" it becomes
                    // "CostId,CostName,ParentID,Sort,LevelCode,A,B", so the dynamic columns in
                    // table 3 have to match the names in table 1.
                    string SqlFoot = et1.GetStateTreeJsonByTable_Ex(ds.Tables[3], "CostId", "CostName", "ParentID", "", "CostId,CostName,ParentID,Sort,LevelCode," + colNames, "open");//合计列
                    // The part order is fixed: header, heading tree, column names, totals tree.
                    // Only "~" separates the parts, so a "~" inside any part would make the string
                    // split into more than four pieces.
                    string ret = SqlHeader + "~" + SqlBody + "~" + colNames + "~" + SqlFoot;
                    return ret;
                }
                // Reached only when the procedure returns no tables at all.
                return "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 方法名		应用模块: 费用一览表
        /// 输入: 参数1： Row["BudgetCompany"]（预算单位）； 参数2： Row["BudgetYear"]（预算年度）； 参数3：Row["BudgetLevel"]（预算等级）；
        ///      参数4： Row["AuditingState"]）（审核状态）        
        ///      参数5： Row["IsSelectTop"]）（是否筛选费用为0的记录）        
        /// 输出: 表头~表体~列名~合计列
        /// </summary>
        /// <returns></returns>
        private string Budget_BudgetPlan_CostBudgetSummaryReport(DataRow Row)
        {
            // Same four-part assembly as the income summary, run against a different procedure.
            // Both bodies need to change together if the output format changes.
            try
            {
                string BudgetCompany = "";
                string BudgetYear = "";
                string BudgetLevel = "";
                string AuditingState = "";
                string IsSelectTop = "";
                if (Row.Table.Columns.Contains("BudgetCompany") && Row["BudgetCompany"].ToString() != "")
                {
                    BudgetCompany = Row["BudgetCompany"].ToString();//预算单位
                }
                if (Row.Table.Columns.Contains("BudgetYear") && Row["BudgetYear"].ToString() != "")
                {
                    BudgetYear = Row["BudgetYear"].ToString();//预算年度
                }
                if (Row.Table.Columns.Contains("BudgetLevel") && Row["BudgetLevel"].ToString() != "")
                {
                    BudgetLevel = Row["BudgetLevel"].ToString();//预算等级
                }
                if (Row.Table.Columns.Contains("AuditingState") && Row["AuditingState"].ToString() != "")
                {
                    AuditingState = Row["AuditingState"].ToString();//审核状态
                }
                if (Row.Table.Columns.Contains("IsSelectTop") && Row["IsSelectTop"].ToString() != "")
                {
                    IsSelectTop = Row["IsSelectTop"].ToString();//是否筛选费用为0的记录
                }

                // As in the income summary, all six parameters are VarChar, so empty filters reach
                // the procedure as "".
                SqlParameter[] parameters ={
                    new SqlParameter("@BudgetCompany" ,SqlDbType.VarChar),
                    new SqlParameter("@BudgetYear", SqlDbType.VarChar,50),
                    new SqlParameter("@BudgetLevel", SqlDbType.VarChar,50),
                    new SqlParameter("@AuditingState", SqlDbType.VarChar,50),
                    new SqlParameter("@IsSelectTop", SqlDbType.VarChar,50),
                    new SqlParameter("@LoginRoles", SqlDbType.VarChar)
                };
                parameters[0].Value = BudgetCompany;
                parameters[1].Value = BudgetYear;
                parameters[2].Value = BudgetLevel;
                parameters[3].Value = AuditingState;
                parameters[4].Value = IsSelectTop;
                parameters[5].Value = bp.LoginRoles;

                DbHelperSQLP h = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                DataSet ds;
                string spname = "Proc_Budget_BudgetPlan_CostBudgetSummaryReport";
                ds = h.RunProcedure(spname, parameters, "RetDataSet");
                if (ds.Tables.Count > 0)
                {
                    // Table 0 supplies the header, and table 1 supplies the column names that
                    // extend the totals field list below.
                    string SqlHeader = ds.Tables[0].Rows[0][0].ToString();//表头
                    string colNames = ds.Tables[1].Rows[0][0].ToString();//创建表时存放的列名
                    EasyUiTree et = new EasyUiTree();
                    string SqlBody = et.GetStateTreeJsonByTable_Ex(ds.Tables[2], "CsId", "SubjectName", "ParentId", "", "CsId,ParentId,SubjectName,LevelCode,Sort,FiledName,RowSpan,ColSpan", "open");
                    EasyUiTree et1 = new EasyUiTree();
                    // The totals tree again appends colNames to the five fixed fields, so its
                    // dynamic columns come from the procedure's second result table.
                    string SqlFoot = et1.GetStateTreeJsonByTable_Ex(ds.Tables[3], "CostId", "CostName", "ParentID", "", "CostId,CostName,ParentID,Sort,LevelCode," + colNames, "open");//合计列
                    string ret = SqlHeader + "~" + SqlBody + "~" + colNames + "~" + SqlFoot;
                    return ret;
                }
                return "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 方法名		应用模块: 项目总预算与上年对比
        /// 输入: 参数1： Row["BudgetCompany"]（预算单位）； 参数2： Row["BudgetYear"]（预算年度）； 参数3：Row["BudgetProgram"]（预算方案）； 参数4：Row["AuditingState"]（审核状态）        
        /// </summary>
        /// <returns></returns>
        private string Budget_BudgetPlan_ProjectSummaryContrastLastYearReport(DataRow Row)
        {
            // Same tree flow as the project total budget, with a different procedure and a wider
            // field list.
            try
            {
                EasyUiTree et = new EasyUiTree();
                string BudgetCompany = "";
                string BudgetYear = "";
                string BudgetProgram = "";
                string AuditingState = "";

                if (Row.Table.Columns.Contains("BudgetCompany") && Row["BudgetCompany"].ToString() != "")
                {
                    BudgetCompany = Row["BudgetCompany"].ToString();//预算单位
                }
                if (Row.Table.Columns.Contains("BudgetYear") && Row["BudgetYear"].ToString() != "")
                {
                    BudgetYear = Row["BudgetYear"].ToString();//预算年度
                }
                if (Row.Table.Columns.Contains("BudgetProgram") && Row["BudgetProgram"].ToString() != "")
                {
                    BudgetProgram = Row["BudgetProgram"].ToString();//预算方案
                }
                if (Row.Table.Columns.Contains("AuditingState") && Row["AuditingState"].ToString() != "")
                {
                    AuditingState = Row["AuditingState"].ToString();//审核状态
                }

                // Every filter is VarChar here, so empty values go through as "". bp.LoginRoles is
                // bound last as @LoginRoles.
                SqlParameter[] parameters ={
                    new SqlParameter("@BudgetCompany" ,SqlDbType.VarChar),
                    new SqlParameter("@BudgetYear", SqlDbType.VarChar,50),
                    new SqlParameter("@BudgetProgram", SqlDbType.VarChar),
                    new SqlParameter("@AuditingState", SqlDbType.VarChar,50),
                    new SqlParameter("@LoginRoles", SqlDbType.VarChar)
                };
                parameters[0].Value = BudgetCompany;
                parameters[1].Value = BudgetYear;
                parameters[2].Value = BudgetProgram;
                parameters[3].Value = AuditingState;
                parameters[4].Value = bp.LoginRoles;

                DbHelperSQLP h = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                DataSet ds;
                string spname = "Proc_Budget_BudgetPlan_ProjectSummaryContrastLastYearReport";
                ds = h.RunProcedure(spname, parameters, "RetDataSet");
                // More than one row is needed for a tree; zero or one row returns "". A call that
                // returns no table at all throws here and is caught.
                if (ds.Tables[0].Rows.Count > 1)
                {

                    string strEasyUiTree = "";
                    // The field list pairs last-year and this-year income, cost, management
                    // commission and pre-tax profit, followed by four growth-rate columns. Each
                    // name must exist in the procedure's result.
                    strEasyUiTree = et.GetStateTreeJsonByTable_Ex(ds.Tables[0], "CostId", "CostName", "ParentID", "", "CostId,CostName,ParentID,Sort,LevelCode,LastYearIncome,LastYearCost,LastYearManagementCommission,LastYearPreTaxProfit,ThisYearIncome,ThisYearCost,ThisYearManagementCommission,ThisYearPreTaxProfit,IncomeGrowthRate,CostGrowthRate,ManagementCommissionGrowthRate,PreTaxProfitGrowthRate", "open");
                    return strEasyUiTree;
                }
                return "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 方法名		应用模块: 项目总预算本年执行情况
        /// 输入: 参数1： Row["BudgetCompany"]（预算单位）； 参数2： Row["BudgetYear"]（预算年度）； 参数3：Row["BudgetProgram"]（预算方案）； 参数4：Row["AuditingState"]（审核状态）        
        /// </summary>
        /// <returns></returns>
        private string Budget_BudgetPlan_ProjectSummaryContrastThisYearReport(DataRow Row)
        {
            // Same tree flow as the project total budget. Its field list holds this-year,
            // this-month and total figures plus four completion-rate columns.
            try
            {
                EasyUiTree et = new EasyUiTree();
                string BudgetCompany = "";
                string BudgetYear = "";
                string BudgetProgram = "";
                string AuditingState = "";

                if (Row.Table.Columns.Contains("BudgetCompany") && Row["BudgetCompany"].ToString() != "")
                {
                    BudgetCompany = Row["BudgetCompany"].ToString();//预算单位
                }
                if (Row.Table.Columns.Contains("BudgetYear") && Row["BudgetYear"].ToString() != "")
                {
                    BudgetYear = Row["BudgetYear"].ToString();//预算年度
                }
                if (Row.Table.Columns.Contains("BudgetProgram") && Row["BudgetProgram"].ToString() != "")
                {
                    BudgetProgram = Row["BudgetProgram"].ToString();//预算方案
                }
                if (Row.Table.Columns.Contains("AuditingState") && Row["AuditingState"].ToString() != "")
                {
                    AuditingState = Row["AuditingState"].ToString();//审核状态
                }

                // The five parameters match the other project summaries, so the same filter row
                // can drive all three tree reports.
                SqlParameter[] parameters ={
                    new SqlParameter("@BudgetCompany" ,SqlDbType.VarChar),
                    new SqlParameter("@BudgetYear", SqlDbType.VarChar,50),
                    new SqlParameter("@BudgetProgram", SqlDbType.VarChar),
                    new SqlParameter("@AuditingState", SqlDbType.VarChar,50),
                    new SqlParameter("@LoginRoles", SqlDbType.VarChar)
                };
                parameters[0].Value = BudgetCompany;
                parameters[1].Value = BudgetYear;
                parameters[2].Value = BudgetProgram;
                parameters[3].Value = AuditingState;
                parameters[4].Value = bp.LoginRoles;

                DbHelperSQLP h = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                DataSet ds;
                string spname = "Proc_Budget_BudgetPlan_ProjectSummaryContrastThisYearReport";
                ds = h.RunProcedure(spname, parameters, "RetDataSet");
                // As in the other trees, only a result with two or more rows produces output. One
                // row or none returns "".
                if (ds.Tables[0].Rows.Count > 1)
                {

                    string strEasyUiTree = "";
                    strEasyUiTree = et.GetStateTreeJsonByTable_Ex(ds.Tables[0], "CostId", "CostName", "ParentID", "", "CostId,CostName,ParentID,Sort,LevelCode,ThisYearIncome,ThisYearCost,ThisYearManagementCommission,ThisYearPreTaxProfit,ThisMonthIncome,ThisMonthCost,ThisMonthManagementCommission,ThisMonthPreTaxProfit,TotalIncome,TotalCost,TotalManagementCommission,TotalPreTaxProfit,IncomeCompleteRate,CostCompleteRate,ManagementCommissionCompleteRate,PreTaxProfitCompleteRate", "open");
                    return strEasyUiTree;
                }
                return "";
            }
            catch
            {
                return "";
            }
        }

        //预算执行情况分析主表
        private string Budget_BudgetImplement_MainReport(DataRow Row)
        {
            // Flat report with three filters and no WayOfValueSelect. It returns the first result
            // table as grid JSON, like the list reports.
            try
            {
                string BudgetCompany = "";
                string BudgetYear = "";
                string BudgetLevel = "";

                if (Row.Table.Columns.Contains("BudgetCompany") && Row["BudgetCompany"].ToString() != "")
                {
                    BudgetCompany = Row["BudgetCompany"].ToString();//预算单位
                }
                if (Row.Table.Columns.Contains("BudgetYear") && Row["BudgetYear"].ToString() != "")
                {
                    BudgetYear = Row["BudgetYear"].ToString();//预算年度
                }
                if (Row.Table.Columns.Contains("BudgetLevel") && Row["BudgetLevel"].ToString() != "")
                {
                    BudgetLevel = Row["BudgetLevel"].ToString();//预算等级
                }

                // BudgetLevel is declared Int, as in the list reports, so its text must convert to
                // an integer when the command runs.
                SqlParameter[] parameters ={
                    new SqlParameter("@BudgetCompany" ,SqlDbType.VarChar),
                    new SqlParameter("@BudgetYear", SqlDbType.VarChar,50),
                    new SqlParameter("@BudgetLevel", SqlDbType.Int)
                };
                parameters[0].Value = BudgetCompany;
                parameters[1].Value = BudgetYear;
                // An empty level becomes DBNull; any other text that isn't a whole number makes
                // the call fail and return "".
                parameters[2].Value = BudgetLevel == "" ? (object)DBNull.Value : BudgetLevel;

                DbHelperSQLP h = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                DataSet ds;
                string spname = "Proc_Budget_BudgetImplement_MainReport";
                ds = h.RunProcedure(spname, parameters, "RetDataSet");

                // Only the first table is serialized, and no tables at all gives "".
                if (ds.Tables.Count > 0)
                {
                    return JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);
                }
                return "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Returns one page of detail rows for a cost item and year. The page size comes from
        /// Row["rows"] and the page number from Row["page"], and the PageCount and Counts members
        /// are set from the procedure's output parameters.
        /// </summary>
        private string BudgetPlan_ProjectSummaryContrastThisYearReport_TotalCostDataMining(DataRow Row)
        {
            try
            {
                string CostID = "";
                string BudgetYear = "";

                if (Row.Table.Columns.Contains("CostID") && Row["CostID"].ToString() != "")
                {
                    CostID = Row["CostID"].ToString();//费用项ID
                }
                if (Row.Table.Columns.Contains("BudgetYear") && Row["BudgetYear"].ToString() != "")
                {
                    BudgetYear = Row["BudgetYear"].ToString();//预算年度
                }
                // PageCount and Counts are Int output parameters. Their values are read from the
                // parameter objects only after RunProcedure has run the command.
                SqlParameter[] parameters ={
                    new SqlParameter("@CostID", SqlDbType.VarChar,50),
                    new SqlParameter("@BudgetYear", SqlDbType.VarChar,50),
                    new SqlParameter("@PageSize", SqlDbType.Int),
                    new SqlParameter("@CurrentPage", SqlDbType.Int),
                    new SqlParameter("@PageCount", SqlDbType.Int ,4,ParameterDirection.Output,false,0,0,string.Empty, DataRowVersion.Default,null),
                    new SqlParameter("@Counts", SqlDbType.Int ,4,ParameterDirection.Output,false,0,0,string.Empty, DataRowVersion.Default,null),
                };
                parameters[0].Value = CostID;
                parameters[1].Value = BudgetYear;
                // The rows and page columns are read without a Contains check, unlike the filters,
                // so a missing column, DBNull or a non-numeric value throws and the method returns
                // "". For rows=20 and page=3, the procedure receives PageSize 20 and CurrentPage
                // 3.
                parameters[2].Value = Convert.ToInt32(Row["rows"].ToString());
                parameters[3].Value = Convert.ToInt32(Row["page"]);
                DbHelperSQLP h = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                DataSet ds;
                string spname = "Proc_Budget_BudgetPlan_ProjectSummaryContrastThisYearReport_TotalCostDataMining";
                ds = h.RunProcedure(spname, parameters, "RetDataSet");
                // These members are assigned before the grid JSON is built, so they keep their new
                // values even if serialization then throws. A DBNull output makes Convert.ToInt32
                // throw, and Counts then keeps its previous value.
                PageCount = Convert.ToInt32(parameters[4].Value);
                Counts = Convert.ToInt32(parameters[5].Value);
                // ToEasyUiGrid receives the whole DataSet rather than a single table.
                string str = JSONHelper.ToEasyUiGrid(ds);
                return str;
            }
            catch
            {
                return "";
            }
        }
    }
}
