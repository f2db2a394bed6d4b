/*
 * Reads filter values from the first row of a request table into instance fields, turns them into
 * a SQL condition fragment, and returns either one page of matching expense fee rows or a single
 * summed amount, both as EasyUI JSON. Operate must fill the fields before GetSQL runs, because
 * GetSQL reads only the fields and not the table. A field changes only when its column is present,
 * so on a reused instance a value from an earlier call stays in effect when a later table lacks
 * that column. GetList sends the fragment to a paging stored procedure and reads the page and row
 * counts back through output parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Common;
using ELBELIA.Model;

namespace Libraries
{
    /// <summary>
    /// Handles the "ExpenseSearch" and "ExpenseSumData" operations through the Operate override of
    /// PubInfo.
    /// </summary>
    public class ExpenseSearch : PubInfo
    {
        /// <summary>
        /// Supplies the login user code, community ID and connection string, and receives the
        /// condition text in LoginExcelSQL.
        /// </summary>
        private BasePage Bp = new BasePage();
        private string strCostIDs = "";
        private string strStanIDs = "";
        private string strRoomIDs = "";
        private string strParkIDs = "";
        private string strRegionSNums = "";
        private string strCustTypeID = "";
        private string strChargeTypeID = "";
        private string strRoomState = "";
        private string strBuildType = "";
        private string strRoomID = "";
        private string strCustID = "";
        private string strBankName = "";
        private string strCarparkIDs = "";
        private int iFeesDateType = 1;
        private string strChargeMode = "";
        private string strStartBillsSign = "";
        private string strEndBillsSign = "";
        private string strIsProperty = "";
        private string strRenderType = "";
        private string strChargeUserCode = "";
        private string strStartDate = "";
        private string strEndDate = "";
        private string strBuildSNums = "";
        private string strFeesDueStartDate = "";
        private string strFeesDueEndDate = "";
        private string strFlag = "";
        private string strUserCode = "";
        private string strIsCombRow = "";
        /// <summary>
        /// Defaults to "0", so without an IsDel column the search keeps only rows whose IsDelete is
        /// 0 or null.
        /// </summary>
        private string strIsDel = "0";
        private string strChexiaoBeginDate = "";
        private string strChexiaoEndDate = "";
        private string strExpenseAccount = "";

        /// <summary>
        /// 操作
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string retStr = "";
            // Only the first row is read; an empty table fails here, and a missing hiIsSQLData
            // column fails on the next line.
            DataRow dr = Data.Rows[0];
            string hiIsSQLData = dr["hiIsSQLData"].ToString();
            
            // Each optional column overwrites its field only when present; otherwise the field
            // keeps its current value.
            if (Data.Columns.Contains("IsCombRow"))
            {
                strIsCombRow = dr["IsCombRow"].ToString();
            }

            if (Data.Columns.Contains("CostIDs"))
            {
                strCostIDs = dr["CostIDs"].ToString();
            }

            if (Data.Columns.Contains("StanIDs"))
            {
                strStanIDs = dr["StanIDs"].ToString();
            }

            if (Data.Columns.Contains("RoomIDs"))
            {
                strRoomIDs = dr["RoomIDs"].ToString();
            }

            if (Data.Columns.Contains("ParkIDs"))
            {
                strParkIDs = dr["ParkIDs"].ToString();
            }
            
            if (Data.Columns.Contains("RegionSNums"))
            {
                strRegionSNums = dr["RegionSNums"].ToString();
            }

            if (Data.Columns.Contains("CustTypeID"))
            {
                strCustTypeID = dr["CustTypeID"].ToString();
            }

            if (Data.Columns.Contains("ChargeTypeID"))
            {
                strChargeTypeID = dr["ChargeTypeID"].ToString();
            }

            if (Data.Columns.Contains("RoomState"))
            {
                strRoomState = dr["RoomState"].ToString();
            }

            if (Data.Columns.Contains("BuildType"))
            {
                strBuildType = dr["BuildType"].ToString();
            }

            if (Data.Columns.Contains("RoomID"))
            {
                strRoomID = dr["RoomID"].ToString();
            }

            if (Data.Columns.Contains("CustID"))
            {
                strCustID = dr["CustID"].ToString();
            }

            if (Data.Columns.Contains("BankName"))
            {
                strBankName = dr["BankName"].ToString();
            }

            if (Data.Columns.Contains("CarparkID"))
            {
                strCarparkIDs = dr["CarparkID"].ToString();
            }

            if (Data.Columns.Contains("FeesDateType"))
            {
                iFeesDateType = AppGlobal.StrToInt(dr["FeesDateType"].ToString());
            }

            if (Data.Columns.Contains("ChargeMode"))
            {
                strChargeMode = dr["ChargeMode"].ToString();
            }

            if (Data.Columns.Contains("StartBillsSign"))
            {
                strStartBillsSign = dr["StartBillsSign"].ToString();
            }

            if (Data.Columns.Contains("EndBillsSign"))
            {
                strEndBillsSign = dr["EndBillsSign"].ToString();
            }

            if (Data.Columns.Contains("IsProperty"))
            {
                strIsProperty = dr["IsProperty"].ToString();
            }

            if (Data.Columns.Contains("RenderType"))
            {
                strRenderType = dr["RenderType"].ToString();
            }

            if (Data.Columns.Contains("BuildSNums"))
            {
                strBuildSNums = dr["BuildSNums"].ToString();
            }

            // The UserCode column is the operator filter matched against ExpenseUserCode, while
            // the logged-in user's code is taken separately from Bp further down.
            if (Data.Columns.Contains("UserCode"))
            {
                strChargeUserCode = dr["UserCode"].ToString();
            }

            if (Data.Columns.Contains("IsDel"))
            {
                strIsDel = dr["IsDel"].ToString();
            }

            // Computed from the cost, room and park ID lists read above, so it has to follow those
            // assignments.
            strFlag = AppGlobal.GetViewSearchFlag(strCostIDs, strRoomIDs, strParkIDs);

            if (Data.Columns.Contains("SetBeginDate"))
            {
                strStartDate = dr["SetBeginDate"].ToString();
            }

            if (Data.Columns.Contains("SetEndDate"))
            {
                strEndDate = dr["SetEndDate"].ToString();
            }

            if (Data.Columns.Contains("EditBeginDate"))
            {
                // A plain day value d becomes "d 00:00:00" here and the end value becomes "d
                // 23:59:59", so a range whose start and end are the same day covers that whole
                // day.
                strFeesDueStartDate = dr["EditBeginDate"].ToString() + " 00:00:00";
            }

            if (Data.Columns.Contains("EditEndDate"))
            {
                strFeesDueEndDate = dr["EditEndDate"].ToString() + " 23:59:59";
            }

            if (Data.Columns.Contains("ChexiaoBeginDate"))
            {
                strChexiaoBeginDate = dr["ChexiaoBeginDate"].ToString();
            }

            if (Data.Columns.Contains("ChexiaoEndDate"))
            {
                strChexiaoEndDate = dr["ChexiaoEndDate"].ToString();
            }

            // Taken from the login session rather than from the request table.
            strUserCode = Bp.LoginUserCode;

            string strInputSQL = "";
            DataSet ds = new DataSet();
            int iRecordCount = 0;
            int iPageCount = 0;

            switch (OpType)
            {
                case "ExpenseSearch":                    
                    // When hiIsSQLData is "-1" no query runs and an empty grid is returned
                    // instead.
                    if (hiIsSQLData != "-1")
                    {
                        strInputSQL = GetSQL(strInputSQL) ;
                        // The same fragment that drives the grid is stored on Bp, so code reading
                        // LoginExcelSQL sees the filter of the latest search.
                        Bp.LoginExcelSQL = strInputSQL;

                        string strSQLView = "view_HSPR_ExpenseFees_Filter";
                        // Page number and size come from the "page" and "rows" columns; results
                        // are sorted on IID with Sort set to 1, and IID is also passed as the key
                        // column.
                        ds = GetList(out iPageCount, out iRecordCount, strInputSQL, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 1, strSQLView, "IID");
                    }
                    else
                    {
                        strInputSQL = " and 1<0 ";
                        Bp.LoginExcelSQL = "";
                        // A single empty model instance gives the grid its column layout, and
                        // GetEasyUiDs adds a TotalSize of 0 so the grid shows no records.
                        M_view_HSPR_ExpenseFees_Filter db = new M_view_HSPR_ExpenseFees_Filter();
                        GetEasyUiDs<ELBELIA.Model.M_view_HSPR_ExpenseFees_Filter>(db, ref ds);
                    }

                    retStr = JSONHelper.ToEasyUiGrid(ds);
                    break;

                case "ExpenseSumData":
                    strInputSQL = GetSQL(strInputSQL);
                    // The sum query receives the same condition fragment as the paged search, so
                    // the total matches the rows the grid would show.
                    DataTable dt = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_ExpenseFees_SumFilter(strInputSQL);
                    // With no result row, strExpenseAccount keeps its previous value, which is
                    // empty on a new instance.
                    if (dt.Rows.Count > 0)
                    {
                        strExpenseAccount = dt.Rows[0]["ExpenseAccount"].ToString();                        
                    }
                    dt.Dispose();

                    // The total is wrapped in a one-row table with a single "hjje" column so it
                    // can be serialized like a grid.
                    DataTable dtAdd = new DataTable();
                    dtAdd.Columns.Add("hjje", typeof(string));
                    DataRow dr1 = dtAdd.NewRow();
                    dr1["hjje"] = strExpenseAccount;
                    dtAdd.Rows.Add(dr1);
                    retStr = JSONHelper.DataTableToEasyUiJson(dtAdd.Rows.Count, dtAdd); 
                    break;
                
            }

            // An OpType other than the two handled cases returns an empty string.
            return retStr;
        }

        /// <summary>
        /// 获取分页GRID数据集信息
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="Counts">总笔数</param>
        /// <param name="StrCondition">查询条件语句</param>
        /// <param name="PageIndex">当前页码</param>
        /// <param name="PageSize">页数</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="Sort">正序或反序</param>
        /// <param name="SQLView">执行的视图名称</param>
        /// <param name="SQLParaKey">主键ID</param>
        /// <returns></returns>
        public DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView, string SQLParaKey)
        {
            // Sets the static connection string on BusinessRule.DbHelperSQL, although the
            // procedure below runs through a helper built from
            // PubConstant.PrivateConnectionString.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            // Positions matter: the two output parameters at indexes 7 and 8 are read back by
            // index after the procedure returns.
            SqlParameter[] parameters = {
                        new SqlParameter("@FldName",SqlDbType.VarChar,255),
                        new SqlParameter("@PageSize",SqlDbType.Int),
                        new SqlParameter("@PageIndex",SqlDbType.Int),
                        new SqlParameter("@FldSort",SqlDbType.VarChar,1000),
                        new SqlParameter("@Sort",SqlDbType.Int),                                    
                        new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),       
                        new SqlParameter("@Id",SqlDbType.VarChar,50),                    
                        new SqlParameter("@PageCount",SqlDbType.Int,4,ParameterDirection.Output,false,0,0, string.Empty,DataRowVersion.Default,null),
                        new SqlParameter("@Counts",SqlDbType.Int,4,ParameterDirection.Output,false,0,0, string.Empty,DataRowVersion.Default,null)};

            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // The condition is appended after "WHERE 1=1", so it must start with "and"; GetSQL's
            // fragment always begins with "and CommID = ...".
            parameters[5].Value = "SELECT * FROM " + SQLView + " WHERE 1=1 " + StrCondition;
            parameters[6].Value = SQLParaKey;

            ELBELIA.DBUtility.DbHelperSQLP dbHelper = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            DataSet ds = dbHelper.RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");
            // Output values are only available after RunProcedure has executed the procedure.
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);

            return ds;
        }

        /// <summary>
        /// 生成查询SQL语句
        /// </summary>
        /// <returns></returns>
        private string GetSQL(string strSQL)
        {
            // The incoming argument is overwritten, so every fragment starts with the login
            // community filter and the caller's text is discarded.
            strSQL = "  and CommID = " + Bp.LoginCommID + " ";

            if (strRegionSNums != "")
            {
                // Comma lists pass through SqlInList, which renders numbers bare and other items
                // as quoted literals.
                strSQL += " and RegionSNum in (" + SqlInList(strRegionSNums) + ") ";
            }

            // Applied only when the text converts to a nonzero value, so zero or unparsable text
            // adds no filter.
            if (AppGlobal.StrToLong(strCustTypeID) != 0)
            {
                strSQL += " and CustTypeID = " + AppGlobal.StrToLong(strCustTypeID) + " ";
            }

            if (AppGlobal.StrToLong(strChargeTypeID) != 0)
            {
                strSQL += " and ChargeTypeID = " + AppGlobal.StrToLong(strChargeTypeID) + " ";
            }

            int iRoomState = AppGlobal.StrToInt(strRoomState);
            if (iRoomState != 0)
            {
                // Values of 1000 and above filter on RoomState by their remainder, smaller ones on
                // NowRoomState: 1002 gives "RoomState = 2", 2005 gives "RoomState = 5", 3 gives
                // "NowRoomState = 3", and 0 adds nothing.
                if (iRoomState >= 1000)
                {
                    iRoomState = iRoomState % 1000;
                    strSQL += " and RoomState = " + iRoomState + " ";
                }
                else
                {
                    strSQL += " and NowRoomState = " + iRoomState + " ";
                }
            }

            if (strRoomID != "")
            {
                // The ID is converted to a number before it is concatenated, so no quoting is
                // needed.
                strSQL += " And RoomID = " + AppGlobal.StrToLong(strRoomID) + " ";
            }

            if (strCustID != "")
            {
                strSQL += " And CustID = " + AppGlobal.StrToLong(strCustID) + " ";
            }

            if (strBuildSNums != "")
            {
                strSQL += " And BuildSNum in (" + SqlInList(strBuildSNums) + ") ";
            }

            if (strCostIDs != "")
            {
                strSQL += " And CostID in (" + SqlInList(strCostIDs) + ") ";
            }

            if (strStanIDs != "")
            {
                strSQL += " And StanID in (" + SqlInList(strStanIDs) + ") ";
            }

            // The expense date range is applied only when both ends are given; a single bound is
            // ignored.
            if (strStartDate != "" && strEndDate != "")
            {
                strSQL += " And ExpenseDate between '" + SqlQuote(strStartDate) + "' and '" + SqlQuote(strEndDate) + "' ";
            }

            //操作员
            if (strChargeUserCode != AppGlobal.KeyAll && strChargeUserCode != "")
            {
                strSQL += " And ExpenseUserCode = '" + SqlQuote(strChargeUserCode) + "' ";
            }

            //支付方式
            if (strChargeMode != AppGlobal.KeyAll && strChargeMode != "")
            {
                strSQL += " And ChargeMode = '" + SqlQuote(strChargeMode) + "' ";
            }

            // Each bill sign bound applies on its own, so giving only one leaves the range open on
            // the other side.
            if (strStartBillsSign != "")
            {
                strSQL += " And BillsSign >= '" + SqlQuote(strStartBillsSign) + "' ";
            }

            if (strEndBillsSign != "")
            {
                strSQL += " And BillsSign <= '" + SqlQuote(strEndBillsSign) + "' ";
            }

            //收费状态
            strSQL += " and isnull(IsDelete,0) = " + AppGlobal.StrToInt(strIsDel.ToString()) + " ";

            // For reversed records the reversal date range is added only when both ends are
            // given.
            if (strIsDel.ToString() == "1" && strChexiaoBeginDate != "" && strChexiaoEndDate != "")
            {
                strSQL += " and ReDoDate between '" + SqlQuote(strChexiaoBeginDate) + "' and '" + SqlQuote(strChexiaoEndDate) + "' ";
            }

            return strSQL;
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside one quoted literal, for example O'Neil
        /// becomes O''Neil; null gives an empty string.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the body of an IN list. Empty items are skipped, numbers are normalized by
        /// parsing, and already quoted items are unwrapped and unescaped before being quoted again.
        /// Example: "1, 007,,'a''b',x" becomes 1,7,'a''b','x'.
        /// </summary>
        private static string SqlInList(string values)
        {
            List<string> items = new List<string>();
            foreach (string part in values.Split(','))
            {
                string item = part.Trim();
                if (item == "")
                {
                    continue;
                }
                long number;
                if (long.TryParse(item, out number))
                {
                    items.Add(number.ToString());
                    continue;
                }
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                {
                    // Unwrapping first keeps an item that arrives already quoted from being quoted
                    // twice.
                    item = item.Substring(1, item.Length - 2).Replace("''", "'");
                }
                items.Add("'" + SqlQuote(item) + "'");
            }
            return string.Join(",", items);
        }

        /// <summary>
        /// 如果结果为空，新建记录数为0的DataTable为TotalSize分配值
        /// </summary>
        /// <returns></returns>
        private DataTable DataTableTotalSize()
        {
            // Gives the EasyUI grid a record count of "0" when no real query has run.
            DataTable table = new DataTable();
            table.Columns.Add("TotalSize", typeof(string));
            DataRow row = table.NewRow();
            row["TotalSize"] = "0";
            table.Rows.Add(row);
            return table;
        }

        /// <summary>
        /// 转换从数据实体到DataSet
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <param name="Ds"></param>
        private void GetEasyUiDs<T>(T t, ref DataSet Ds)
        {
            // The entity is wrapped in a one-item list so that AppUitls.Current.ToDataSet1 can
            // build the "RetDataSet" table from it.
            List<T> PList = new List<T>();
            PList.Add(t);

            Ds = AppUitls.Current.ToDataSet1(PList, "RetDataSet");
            // The TotalSize table is added after the data table, so it is the second table in the
            // set.
            Ds.Tables.Add(DataTableTotalSize());
        }
    }
}
