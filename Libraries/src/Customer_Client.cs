/*
 * Serves the customer-centre grid searches: each OpType maps to one method that reads filter
 * values from the first row of the request table. The method builds a SQL WHERE fragment and asks
 * BaseGetData.GetList for one page of a particular filter view. The result is returned as EasyUI
 * grid JSON. Every search shares the same scoping rules: sub-records are excluded with IsSub=0,
 * and results are limited by the logged-in community or organisation from Bp. Operate must run
 * first because it points the shared DbHelperSQL connection string at the login's database. Only
 * the filter columns and the view name differ between methods.
 */
using System;
using System.Linq;
using Dapper;
using System.Data.SqlClient;
using System.Data;
using Model;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using BusinessRule;
using Common;
using System.Data.Common;
using Microsoft.Win32;
using ELBELIA.DBUtility;
using System.Security.Cryptography;
using NPOI.HSSF.UserModel;
using System.Net.Mail;
using System.Web;
using NPOI.HPSF;

namespace Libraries
{
    /// <summary>
    /// 客户中心
    /// </summary>
    public class Customer_Client : PubInfo
    {
        /// <summary>
        /// Entry point for every search. Data must have at least one row, whose columns carry the
        /// filters plus page and rows for paging.
        /// </summary>
        public override string Operate(string OpType, System.Data.DataTable Data)
        {
            // DbHelperSQL.ConnectionString is a static setting shared by all callers, so it is
            // reset to the current login's connection on every call before any query runs.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            string ReturnStr = "";
            EasyUiTree OpTypeEasyUiTree = new EasyUiTree();
            System.Data.DataSet Ds = new System.Data.DataSet();
            DataRow Attribute;
            // Reading Rows[0] throws on an empty table, so callers must always send one header row
            // even when no filters are set.
            Attribute = Data.Rows[0];  //表头参数表
            // An OpType not listed below leaves ReturnStr empty, and the caller receives "".
            switch (OpType)
            {
                case "search":
                    ReturnStr = search(Data);
                    break;
                case "housesearch":
                    ReturnStr = housesearch(Data);
                    break;
                case "parksearch":
                    ReturnStr = parksearch(Data);
                    break;
                case "metersearch":
                    ReturnStr = metersearch(Data);
                    break;
                case "arrearsearch":
                    ReturnStr = arrearsearch(Data);
                    break;
                case "unreturnedsearch":
                    ReturnStr = unreturnedsearch(Data);
                    break;
                case "waivsearch":
                    ReturnStr = waivsearch(Data);
                    break;
                case "precsearch":
                    ReturnStr = precsearch(Data);
                    break;
            }
            return ReturnStr;
        }

        #region 余额查询
        /// <summary>
        /// Balance search over View_HSPR_Prec_tmp_Filter, filtered by customer name, room, parking
        /// space and cost name.
        /// </summary>
        private string precsearch(System.Data.DataTable Data)
        {
            int pageCount = 0;
            int totalCount = 0;
            DataRow Attribute;
            Attribute = Data.Rows[0];
            string strWhere = "";
            string CustName = "";
            // Each filter is optional: if the column is absent or its value is empty, no condition
            // is added for it.
            if (Data.Columns.Contains("CustName"))
            {
                CustName = AppGlobal.ChkStr(Attribute["CustName"].ToString());
            }
            string RoomSign = "";
            if (Data.Columns.Contains("RoomSign"))
            {
                RoomSign = AppGlobal.ChkStr(Attribute["RoomSign"].ToString());
            }
            string ParkSign = "";
            if (Data.Columns.Contains("ParkSign"))
            {
                ParkSign = AppGlobal.ChkStr(Attribute["ParkSign"].ToString());
            }
            string CostName = "";
            if (Data.Columns.Contains("CostName"))
            {
                CostName = AppGlobal.ChkStr(Attribute["CostName"].ToString());
            }
            // Every fragment begins with " and ", so the finished string is a chain of extra
            // conditions passed to GetList; IsSub=0 is always applied first.
            strWhere += " and IsSub=0";
            // A positive community ID wins over the organisation code. If LoginCommID is missing
            // or not a positive number, scoping falls back to the organisation prefix.
            if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)
            {
                strWhere = strWhere + " and CommID =" + Bp.LoginCommID;
            }
            else
            {
                // Organisation code "01" or an empty code adds no organisation condition, so every
                // organisation is visible. Any other code is a prefix match, e.g. "0102" matches
                // "0102" and "010203".
                if (Bp.LoginOrganCode != "01" && Bp.LoginOrganCode != "")
                {
                    strWhere = strWhere + " and  OrganCode like '" + Bp.LoginOrganCode + "%'";
                }
            }

            if (CustName != "")
            {
                // Text filters are substring matches: CustName "Li" becomes "CustName like '%Li%'"
                // and matches any name containing it.
                strWhere = strWhere + " and CustName like '%" + CustName + "%'";
            }

            if (RoomSign != "")
            {
                strWhere = strWhere + " and RoomSign like '%" + RoomSign + "%'";
            }
            if (ParkSign != "")
            {
                strWhere = strWhere + " and ParkSign like '%" + ParkSign + "%'";
            }
            if (CostName != "")
            {
                strWhere = strWhere + " and CostName like '%" + CostName + "%'";
            }
            // The page number and page size come from the page and rows columns of the first row.
            // Both must be present and numeric or Convert.ToInt32 throws.
            System.Data.DataSet dataSet = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out totalCount, strWhere.ToString(), Convert.ToInt32(Attribute["page"]), Convert.ToInt32(Attribute["rows"].ToString()), "IID", 1, "View_HSPR_Prec_tmp_Filter", "IID");
            // The DataSet returned by GetList is converted into the grid JSON sent back to the
            // client.
            string json = JSONHelper.ToEasyUiGrid(dataSet);
            return json;
        }
        #endregion

        #region 免租查询
        /// <summary>
        /// Rent-waiver search over View_HSPR_Waiv_tmp_Filter. It has the same scoping as the
        /// balance search but no parking-space filter.
        /// </summary>
        private string waivsearch(System.Data.DataTable Data)
        {
            int pageCount = 0;
            int totalCount = 0;
            DataRow Attribute;
            Attribute = Data.Rows[0];
            string strWhere = "";
            string CustName = "";
            if (Data.Columns.Contains("CustName"))
            {
                CustName = AppGlobal.ChkStr(Attribute["CustName"].ToString());
            }
            string RoomSign = "";
            if (Data.Columns.Contains("RoomSign"))
            {
                RoomSign = AppGlobal.ChkStr(Attribute["RoomSign"].ToString());
            }
            string CostName = "";
            if (Data.Columns.Contains("CostName"))
            {
                CostName = AppGlobal.ChkStr(Attribute["CostName"].ToString());
            }
            // The scoping block is identical in every search method, so a change to the visibility
            // rules must be repeated in all of them.
            strWhere += " and IsSub=0";
            if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)
            {
                strWhere = strWhere + " and CommID =" + Bp.LoginCommID;
            }
            else
            {
                if (Bp.LoginOrganCode != "01" && Bp.LoginOrganCode != "")
                {
                    strWhere = strWhere + " and  OrganCode like '" + Bp.LoginOrganCode + "%'";
                }
            }

            if (CustName != "")
            {
                strWhere = strWhere + " and CustName like '%" + CustName + "%'";
            }

            if (RoomSign != "")
            {
                strWhere = strWhere + " and RoomSign like '%" + RoomSign + "%'";
            }

            if (CostName != "")
            {
                strWhere = strWhere + " and CostName like '%" + CostName + "%'";
            }
            // Only the view name separates this query from the balance search besides the missing
            // ParkSign condition.
            System.Data.DataSet dataSet = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out totalCount, strWhere.ToString(), Convert.ToInt32(Attribute["page"]), Convert.ToInt32(Attribute["rows"].ToString()), "IID", 1, "View_HSPR_Waiv_tmp_Filter", "IID");
            string json = JSONHelper.ToEasyUiGrid(dataSet);
            return json;
        }
        #endregion

        #region 未退款项查询
        /// <summary>
        /// Unrefunded-items search over View_HSPR_Unreturned_tmp_Filter. It adds a refund bill
        /// number filter to the name, room and cost-name filters.
        /// </summary>
        private string unreturnedsearch(System.Data.DataTable Data)
        {
            int pageCount = 0;
            int totalCount = 0;
            DataRow Attribute;
            Attribute = Data.Rows[0];
            string strWhere = "";
            string CustName = "";
            if (Data.Columns.Contains("CustName"))
            {
                CustName = AppGlobal.ChkStr(Attribute["CustName"].ToString());
            }
            string RoomSign = "";
            if (Data.Columns.Contains("RoomSign"))
            {
                RoomSign = AppGlobal.ChkStr(Attribute["RoomSign"].ToString());
            }
            string RefundBillSNum = "";
            if (Data.Columns.Contains("RefundBillSNum"))
            {
                RefundBillSNum = AppGlobal.ChkStr(Attribute["RefundBillSNum"].ToString());
            }
            string CostName = "";
            if (Data.Columns.Contains("CostName"))
            {
                CostName = AppGlobal.ChkStr(Attribute["CostName"].ToString());
            }
            strWhere += " and IsSub=0";
            if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)
            {
                strWhere = strWhere + " and CommID =" + Bp.LoginCommID;
            }
            else
            {
                if (Bp.LoginOrganCode != "01" && Bp.LoginOrganCode != "")
                {
                    strWhere = strWhere + " and  OrganCode like '" + Bp.LoginOrganCode + "%'";
                }
            }

            if (CustName != "")
            {
                strWhere = strWhere + " and CustName like '%" + CustName + "%'";
            }

            if (RoomSign != "")
            {
                strWhere = strWhere + " and RoomSign like '%" + RoomSign + "%'";
            }
            // The refund bill number is also a substring match, so a partial number finds every
            // bill containing it.
            if (RefundBillSNum != "")
            {
                strWhere = strWhere + " and RefundBillSNum like '%" + RefundBillSNum + "%'";
            }
            if (CostName != "")
            {
                strWhere = strWhere + " and CostName like '%" + CostName + "%'";
            }
            // Paging works as in the other searches, through the page and rows values of the first
            // row.
            System.Data.DataSet dataSet = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out totalCount, strWhere.ToString(), Convert.ToInt32(Attribute["page"]), Convert.ToInt32(Attribute["rows"].ToString()), "IID", 1, "View_HSPR_Unreturned_tmp_Filter", "IID");
            string json = JSONHelper.ToEasyUiGrid(dataSet);
            return json;
        }
        #endregion

        #region 欠费情况查询
        /// <summary>
        /// Arrears search over View_HSPR_Arrears_tmp_Filter, using the same four filters as the
        /// balance search.
        /// </summary>
        private string arrearsearch(System.Data.DataTable Data)
        {
            int pageCount = 0;
            int totalCount = 0;
            DataRow Attribute;
            Attribute = Data.Rows[0];
            string strWhere = "";
            string CustName = "";
            if (Data.Columns.Contains("CustName"))
            {
                CustName = AppGlobal.ChkStr(Attribute["CustName"].ToString());
            }
            string RoomSign = "";
            if (Data.Columns.Contains("RoomSign"))
            {
                RoomSign = AppGlobal.ChkStr(Attribute["RoomSign"].ToString());
            }
            string ParkSign = "";
            if (Data.Columns.Contains("ParkSign"))
            {
                ParkSign = AppGlobal.ChkStr(Attribute["ParkSign"].ToString());
            }
            string CostName = "";
            if (Data.Columns.Contains("CostName"))
            {
                CostName = AppGlobal.ChkStr(Attribute["CostName"].ToString());
            }
            strWhere += " and IsSub=0";
            if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)
            {
                strWhere = strWhere + " and CommID =" + Bp.LoginCommID;
            }
            else
            {
                if (Bp.LoginOrganCode != "01" && Bp.LoginOrganCode != "")
                {
                    strWhere = strWhere + " and  OrganCode like '" + Bp.LoginOrganCode + "%'";
                }
            }

            if (CustName != "")
            {
                strWhere = strWhere + " and CustName like '%" + CustName + "%'";
            }

            if (RoomSign != "")
            {
                strWhere = strWhere + " and RoomSign like '%" + RoomSign + "%'";
            }
            if (ParkSign != "")
            {
                strWhere = strWhere + " and ParkSign like '%" + ParkSign + "%'";
            }
            if (CostName != "")
            {
                strWhere = strWhere + " and CostName like '%" + CostName + "%'";
            }
            // The result set comes from the arrears view, so the grid columns depend on that
            // view's definition.
            System.Data.DataSet dataSet = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out totalCount, strWhere.ToString(), Convert.ToInt32(Attribute["page"]), Convert.ToInt32(Attribute["rows"].ToString()), "IID", 1, "View_HSPR_Arrears_tmp_Filter", "IID");
            string json = JSONHelper.ToEasyUiGrid(dataSet);
            return json;
        }
        #endregion

        #region 表计信息查询
        /// <summary>
        /// Meter search over View_HSPR_Meter_tmp_Filter. It has no customer-name filter, only meter
        /// type and room.
        /// </summary>
        private string metersearch(System.Data.DataTable Data)
        {
            int pageCount = 0;
            int totalCount = 0;
            DataRow Attribute;
            Attribute = Data.Rows[0];
            string strWhere = "";
            string MeterType = "";
            if (Data.Columns.Contains("MeterType"))
            {
                MeterType = AppGlobal.ChkStr(Attribute["MeterType"].ToString());
            }
            string RoomSign = "";
            if (Data.Columns.Contains("RoomSign"))
            {
                RoomSign = AppGlobal.ChkStr(Attribute["RoomSign"].ToString());
            }
            strWhere += " and IsSub=0";
            if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)
            {
                strWhere = strWhere + " and CommID =" + Bp.LoginCommID;
            }
            else
            {
                if (Bp.LoginOrganCode != "01" && Bp.LoginOrganCode != "")
                {
                    strWhere = strWhere + " and  OrganCode like '" + Bp.LoginOrganCode + "%'";
                }
            }
            // The meter type is a substring match, not an exact match, so a short value can match
            // several types.
            if (MeterType != "")
            {
                strWhere = strWhere + " and MeterType like '%" + MeterType + "%'";
            }
            if (RoomSign != "")
            {
                strWhere = strWhere + " and RoomSign like '%" + RoomSign + "%'";
            }
            // The same community or organisation scoping still applies even though no customer
            // filter is used.
            System.Data.DataSet dataSet = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out totalCount, strWhere.ToString(), Convert.ToInt32(Attribute["page"]), Convert.ToInt32(Attribute["rows"].ToString()), "IID", 1, "View_HSPR_Meter_tmp_Filter", "IID");
            string json = JSONHelper.ToEasyUiGrid(dataSet);
            return json;
        }
        #endregion

        #region 车位信息查询
        /// <summary>
        /// Parking-space search over View_HSPR_Park_tmp_Filter. Besides the owner's name and room,
        /// it can filter on the lessee's name and the lessee's room.
        /// </summary>
        private string parksearch(System.Data.DataTable Data)
        {
            int pageCount = 0;
            int totalCount = 0;
            DataRow Attribute;
            Attribute = Data.Rows[0];
            string strWhere = "";
            string CustName = "";
            if (Data.Columns.Contains("CustName"))
            {
                CustName = AppGlobal.ChkStr(Attribute["CustName"].ToString());
            }
            string RoomSign = "";
            if (Data.Columns.Contains("RoomSign"))
            {
                RoomSign = AppGlobal.ChkStr(Attribute["RoomSign"].ToString());
            }
            string LeaseCustName = "";
            if (Data.Columns.Contains("LeaseCustName"))
            {
                LeaseCustName = AppGlobal.ChkStr(Attribute["LeaseCustName"].ToString());
            }
            string LeaseRoomSign = "";
            if (Data.Columns.Contains("LeaseRoomSign"))
            {
                LeaseRoomSign = AppGlobal.ChkStr(Attribute["LeaseRoomSign"].ToString());
            }
            strWhere += " and IsSub=0";
            if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)
            {
                strWhere = strWhere + " and CommID =" + Bp.LoginCommID;
            }
            else
            {
                if (Bp.LoginOrganCode != "01" && Bp.LoginOrganCode != "")
                {
                    strWhere = strWhere + " and  OrganCode like '" + Bp.LoginOrganCode + "%'";
                }
            }
            if (CustName != "")
            {
                strWhere = strWhere + " and CustName like '%" + CustName + "%'";
            }
            if (RoomSign != "")
            {
                strWhere = strWhere + " and RoomSign like '%" + RoomSign + "%'";
            }
            // The lease filters are independent of the owner filters; when both are given, all
            // conditions must match because they are joined with AND.
            if (LeaseCustName != "")
            {
                strWhere = strWhere + " and LeaseCustName like '%" + LeaseCustName + "%'";
            }
            if (LeaseRoomSign != "")
            {
                strWhere = strWhere + " and LeaseRoomSign like '%" + LeaseRoomSign + "%'";
            }
            // The query reads from the parking view with the same paging inputs as the other
            // searches.
            System.Data.DataSet dataSet = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out totalCount, strWhere.ToString(), Convert.ToInt32(Attribute["page"]), Convert.ToInt32(Attribute["rows"].ToString()), "IID", 1, "View_HSPR_Park_tmp_Filter", "IID");
            string json = JSONHelper.ToEasyUiGrid(dataSet);
            return json;
        }
        #endregion 

        #region 住户信息查询
        /// <summary>
        /// Household-member search over View_HSPR_Househole_tmp_Filter, filtered by customer name,
        /// paper code, household member name and mobile phone.
        /// </summary>
        private string housesearch(System.Data.DataTable Data)
        {
            int pageCount = 0;
            int totalCount = 0;
            DataRow Attribute;
            Attribute = Data.Rows[0];
            string strWhere = "";
            string CustName = "";
            if (Data.Columns.Contains("CustName"))
            {
                CustName = AppGlobal.ChkStr(Attribute["CustName"].ToString());
            }
            string PaperCode = "";
            if (Data.Columns.Contains("PaperCode"))
            {
                PaperCode = AppGlobal.ChkStr(Attribute["PaperCode"].ToString());
            }
            string HouseCustName = "";
            if (Data.Columns.Contains("HouseCustName"))
            {
                HouseCustName = AppGlobal.ChkStr(Attribute["HouseCustName"].ToString());
            }
            string MobilePhone = "";
            if (Data.Columns.Contains("MobilePhone"))
            {
                MobilePhone = AppGlobal.ChkStr(Attribute["MobilePhone"].ToString());
            }

            strWhere += " and IsSub=0";
            if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)
            {
                strWhere = strWhere + " and CommID =" + Bp.LoginCommID;
            }
            else
            {
                if (Bp.LoginOrganCode != "01" && Bp.LoginOrganCode != "")
                {
                    strWhere = strWhere + " and  OrganCode like '" + Bp.LoginOrganCode + "%'";
                }
            }
            if (CustName != "")
            {
                strWhere = strWhere + " and CustName like '%" + CustName + "%'";
            }
            if (PaperCode != "")
            {
                strWhere = strWhere + " and PaperCode like '%" + PaperCode + "%'";
            }
            if (HouseCustName != "")
            {
                // HouseCustName filters on the household member's own name, separately from
                // CustName.
                strWhere = strWhere + " and HouseCustName like '%" + HouseCustName + "%'";
            }
            if (MobilePhone != "")
            {
                // Phone numbers are also matched as substrings, so a few digits find every number
                // containing them.
                strWhere = strWhere + " and MobilePhone like '%" + MobilePhone + "%'";
            }
            System.Data.DataSet dataSet = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out totalCount, strWhere.ToString(), Convert.ToInt32(Attribute["page"]), Convert.ToInt32(Attribute["rows"].ToString()), "IID", 1, "View_HSPR_Househole_tmp_Filter", "IID");
            string json = JSONHelper.ToEasyUiGrid(dataSet);
            return json;
        }
        #endregion

        #region 客户查询
        /// <summary>
        /// 客户查询
        /// </summary>
        private string search(System.Data.DataTable Data)
        {
            // Customer search over View_HSPR_Customter_Tmp_Filter with only customer name and
            // paper code as optional filters.
            int pageCount = 0;
            int totalCount = 0;
            DataRow Attribute;
            Attribute = Data.Rows[0];
            string strWhere = "";
            string CustName = "";
            if (Data.Columns.Contains("CustName"))
            {
                CustName = AppGlobal.ChkStr(Attribute["CustName"].ToString());
            }
            string PaperCode = "";
            if (Data.Columns.Contains("PaperCode"))
            {
                PaperCode = AppGlobal.ChkStr(Attribute["PaperCode"].ToString());
            }
            strWhere += " and IsSub=0";
            if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)
            {
                strWhere = strWhere + " and CommID =" + Bp.LoginCommID;
            }
            else
            {
                if (Bp.LoginOrganCode != "01" && Bp.LoginOrganCode != "")
                {
                    strWhere = strWhere + " and  OrganCode like '" + Bp.LoginOrganCode + "%'";
                }
            }
            if (CustName != "")
            {
                strWhere = strWhere + " and CustName like '%" + CustName + "%'";
            }
            if (PaperCode != "")
            {
                // With no filters supplied, only IsSub=0 and the login scoping restrict the
                // results, and the whole visible customer list is paged.
                strWhere = strWhere + " and PaperCode like '%" + PaperCode + "%'";
            }
            // The same first-row page and rows values drive paging here as in every other search.
            System.Data.DataSet dataSet = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out totalCount, strWhere.ToString(), Convert.ToInt32(Attribute["page"]), Convert.ToInt32(Attribute["rows"].ToString()), "IID", 1, "View_HSPR_Customter_Tmp_Filter", "IID");
            string json = JSONHelper.ToEasyUiGrid(dataSet);
            return json;
        }
        #endregion
    }
}
