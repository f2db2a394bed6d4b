/*
 * Serves certificate queries and statistics, shift-plan Excel lookups, and the operation
 * dispatchers for progress and business-flow forms. Each query method builds stored-procedure
 * parameters or a SQL condition string from the login held in Bp and from a DataRow of request
 * fields. It runs the query through a DbHelperSQLP built on PubConstant.PrivateConnectionString
 * and returns a DataSet, a DataTable or JSON from JSONHelper. The row-based GetCertificateList
 * assembles a filter and hands it to the paged overload, which wraps it in a SELECT for
 * Proc_System_TurnPage. GetCertificateTj turns grouped counts into a department-by-type table with
 * row and column totals, and BussFlowControl picks a BussFlowForm subclass by name at runtime and
 * routes the operation to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using KernelDev;

namespace Libraries
{
    public partial class CSPerson : PubInfo
    {
        /// <summary>
        /// Runs the shift-plan import verification procedure for one import batch, scoped to the
        /// logged-in user, and returns its whole DataSet so the caller can read every result table
        /// the procedure produces.
        /// </summary>
        public DataSet GetShiftPlanExcelImportVerification(string ImportCode)
        {
            // Sets the shared static connection string from the current login. The procedure
            // itself runs through a separate helper built on PubConstant.PrivateConnectionString.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters = {
					new SqlParameter("@LoginUserCode ", SqlDbType.VarChar,100),
					new SqlParameter("@ImportCode ", SqlDbType.VarChar,100)};
            // The user code comes from the session held in Bp, not from the caller, so one user's
            // verification results are requested only under that user's own code.
            parameters[0].Value = Bp.LoginUserCode;
            parameters[1].Value = ImportCode;

            ELBELIA.DBUtility.DbHelperSQLP helper = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            return helper.RunProcedure("Proc_Tb_Pm_ShiftPlanExcelTemplateVerification", parameters, "RetDataSet");
        }
        /// <summary>
        /// Fetches the shift-plan Excel template rows for a plan type, year and month, all passed
        /// to the procedure as text.
        /// </summary>
        public System.Data.DataTable GetShiftPlanExcel(string PlanType, string Year, string Month)
        {
            try
            {
                ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
                SqlParameter[] parameters = {
					new SqlParameter("@PlanType", SqlDbType.VarChar,50),
					new SqlParameter("@Year", SqlDbType.VarChar,50),
					new SqlParameter("@Month", SqlDbType.VarChar,50)};
                parameters[0].Value = PlanType;
                parameters[1].Value = Year;
                parameters[2].Value = Month;

                ELBELIA.DBUtility.DbHelperSQLP helper = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
                DataSet ds = helper.RunProcedure("Proc_Tb_Pm_ShiftPlan_PlanExcelTemplate", parameters, "RetDataSet");
                // Only the first result table is returned. A procedure result with no tables makes
                // this indexer throw.
                return ds.Tables[0];
            }
            catch
            {
                // Rethrows unchanged, so the caller sees the original exception and its stack
                // trace.
                throw;
            }
        }

        /// <summary>
        /// Builds a certificate filter from the request row, runs the paged query and returns the
        /// page as EasyUI grid JSON. Row must carry page and rows columns, and biaoshi decides
        /// whether the optional search fields are read at all.
        /// </summary>
        public string GetCertificateList(System.Data.DataRow Row)
        {
            // The page count and total count are filled by the paged overload but are not part of
            // the returned JSON.
            int PageCount, Counts;

            // Soft-deleted certificates are always excluded, whatever else the request asks for.
            string StrCondition = " AND ISNULL(IsDelete,0)=0";
            // Only when biaoshi is "0" are the search fields applied. Any other value skips
            // straight to the permission filters, giving an unfiltered list limited only by the
            // user's roles.
            if (Row["biaoshi"].ToString() == "0")
            {

                // Each optional field is added only if its column exists and its text is
                // non-empty, so a request row may omit any of them. Name-like fields use LIKE with
                // wildcards on both sides, while codes and categories use equality.
                if (Row.Table.Columns.Contains("PName") && Row["PName"].ToString() != "")
                {
                    StrCondition = StrCondition + " AND PName like '%" + EscapeSqlLiteral(AppGlobal.CutSqlStr(Row["PName"].ToString())) + "%'";
                }

                if (Row.Table.Columns.Contains("DepCode") && Row["DepCode"].ToString() != "")
                {
                    // DepCode may hold several codes separated by commas. Each code becomes a
                    // prefix match on SortDepCode, and the matches are joined with OR inside one
                    // bracket.
                    string[] order = Row["DepCode"].ToString().Split(',');
                    StrCondition = StrCondition + " AND (";
                    for (int i = 0; i < order.Length; i++)
                    {

                        StrCondition = StrCondition + " SortDepCode like '" + EscapeSqlLiteral(order[i]) + "%' OR";
                    }
                    // Drops the trailing "OR" left by the loop. For "A,B" the text becomes " AND (
                    // SortDepCode like 'A%' OR SortDepCode like 'B%' )".
                    StrCondition = StrCondition.Substring(0, StrCondition.Length - 2);
                    StrCondition = StrCondition + ")";
                }
                if (Row.Table.Columns.Contains("EducationProfessional") && Row["EducationProfessional"].ToString() != "")
                {
                    StrCondition = StrCondition + " AND EducationProfessional = '" + EscapeSqlLiteral(Row["EducationProfessional"].ToString()) + "'";
                }
                if (Row.Table.Columns.Contains("Education") && Row["Education"].ToString() != "")
                {
                    StrCondition = StrCondition + " AND Education = '" + EscapeSqlLiteral(Row["Education"].ToString()) + "'";
                }
                if (Row.Table.Columns.Contains("Province") && Row["Province"].ToString() != "")
                {
                    StrCondition = StrCondition + " AND Province = '" + EscapeSqlLiteral(Row["Province"].ToString()) + "'";
                }
                if (Row.Table.Columns.Contains("City") && Row["City"].ToString() != "")
                {
                    StrCondition = StrCondition + " AND City = '" + EscapeSqlLiteral(Row["City"].ToString()) + "'";
                }
                if (Row.Table.Columns.Contains("Area") && Row["Area"].ToString() != "")
                {
                    // The request field Area is matched against the Borough column of the view.
                    StrCondition = StrCondition + " AND Borough = '" + EscapeSqlLiteral(Row["Area"].ToString()) + "'";
                }
                // Age and EndAge bound the age range inclusively, and either bound can be given
                // alone.
                if (Row.Table.Columns.Contains("Age") && Row["Age"].ToString() != "")
                {
                    StrCondition = StrCondition + " AND Age >= '" + EscapeSqlLiteral(Row["Age"].ToString()) + "'";
                }
                if (Row.Table.Columns.Contains("EndAge") && Row["EndAge"].ToString() != "")
                {
                    StrCondition = StrCondition + " AND Age <= '" + EscapeSqlLiteral(Row["EndAge"].ToString()) + "'";
                }
                if (Row.Table.Columns.Contains("RoleName") && Row["RoleName"].ToString() != "")
                {
                    StrCondition = StrCondition + " AND RoleName = '" + EscapeSqlLiteral(Row["RoleName"].ToString()) + "'";
                }
                if (Row.Table.Columns.Contains("CertificateType") && Row["CertificateType"].ToString() != "")
                {
                    StrCondition = StrCondition + " AND CertificateType = '" + EscapeSqlLiteral(Row["CertificateType"].ToString()) + "'";
                }
                if (Row.Table.Columns.Contains("Name") && Row["Name"].ToString() != "")
                {
                    StrCondition = StrCondition + " AND Name like '%" + EscapeSqlLiteral(AppGlobal.CutSqlStr(Row["Name"].ToString())) + "%'";
                }
                if (Row.Table.Columns.Contains("CertificateLevel") && Row["CertificateLevel"].ToString() != "")
                {
                    StrCondition = StrCondition + " AND CertificateLevel = '" + EscapeSqlLiteral(Row["CertificateLevel"].ToString()) + "'";
                }
                if (Row.Table.Columns.Contains("PaperCode") && Row["PaperCode"].ToString() != "")
                {
                    StrCondition = StrCondition + " AND PaperCode = '" + EscapeSqlLiteral(Row["PaperCode"].ToString()) + "'";
                }
                if (Row.Table.Columns.Contains("IsYearCheck") && Row["IsYearCheck"].ToString() != "")
                {
                    StrCondition = StrCondition + " AND IsYearCheck = '" + EscapeSqlLiteral(Row["IsYearCheck"].ToString()) + "'";
                }
                if (Row.Table.Columns.Contains("MilitaryService") && Row["MilitaryService"].ToString() != "")
                {
                    StrCondition = StrCondition + " AND MilitaryService = '" + EscapeSqlLiteral(Row["MilitaryService"].ToString()) + "'";
                }
                if (Row.Table.Columns.Contains("SocialSecurityBuyPlace") && Row["SocialSecurityBuyPlace"].ToString() != "")
                {
                    StrCondition = StrCondition + " AND SocialSecurityBuyPlace = '" + EscapeSqlLiteral(Row["SocialSecurityBuyPlace"].ToString()) + "'";
                }
                if (Row.Table.Columns.Contains("GraduationShcool") && Row["GraduationShcool"].ToString() != "")
                {
                    StrCondition = StrCondition + " AND GraduationShcool like '%" + EscapeSqlLiteral(AppGlobal.CutSqlStr(Row["GraduationShcool"].ToString())) + "%'";
                }
                // The received-date range applies only when both ends are present. A single bound
                // is ignored.
                if (Row.Table.Columns.Contains("GetDateStart") && Row["GetDateStart"].ToString() != "" && Row.Table.Columns.Contains("GetDateEnd") && Row["GetDateEnd"].ToString() != "")
                {
                    string[] GetDateStarts = Row["GetDateStart"].ToString().Split('-');
                    // Expects the value split on "-" into at least three parts, and throws if
                    // there are fewer. A value in the form YYYY-MM-DD is joined into the integer
                    // YYYYMMDD, which lines up with style 112 of CONVERT, an eight-digit yyyymmdd
                    // string.
                    int GetDateStart = Convert.ToInt32(GetDateStarts[0].ToString() + GetDateStarts[1].ToString() + GetDateStarts[2].ToString());
                    string[] GetDateEnds = Row["GetDateEnd"].ToString().Split('-');
                    int GetDateEnd = Convert.ToInt32(GetDateEnds[0].ToString() + GetDateEnds[1].ToString() + GetDateEnds[2].ToString());
                    StrCondition = StrCondition + " AND CONVERT(VARCHAR(8),GetDateCer,112) >= '" + GetDateStart + "' AND CONVERT(VARCHAR(8),GetDateCer,112) <= '" + GetDateEnd + "'";
                }
                // The validity-date range works the same way as the received-date range above,
                // compared against the ValidDate column instead.
                if (Row.Table.Columns.Contains("ValidDateStart") && Row["ValidDateStart"].ToString() != "" && Row.Table.Columns.Contains("ValidDateEnd") && Row["ValidDateEnd"].ToString() != "")
                {
                    string[] ValidDateStarts = Row["ValidDateStart"].ToString().Split('-');
                    int ValidDateStart = Convert.ToInt32(ValidDateStarts[0].ToString() + ValidDateStarts[1].ToString() + ValidDateStarts[2].ToString());
                    string[] ValidDateEnds = Row["ValidDateEnd"].ToString().Split('-');
                    int ValidDateEnd = Convert.ToInt32(ValidDateEnds[0].ToString() + ValidDateEnds[1].ToString() + ValidDateEnds[2].ToString());
                    StrCondition = StrCondition + " AND CONVERT(VARCHAR(8),ValidDate,112) >= '" + ValidDateStart + "' AND CONVERT(VARCHAR(8),ValidDate,112) <= '" + ValidDateEnd + "'";
                }

            }
            // Applied in every case, biaoshi included. These two clauses keep only rows whose
            // department and role are reachable from the login's role codes, which are inserted as
            // the IN list.
            StrCondition = StrCondition + " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")))";
            StrCondition = StrCondition + " AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")))";

            // The page number and page size come from the request row. Results are sorted on
            // GetDateCer, with Sort passed as 0 to the paging procedure.
            DataSet ds = GetCertificateList(out PageCount, out Counts, StrCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "GetDateCer", 0);
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;



        }
       /// <summary>
        /// 证书列表
       /// </summary>
        public DataSet GetCertificateList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters = {
					new SqlParameter("@FldName", SqlDbType.VarChar,255),
					new SqlParameter("@PageSize", SqlDbType.Int),
					new SqlParameter("@PageIndex", SqlDbType.Int),
					new SqlParameter("@FldSort", SqlDbType.VarChar,1000),
					new SqlParameter("@Sort", SqlDbType.Int),
					new SqlParameter("@StrCondition", SqlDbType.VarChar,8000),
					new SqlParameter("@Id", SqlDbType.VarChar,50),
                    new SqlParameter("@PageCount", SqlDbType.Int,4, ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
                    new SqlParameter("@Counts", SqlDbType.Int,4, ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)
                    };
            // Selects all columns. The paging procedure takes the full inner query in
            // @StrCondition and uses Id as its key column.
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // "WHERE 1=1" lets every condition start with " AND", so an empty StrCondition still
            // gives a valid query.
            parameters[5].Value = "SELECT * FROM view_pm_Certificate WHERE 1=1 " + StrCondition;
            parameters[6].Value = "Id";


            ELBELIA.DBUtility.DbHelperSQLP helper = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            DataSet ds = helper.RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");
            // The output parameters are read only after RunProcedure returns, because the
            // procedure sets them during execution.
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            return ds;
        }

        /// <summary>
        /// Returns the certificate type names from the dictionary as JSON, limited to one type when
        /// the request names a CertificateType. The column headers of the statistics table are
        /// built from these names.
        /// </summary>
        public string GetCertificateTjColumns(System.Data.DataRow Row)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("部门");
            string sql1 = "SELECT Name FROM Tb_Pm_Dictionary where DType = '证书类别' AND ISNULL(IsDelete,0)=0";

            if (Row.Table.Columns.Contains("CertificateType") && Row["CertificateType"].ToString() != "")
            {
                sql1 += " AND Name = '" + EscapeSqlLiteral(Row["CertificateType"].ToString()) + "'";
            }


            DataTable List = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(sql1).Tables[0];
            string json = JSONHelper.FromDataTable(List);
            return json;
        }

        /// <summary>
        /// Builds a department-by-certificate-type count table as EasyUI JSON. Each data row is a
        /// department with one column per type and a 小计 subtotal column, and a final 总计 row holds
        /// the column totals.
        /// </summary>
        public string GetCertificateTj(System.Data.DataRow Row)
        {

            // Department rows come from departments the login's roles allow, plus people with no
            // department.
            string msg = " where (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";
            DataTable dt = new DataTable();
            dt.Columns.Add("部门");
            //证书类别
            string sql1 = "SELECT Name FROM Tb_Pm_Dictionary where DType = '证书类别' AND ISNULL(IsDelete,0)=0";

            if (Row.Table.Columns.Contains("CertificateType") && Row["CertificateType"].ToString() != "")
            {
                sql1 += " AND Name = '" + EscapeSqlLiteral(Row["CertificateType"].ToString()) + "'";
            }
            // The same dictionary query as GetCertificateTjColumns, so the table columns match the
            // headers the client receives from that method.
            DataTable List = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(sql1).Tables[0];

            for (int i = 0; i < List.Rows.Count; i++)
            {
                // One column per certificate type, named with the type's text. The lookup further
                // down finds counts by matching these column names against the query's zsName.
                dt.Columns.Add(List.Rows[i][0].ToString());
            }
            // 小计 must be the last column, because it is visited in both loops below as an ordinary
            // column before being overwritten with the row total.
            dt.Columns.Add("小计");

            if (Row.Table.Columns.Contains("DepCode") && Row["DepCode"].ToString() != "")
            {
                msg += " AND (SORTDEPCODE LIKE '" + EscapeSqlLiteral(AppGlobal.CutSqlStr(Row["DepCode"].ToString().Trim())) + "%') ";
            }
            // Each department label is its parent path from fun_tb_pm_parant_depnameNew joined to
            // DepName with "-". The grouped count query builds the same label, so the two can be
            // matched on text.
            string sql = "SELECT DISTINCT dbo.fun_tb_pm_parant_depnameNew(C.SortDepCode) +'-'+ DepName AS DepName,C.DepCode,C.SortDepCode FROM Tb_Pm_Certificate A LEFT OUTER JOIN dbo.View_Tb_Pm_PersonList_Filter C ON A.Pid = C.Id " + msg;
            DataTable ListDep = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(sql).Tables[0];

            for (int i = 0; i < ListDep.Rows.Count; i++)
            {
                DataRow dtr = dt.NewRow();
                dtr[0] = ListDep.Rows[i][0].ToString();
                dt.Rows.Add(dtr);
            }
            // The 总计 row is added last, because the column-total loop writes its sums into the
            // final row.
            DataRow dtr1 = dt.NewRow();
            dtr1["部门"] = "总计";
            dt.Rows.Add(dtr1);



            #region 查询数据
            string SqlWhere = "";

            // The count query is limited to departments the login's roles permit and excludes
            // deleted rows.
            SqlWhere += " where DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) AND ISNULL(IsDelete,'0')='0' ";

            #region 限定条件
            // Type alone is filtered here, and only when the request row has no DepName column.
            if (Row.Table.Columns.Contains("CertificateType") && Row["CertificateType"].ToString() != "" && !Row.Table.Columns.Contains("DepName"))
            {
                SqlWhere += "and CertificateType = '" + EscapeSqlLiteral(Row["CertificateType"].ToString()) + "'";
            }


            // Department prefix alone applies only when the request has no CertificateType column
            // at all.
            if (Row.Table.Columns.Contains("DepCode") && Row["DepCode"].ToString() != "" && !Row.Table.Columns.Contains("CertificateType"))
            {
                SqlWhere += " AND (SORTDEPCODE LIKE '" + EscapeSqlLiteral(AppGlobal.CutSqlStr(Row["DepCode"].ToString().Trim())) + "%') ";
            }

            // When both a department and a type are given, this branch adds the department prefix
            // together with the type filter.
            if (Row.Table.Columns.Contains("DepCode") && Row["DepCode"].ToString() != "" && Row.Table.Columns.Contains("CertificateType") && Row["CertificateType"].ToString() != "")
            {
                SqlWhere += " AND (SORTDEPCODE LIKE '" + EscapeSqlLiteral(AppGlobal.CutSqlStr(Row["DepCode"].ToString().Trim())) + "%')  AND CertificateType = '" + EscapeSqlLiteral(Row["CertificateType"].ToString()) + "'";
            }
            #endregion

            SqlWhere += " AND ISNULL(IsDelete,0)=0 ";

            // Counts certificates per department label, role and type. A department can therefore
            // yield several rows for one type, one per role.
            string sqlSret = "SELECT dbo.fun_tb_pm_parant_depnameNew(SortDepCode) +'-'+ DepName AS DepName,RoleName,CertificateType AS zsName,COUNT(CertificateType) AS num,DepCode,RoleCode,SORTDEPCODE FROM dbo.view_pm_Certificate " + SqlWhere + "GROUP BY dbo.fun_tb_pm_parant_depnameNew(SortDepCode) +'-'+ DepName,RoleName,CertificateType,DepCode,RoleCode,SORTDEPCODE  order by sortdepcode asc ";
            DataTable zsNum = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(sqlSret).Tables[0];
            int NumX = 0;//行统计，总数量
            // Fills each cell by looking up the department label and column name in the grouped
            // counts. The 总计 row and the 小计 column match nothing here and get 0.
            foreach (DataRow dr in dt.Rows)
            {
                string depName = dr["部门"].ToString();
                for (int i = 1; i < dt.Columns.Count; i++)
                {
                    DataRow[] dtrr = zsNum.Select(" DepName='" + depName + "' and zsName='" + dt.Columns[i].ColumnName + "'  ");
                    // Several matches mean several roles in one department. Their counts are
                    // summed into the first match, so roles with 3 and 2 give a cell of 5.
                    if (dtrr.Length > 1)
                    {
                        int numr = 0;
                        for (int j = 0; j < dtrr.Length; j++)
                        {
                            numr += Convert.ToInt32(dtrr[j]["num"]);
                        }
                        dtrr[0]["num"] = numr;


                    }
                    if (dtrr.Length != 0)
                    {
                        dr[dt.Columns[i].ColumnName] = dtrr[0]["num"].ToString();
                        // NumX adds up the row's type counts. It is written to 小计 after the loop,
                        // replacing the 0 set there when 小计 was visited as an ordinary column.
                        NumX += Convert.ToInt32(dtrr[0]["num"].ToString());
                    }
                    else
                    {
                        dr[dt.Columns[i].ColumnName] = 0;
                    }
                }
                //证书行合计
                dr["小计"] = NumX;
                // Reset so that each department's subtotal starts from zero.
                NumX = 0;
            }
            #endregion

            int columnSum = 0;
            int NumH = 0;//行统计，总数量
            int NumL = 0;//列统计，总数量
            #region 列统计
            // For each column after 部门, sums every row and writes the result into the last row,
            // 总计. That row still holds 0 at this point, so it adds nothing. Counts of 3 and 4
            // across two departments give 7, and 小计 gets the grand total.
            for (int i = 1; i < dt.Columns.Count ; i++)
            {

                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    if (i < dt.Columns.Count)
                    {
                        NumH = Convert.ToInt32(dt.Rows[j][i].ToString());
                        columnSum += NumH;
                    }
                    // On the last row the sum is written and the inner loop stops. NumL advances
                    // once per column, so it always equals i.
                    if (j == dt.Rows.Count - 1)
                    {
                        NumL += 1;
                        dt.Rows[j][NumL] = columnSum;
                        columnSum = 0;
                        break;
                    }
                }
            }
            #endregion

            string json = JSONHelper.DataTableToEasyUiJson(dt);
            return json;
        }

        

        /// <summary>
        /// Instance fields are created with each CSPerson, so every call in this partial class
        /// shares one set of business and model objects per instance.
        /// </summary>
        BasePage bp = new BasePage();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_ShiftType B_ChargeMode = new ELBELIA.BLL.Pm.Bll_Tb_Pm_ShiftType();
        ELBELIA.Model.Pm.Tb_Pm_ShiftType M_ChargeMode = new ELBELIA.Model.Pm.Tb_Pm_ShiftType();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_Dictionary B_Dictionary = new ELBELIA.BLL.Pm.Bll_Tb_Pm_Dictionary();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryItem B_SalaryItem = new ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryItem();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonLevel B_PersonLevel = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonLevel();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryTemplate B_SalaryTemplate = new ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryTemplate();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryTemplateItem B_SalaryTemplateItem = new ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryTemplateItem();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonLevelSalaryItem B_PersonLevelSalaryItem = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonLevelSalaryItem();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonRole B_PersonRole = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonRole();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_Allocation B_Allocation = new ELBELIA.BLL.Pm.Bll_Tb_Pm_Allocation();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList B_PersonList = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_TrainManage B_PersonTrainManage = new ELBELIA.BLL.Pm.Bll_Tb_Pm_TrainManage();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_TrainManageSubtabulation B_TrainManageSubtabulation = new ELBELIA.BLL.Pm.Bll_Tb_Pm_TrainManageSubtabulation();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonSalaryTemplateItem B_PersonSalaryTemplateItem = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonSalaryTemplateItem();

        ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonDemand B_PersonDemand = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonDemand();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonDemandVice B_PersonDemandVice = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonDemandVice();


        ELBELIA.BLL.Sys.Bll_Tb_Sys_Department B_Department = new ELBELIA.BLL.Sys.Bll_Tb_Sys_Department();

        ELBELIA.Model.Sys.Tb_Sys_Department M_Department = new ELBELIA.Model.Sys.Tb_Sys_Department();
        ELBELIA.Model.Pm.Tb_Pm_Dictionary M_Dictionary = new ELBELIA.Model.Pm.Tb_Pm_Dictionary();
        ELBELIA.Model.Pm.Tb_Pm_PersonLevel M_PersonLevel = new ELBELIA.Model.Pm.Tb_Pm_PersonLevel();
        ELBELIA.Model.Pm.Tb_Pm_SalaryItem M_SalaryItem = new ELBELIA.Model.Pm.Tb_Pm_SalaryItem();
        ELBELIA.Model.Pm.Tb_Pm_SalaryTemplate M_SalaryTemplate = new ELBELIA.Model.Pm.Tb_Pm_SalaryTemplate();
        ELBELIA.Model.Pm.Tb_Pm_SalaryTemplateItem M_SalaryTemplateItem = new ELBELIA.Model.Pm.Tb_Pm_SalaryTemplateItem();
        ELBELIA.Model.Pm.Tb_Pm_PersonLevelSalaryItem M_PersonLevelSalaryItem = new ELBELIA.Model.Pm.Tb_Pm_PersonLevelSalaryItem();
        ELBELIA.Model.Pm.Tb_Pm_PersonRole M_PersonRole = new ELBELIA.Model.Pm.Tb_Pm_PersonRole();
        ELBELIA.Model.Pm.Tb_Pm_Allocation M_Allocation = new ELBELIA.Model.Pm.Tb_Pm_Allocation();
        ELBELIA.Model.Pm.Tb_Pm_PersonList M_PersonList = new ELBELIA.Model.Pm.Tb_Pm_PersonList();
        ELBELIA.Model.Pm.Tb_Pm_TrainManage M_PersonTrainManage = new ELBELIA.Model.Pm.Tb_Pm_TrainManage();
        ELBELIA.Model.Pm.Tb_Pm_TrainManageSubtabulation M_TrainManageSubtabulation = new ELBELIA.Model.Pm.Tb_Pm_TrainManageSubtabulation();
        ELBELIA.Model.Pm.Tb_Pm_PersonSalaryTemplateItem M_PersonSalaryTemplateItem = new ELBELIA.Model.Pm.Tb_Pm_PersonSalaryTemplateItem();

        ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonRecord bll_PersonRecord = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonRecord();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonSalaryoperation bll_PersonSalaryoperation = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonSalaryoperation();


        ELBELIA.Model.Pm.Tb_Pm_PersonDemand M_PersonDemand = new ELBELIA.Model.Pm.Tb_Pm_PersonDemand();
        ELBELIA.Model.Pm.Tb_Pm_PersonDemandVice M_PersonDemandVice = new ELBELIA.Model.Pm.Tb_Pm_PersonDemandVice();

        ELBELIA.BLL.Pm.Bll_Tb_Pm_Contract B_Contract = new ELBELIA.BLL.Pm.Bll_Tb_Pm_Contract();
        ELBELIA.Model.Pm.Tb_Pm_Contract Model = new ELBELIA.Model.Pm.Tb_Pm_Contract();

        ELBELIA.BLL.Pm.Bll_Tb_Pm_TrainFiles B_TrainFiles = new ELBELIA.BLL.Pm.Bll_Tb_Pm_TrainFiles();
        ELBELIA.Model.Pm.Tb_Pm_TrainFiles M_TrainFiles = new ELBELIA.Model.Pm.Tb_Pm_TrainFiles();


        ELBELIA.Model.Pm.Tb_Pm_SalaryInputData M_SalaryinputData = new ELBELIA.Model.Pm.Tb_Pm_SalaryInputData();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryInputData B_SalaryinputData = new ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryInputData();

        ELBELIA.Model.Pm.Tb_Pm_SalaryValueUpdate M_SalaryValueUpdate = new ELBELIA.Model.Pm.Tb_Pm_SalaryValueUpdate();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryValueUpdate B_SalaryValueUpdate = new ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryValueUpdate();

        ELBELIA.Model.Pm.Tb_Pm_PersonSalaryRecord M_PersonSalaryRecord = new ELBELIA.Model.Pm.Tb_Pm_PersonSalaryRecord();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonSalaryRecord B_PersonSalaryRecord = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonSalaryRecord();

        ELBELIA.Model.Pm.Tb_Pm_PersonListExtend M_PersonListExtend = new ELBELIA.Model.Pm.Tb_Pm_PersonListExtend();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonListExtend B_PersonListExtend = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonListExtend();

        ELBELIA.Model.Pm.Tb_Pm_TrainCost M_TrainCost = new ELBELIA.Model.Pm.Tb_Pm_TrainCost();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_TrainCost B_TrainCost = new ELBELIA.BLL.Pm.Bll_Tb_Pm_TrainCost();

        ELBELIA.Model.Pm.Tb_Pm_PersonCheckWorkDetailed M_PersonCheckWorkDetailed = new ELBELIA.Model.Pm.Tb_Pm_PersonCheckWorkDetailed();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonCheckWorkDetailed B_PersonCheckWorkDetailed = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonCheckWorkDetailed();

        ELBELIA.Model.Pm.Tb_Pm_PersonCheckWorkMonthStatistics M_PersonCheckWorkMonthStatistics = new ELBELIA.Model.Pm.Tb_Pm_PersonCheckWorkMonthStatistics();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonCheckWorkMonthStatistics B_PersonCheckWorkMonthStatistics = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonCheckWorkMonthStatistics();

        ELBELIA.Model.Pm.Tb_Pm_TrainStaff M_TrainStaff = new ELBELIA.Model.Pm.Tb_Pm_TrainStaff();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_TrainStaff B_TrainStaff = new ELBELIA.BLL.Pm.Bll_Tb_Pm_TrainStaff();

        ELBELIA.Model.Pm.Tb_Pm_Blacklist M_Blacklist = new ELBELIA.Model.Pm.Tb_Pm_Blacklist();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_Blacklist B_Blacklist = new ELBELIA.BLL.Pm.Bll_Tb_Pm_Blacklist();

        /// <summary>
        /// Bp supplies the login user code, roles and connection string that the queries above
        /// read. It is a separate instance from bp.
        /// </summary>
        BasePage Bp = new BasePage();

        ELBELIA.Model.Pm.Tb_Pm_ShiftSetting M_Pm_ShiftSetting = new ELBELIA.Model.Pm.Tb_Pm_ShiftSetting();
        ELBELIA.Model.Pm.Tb_Pm_ShiftType M_Pm_ShiftType = new ELBELIA.Model.Pm.Tb_Pm_ShiftType();
        ELBELIA.BLL.Pm.Bll_Tb_Pm_ShiftSetting Bll_Tb_Pm_ShiftSetting_Bll = new ELBELIA.BLL.Pm.Bll_Tb_Pm_ShiftSetting();

        /// <summary>
        /// Nested holder for a single item code string.
        /// </summary>
        public class RewardPunishmentItemCode
        {
            public string ItemCode { get; set; }
        }


    }

    #region 人员状态
    /// <summary>
    /// State labels. Each field holds the same text as its name.
    /// </summary>
    public class PersonState
    {
        public static string 待定 = "待定";
        public static string 在职 = "在职";
        public static string 离职 = "离职";

    }
    #endregion

    #region 锁定状态
    /// <summary>
    /// Lock state labels, each holding the same text as its name.
    /// </summary>
    public class LockState
    {
        public static string 未锁定 = "未锁定";
        public static string 已锁定 = "已锁定";

    }
    #endregion
    /// <summary>
    /// 取进度
    /// </summary>
    public class ExecutionProgress : PubInfo
    {
        //设定数据接口操作
        public override string Operate(string OpType, System.Data.DataTable Data)
        {

            string json = "";
            // Expects at least one data row and reads its first row. hiIsSQLData must exist as a
            // column, or the indexer throws.
            DataRow row = Data.Rows[0];
            string IsSQLData = row["hiIsSQLData"].ToString();

            switch (OpType)
            {

                // Only "Process" produces output. It returns the current user's progress rows as
                // EasyUI JSON, and any other operation type returns an empty string.
                case "Process":
                    DataTable dt = BaseRunProcProcess.Current.GetProcess(Bp.LoginUserCode);
                    json = JSONHelper.DataTableToEasyUiJson(1, dt);
                    break;
            }
            return json;
        }

        BasePage Bp = new BasePage();
    }

    public class BussFlowControl : PubInfo
    {
        public override string Operate(string OpType, System.Data.DataTable Data)
        {
            string json = "";
            System.Data.DataRow Row = Data.Rows[0];
            EasyUiTree manage = new EasyUiTree();

            // The target form class is named by the ClassName column and created by reflection
            // from the Libraries assembly. An unknown name makes CreateInstance return null, so
            // the later call fails, and a type that does not derive from BussFlowForm makes the
            // cast throw.
            Assembly assembly = Assembly.Load("Libraries");
            Object MClassA = assembly.CreateInstance("Libraries." + Row["ClassName"].ToString());
            BussFlowForm BusFlow = (BussFlowForm)MClassA;

            switch (OpType)
            {

                // Save and Select receive the whole row, Del and Edit only its Id. Every other
                // operation type, including Complete, Cancel and Reject, goes to DataRequest.
                case "Save":
                    json = BusFlow.Save(Row); break;
                case "Del":
                    json = BusFlow.Del(Row["Id"].ToString()); break;
                case "Select":
                    json = BusFlow.Select(Row); break;
                case "Edit":
                    json = BusFlow.Edit(Row["Id"].ToString()); break;
                default:
                    json = BusFlow.DataRequest(Row);
                    break;
            }
            return json;
        }

        BasePage Bp = new BasePage();
    }

    /// <summary>
    /// 流程主体基类，每个业务相同的流程都继承自
    /// </summary>
    public abstract class BussFlowForm
    {
        /// <summary>
        /// Each business flow derives from this class and answers the dispatcher with JSON text.
        /// DataRequest has a default that returns an empty string, so a flow overrides it only if
        /// it serves operation types beyond the four routed by name.
        /// </summary>
        public abstract string Save(System.Data.DataRow Row);
        public abstract string Edit(string Id);
        public abstract string Del(string Id);
        public abstract string Select(System.Data.DataRow Row);
        public abstract string Complete(string Id);
        public abstract string Cancel(string Id);
        public abstract string Reject(string Id);
        public abstract string View();
        public virtual string DataRequest(System.Data.DataRow Row) { return ""; }
    }
}
