/*
 * Builds fee report queries for one community and returns them as EasyUI grid JSON, with Operate
 * routing each OpType to one private method. Every method reads its filters from the first row of
 * the request table and appends them as text to a WHERE fragment; all but the two sum methods also
 * store that fragment on Bp.LoginExcelSQL. A query runs only when CommID converts to a positive
 * number, on the connection string resolved for that CommID and Bp.LoginCorpID. ListAdd and
 * ListDel page through view_HSPR_Fees_SearchFilter, ListDelHis pages the history view, and the two
 * sum methods wrap the same filters in a SELECT of summed amount columns.
 */
using System;
using System.Collections.Generic;
using BusinessRule;
using System.Data;
namespace Libraries
{
    /// <summary>
    /// 欠费报表
    /// </summary>
    public class FeesPast : PubInfo
    {
        #region //主函数 Operate
        /// <summary>
        /// 执行数据库操作
        /// </summary>
        /// <param name="OpType">操作类型</param>
        /// <param name="Data">数据参数</param>
        /// <returns>返回操作后的结果</returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = string.Empty;

            // An OpType not listed here leaves result empty, so the caller receives an empty
            // string rather than an error.
            switch (OpType)
            {
                case "ListAdd":
                    result = ListAdd(Data);
                    break;
                case "ListAddSum":
                    result = ListAddSum(Data);
                    break;
                case "ListDel":
                    result = ListDel(Data);
                    break;
                case "ListDelHis":
                    result = ListDelHis(Data);
                    break;
                case "ListDelHisSum":
                    result = ListDelHisSum(Data);
                    break;
            }
            return result;
        }

        #endregion
        /// <summary>
        /// 逗号分隔的编号列表转为数字列表
        /// </summary>
        private static string ToIdList(string ids)
        {
            // Each comma-separated piece is trimmed and run through AppGlobal.StrToLong, and the
            // converted numbers are rejoined with commas, e.g. " 4, 17" becomes "4,17"; the result
            // is placed in an IN (...) list, so only converted numbers reach the SQL text.
            List<string> list = new List<string>();
            foreach (string id in ids.Split(','))
            {
                list.Add(AppGlobal.StrToLong(id.Trim()).ToString());
            }
            return string.Join(",", list.ToArray());
        }

        /// <summary>
        /// 查询未到账款数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string ListAdd(DataTable Data)
        {
            string querCommList = ""; string querRoomList = ""; string querCustList = "";
            string querCostIDList = ""; string querEditBeginDate = ""; string querEditEndDate = "";
            string querOptBeginDate = ""; string querOptEndDate = "";

            // Rows[0] assumes the request table has at least one row; an absent filter column
            // leaves its value empty, which later skips that condition.
            DataRow dr = Data.Rows[0];
            if (Data.Columns.Contains("CommID"))
            {
                querCommList = dr["CommID"].ToString();
            }
            if (Data.Columns.Contains("CustID"))
            {
                querCustList = dr["CustID"].ToString();
            }
            if (Data.Columns.Contains("RoomID"))
            {
                querRoomList = dr["RoomID"].ToString();
            }
            if (Data.Columns.Contains("CostID"))
            {
                querCostIDList = dr["CostID"].ToString();
            }
            if (Data.Columns.Contains("EditBeginDate"))
            {
                querEditBeginDate = dr["EditBeginDate"].ToString();
            }
            if (Data.Columns.Contains("EditEndDate"))
            {
                querEditEndDate = dr["EditEndDate"].ToString();
            }
            if (Data.Columns.Contains("OptBeginDate"))
            {
                querOptBeginDate = dr["OptBeginDate"].ToString();
            }
            if (Data.Columns.Contains("OptEndDate"))
            {
                querOptEndDate = dr["OptEndDate"].ToString();
            }

            // Conditions are accumulated as " And ..." fragments; ids pass through
            // AppGlobal.StrToInt or StrToLong before concatenation, so the fragment holds the
            // converted number instead of the raw request text.
            string screenWhere = string.Empty;
            if (querCommList.ToString() != "")
            {
                screenWhere = screenWhere + " And CommID =  " + AppGlobal.StrToInt(querCommList) + " ";
            }
            if (querRoomList.ToString() != "")
            {
                screenWhere = screenWhere + " And RoomID =  " + AppGlobal.StrToLong(querRoomList) + " ";
            }
            if (querCustList.ToString() != "")
            {
                screenWhere = screenWhere + " And CustID =  " + AppGlobal.StrToLong(querCustList) + " ";
            }
            if (querCostIDList.ToString() != "")
            {
                screenWhere = screenWhere + " And CostID =  " + AppGlobal.StrToLong(querCostIDList) + " ";
            }
            // Both ends are required: a begin date without an end date adds nothing. The end date
            // gets 23:59:59 appended so BETWEEN covers that whole day, while the begin date,
            // formatted yyyy-MM-dd, starts at midnight.
            if ((querEditBeginDate != "") && (querEditEndDate != ""))
            {
                screenWhere = screenWhere + " And FeesDueDate between  '" +
                  AppGlobal.StrToDate(querEditBeginDate).ToString("yyyy-MM-dd") + "' and '" +
                  AppGlobal.StrToDate(querEditEndDate).ToString("yyyy-MM-dd") + " 23:59:59' ";
            }
            // Same pattern as the due-date range but on FeesChargeDate; when both ranges are given
            // they combine with AND.
            if ((querOptBeginDate != "") && (querOptEndDate != ""))
            {
                screenWhere = screenWhere + " And FeesChargeDate between  '" +
                  AppGlobal.StrToDate(querOptBeginDate).ToString("yyyy-MM-dd") + "' and '" +
                  AppGlobal.StrToDate(querOptEndDate).ToString("yyyy-MM-dd") + " 23:59:59' ";
            }
            // IsPast = 1 is always appended last, so every ListAdd query is limited to those rows
            // whatever else was supplied; the finished fragment is then stored on Bp.LoginExcelSQL
            // even when no query follows.
            screenWhere += "  and IsPast = 1 ";
          
            
            //登录参数
            Bp.LoginExcelSQL = screenWhere;
            int pageCount; int recordCount;
            int totalSize = 0;
            DataTable dt = new DataTable();
            // Without a positive CommID the query is skipped and the method returns a total of 0
            // with an empty table.
            if (AppGlobal.StrToInt(querCommList) > 0)
            {
                try
                {
                    String connStr = Libraries.核心.Burst.GetCommBurstConnectonStr(querCommList, Bp.LoginCorpID);
                    // page and rows are read from the request row with Convert.ToInt32, so a
                    // missing column or non-numeric text throws, which the catch below turns into
                    // an empty result. WITH(NOLOCK) makes SQL Server read the view without taking
                    // shared locks.
                    DataSet dsList = BaseGetData.GetList(connStr, out pageCount, out recordCount, screenWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "FeesID", 1, "view_HSPR_Fees_SearchFilter WITH(NOLOCK) ", "FeesID");
                    // The total comes from the TotalSize column of the first row of the second
                    // result table, not from the recordCount out parameter.
                    totalSize = AppGlobal.StrToInt(dsList.Tables[1].Rows[0]["TotalSize"].ToString());
                    dt = dsList.Tables[0];
                }
                catch
                {
                    // Any failure in resolving the connection, querying or reading the total ends
                    // here and is reported to the grid as zero rows.
                    totalSize = 0;
                    dt = new DataTable();
                }
            }
            // The total is handed over separately from the page table, whereas the other methods
            // pass a whole DataSet to ToEasyUiGrid.
            return JSONHelper.DataTableToEasyUiJson(totalSize, dt);
        }

        /// <summary>
        /// 查询已到账数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string ListDel(DataTable Data)
        {
            string querCommList = ""; string querRoomList = ""; string querCustList = "";string querBuild = "";
            string querCostIDList = ""; string querEditBeginDate = ""; string querEditEndDate = "";string querBuildSNum = "";
            string querOptBeginDate = ""; string querOptEndDate = "";

            // Same request handling as ListAdd, plus an optional BuildSNum filter; CostID here may
            // hold several comma-separated ids.
            DataRow dr = Data.Rows[0];
            if (Data.Columns.Contains("CommID"))
            {
                querCommList = dr["CommID"].ToString();
            }
            if (Data.Columns.Contains("CustID"))
            {
                querCustList = dr["CustID"].ToString();
            }
            if (Data.Columns.Contains("RoomID"))
            {
                querRoomList = dr["RoomID"].ToString();
            }
            if (Data.Columns.Contains("CostID"))
            {
                querCostIDList = dr["CostID"].ToString();
            }
            if (Data.Columns.Contains("BuildSNum"))
            {
                querBuildSNum = dr["BuildSNum"].ToString();
            }
            if (Data.Columns.Contains("EditBeginDate"))
            {
                querEditBeginDate = dr["EditBeginDate"].ToString();
            }
            if (Data.Columns.Contains("EditEndDate"))
            {
                querEditEndDate = dr["EditEndDate"].ToString();
            }
            if (Data.Columns.Contains("OptBeginDate"))
            {
                querOptBeginDate = dr["OptBeginDate"].ToString();
            }
            if (Data.Columns.Contains("OptEndDate"))
            {
                querOptEndDate = dr["OptEndDate"].ToString();
            }

            string screenWhere = string.Empty;
            if (querCommList.ToString() != "")
            {
                screenWhere = screenWhere + " And CommID =  " + AppGlobal.StrToInt(querCommList) + " ";
            }
            if (querRoomList.ToString() != "")
            {
                screenWhere = screenWhere + " And RoomID =  " + AppGlobal.StrToLong(querRoomList) + " ";
            }
            if (querCustList.ToString() != "")
            {
                screenWhere = screenWhere + " And CustID =  " + AppGlobal.StrToLong(querCustList) + " ";
            }
            if (querCostIDList.ToString() != "")
            {
                // CostID becomes an IN list through ToIdList, e.g. "5,9" filters to CostID in
                // (5,9), while the other methods accept a single id compared with =.
                screenWhere = screenWhere + " And CostID in ("+ToIdList(querCostIDList)+") ";
            }
            if (querBuildSNum.ToString() != "")
            {
                screenWhere = screenWhere + " And BuildSNum =  " + AppGlobal.StrToLong(querBuildSNum) + " ";
            }
            // An upper bound on FeesDueDate is always added: the year and month of one month
            // before now, day 31 passed to AppGlobal.CheckDate, and the time 23:59:59. A user
            // due-date range below is ANDed with it, so that range can only narrow the result
            // further.
            DateTime date = DateTime.Now.AddMonths(-1);
            screenWhere = screenWhere + " And FeesDueDate <= '" +
               AppGlobal.CheckDate(date.Year, date.Month, 31).ToString("yyyy-MM-dd") + " 23:59:59' ";
            if ((querEditBeginDate != "") && (querEditEndDate != ""))
            {
                screenWhere = screenWhere + " And FeesDueDate between  '" +
                  AppGlobal.StrToDate(querEditBeginDate).ToString("yyyy-MM-dd") + "' and '" +
                  AppGlobal.StrToDate(querEditEndDate).ToString("yyyy-MM-dd") + " 23:59:59' ";
            }
            if ((querOptBeginDate != "") && (querOptEndDate != ""))
            {
                screenWhere = screenWhere + " And FeesChargeDate between  '" +
                  AppGlobal.StrToDate(querOptBeginDate).ToString("yyyy-MM-dd") + "' and '" +
                  AppGlobal.StrToDate(querOptEndDate).ToString("yyyy-MM-dd") + " 23:59:59' ";
            }
            // This method closes the fragment with IsCharge = 0, whereas ListAdd uses IsPast = 1.
            screenWhere += " And IsCharge = 0 ";
           

            //登录参数
            Bp.LoginExcelSQL = screenWhere;
            int pageCount; int recordCount;

            string connStr = string.Empty;
            // Unlike ListAdd, a CommID that does not convert to a positive number returns an empty
            // grid built from an empty DataSet.
            if (AppGlobal.StrToInt(querCommList) > 0)
            {
                try
                {
                    connStr = Libraries.核心.Burst.GetCommBurstConnectonStr(querCommList, Bp.LoginCorpID);
                }
                catch
                { }
            }
            else
            {
                return JSONHelper.ToEasyUiGrid(new DataSet());
            }
            // No catch surrounds this query, so a database error or a bad page or rows value
            // propagates to the caller of Operate.
            DataSet ds = BaseGetData.GetList(connStr, out pageCount, out recordCount, screenWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "FeesID", 1, "view_HSPR_Fees_SearchFilter WITH(NOLOCK) ", "FeesID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 查询已到账历史费用数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string ListDelHis(DataTable Data)
        {
            string querCommList = ""; string querRoomList = ""; string querCustList = "";
            string querCostIDList = ""; string querEditBeginDate = ""; string querEditEndDate = "";
            string querOptBeginDate = ""; string querOptEndDate = "";

            // Reads the same filter columns as ListAdd; the query targets the history view
            // instead.
            DataRow dr = Data.Rows[0];
            if (Data.Columns.Contains("CommID"))
            {
                querCommList = dr["CommID"].ToString();
            }
            if (Data.Columns.Contains("CustID"))
            {
                querCustList = dr["CustID"].ToString();
            }
            if (Data.Columns.Contains("RoomID"))
            {
                querRoomList = dr["RoomID"].ToString();
            }
            if (Data.Columns.Contains("CostID"))
            {
                querCostIDList = dr["CostID"].ToString();
            }
            if (Data.Columns.Contains("EditBeginDate"))
            {
                querEditBeginDate = dr["EditBeginDate"].ToString();
            }
            if (Data.Columns.Contains("EditEndDate"))
            {
                querEditEndDate = dr["EditEndDate"].ToString();
            }
            if (Data.Columns.Contains("OptBeginDate"))
            {
                querOptBeginDate = dr["OptBeginDate"].ToString();
            }
            if (Data.Columns.Contains("OptEndDate"))
            {
                querOptEndDate = dr["OptEndDate"].ToString();
            }

            string screenWhere = string.Empty;
            if (querCommList.ToString() != "")
            {
                screenWhere = screenWhere + " And CommID =  " + AppGlobal.StrToInt(querCommList) + " ";
            }
            if (querRoomList.ToString() != "")
            {
                screenWhere = screenWhere + " And RoomID =  " + AppGlobal.StrToLong(querRoomList) + " ";
            }
            if (querCustList.ToString() != "")
            {
                screenWhere = screenWhere + " And CustID =  " + AppGlobal.StrToLong(querCustList) + " ";
            }
            if (querCostIDList.ToString() != "")
            {
                screenWhere = screenWhere + " And CostID =  " + AppGlobal.StrToLong(querCostIDList) + " ";
            }
            // Same due-date cutoff as ListDel: year and month of one month ago, day 31 through
            // AppGlobal.CheckDate, end of day.
            DateTime date = DateTime.Now.AddMonths(-1);
            screenWhere = screenWhere + " And FeesDueDate <= '" +
               AppGlobal.CheckDate(date.Year, date.Month, 31).ToString("yyyy-MM-dd") + " 23:59:59' ";
            if ((querEditBeginDate != "") && (querEditEndDate != ""))
            {
                screenWhere = screenWhere + " And FeesDueDate between  '" +
                  AppGlobal.StrToDate(querEditBeginDate).ToString("yyyy-MM-dd") + "' and '" +
                  AppGlobal.StrToDate(querEditEndDate).ToString("yyyy-MM-dd") + " 23:59:59' ";
            }
            // The operation date range is applied to ChangeTime here instead of FeesChargeDate.
            if ((querOptBeginDate != "") && (querOptEndDate != ""))
            {
                screenWhere = screenWhere + " And ChangeTime between  '" +
                  AppGlobal.StrToDate(querOptBeginDate).ToString("yyyy-MM-dd") + "' and '" +
                  AppGlobal.StrToDate(querOptEndDate).ToString("yyyy-MM-dd") + " 23:59:59' ";
            }
            // IsPast = 1 ends the fragment, as in ListAdd, before it is stored on
            // Bp.LoginExcelSQL.
            screenWhere += "   and IsPast = 1 ";
            //登录参数
            Bp.LoginExcelSQL = screenWhere;
            int pageCount; int recordCount;

            string connStr = string.Empty;
            if (AppGlobal.StrToInt(querCommList) > 0)
            {
                try
                {
                    connStr = Libraries.核心.Burst.GetCommBurstConnectonStr(querCommList, Bp.LoginCorpID);
                }
                catch
                { }
            }
            else
            {
                return JSONHelper.ToEasyUiGrid(new DataSet());
            }
            // ChangeTime is passed where the other paged calls pass FeesID, and the history view
            // is named without the NOLOCK hint.
            DataSet ds = BaseGetData.GetList(connStr, out pageCount, out recordCount, screenWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "ChangeTime", 1, "view_HSPR_FeesHis_SearchFilter", "FeesID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 未到账总计
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string ListAddSum(DataTable Data)
        {
            string querCommList = ""; string querRoomList = ""; string querCustList = "";
            string querCostIDList = ""; string querEditBeginDate = ""; string querEditEndDate = "";
            string querOptBeginDate = ""; string querOptEndDate = "";

            // Same filter columns as ListAdd, gathered the same way.
            DataRow dr = Data.Rows[0];
            if (Data.Columns.Contains("CommID"))
            {
                querCommList = dr["CommID"].ToString();
            }
            if (Data.Columns.Contains("CustID"))
            {
                querCustList = dr["CustID"].ToString();
            }
            if (Data.Columns.Contains("RoomID"))
            {
                querRoomList = dr["RoomID"].ToString();
            }
            if (Data.Columns.Contains("CostID"))
            {
                querCostIDList = dr["CostID"].ToString();
            }
            if (Data.Columns.Contains("EditBeginDate"))
            {
                querEditBeginDate = dr["EditBeginDate"].ToString();
            }
            if (Data.Columns.Contains("EditEndDate"))
            {
                querEditEndDate = dr["EditEndDate"].ToString();
            }
            if (Data.Columns.Contains("OptBeginDate"))
            {
                querOptBeginDate = dr["OptBeginDate"].ToString();
            }
            if (Data.Columns.Contains("OptEndDate"))
            {
                querOptEndDate = dr["OptEndDate"].ToString();
            }

            string screenWhere = string.Empty;
            if (querCommList.ToString() != "")
            {
                screenWhere = screenWhere + " And CommID =  " + AppGlobal.StrToInt(querCommList) + " ";
            }
            if (querRoomList.ToString() != "")
            {
                screenWhere = screenWhere + " And RoomID =  " + AppGlobal.StrToLong(querRoomList) + " ";
            }
            if (querCustList.ToString() != "")
            {
                screenWhere = screenWhere + " And CustID =  " + AppGlobal.StrToLong(querCustList) + " ";
            }
            if (querCostIDList.ToString() != "")
            {
                screenWhere = screenWhere + " And CostID =  " + AppGlobal.StrToLong(querCostIDList) + " ";
            }
            if ((querEditBeginDate != "") && (querEditEndDate != ""))
            {
                screenWhere = screenWhere + " And FeesDueDate between  '" +
                  AppGlobal.StrToDate(querEditBeginDate).ToString("yyyy-MM-dd") + "' and '" +
                  AppGlobal.StrToDate(querEditEndDate).ToString("yyyy-MM-dd") + " 23:59:59' ";
            }
            if ((querOptBeginDate != "") && (querOptEndDate != ""))
            {
                screenWhere = screenWhere + " And FeesChargeDate between  '" +
                  AppGlobal.StrToDate(querOptBeginDate).ToString("yyyy-MM-dd") + "' and '" +
                  AppGlobal.StrToDate(querOptEndDate).ToString("yyyy-MM-dd") + " 23:59:59' ";
            }
            // The filters match ListAdd exactly, so these totals cover every row ListAdd would
            // page through for the same request, not just one page.
            screenWhere += " and IsPast = 1 ";
            // The fragment is wrapped in a complete SELECT; where 1>0 is always true and gives the
            // leading And of each condition something to attach to. FeesID is a constant 0 so the
            // single aggregate row carries the FeesID column named in the call below.
            screenWhere = "select 0 as FeesID,sum(DueAmount) as DueAmount, sum(PaidAmount) as PaidAmount, sum(PrecAmount) as PrecAmount, sum(WaivAmount) as WaivAmount, sum(RefundAmount) as RefundAmount, sum(DebtsAmount) as DebtsAmount from view_HSPR_Fees_SearchFilter WITH(NOLOCK)  where 1>0" + screenWhere;
            int pageCount; int recordCount;
            string connStr = string.Empty;
            // A CommID that does not convert to a positive number returns an empty grid without
            // running the aggregate.
            if (AppGlobal.StrToInt(querCommList) > 0)
            {
                try
                {
                    connStr = Libraries.核心.Burst.GetCommBurstConnectonStr(querCommList, Bp.LoginCorpID);
                }
                catch
                { }
            }
            else
            {
                return JSONHelper.ToEasyUiGrid(new DataSet());
            }
            // The full SELECT text is passed instead of a table name; 1, 1 sits where the paged
            // calls pass page and rows, enough for the single aggregate row. Errors here are not
            // caught.
            DataSet dsList = BaseGetData.GetDefinitionList(connStr, out pageCount, out recordCount, 1, 1, "FeesID", 1, screenWhere, "FeesID");
            return JSONHelper.ToEasyUiGrid(dsList);
        }
        /// <summary>
        /// 已到账未到账欠费统计总计
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string ListDelHisSum(DataTable Data)
        {
            string querCommList = ""; string querRoomList = ""; string querCustList = "";
            string querCostIDList = ""; string querEditBeginDate = ""; string querEditEndDate = "";
            string querOptBeginDate = ""; string querOptEndDate = "";

            // Same filter columns as ListDelHis.
            DataRow dr = Data.Rows[0];
            if (Data.Columns.Contains("CommID"))
            {
                querCommList = dr["CommID"].ToString();
            }
            if (Data.Columns.Contains("CustID"))
            {
                querCustList = dr["CustID"].ToString();
            }
            if (Data.Columns.Contains("RoomID"))
            {
                querRoomList = dr["RoomID"].ToString();
            }
            if (Data.Columns.Contains("CostID"))
            {
                querCostIDList = dr["CostID"].ToString();
            }
            if (Data.Columns.Contains("EditBeginDate"))
            {
                querEditBeginDate = dr["EditBeginDate"].ToString();
            }
            if (Data.Columns.Contains("EditEndDate"))
            {
                querEditEndDate = dr["EditEndDate"].ToString();
            }
            if (Data.Columns.Contains("OptBeginDate"))
            {
                querOptBeginDate = dr["OptBeginDate"].ToString();
            }
            if (Data.Columns.Contains("OptEndDate"))
            {
                querOptEndDate = dr["OptEndDate"].ToString();
            }

            string screenWhere = string.Empty;
            if (querCommList.ToString() != "")
            {
                screenWhere = screenWhere + " And CommID =  " + AppGlobal.StrToInt(querCommList) + " ";
            }
            if (querRoomList.ToString() != "")
            {
                screenWhere = screenWhere + " And RoomID =  " + AppGlobal.StrToLong(querRoomList) + " ";
            }
            if (querCustList.ToString() != "")
            {
                screenWhere = screenWhere + " And CustID =  " + AppGlobal.StrToLong(querCustList) + " ";
            }
            if (querCostIDList.ToString() != "")
            {
                screenWhere = screenWhere + " And CostID =  " + AppGlobal.StrToLong(querCostIDList) + " ";
            }
            // Uses ListDelHis's cutoff, due-date range, ChangeTime range and IsPast filter, so
            // these totals correspond to ListDelHis across all pages.
            DateTime date = DateTime.Now.AddMonths(-1);
            screenWhere = screenWhere + " And FeesDueDate <= '" +
               AppGlobal.CheckDate(date.Year, date.Month, 31).ToString("yyyy-MM-dd") + " 23:59:59' ";
            if ((querEditBeginDate != "") && (querEditEndDate != ""))
            {
                screenWhere = screenWhere + " And FeesDueDate between  '" +
                  AppGlobal.StrToDate(querEditBeginDate).ToString("yyyy-MM-dd") + "' and '" +
                  AppGlobal.StrToDate(querEditEndDate).ToString("yyyy-MM-dd") + " 23:59:59' ";
            }
            if ((querOptBeginDate != "") && (querOptEndDate != ""))
            {
                screenWhere = screenWhere + " And ChangeTime between  '" +
                  AppGlobal.StrToDate(querOptBeginDate).ToString("yyyy-MM-dd") + "' and '" +
                  AppGlobal.StrToDate(querOptEndDate).ToString("yyyy-MM-dd") + " 23:59:59' ";
            }
            screenWhere += "  and IsPast = 1 ";
            // Sums come from the history view without NOLOCK, in the same single-row shape as
            // ListAddSum.
            screenWhere = "select 0 as FeesID,sum(DueAmount) as DueAmount, sum(PaidAmount) as PaidAmount, sum(PrecAmount) as PrecAmount, sum(WaivAmount) as WaivAmount, sum(RefundAmount) as RefundAmount, sum(DebtsAmount) as DebtsAmount from view_HSPR_FeesHis_SearchFilter where 1>0" + screenWhere;
            int pageCount; int recordCount;

            string connStr = string.Empty;
            if (AppGlobal.StrToInt(querCommList) > 0)
            {
                try
                {
                    connStr = Libraries.核心.Burst.GetCommBurstConnectonStr(querCommList, Bp.LoginCorpID);
                }
                catch
                { }
            }
            else
            {
                return JSONHelper.ToEasyUiGrid(new DataSet());
            }
            // Errors from this call are not caught here and reach the caller of Operate.
            DataSet ds = BaseGetData.GetDefinitionList(connStr, out pageCount, out recordCount, 1, 1, "FeesID", 1, screenWhere, "FeesID");
            return JSONHelper.ToEasyUiGrid(ds);
        }
    }
}
