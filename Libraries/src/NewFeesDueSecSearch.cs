using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Common;
using ELBELIA.DBUtility;
using ELBELIA.Model;
using Newtonsoft.Json;
using Dapper;
using DapperExtensions;
using System.Data.SqlClient;
using ELBELIA.Model.Task;

namespace Libraries
{
   public class NewFeesDueSecSearch : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string retStr = "";
            EasyUiTree EasyTree = new EasyUiTree();
            System.Data.DataSet Ds = new System.Data.DataSet();

            DataRow dr = Data.Rows[0];

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            switch (OpType)
            {

                //DataGrid
                case "LoadData":
                    retStr = LoadData(Data);
                    break;

                case "StartTask":
                    retStr = StartTask(Data);

                    break;
                case "TakeProgress":
                    retStr = TakeProgress(Data);
                    break;
                //计算合计数与应收总数
                case "NewFeesDueSecSearchSum":
                    retStr = NewFeesDueSecSearchSum(Data);
                    break;

            }

            return retStr;
        }

        private string LoadData(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string strWhere = "";
            string IDStr = "";
            //应收数据集
            DataSet Ds = new DataSet();
            int pageCount;
            int allCount;

            string connSQLDataStr = Bp.LoginSQLConnStr;
            string viewName = dr["hiIsSQLData"].ToString();

            //数据库连接
            string connStr = string.Empty;
            connStr = Bp.LoginSQLRpConnStr;

            int commID = AppGlobal.StrToInt(Bp.LoginCommID);
            int corpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            string userCode = Bp.LoginUserCode;
            //*获得查询条件
            //应收开始日期
            string date1 = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                // A date column that is missing leaves date1 empty. A column that is present
                // always gets a time part appended, even when its value is empty, for example
                // "2020-01-31 0:00:00" or " 0:00:00".
                date1 = dr["EditBeginDate"].ToString() + " " + "0:00:00";
            }

            //应收结束日期
            string date2 = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                date2 = dr["EditEndDate"].ToString() + " " + "23:59:59";
            }

            //年号
            string hYear = "";
            if (Data.Columns.Contains("nYear"))
            {
                hYear = dr["nYear"].ToString();
            }

            //截止日期
            string cutEndDate = "";
            if (Data.Columns.Contains("CutEndDate"))
            {
                cutEndDate = dr["CutEndDate"].ToString() + " " + "23:59:59";
            }

            //应收日期条件
            int feesDateType = 1;
            if (Data.Columns.Contains("FeesDateType"))
            {
                feesDateType = AppGlobal.StrToInt(dr["FeesDateType"].ToString());
            }

            //nMarker
            string nMarker = Guid.NewGuid().ToString();
            //sUser
            string sUser = Bp.LoginUserCode;
            //业务条件
            string CostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDs = dr["CostIDs"].ToString();
            }
            string StanIDs = "";
            if (Data.Columns.Contains("StanIDs"))
            {
                StanIDs = dr["StanIDs"].ToString();
            }
            string RoomIDs = "";
            if (Data.Columns.Contains("RoomIDs"))
            {
                RoomIDs = dr["RoomIDs"].ToString();
            }
            string ParkIDs = "";
            if (Data.Columns.Contains("ParkIDs"))
            {
                ParkIDs = dr["ParkIDs"].ToString();
            }
            string BuildSNums = "";
            if (Data.Columns.Contains("BuildSNums"))
            {
                BuildSNums = dr["BuildSNums"].ToString();
            }
            string RegionSNums = "";
            if (Data.Columns.Contains("RegionSNums"))
            {
                RegionSNums = dr["RegionSNums"].ToString();
            }
            string ChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                ChargeTypeID = dr["ChargeTypeID"].ToString();
            }
            string roomState = "";
            if (Data.Columns.Contains("RoomState"))
            {
                roomState = dr["RoomState"].ToString();
            }
            string roomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                roomID = dr["RoomID"].ToString();
            }
            string CustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                CustID = dr["CustID"].ToString();
            }
            string CarparkIDs = "";
            if (Data.Columns.Contains("CarparkIDs"))
            {
                CarparkIDs = dr["CarparkIDs"].ToString();
            }
            string IsFreeze = "";
            if (Data.Columns.Contains("IsFreeze"))
            {
                IsFreeze = dr["IsFreeze"].ToString();
            }
            string IsProperty = "";
            if (Data.Columns.Contains("IsProperty"))
            {
                IsProperty = dr["IsProperty"].ToString();
            }
            string IsPrec = "";
            if (Data.Columns.Contains("IsPrec"))
            {
                IsPrec = dr["IsPrec"].ToString();
            }

            //欠费主项目
            string ArrearsSubName = "";
            if (Data.Columns.Contains("ArrearsSubName"))
            {
                ArrearsSubName = dr["ArrearsSubName"].ToString();
            }
            //账户类型
            string RoomPropertyUses = "";
            if (Data.Columns.Contains("hPropertyUses"))
            {
                RoomPropertyUses = dr["hPropertyUses"].ToString();
            }
            //产权性质
            string RoomPropertyRights = "";
            if (Data.Columns.Contains("hPropertyRights"))
            {
                RoomPropertyRights = dr["hPropertyRights"].ToString();
            }
            //车位产权
            string ParkingPropertyRights = "";
            if (Data.Columns.Contains("hParkingPropertyRights"))
            {
                ParkingPropertyRights = dr["hParkingPropertyRights"].ToString();
            }
            //户籍类别
            string hCustTypeName = "";
            if (Data.Columns.Contains("hCustTypeName"))
            {
                hCustTypeName = dr["hCustTypeName"].ToString();
            }
            string RoomBgTime = "";
            if (Data.Columns.Contains("RoomBgTime"))
            {
                RoomBgTime = dr["RoomBgTime"].ToString();
            }
            string RoomEndTime = "";
            if (Data.Columns.Contains("RoomEndTime"))
            {
                RoomEndTime = dr["RoomEndTime"].ToString();
            }
            string ParkingBgTime = "";
            if (Data.Columns.Contains("ParkingBgTime"))
            {
                ParkingBgTime = dr["ParkingBgTime"].ToString();
            }
            string ParkingEndTime = "";
            if (Data.Columns.Contains("ParkingEndTime"))
            {
                ParkingEndTime = dr["ParkingEndTime"].ToString();
            }
            //新增计算模式参数
            int HDueMode = 0;
            if (Data.Columns.Contains("HDueMode"))
            {
                HDueMode = AppGlobal.StrToInt(dr["HDueMode"].ToString());
            }
            DateTime Date1 = AppGlobal.StrToDate(date1);
            DateTime Date2 = AppGlobal.StrToDate(date2);


            // The filter always begins with the login community, the login user and StatType = 0.
            // These leading conditions scope rows to the current user's statistics output.
            strWhere = "AND CommID = " + Bp.LoginCommID + " ";
            strWhere = strWhere + " AND UserCode = '" + Bp.LoginUserCode + "' and StatType = 0 ";

           
            //如果记录状态为不合法，则返回一空结果集
            if (viewName == "-1")
            {
                Bp.LoginExcelSQL = "";

                List<M_view_HSPR_FeesDueSecCutSearch_Filter> list = new List<ELBELIA.Model.M_view_HSPR_FeesDueSecCutSearch_Filter>();
                M_view_HSPR_FeesDueSecCutSearch_Filter M = new M_view_HSPR_FeesDueSecCutSearch_Filter();
                list.Add(M);
                Ds = AppUitls.Current.ToDataSet1(list, "RetDataSet");
                Ds.Tables.Add(DataTableTotalSize());
            }
            else//否则，表格数据加载正常
            {


                //*组建查询条件
                //楼座唯一编号
                if (BuildSNums != "")
                {
                    strWhere = strWhere + " and BuildSNum in (" + SafeInList(BuildSNums) + ") ";
                }
                //门牌号位置唯一编号
                if (RegionSNums != "")
                {
                    strWhere = strWhere + " and RegionSNum in (" + SafeInList(RegionSNums) + ") ";
                }
                //户籍类别
                if (hCustTypeName != "")
                {
                    strWhere = strWhere + " and CustTypeName =  '" + SqlEscape(hCustTypeName) + "' ";
                }
                //收费类型
                if (AppGlobal.StrToLong(ChargeTypeID) != 0)
                {
                    strWhere = strWhere + " and ChargeTypeID =  " + AppGlobal.StrToLong(ChargeTypeID).ToString() + " ";
                }
                //房屋状态
                if (AppGlobal.StrToInt(roomState) != 0)
                {
                    // A room state of 1000 or above filters on RoomState using the value modulo
                    // 1000. For example, 1003 becomes "RoomState = 3". Values from 1 to 999 filter
                    // on NowRoomState instead. A value of 0, or one that does not parse, adds no
                    // filter.
                    if (AppGlobal.StrToInt(roomState) >= 1000)
                    {
                        int nRoomState = AppGlobal.StrToInt(roomState) % 1000;                        
                        strWhere = strWhere + " and RoomState = " + nRoomState.ToString() ;
                    }
                    else
                    {
                        strWhere = strWhere + " and NowRoomState = " + AppGlobal.StrToInt(roomState).ToString() + " ";
                    }
                }
                //房间ID
                if (AppGlobal.StrToLong(roomID) != 0)
                {
                    strWhere = strWhere + " and RoomID = " + AppGlobal.StrToLong(roomID).ToString() + " ";
                }
                //客户ID
                if (AppGlobal.StrToLong(CustID) != 0)
                {
                    strWhere = strWhere + " and CustID = " + AppGlobal.StrToLong(CustID).ToString() + " ";
                }
                //费用ID
                if (CostIDs != "")
                {
                    strWhere = strWhere + " and CostID in (" + SafeInList(CostIDs) + ") ";
                }
                //单据ID
                if (StanIDs != "")
                {
                    strWhere = strWhere + " and StanID in (" + SafeInList(StanIDs) + ") ";
                }

                //车位ID
                if (CarparkIDs != "")
                {
                    strWhere = strWhere + " and CarparkID in (" + SafeInList(CarparkIDs) + ") ";
                }
                //欠费款
                if (AppGlobal.StrToInt(IsFreeze) != 0)
                {
                    strWhere = strWhere + " and isnull(IsFreeze,0) =" + AppGlobal.StrToInt(IsFreeze).ToString() + " ";
                }

                //账户类别
                if (RoomPropertyUses != "")
                {
                    strWhere = strWhere + " and RoomPropertyUses ='" + SqlEscape(RoomPropertyUses) + "' ";
                }

                //房屋产权性质
                if (RoomPropertyRights != "")
                {
                    // In this comparison the space sits inside the closing quote, so the compared
                    // literal ends with a trailing space.
                    strWhere = strWhere + " and RoomPropertyRights ='" + SqlEscape(RoomPropertyRights) + " '";
                }
                //车位产权性质
                if (ParkingPropertyRights != "")
                {
                    strWhere = strWhere + " and ParkingPropertyRights ='" + SqlEscape(ParkingPropertyRights) + "' ";
                }

                //房屋欠费开始时间查询条件
                if (RoomBgTime != "" || RoomEndTime != "")
                {
                    //房屋欠费开始时间，大于
                    if (RoomBgTime != "" && RoomEndTime == "")
                    {
                        strWhere = strWhere + " and ActualSubDate>='" + SqlEscape(RoomBgTime) + " 00:00:00'";
                    }
                    //房屋欠费开始时间，小于
                    else if (RoomBgTime == "" && RoomEndTime != "")
                    {
                        strWhere = strWhere + " and ActualSubDate<='" + SqlEscape(RoomEndTime) + " 23:59:59'";
                    }
                    //房屋欠费开始时间在区间内
                    else
                    {
                        strWhere = strWhere + " and (ActualSubDate between '" + SqlEscape(RoomBgTime) + " 00:00:00' and '" + SqlEscape(RoomEndTime) + " 23:59:59')";
                    }
                }
                //车位欠费开始时间查询条件
                if (ParkingBgTime != "" || ParkingEndTime != "")
                {
                    //车位欠费开始时间，大于
                    if (ParkingBgTime != "" && ParkingEndTime == "")
                    {
                        strWhere = strWhere + " and ParkingActualSubDate>='" + SqlEscape(ParkingBgTime) + " 00:00:00'";
                    }
                    //车位欠费开始时间，小于
                    else if (ParkingBgTime == "" && ParkingEndTime != "")
                    {
                        strWhere = strWhere + " and ParkingActualSubDate<='" + SqlEscape(ParkingEndTime) + " 23:59:59'";
                    }
                    //车位欠费开始时间在区间内
                    else
                    {
                        strWhere = strWhere + " and (ParkingActualSubDate between '" + SqlEscape(ParkingBgTime) + " 00:00:00' and '" + SqlEscape(ParkingEndTime) + " 23:59:59')";
                    }
                }

                //去掉合计数据
                strWhere += " and StatType <> 1 ";
                // The finished filter is stored on the login context before the page query runs,
                // so a later export can reuse exactly the conditions shown in the grid.
                Bp.LoginExcelSQL = strWhere;
                // The page number and page size come from the grid's "page" and "rows" columns.
                // Convert.ToInt32 throws if either is missing or is not a number. Rows are ordered
                // by BuildSNum, RoomSign, CostSNum and then FeesID, so paging stays stable.
                Ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out allCount,
                        strWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                        "BuildSNum,RoomSign,CostSNum,FeesID", 0, "view_HSPR_FeesDueSecCutSearch_" + Bp.LoginUserCode + "_Filter", "FeesID");
            }

            //*返回Json字符串
            string retStr = JSONHelper.ToEasyUiGrid(Ds);
            return retStr;
        }

        //计算合计数与应收总数
        private string NewFeesDueSecSearchSum(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string strWhere = "";
            string IDStr = "";
            //应收数据集
            DataSet Ds = new DataSet();
            int pageCount;
            int allCount;

            string connSQLDataStr = Bp.LoginSQLConnStr;
            string viewName = dr["hiIsSQLData"].ToString();

            //数据库连接
            string connStr = string.Empty;
            connStr = Bp.LoginSQLRpConnStr;

            int commID = AppGlobal.StrToInt(Bp.LoginCommID);
            int corpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            string userCode = Bp.LoginUserCode;
            //*获得查询条件
            //应收开始日期
            string date1 = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                date1 = dr["EditBeginDate"].ToString() + " " + "0:00:00";
            }

            //应收结束日期
            string date2 = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                date2 = dr["EditEndDate"].ToString() + " " + "23:59:59";
            }

            //年号
            string hYear = "";
            if (Data.Columns.Contains("nYear"))
            {
                hYear = dr["nYear"].ToString();
            }

            //户籍类别
            string hCustTypeName = "";
            if (Data.Columns.Contains("hCustTypeName"))
            {
                hCustTypeName = dr["hCustTypeName"].ToString();
            }

            //截止日期
            string cutEndDate = "";
            if (Data.Columns.Contains("CutEndDate"))
            {
                cutEndDate = dr["CutEndDate"].ToString() + " " + "23:59:59";
            }

            //应收日期条件
            int feesDateType = 1;
            if (Data.Columns.Contains("FeesDateType"))
            {
                feesDateType = AppGlobal.StrToInt(dr["FeesDateType"].ToString());
            }

            //nMarker
            string nMarker = Guid.NewGuid().ToString();
            //sUser
            string sUser = Bp.LoginUserCode;
            //业务条件
            string CostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDs = dr["CostIDs"].ToString();
            }
            string StanIDs = "";
            if (Data.Columns.Contains("StanIDs"))
            {
                StanIDs = dr["StanIDs"].ToString();
            }
            string RoomIDs = "";
            if (Data.Columns.Contains("RoomIDs"))
            {
                RoomIDs = dr["RoomIDs"].ToString();
            }
            string ParkIDs = "";
            if (Data.Columns.Contains("ParkIDs"))
            {
                ParkIDs = dr["ParkIDs"].ToString();
            }
            string BuildSNums = "";
            if (Data.Columns.Contains("BuildSNums"))
            {
                BuildSNums = dr["BuildSNums"].ToString();
            }
            string RegionSNums = "";
            if (Data.Columns.Contains("RegionSNums"))
            {
                RegionSNums = dr["RegionSNums"].ToString();
            }
            string ChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                ChargeTypeID = dr["ChargeTypeID"].ToString();
            }
            string roomState = "";
            if (Data.Columns.Contains("RoomState"))
            {
                roomState = dr["RoomState"].ToString();
            }
            string roomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                roomID = dr["RoomID"].ToString();
            }
            string CustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                CustID = dr["CustID"].ToString();
            }
            string CarparkIDs = "";
            if (Data.Columns.Contains("CarparkIDs"))
            {
                CarparkIDs = dr["CarparkIDs"].ToString();
            }
            string IsFreeze = "";
            if (Data.Columns.Contains("IsFreeze"))
            {
                IsFreeze = dr["IsFreeze"].ToString();
            }
            string IsProperty = "";
            if (Data.Columns.Contains("IsProperty"))
            {
                IsProperty = dr["IsProperty"].ToString();
            }
            string IsPrec = "";
            if (Data.Columns.Contains("IsPrec"))
            {
                IsPrec = dr["IsPrec"].ToString();
            }
            string ArrearsSubName = "";
            if (Data.Columns.Contains("ArrearsSubName"))
            {
                ArrearsSubName = dr["ArrearsSubName"].ToString();
            }
            //账户类型
            string RoomPropertyUses = "";
            if (Data.Columns.Contains("hPropertyUses"))
            {
                RoomPropertyUses = dr["hPropertyUses"].ToString();
            }
            //产权性质
            string RoomPropertyRights = "";
            if (Data.Columns.Contains("hPropertyRights"))
            {
                RoomPropertyRights = dr["hPropertyRights"].ToString();
            }
            //车位产权
            string ParkingPropertyRights = "";
            if (Data.Columns.Contains("hParkingPropertyRights"))
            {
                ParkingPropertyRights = dr["hParkingPropertyRights"].ToString();
            }
            string RoomBgTime = "";
            if (Data.Columns.Contains("RoomBgTime"))
            {
                RoomBgTime = dr["RoomBgTime"].ToString();
            }
            string RoomEndTime = "";
            if (Data.Columns.Contains("RoomEndTime"))
            {
                RoomEndTime = dr["RoomEndTime"].ToString();
            }
            string ParkingBgTime = "";
            if (Data.Columns.Contains("ParkingBgTime"))
            {
                ParkingBgTime = dr["ParkingBgTime"].ToString();
            }
            string ParkingEndTime = "";
            if (Data.Columns.Contains("ParkingEndTime"))
            {
                ParkingEndTime = dr["ParkingEndTime"].ToString();
            }
            DateTime Date1 = AppGlobal.StrToDate(date1);
            DateTime Date2 = AppGlobal.StrToDate(date2);

            // "AND 1<0" is always false, so in this state the totals query is never built. Ds
            // stays the empty DataSet created above.
            if (viewName == "-1")
            {
                strWhere = "AND 1<0";
            }
            else
            {


                strWhere = "AND CommID = " + Bp.LoginCommID + " ";
                strWhere = strWhere + " AND UserCode = '" + Bp.LoginUserCode + "' and StatType = 0 ";


                //*组建查询条件
                //楼座唯一编号
                if (BuildSNums != "")
                {
                    strWhere = strWhere + " and BuildSNum in (" + SafeInList(BuildSNums) + ") ";
                }
                //门牌号位置唯一编号
                if (RegionSNums != "")
                {
                    strWhere = strWhere + " and RegionSNum in (" + SafeInList(RegionSNums) + ") ";
                }
                //户籍类别
                if (hCustTypeName != "")
                {
                    strWhere = strWhere + " and CustTypeName =  '" + SqlEscape(hCustTypeName) + "' ";
                }
                //收费类型
                if (AppGlobal.StrToLong(ChargeTypeID) != 0)
                {
                    strWhere = strWhere + " and ChargeTypeID =  " + AppGlobal.StrToLong(ChargeTypeID).ToString() + " ";
                }
                //房屋状态
                if (AppGlobal.StrToInt(roomState) != 0)
                {
                    // Same split as in LoadData: 1000 or above compares RoomState with the value
                    // modulo 1000, for example 1002 gives 2. Lower nonzero values compare
                    // NowRoomState.
                    if (AppGlobal.StrToInt(roomState) >= 1000)
                    {
                        int nRoomState = AppGlobal.StrToInt(roomState) % 1000;                 
                        strWhere = strWhere + " and RoomState = " + nRoomState.ToString() ;
                    }
                    else
                    {
                        strWhere = strWhere + " and NowRoomState = " + AppGlobal.StrToInt(roomState).ToString() + " ";
                    }
                }
                //房间ID
                if (AppGlobal.StrToLong(roomID) != 0)
                {
                    strWhere = strWhere + " and RoomID = " + AppGlobal.StrToLong(roomID).ToString() + " ";
                }
                //客户ID
                if (AppGlobal.StrToLong(CustID) != 0)
                {
                    strWhere = strWhere + " and CustID = " + AppGlobal.StrToLong(CustID).ToString() + " ";
                }
                //费用ID
                if (CostIDs != "")
                {
                    strWhere = strWhere + " and CostID in (" + SafeInList(CostIDs) + ") ";
                }
                //单据ID
                if (StanIDs != "")
                {
                    strWhere = strWhere + " and StanID in (" + SafeInList(StanIDs) + ") ";
                }

                //车位ID
                if (CarparkIDs != "")
                {
                    strWhere = strWhere + " and CarparkID in (" + SafeInList(CarparkIDs) + ") ";
                }
                //欠费款
                if (AppGlobal.StrToInt(IsFreeze) != 0)
                {
                    strWhere = strWhere + " and isnull(IsFreeze,0) =" + AppGlobal.StrToInt(IsFreeze).ToString() + " ";
                }

                //账户类别
                if (RoomPropertyUses != "")
                {
                    strWhere = strWhere + " and RoomPropertyUses ='" + SqlEscape(RoomPropertyUses) + "' ";
                }

                //房屋产权性质
                if (RoomPropertyRights != "")
                {
                    strWhere = strWhere + " and RoomPropertyRights ='" + SqlEscape(RoomPropertyRights) + "' ";
                }
                //车位产权性质
                if (ParkingPropertyRights != "")
                {
                    strWhere = strWhere + " and ParkingPropertyRights ='" + SqlEscape(ParkingPropertyRights) + "' ";
                }

                //房屋欠费开始时间查询条件
                if (RoomBgTime != "" || RoomEndTime != "")
                {
                    //房屋欠费开始时间，大于
                    if (RoomBgTime != "" && RoomEndTime == "")
                    {
                        strWhere = strWhere + " and ActualSubDate>='" + SqlEscape(RoomBgTime) + " 00:00:00'";
                    }
                    //房屋欠费开始时间，小于
                    else if (RoomBgTime == "" && RoomEndTime != "")
                    {
                        strWhere = strWhere + " and ActualSubDate<='" + SqlEscape(RoomEndTime) + " 23:59:59'";
                    }
                    //房屋欠费开始时间在区间内
                    else
                    {
                        strWhere = strWhere + " and (ActualSubDate between '" + SqlEscape(RoomBgTime) + " 00:00:00' and '" + SqlEscape(RoomEndTime) + " 23:59:59')";
                    }
                }
                //车位欠费开始时间查询条件
                if (ParkingBgTime != "" || ParkingEndTime != "")
                {
                    //车位欠费开始时间，大于
                    if (ParkingBgTime != "" && ParkingEndTime == "")
                    {
                        strWhere = strWhere + " and ParkingActualSubDate>='" + SqlEscape(ParkingBgTime) + " 00:00:00'";
                    }
                    //车位欠费开始时间，小于
                    else if (ParkingBgTime == "" && ParkingEndTime != "")
                    {
                        strWhere = strWhere + " and ParkingActualSubDate<='" + SqlEscape(ParkingEndTime) + " 23:59:59'";
                    }
                    //车位欠费开始时间在区间内
                    else
                    {
                        strWhere = strWhere + " and (ParkingActualSubDate between '" + SqlEscape(ParkingBgTime) + " 00:00:00' and '" + SqlEscape(ParkingEndTime) + " 23:59:59')";
                    }
                }

                //取消合计数据
                strWhere += " and StatType <> 1 ";
                //查询条件
                //*组建SQL语句
                string strSQL = "select SUM(isnull(DueAmount, 0)) as DueAmount ";
                strSQL += ",SUM(isnull(PaidAmount, 0)) as PaidAmount";
                strSQL += ",SUM(isnull(PrecPaidAmount, 0)) as PrecPaidAmount";
                strSQL += ",SUM(isnull(PrecOffset1Amount, 0)) as PrecOffset1Amount";
                strSQL += ",SUM(isnull(PrecOffset2Amount, 0)) as PrecOffset2Amount";
                strSQL += ",SUM(isnull(WaivAmount, 0)) as WaivAmount";
                strSQL += ",SUM(isnull(LateFeeAmount, 0)) as LateFeeAmount";
                strSQL += ",SUM(isnull(DebtsCutAmount, 0)) as DebtsCutAmount";
                strSQL += ",SUM(isnull(LateFeeCutAmount, 0)) as LateFeeCutAmount";
                strSQL += ",SUM(isnull(DebtsAmount, 0)) as DebtsAmount";
                strSQL += ",SUM(isnull(RefundAmount, 0)) as RefundAmount";
                strSQL += ",SUM(isnull(RefundNoAmount, 0)) as RefundNoAmount";
                strSQL += ",sum(isnull(DueAmountTax, 0)) as DueAmountTax";
                strSQL += ",sum(isnull(DueAmountTaxAmount, 0)) as DueAmountTaxAmount";
                strSQL += ",sum(isnull(PaidAmountTax, 0)) as PaidAmountTax";
                strSQL += ",sum(isnull(PaidAmountTaxAmount, 0)) as PaidAmountTaxAmount";
                strSQL += ",sum(isnull(PrecPaidAmountTax, 0)) as PrecPaidAmountTax";
                strSQL += ",sum(isnull(PrecPaidAmountTaxAmount, 0)) as PrecPaidAmountTaxAmount";
                strSQL += ",sum(isnull(PrecOffset1AmountTax, 0)) as PrecOffset1AmountTax";
                strSQL += ",sum(isnull(PrecOffset1AmountTaxAmount, 0)) PrecOffset1AmountTaxAmount";
                strSQL += ",sum(isnull(PrecOffset2AmountTax, 0)) as PrecOffset2AmountTax";
                strSQL += ",sum(isnull(PrecOffset2AmountTaxAmount, 0)) as PrecOffset2AmountTaxAmount";
                strSQL += ",sum(isnull(WaivAmountTax, 0)) as WaivAmountTax";
                strSQL += ",sum(isnull(WaivAmountTaxAmount, 0)) as WaivAmountTaxAmount";
                strSQL += ",sum(isnull(LateFeeAmountTax, 0)) as LateFeeAmountTax";
                strSQL += ",sum(isnull(LateFeeAmountTaxAmount, 0)) as LateFeeAmountTaxAmount";
                strSQL += ",sum(isnull(DebtsCutAmountTax, 0)) as DebtsCutAmountTax";
                strSQL += ",sum(isnull(DebtsCutAmountTaxAmount, 0)) as DebtsCutAmountTaxAmount";
                strSQL += ",sum(isnull(LateFeeCutAmountTax, 0)) as LateFeeCutAmountTax";
                strSQL += ",sum(isnull(LateFeeCutAmountTaxAmount, 0)) as LateFeeCutAmountTaxAmount";
                strSQL += ",sum(isnull(DebtsAmountTax, 0)) as DebtsAmountTax";
                strSQL += ",sum(isnull(DebtsAmountTaxAmount, 0)) as DebtsAmountTaxAmount";
                // The view name is built from the login user code. "where 1=1" lets strWhere,
                // which begins with AND, be appended directly.
                strSQL += " from view_HSPR_FeesDueSecCutSearch_" + Bp.LoginUserCode + "_Filter where 1=1 ";
                //查询
                Ds = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, out pageCount, out allCount, 1, 1,
                    "DueAmount", 0, strSQL + strWhere, "DueAmount");
            }

            string retStr = JSONHelper.ToEasyUiGrid(Ds);
            return retStr;
        }

        #region 一般应收查询统计
        private string TakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            //正式启动计时器执行的查询
            ELBELIA.Model.Task.Tb_Task m = new ELBELIA.Model.Task.Tb_Task();
            m.Id = Guid.NewGuid().ToString();
            m.UserCode = Bp.LoginUserCode.ToString();
            m.StartDate = DateTime.Now;
            m.TaskName = "应收查询";
            // The task row is looked up by user and task name. Each user keeps at most one row per
            // task name, and StartTask reuses that row.
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + m.UserCode.ToString() + "' AND TaskName='" + m.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                // Once Curr reaches 100, the job is treated as finished and Proc_Job_End is called
                // for the job named after the user code. Every poll that still sees 100 repeats
                // this call.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    for (int i = 0; i < 1; i++)
                    {
                        using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                        {

                            var JobName = Bp.LoginUserCode + "_" + "应收查询";
                            var para = new DynamicParameters();
                            para.Add("@UserCode", Bp.LoginUserCode);
                            para.Add("@JobName", JobName);

                            conn.Execute("Proc_Job_End",
                                                 para,
                                                 commandType: CommandType.StoredProcedure,
                                                 commandTimeout: 120);
                        }
                    }
                }
            }
            // The task row is returned whether or not it exists, so the client can read progress.
            // An empty table means no task has been started.
            return JSONHelper.FromDataTable(dt);
        }
        /// <summary>
        /// This method resets or creates the progress row before queueing the job, so that
        /// TakeProgress never sees a Curr of 100 left over from an earlier run.
        /// </summary>
        private string StartTask(DataTable Data)
        {
            // The task and its connection come from a new BasePage, while ExecuteStat and
            // TakeProgress use Bp. The user code must match in both for TakeProgress to find the
            // row written here.
            BasePage bpage = new BasePage();
            DataRow dr = Data.Rows[0];
            //正式启动计时器执行的查询
            ELBELIA.Model.Task.Tb_Task m = new ELBELIA.Model.Task.Tb_Task();
            m.Id = Guid.NewGuid().ToString();
            m.UserCode = bpage.LoginUserCode.ToString();
            m.StartDate = DateTime.Now;
            m.TaskName = "应收查询";
            m.MessageInfo = "初始化报表";
            m.SqlEx = "";
            m.Amount = 100;
            m.Curr = 0;
            IDbConnection conn = new SqlConnection(bpage.LoginSQLRpConnStr);
            string Return = "true";
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(bpage.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + m.UserCode.ToString() + "' AND TaskName='" + m.TaskName.ToString() + "'").Tables[0];
            // Each user has one task row. It is inserted on the first run and reset on later runs.
            if (dt.Rows.Count <= 0)
            {
                conn.Insert<ELBELIA.Model.Task.Tb_Task>(m);
                Return = "true";
            }
            else
            {

                #region SQL参数

                string SqlInsert = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                var Id = dt.Rows[0]["Id"].ToString();
                // SingleOrDefault returns null if the Id no longer matches any row, and the
                // assignment below would then throw.
                var model2 = conn.Query<ELBELIA.Model.Task.Tb_Task>(SqlInsert, new { Id }).SingleOrDefault();

                #endregion
                model2.Curr = 0;
                model2.IsComplete = 0;
                model2.MessageInfo = "初始化报表";
                conn.Update(model2);
            }

            for (int i = 0; i < 1; i++)
            {
                ExecuteStat(Data);
            }
            // The method always returns "true". Insert and update failures surface as exceptions,
            // not as "false".
            return Return;
        }

        private void ExecuteStat(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            //sUser
            string sUser = Bp.LoginUserCode;

            //应收开始日期
            string date1 = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                date1 = dr["EditBeginDate"].ToString() + " " + "0:00:00";
            }

            //应收结束日期
            string date2 = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                date2 = dr["EditEndDate"].ToString() + " " + "23:59:59";
            }

            //截止日期
            string cutEndDate = "";
            if (Data.Columns.Contains("CutEndDate"))
            {
                cutEndDate = dr["CutEndDate"].ToString() + " " + "23:59:59";
            }

            //应收日期条件
            int feesDateType = 1;
            if (Data.Columns.Contains("FeesDateType"))
            {
                feesDateType = AppGlobal.StrToInt(dr["FeesDateType"].ToString());
            }
            //新增计算模式参数
            int HDueMode = 0;
            if (Data.Columns.Contains("HDueMode"))
            {
                HDueMode = AppGlobal.StrToInt(dr["HDueMode"].ToString());
            }

            
           
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
               
                var para = new DynamicParameters();
                
                // The date values are escaped, but the community and user code are inserted
                // without escaping. feesDateType and HDueMode are integers, so parsing already
                // limits them. A missing date column sends an empty string.
                string strSQL1 = "exec Proc_HSPR_FeesDueSecCutSearch_NewStatic1 @CommID='"+Bp.LoginCommID.ToString()+"',@UserCode='"+sUser+"',@FeeDueDate1='"+SqlEscape(date1)+"',@FeeDueDate2='"+SqlEscape(date2)+"',@CutEndDate='"+SqlEscape(cutEndDate)+"' ,@FeesDateType ="+feesDateType.ToString()+",@DueMode="+HDueMode.ToString()+" ";
           
                para = new DynamicParameters();
                para.Add("@UserCode", Bp.LoginUserCode);
                para.Add("@ReportName", "应收查询");
                para.Add("@ExecuteSQL", strSQL1);
                // The report name "应收查询" must match the TaskName that StartTask and TakeProgress
                // look up.
                conn.Execute("Proc_Job_Begin",
                   para,
                   commandType: CommandType.StoredProcedure,
                   commandTimeout: 120);
            }


        }
        #endregion

        //easyUIDataGrid加载必选行数，每页容量数据
        private DataTable DataTableTotalSize()
        {
            // EasyUI needs a TotalSize row even when the grid is empty. This method returns a
            // single row with a count of "0".
            DataTable Dt = new DataTable();
            Dt.Columns.Add("TotalSize", typeof(string));
            DataRow dr = Dt.NewRow();
            dr["TotalSize"] = "0";
            Dt.Rows.Add(dr);
            return Dt;
        }

        private void GetEasyUiDs<T>(T t, ref DataSet Ds)
        {
            List<T> list = new List<T>();
            list.Add(t);
            Ds = AppUitls.Current.ToDataSet1(list, "RetDataSet");
            Ds.Tables.Add(DataTableTotalSize());
        }

        //转义SQL字符串中的单引号
        private static string SqlEscape(string value)
        {
            // Doubling each single quote keeps the value inside its SQL string literal. For
            // example, O'Neil becomes O''Neil. A null value becomes an empty string. Callers must
            // still wrap the result in quotes themselves.
            return (value ?? "").Replace("'", "''");
        }

        //IN 列表只允许逗号分隔的编号或不含引号的字符串常量，否则不匹配任何记录
        private static string SafeInList(string value)
        {
            // For a null value, and for any list rejected below, the method returns the literal
            // NULL. "col in (NULL)" never matches a row, so a malformed list filters everything
            // out rather than being ignored.
            if (value == null) return "NULL";
            // Each comma-separated item must be a plain token of letters, digits, underscores,
            // periods and hyphens (never two hyphens in a row, none at the end), or a single-quoted
            // literal with no quote inside. Any other item rejects the whole list. A list that
            // passes is returned unchanged and is put between the IN parentheses as written.
            if (!System.Text.RegularExpressions.Regex.IsMatch(value, @"\A\s*(-?[\w.]+(-[\w.]+)*|'[^']*')(\s*,\s*(-?[\w.]+(-[\w.]+)*|'[^']*'))*\s*\z"))
                return "NULL";
            return value;
        }
    }
}
