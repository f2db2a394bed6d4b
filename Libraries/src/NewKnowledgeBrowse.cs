/*
 * Serves the knowledge-browsing grid. It lists new knowledge entries, lists entries by scope and
 * version, and deletes a single entry by id. Both list branches build a condition string of " and
 * …" clauses and pass it to this class's own GetList. GetList embeds that string after "WHERE 1=1"
 * in a SELECT over the knowledge view and runs the Proc_System_TurnPage paging procedure. The
 * resulting data set is returned to the caller as EasyUI grid JSON.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using BusinessRule;
using Model;
using System.Data.SqlClient;
using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    /// 新知识浏览
    /// </summary>
    public class NewKnowledgeBrowse : PubInfo
    {

        #region literal 公用变量

        BasePage Bp = new BasePage();
        #endregion
        #region 操作
        public override string Operate(string OpType, DataTable Data)
        {
            string Result = "";
            EasyUiTree EUT = new EasyUiTree();
            DataSet DS = new DataSet();
            int pageCount, recordCount;
            
            DataRow Dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();

            switch (OpType)
            {

                case "SearchList":

                    sb = new StringBuilder();
                    // Defaults to the first page of five rows when the request carries no page or
                    // rows column.
                    int page = 1;
                    int rows = 5;
                    if (Data.Columns.Contains("page"))
                    {
                        page = Convert.ToInt32(Dr["page"]);
                    }
                    if (Data.Columns.Contains("rows"))
                    {
                        rows = Convert.ToInt32(Dr["rows"].ToString());
                    }

                    // Restricts the list to rows flagged IsNew = 1 before the optional type and
                    // title filters are added.
                    sb.Append(" and IsNew = 1 ");
                    
                    if ((Data.Columns.Contains("hidKnowTypeCode")))
                    {
                        // The filter is added whenever the column exists, even when empty. An
                        // empty value gives like '%%', which matches every non-null type code.
                        sb.Append(" And KnowTypeCode like '%" + AppGlobal.ChkStr(Dr["hidKnowTypeCode"].ToString().Trim()) + "%'");
                    }
                    if ((Data.Columns.Contains("txtTitle")))
                    {
                        sb.Append(" And KnowName like '%" + AppGlobal.ChkStr(Dr["txtTitle"].ToString().Trim()) + "%'");
                    }
                  

                     DS = GetList(out pageCount, out recordCount, sb.ToString(), page, rows
                            , "KnowDate", 1, "view_Sys_Knowledge_Filter", "KnowID");
                   
                    Result = JSONHelper.ToEasyUiGrid(DS);
                   
                    break;
                case "SearchVersionList":
                    string TypeCode = "1";//默认显示平台(新)

                    string sqlWidget = "";
                    if (Data.Columns.Contains("Type"))
                    {
                        TypeCode = Dr["Type"].ToString().Trim();
                    }
                    // The Type value picks the scope. "1" (the default) keeps rows with no
                    // organisation and CommID 0. "2" keeps the login organisation with CommID 0.
                    // Any other value keeps the login organisation and the login community, e.g.
                    // Type "3" with community 15 appends "CommID = 15".
                    if (TypeCode == "1")
                    {
                        sqlWidget = " and isnull(OrganCode,'') = '' and CommID = 0  ";
                    }
                    else if (TypeCode == "2")
                    {
                        sqlWidget = " and isnull(OrganCode,'') = '" + AppGlobal.ChkStr(Bp.LoginOrganCorp.ToString()) + "' and CommID = 0  ";
                    }
                    else
                    {
                        sqlWidget = " and isnull(OrganCode,'') = '" + AppGlobal.ChkStr(Bp.LoginOrganCorp.ToString()) + "' and CommID = " + AppGlobal.StrToLong(Bp.LoginCommID.ToString()).ToString() + "  ";
                    }
                    if ((Data.Columns.Contains("hidKnowID")) && Dr["hidKnowID"].ToString().Trim().Length > 0)
                    {
                        // The id is forced through StrToLong, so it is appended as a bare number
                        // without quotes.
                        sqlWidget += " And KnowID =" +  AppGlobal.StrToLong(Dr["hidKnowID"].ToString().Trim()).ToString();
                    }
                    if ((Data.Columns.Contains("hidKnowCode")) && Dr["hidKnowCode"].ToString().Trim().Length > 0)
                    {
                        sqlWidget += " And KnowCode ='" + AppGlobal.ChkStr(Dr["hidKnowCode"].ToString().Trim()) + "'";
                    }
                   
                    
                    // Without a page column the first page of five rows is returned. With a page
                    // column, rows must also be present, or the indexer throws.
                    if (!Data.Columns.Contains("page"))
                    {
                        DS = GetList(out pageCount, out recordCount, sqlWidget, 1, 5
                            , "KnowDate", 1, "view_Sys_Knowledge_Filter", "KnowID");
                    }
                    else
                    {
                        DS = GetList(out pageCount, out recordCount, sqlWidget, Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString())
                    , "KnowDate", 1, "view_Sys_Knowledge_Filter", "KnowID");
                    }
                    Result = JSONHelper.ToEasyUiGrid(DS);
                    break;
                // Returns an empty string without touching the data.
                case "DelList":
                    break;

                case "Del":
                    if ((Data.Columns.Contains("ids")))
                    {
                        // The ids value is converted as a single number, so one call deletes one
                        // entry.
                        new VelneRo(Bp.LoginSQLConnStr).Sys_Knowledge_Base_Delete(AppGlobal.StrToLong(Dr["ids"].ToString()));
                        Result = "true";
                    }
                    break;
                    
            }
            return Result;
        }

        /// <summary>
        /// Runs the paging procedure and returns one page of knowledge rows. The total page count
        /// and row count come back through the out parameters. Sort is passed through unchanged,
        /// and both list branches above pass 1.
        /// </summary>
        public DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView, string SQLParaKey)
        {
            // Sets a static connection string on the DbHelperSQL class, which is shared by every
            // caller in the process. The procedure below runs on its own helper built from
            // PubConstant.PrivateConnectionString.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString(); 
            SqlParameter[] WhereLst = new SqlParameter[]{
                    new SqlParameter("@FldName",SqlDbType.VarChar,255),
                    new SqlParameter("@PageSize",SqlDbType.Int),
                    new SqlParameter("@PageIndex",SqlDbType.Int),
                    new SqlParameter("@FldSort",SqlDbType.VarChar,1000),
                    new SqlParameter("@Sort",SqlDbType.Int),
                    new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),
                    new SqlParameter("@Id",SqlDbType.VarChar,50),
                              new SqlParameter("@PageCount",SqlDbType.Int,4,ParameterDirection.Output,
                        false,0,0,string.Empty,DataRowVersion.Default,null),
                              new SqlParameter("@Counts",SqlDbType.Int,4,ParameterDirection.Output,
                        false,0,0,string.Empty,DataRowVersion.Default,null)};
            // The field list must match the columns selected in the query text below.
            WhereLst[0].Value = "KnowTypeCode,KnowID,KnowCode,KnowTypeName,KnowName,KnowDate,KnowVersion";
            WhereLst[1].Value = PageSize;
            WhereLst[2].Value = PageIndex;
            WhereLst[3].Value = SortField;
            WhereLst[4].Value = Sort;
            // Ends with "WHERE 1=1" so that each appended condition can start with " and". An
            // empty condition returns every row of the view.
            WhereLst[5].Value = "SELECT KnowTypeCode,KnowID,KnowCode,KnowTypeName,KnowName,KnowDate,KnowVersion FROM " + SQLView + " WHERE 1=1 " + StrCondition;
            WhereLst[6].Value = SQLParaKey;
            DbHelperSQLP Helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet DS = Helper.RunProcedure("Proc_System_TurnPage", WhereLst, "RetDataSet");
            // Indexes 7 and 8 are the two output parameters, read only after the procedure has
            // run. Reordering the array would break these reads.
            PageCount = Convert.ToInt32(WhereLst[7].Value);
            Counts = Convert.ToInt32(WhereLst[8].Value);
            return DS;
        }

        #endregion
    }
}
