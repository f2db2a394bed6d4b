/*
 * Produces material purchase statistics for grids. The comprehensive reports run a stored
 * procedure with warehouse, date, material and role filters, then read its result table, either
 * paged or whole. The price comparison builds SQL for the lowest and highest price per material
 * and warehouse over storage receipts whose State equals a fixed literal. It pages that SQL
 * through a generic paging procedure and pivots it, so each material becomes one row with a
 * min/max column pair per warehouse. Those warehouse columns come from a second query with the
 * same filters, which also answers the title request. Several methods set the static
 * DbHelperSQL.ConnectionString from the login connection.
 */
using Common;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using ELBELIA.BLL.Mt;
using ELBELIA.BLL.System;
using ELBELIA.DBUtility;
using ELBELIA.Model.Mt;
using ELBELIA.Model.System;
namespace Libraries
{
    /// <summary>
    /// 物资统计
    /// </summary>
    public class MaterialStat : PubInfo
    {
        /// <summary>
        /// Sets the shared static connection string before dispatching four operation names; any
        /// other name returns an empty string. Data must have at least one row, because row 0 is
        /// read first.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string ret = "";
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;   

            //定义字符串拼接变量
            StringBuilder sb = new StringBuilder();

            //定义easyUI 的Tree数据模型
            EasyUiTree EasyUiTree = new EasyUiTree();

            //定义数据集
            DataSet ds = new DataSet();

            //表示从前台传入的只有一行的数据
            DataRow Row = Data.Rows[0];
            switch (OpType)
            {
                case "Comprehensive"://主采购、总厂与不锈钢
                    ret =Comprehensive(Data);
                    break;
               
                case "ComprehensiveCompany"://子公司
                    ret = ComprehensiveCompany(Data);

                    break;
                case "Purchase":
                    ret = Purchase(Data);
                    break;
                case "GetPurchaseTitle":
                    ret = GetPurchaseTitle(Data);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// 主采购、总厂与不锈钢
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public static DataTable ComprehensiveReport(DataTable Data)
        {
            // Static variant that needs no instance: a new BasePage supplies the login connection
            // and roles. The DataSet the procedure returns is not used. After the procedure runs,
            // the whole Tb_Mt_MaterialStat_Comprehensive table is read and returned, unpaged and
            // without ORDER BY.
            BasePage bp = new BasePage();
            DataRow Row = Data.Rows[0];
            DbHelperSQL.ConnectionString = bp.LoginSQLConnStr.ToString();
            SqlParameter[] param = { 
                         new SqlParameter("@WareHouseId",SqlDbType.VarChar,3999),
                         new SqlParameter("@StartDate",SqlDbType.VarChar,36),
                         new SqlParameter("@EndDate",SqlDbType.VarChar,36),
                         new SqlParameter("@MaterialName",SqlDbType.VarChar,36),
                         new SqlParameter("@LoginRoles",SqlDbType.VarChar),
                                 
            };
            param[0].Value = Row["WareHouseId"].ToString();
            param[1].Value = Row["StartDate"].ToString();
            param[2].Value = Row["EndDate"].ToString();
            param[3].Value = Row["MaterialName"].ToString();
            // Roles are passed as stored, quotes included, whereas Comprehensive strips single
            // quotes before passing them.
            param[4].Value = bp.LoginRoles.ToString();
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Mt_MaterialStat_Comprehensive", param, "RetDataSet");
            DataSet dsTable=new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("select * from Tb_Mt_MaterialStat_Comprehensive");
          
            return dsTable.Tables[0];
           
           
        }

        /// <summary>
        /// 主采购、总厂与不锈钢
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public static DataTable ComprehensiveReport_1329(DataTable Data)
        {
            // Same flow as ComprehensiveReport, but it runs the _1329 procedure and declares
            // LoginRoles with size 3999. It reads back the same result table.
            BasePage bp = new BasePage();
            DataRow Row = Data.Rows[0];
            DbHelperSQL.ConnectionString = bp.LoginSQLConnStr.ToString();
            SqlParameter[] param = { 
                         new SqlParameter("@WareHouseId",SqlDbType.VarChar,3999),
                         new SqlParameter("@StartDate",SqlDbType.VarChar,36),
                         new SqlParameter("@EndDate",SqlDbType.VarChar,36),
                         new SqlParameter("@MaterialName",SqlDbType.VarChar,36),
                         new SqlParameter("@LoginRoles",SqlDbType.VarChar,3999),
                                 
            };
            param[0].Value = Row["WareHouseId"].ToString();
            param[1].Value = Row["StartDate"].ToString();
            param[2].Value = Row["EndDate"].ToString();
            param[3].Value = Row["MaterialName"].ToString();
            param[4].Value = bp.LoginRoles.ToString();
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Mt_MaterialStat_Comprehensive_1329", param, "RetDataSet");
            DataSet dsTable = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("select * from Tb_Mt_MaterialStat_Comprehensive");

            return dsTable.Tables[0];


        }
     


        /// <summary>
        /// 主采购、总厂与不锈钢(不带最高最低价格的)
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public static DataTable ComprehensiveReport_1509(DataTable Data)
        {
            // Same flow as ComprehensiveReport, but both the procedure and the table read back are
            // the _1509 variants.
            BasePage bp = new BasePage();
            DataRow Row = Data.Rows[0];
            DbHelperSQL.ConnectionString = bp.LoginSQLConnStr.ToString();
            SqlParameter[] param = { 
                         new SqlParameter("@WareHouseId",SqlDbType.VarChar,3999),
                         new SqlParameter("@StartDate",SqlDbType.VarChar,36),
                         new SqlParameter("@EndDate",SqlDbType.VarChar,36),
                         new SqlParameter("@MaterialName",SqlDbType.VarChar,36),
                         new SqlParameter("@LoginRoles",SqlDbType.VarChar),
                                 
            };
            param[0].Value = Row["WareHouseId"].ToString();
            param[1].Value = Row["StartDate"].ToString();
            param[2].Value = Row["EndDate"].ToString();
            param[3].Value = Row["MaterialName"].ToString();
            param[4].Value = bp.LoginRoles.ToString();
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Mt_MaterialStat_Comprehensive_1509", param, "RetDataSet");
            DataSet dsTable = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("select * from Tb_Mt_MaterialStat_Comprehensive_1509");

            return dsTable.Tables[0];


        }
        /// <summary>
        /// 采购总价
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string Comprehensive(DataTable Data)
        {
            // A QueryType below 1 rebuilds the statistics: Attribute is saved for the user under
            // MaterialStatComprehensive and in the session, then the procedure refills the result
            // table. A QueryType of 1 or more skips all of this and only pages whatever the table
            // already holds. Convert.ToInt32 throws if QueryType or IsLoad is empty or not
            // numeric.
            DataRow Row = Data.Rows[0];
            int PageCount, Counts;
            string whereStr = " ";
            if (Convert.ToInt32(Row["QueryType"]) < 1)
            {
                AppGlobal.SaveAttribute(Bp.LoginSQLConnStr, Bp.LoginUserCode, "MaterialStatComprehensive", Row["Attribute"].ToString());
                Common.SessionManage.Set("Attribute", Row["Attribute"].ToString());
                DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
                SqlParameter[] param = { 
                         new SqlParameter("@WareHouseId",SqlDbType.VarChar,3999),
                         new SqlParameter("@StartDate",SqlDbType.VarChar,36),
                         new SqlParameter("@EndDate",SqlDbType.VarChar,36),
                         new SqlParameter("@MaterialName",SqlDbType.VarChar,36), 
                         new SqlParameter("@LoginRoles",SqlDbType.VarChar)
                                 
            };
                param[0].Value = Row["WareHouseId"].ToString();
                param[1].Value = Row["StartDate"].ToString();
                param[2].Value = Row["EndDate"].ToString();
                param[3].Value = Row["MaterialName"].ToString();
                // Single quotes are removed from the role list before it is passed.
                param[4].Value = (Bp.LoginRoles).Replace("'", "").ToString();
                DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Mt_MaterialStat_Comprehensive", param, "RetDataSet");
            }
            // An IsLoad below 1 adds a condition no row can satisfy, so the grid comes back empty.
            // For example, QueryType 0 with IsLoad 0 refreshes the table yet returns no rows.
            if (Convert.ToInt32(Row["IsLoad"]) < 1)
            {
                whereStr = " and 1 < 0";
            }
            DataSet ds1=new DataSet();
            // Pages over the result table, sorted by WareHouseName with sort flag 1 and Id as the
            // key. Page and rows come from the request, and PageCount and Counts are not used
            // afterwards.
            ds1= BaseGetData.GetList(Bp.LoginSQLConnStr,
               out PageCount, out Counts, whereStr, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
               "WareHouseName", 1, "Tb_Mt_MaterialStat_Comprehensive", "Id");
            return JSONHelper.ToEasyUiGrid(ds1);
        }

        /// <summary>
        /// 子公司
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string ComprehensiveCompany(DataTable Data)
        {
            
            // Only a QueryType below 1 does any work. It stores Attribute in the session only, not
            // in the user's saved attributes, runs the company procedure with CommIDs, dates and
            // roles, and returns the procedure's first table directly. Otherwise the result is an
            // empty string, not an empty grid.
            DataRow Row = Data.Rows[0];
            if (Convert.ToInt32(Row["QueryType"]) < 1)
            {
                Common.SessionManage.Set("Attribute", Row["Attribute"].ToString());
                DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
                SqlParameter[] param = { 
                         new SqlParameter("@CommIDs",SqlDbType.VarChar,3999),
                         new SqlParameter("@StartDate",SqlDbType.VarChar,36),
                         new SqlParameter("@EndDate",SqlDbType.VarChar,36),
                         new SqlParameter("@LoginRoles",SqlDbType.VarChar),
                                 
                    };
                param[0].Value = Row["CommIDs"].ToString();
                param[1].Value = Row["StartDate"].ToString();
                param[2].Value = Row["EndDate"].ToString();
                param[3].Value = (Bp.LoginRoles).Replace("'", "").ToString();
                DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Mt_MaterialStat_ComprehensiveCompany", param, "RetDataSet");
                return JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);
            }
            else
                return "";
        }

        /// <summary>
        /// 采购价格对比(所有不带合计)
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string Purchase(DataTable Data)
        {
            // The SQL built here is a complete SELECT with GROUP BY, not just a filter, and it is
            // handed to the paging procedure as its condition argument. Each result row is one
            // material–warehouse pair with its lowest and highest price.
            string strWhere = "";
            DataRow Row = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            sb.Append(" select M.Name as MName ,MIN(SD.Price) as MinP , MAX(SD.Price) as MaxP,WH.Name as WHName from Tb_Mt_StorageDetail as SD ");
            sb.Append(" inner join Tb_Mt_Material as M ON SD.MaterialId=M.Id ");
            sb.Append(" inner join Tb_Mt_Storage as S on S.id=SD.StorageId ");
            sb.Append(" left join Tb_Mt_WareHouse as WH on S.WareHouseId=WH.Id ");
            sb.Append(" where  S.State='已审核'  ");
            strWhere = GetWhereStr(Data, Row, sb);
            //easyUi分页定义变量
            int PageCount, Counts;
            //返回分页查询之后的dataset数据集
            DataSet yuan = GetList(out PageCount, out Counts, strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "MName", 0);
            //定义要返回列标题栏的名称
            DataSet ds_title = GetRowToCou(yuan, GetTitleDate(Data));
            // The page is sorted by MName ascending (sort 0), and its page counts are discarded.
            // The title query runs separately with the same filters, so the pivot has one column
            // pair for every filtered warehouse, even those with no rows on this page. Those
            // columns stay 0.
            return JSONHelper.DataTableToEasyUiJson(ds_title.Tables[0]);
        }

        /// <summary>
        /// group by 分页
        /// </summary>
        /// <param name="PageCount">返回的总页数</param>
        /// <param name="StrCondition">查询条件</param>
        /// <param name="PageIndex">第几页</param>
        /// <param name="PageSize">每页显示记录数</param>
        /// <param name="SortField">排序列</param>
        /// <param name="Sort">0代表升序 1代表降序</param>
        /// <returns>返回的查询结果dataset</returns>
        public static DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {

            //将要用到的参数，放入数组
            SqlParameter[] parameters = {
					        new SqlParameter("@FldName", SqlDbType.VarChar, 255),
					        new SqlParameter("@PageSize", SqlDbType.Int),
					        new SqlParameter("@PageIndex", SqlDbType.Int),
					        new SqlParameter("@FldSort", SqlDbType.VarChar, 1000),
                            new SqlParameter("@Sort", SqlDbType.Int),
					        new SqlParameter("@StrCondition", SqlDbType.VarChar, 8000),
                            new SqlParameter("@Id", SqlDbType.VarChar,50),
					        new SqlParameter("@PageCount", SqlDbType.Int,4,ParameterDirection.Output, false, 0, 0,string.Empty, DataRowVersion.Default, null),
                            new SqlParameter("@Counts",SqlDbType.Int,4,ParameterDirection.Output, false, 0, 0,string.Empty, DataRowVersion.Default, null)};
            // Calls Proc_System_TurnPage with "*" as the field list, the caller's SQL as the
            // condition and a key name fixed to MName, whatever the caller's query is.
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            parameters[5].Value = StrCondition;
            parameters[6].Value = "MName";
            //执行存储过程，并返回值
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");

            // The two output parameters at positions 7 and 8 hold values only after RunProcedure
            // returns, so they are read here, not earlier.
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            return ds;
        }
     

        /// <summary>
        /// 获取标题头
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string GetPurchaseTitle(DataTable Data)
        {
        // Returns the warehouse names as plain JSON for column headers, using the same query that
        // supplies the pivot's columns.
        DataSet ds_title=  GetTitleDate(Data);
        return JSONHelper.FromDataTable(ds_title.Tables[0]);
        }

        /// <summary>
        /// Runs the warehouse-only grouping directly and unpaged, so every warehouse in the
        /// filtered range appears exactly once in the titles.
        /// </summary>
        private DataSet GetTitleDate(DataTable Data)
        {
            string strWhere = "";
            DataRow Row = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            sb.Append(" select WH.Name as WHName from Tb_Mt_StorageDetail as SD ");
            sb.Append(" inner join Tb_Mt_Material as M ON SD.MaterialId=M.Id ");
            sb.Append(" inner join Tb_Mt_Storage as S on S.id=SD.StorageId ");
            sb.Append(" left join Tb_Mt_WareHouse as WH on S.WareHouseId=WH.Id  ");
            sb.Append(" where  S.State='已审核'  ");
            strWhere = GetWhereStr1(Data, Row, sb);

            DataSet TitleDataSet = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strWhere);

            return TitleDataSet;
        }
        /// <summary>
        /// 获取标题使用的字符串
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="Row"></param>
        /// <param name="sb"></param>
        /// <returns></returns>
        private string GetWhereStr(DataTable Data, DataRow Row, StringBuilder sb)
        {
            // Appends the filters and the grouping to sb and returns the full statement text, not
            // just a WHERE clause. The caller's sb must already end inside a WHERE clause, because
            // every appended filter begins with "and".
            string ret = "";
            string endDate = "";
            // A comma list of warehouse IDs becomes a quoted IN list, with single quotes inside
            // each item doubled. For example, "3,7" gives "and WH.Id in ('3','7')". Material IDs
            // are handled the same way against M.Id.
            if (Data.Columns.Contains("WareHouseId") && Row["WareHouseId"].ToString() != "")
            {
                sb.Append("  and WH.Id in (");
                for (int i = 0; i < Row["WareHouseId"].ToString().Split(',').Length; i++)
                {
                    if (i > 0)
                    {
                        sb.Append(",");
                    }
                    sb.Append("'" + Row["WareHouseId"].ToString().Split(',')[i].Replace("'", "''") + "'");
                }
                sb.Append(") ");
            }
            if (Data.Columns.Contains("MaterialId") && Row["MaterialId"].ToString() != "")
            {
                sb.Append("  and M.Id in (");
                for (int i = 0; i < Row["MaterialId"].ToString().Split(',').Length; i++)
                {
                    if (i > 0)
                    {
                        sb.Append(",");
                    }
                    sb.Append("'" + Row["MaterialId"].ToString().Split(',')[i].Replace("'", "''") + "'");
                }
                sb.Append(") ");
            }


            if (Data.Columns.Contains("StartDate"))
            {
                ret = Row["StartDate"].ToString();
            }
            if (Data.Columns.Contains("EndDate"))
            {
                endDate = Row["EndDate"].ToString();
            }
            // The date filter applies only when both dates are given; one date alone adds no
            // filter. The start is set to 00:00:00 and the end to 23:59:59, so the whole end day
            // is included. A value Convert.ToDateTime cannot parse throws.
            if (ret != "" && endDate != "")
            {
                ret = Convert.ToDateTime(ret).ToString("yyyy-MM-dd 00:00:00");
                endDate = Convert.ToDateTime(endDate).ToString("yyyy-MM-dd 23:59:59");

                sb.Append("  and S.ReceiptDate between '" + ret + "'  and  '" + endDate + "'");
            }


            // Grouping by material name and warehouse name yields one min/max pair for each
            // combination.
            sb.Append("  Group by M.Name,WH.Name");
            return sb.ToString();
        }
        /// <summary>
        /// 获取标题使用的字符串(对仓库分组group by)
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="Row"></param>
        /// <param name="sb"></param>
        /// <returns></returns>
        private string GetWhereStr1(DataTable Data, DataRow Row, StringBuilder sb)
        {
            // Uses the same filters as GetWhereStr; only the final grouping differs, by warehouse
            // name alone, giving one row per warehouse for the titles. A filter changed in one of
            // the two methods needs the same change in the other, or the pivot columns and the
            // data rows stop matching.
            string ret = "";
            string endDate = "";
            if (Data.Columns.Contains("WareHouseId") && Row["WareHouseId"].ToString() != "")
            {
                sb.Append("  and WH.Id in (");
                for (int i = 0; i < Row["WareHouseId"].ToString().Split(',').Length; i++)
                {
                    if (i > 0)
                    {
                        sb.Append(",");
                    }
                    sb.Append("'" + Row["WareHouseId"].ToString().Split(',')[i].Replace("'", "''") + "'");
                }
                sb.Append(") ");
            }
            if (Data.Columns.Contains("MaterialId") && Row["MaterialId"].ToString() != "")
            {
                sb.Append("  and M.Id in (");
                for (int i = 0; i < Row["MaterialId"].ToString().Split(',').Length; i++)
                {
                    if (i > 0)
                    {
                        sb.Append(",");
                    }
                    sb.Append("'" + Row["MaterialId"].ToString().Split(',')[i].Replace("'", "''") + "'");
                }
                sb.Append(") ");
            }


            if (Data.Columns.Contains("StartDate"))
            {
                ret = Row["StartDate"].ToString();
            }
            if (Data.Columns.Contains("EndDate"))
            {
                endDate = Row["EndDate"].ToString();
            }
            if (ret != "" && endDate != "")
            {
                ret = Convert.ToDateTime(ret).ToString("yyyy-MM-dd 00:00:00");
                endDate = Convert.ToDateTime(endDate).ToString("yyyy-MM-dd 23:59:59");

                sb.Append("  and S.ReceiptDate between '" + ret + "'  and  '" + endDate + "'");
            }


            sb.Append("  Group by WH.Name");
            return sb.ToString();
        }
        /// <summary>
        /// 行转列
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="ds_title"></param>
        /// <returns></returns>
        private DataSet GetRowToCou(DataSet ds, DataSet ds_title)
        {
            // Pivots material–warehouse rows into one row per material. For example, titles A and
            // B give the columns MName, A_MinP_0, A_MaxP_0, B_MinP_1 and B_MaxP_1; the index
            // suffix keeps the names unique.
            DataTable dt = ds.Tables[0];
            DataSet dsNew = new DataSet();

            //红头标题
            DataTable newTable = new DataTable("newtalbe");
            DataColumn newCol = new DataColumn("MName", typeof(string));
            newTable.Columns.Add(newCol);

            for (int j = 0; j < ds_title.Tables[0].Rows.Count; j++)
            {
                DataColumn newCol1 = new DataColumn(ds_title.Tables[0].Rows[j]["WHName"] + "_MinP_" + j.ToString(), typeof(string));
                newTable.Columns.Add(newCol1);
                DataColumn newCol2 = new DataColumn(ds_title.Tables[0].Rows[j]["WHName"] + "_MaxP_" + j.ToString(), typeof(string));
                newTable.Columns.Add(newCol2);
            }

            // MoneyNum, the number of decimal places used to round prices, is read from the first
            // parameter row. With no row it stays 0.
            DataSet ds1 = new ELBELIA.BLL.Mt.Bll_Tb_Mt_ParameterBase().GetList("");
            int MoneyNum = 0;
            if (ds1 != null && ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0)
            {
                MoneyNum = AppGlobal.StrToInt(ds1.Tables[0].Rows[0]["MoneyNum"].ToString());
            }


            for (int i = 0; i < dt.Rows.Count; i++)
            {

                DataRow Row = newTable.NewRow();
                // A column whose name matches the row's warehouse receives MinP, and the next
                // column receives MaxP; j then skips past that MaxP column. All other columns
                // after MName get 0. This relies on each MinP column being immediately followed by
                // its MaxP column.
                for (int j = 0; j < newTable.Columns.Count; j++)
                {
                    if (CheckTitleStr(newTable.Columns[j].ColumnName, dt.Rows[i]["WHName"].ToString()))
                    {
                        Row[newTable.Columns[j].ColumnName] = AppGlobal.Round(AppGlobal.StrToDec(dt.Rows[i]["MinP"].ToString()), MoneyNum);
                        Row[newTable.Columns[j + 1].ColumnName] = AppGlobal.Round(AppGlobal.StrToDec(dt.Rows[i]["MaxP"].ToString()), MoneyNum);
                        j++;
                    }
                    else if (j > 0)
                    {
                        Row[newTable.Columns[j].ColumnName] = 0;
                    }

                }


                // The material name, with quotes doubled for the Select filter, decides whether to
                // add the new row or merge into an existing one. Example: (Steel, A, 2, 5) adds
                // the row Steel 2 5 0 0. A later (Steel, B, 3, 4) then fills B's pair in that same
                // row, giving Steel 2 5 3 4, and the zero-filled row built for it is dropped.
                DataRow[] drs = newTable.Select(" MName ='" + dt.Rows[i]["MName"].ToString().Replace("'", "''") + "' ");
                if (drs.Length < 1)
                {
                    Row["MName"] = dt.Rows[i]["MName"].ToString();
                    newTable.Rows.Add(Row);

                }
                else
                {
                    drs[0]["MName"] = dt.Rows[i]["MName"].ToString();
                    for (int j = 0; j < newTable.Columns.Count; j++)
                    {
                        if (CheckTitleStr(newTable.Columns[j].ColumnName, dt.Rows[i]["WHName"].ToString()))
                        {
                            drs[0][newTable.Columns[j].ColumnName] = AppGlobal.Round(AppGlobal.StrToDec(dt.Rows[i]["MinP"].ToString()), MoneyNum);
                            drs[0][newTable.Columns[j + 1].ColumnName] = AppGlobal.Round(AppGlobal.StrToDec(dt.Rows[i]["MaxP"].ToString()), MoneyNum);
                            j++;
                        }

                    }
                }

            }
            dsNew.Tables.Add(newTable);
            return dsNew;
        }

        /// <summary>
        /// 标题头group by
        /// </summary>
        /// <param name="title"></param>
        /// <param name="title2"></param>
        /// <returns></returns>
        private bool CheckTitleStr(string title, string title2)
        {
            // Splits a column name on underscores and reports a match when any part equals the
            // warehouse name exactly, so A_MinP_0 matches warehouse A.
            bool ret = false;
            string[] e = { "_" };
            string[] title3 = title.Split(e, System.StringSplitOptions.None);
            for (int i = 0; i < title3.Length; i++)
            {
                if (title3[i] == title2)
                {
                    ret = true;
                }
            }
            return ret;
        }
     
    }
}
