/*
 * Answers grid requests for fee payment, prepayment, refund, deletion and customer balance
 * reports. Operate reads the search criteria from the first request row into instance fields and
 * resolves building and room multi-selects, then switches on OpType. Most branches build a WHERE
 * fragment with GetSQL or a sibling builder, store it in Bp.LoginExcelSQL, and page a view through
 * Proc_System_TurnPage via GetList or GetList2. Cost, room and parking multi-selects are first
 * written by the AppGlobal insert helpers under a fresh strOptCode, and the fragments filter on
 * that same code. An hiIsSQLData of -1 skips the query and returns an empty dataset shaped like a
 * view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using System.Web;
using Newtonsoft.Json;
using ELBELIA.DBUtility;
using DBComTables.House;
using System.Data.SqlClient;
using BusinessRule;
using DapperExtensions;
using ELBELIA.Model;

namespace Libraries
{
    /// <summary>
    /// Derives from PubInfo and overrides Operate. Every search criterion is held in an instance
    /// field, so the SQL builder methods read them directly instead of taking parameters, and they
    /// see whatever Operate last assigned.
    /// </summary>
    public class NewFeesPaidSearch : PubInfo
    {
        #region 变量
        /// <summary>
        /// 生成唯一编码
        /// </summary>
        private string strOptCode = "";
        /// <summary>
        /// 操作员工号
        /// </summary>
        private string strOptUserCode = "";
        /// <summary>
        /// 费用项目多选
        /// </summary>
        private string strCostIDs = "";
        /// <summary>
        /// 费用标准多选
        /// </summary>
        private string strStanIDs = "";
        /// <summary>
        /// 住宅房屋房屋多选
        /// </summary>
        private string strRoomIDs = "";
        /// <summary>
        /// 车位房屋多选
        /// </summary>
        private string strParkIDs = "";
        /// <summary>
        /// 片区多选
        /// </summary>
        private string strRegionSNums = "";
        /// <summary>
        /// 客户类别搜索条件
        /// </summary>
        private string strCustTypeID = "";
        /// <summary>
        /// 收费类型搜索条件
        /// </summary>
        private string strChargeTypeID = "";
        /// <summary>
        /// 房屋状态搜索条件
        /// </summary>
        private string strRoomState = "";
        /// <summary>
        /// 建筑类型搜索条件
        /// </summary>
        private string strBuildType = "";
        /// <summary>
        /// 房屋ID搜索条件
        /// </summary>
        private string strRoomID = "";
        /// <summary>
        /// 客户ID搜索条件
        /// </summary>
        private string strCustID = "";
        /// <summary>
        /// 代收银行搜索条件
        /// </summary>
        private string strBankName = "";
        /// <summary>
        /// 车位房屋ID搜索条件
        /// </summary>
        private string strCarparkIDs = "";
        /// <summary>
        /// 时间类型，应收或实收
        /// </summary>
        private int iFeesDateType = 1;
        /// <summary>
        /// 收款方式搜索条件
        /// </summary>
        private string strChargeMode = "";
        /// <summary>
        /// 开始单号搜索条件
        /// </summary>
        private string strStartBillsSign = "";
        /// <summary>
        /// 结束单号搜索条件
        /// </summary>
        private string strEndBillsSign = "";
        /// <summary>
        /// 是否物业收费搜索条件
        /// </summary>
        private string strIsProperty = "";
        /// <summary>
        /// 应收或实收
        /// </summary>
        private string strRenderType = "";
        /// <summary>
        /// 收款员搜索条件
        /// </summary>
        private string strChargeUserCode = "";
        /// <summary>
        /// 开始日期搜索条件
        /// </summary>
        private string strStartDate = "";
        /// <summary>
        /// 结束日期搜索条件
        /// </summary>
        private string strEndDate = "";
        /// <summary>
        /// 应收开始日期搜索条件
        /// </summary>
        private string strFeesDueStartDate = "";
        /// <summary>
        /// 应收结束日期搜索条件
        /// </summary>
        private string strFeesDueEndDate = "";
        /// <summary>
        /// 其他搜索条件
        /// </summary>
        private string strFlag = "";
        /// <summary>
        /// 搜索员工
        /// </summary>
        private string strUserCode = "";
        /// <summary>
        /// 是否折叠
        /// </summary>
        private string strIsCombRow = "";
        /// <summary>
        /// 缴费方式
        /// </summary>
        private string FeesTypeName = "";
        /// <summary>
        /// 使用性质
        /// </summary>
        private string propertyUses = "";
        /// <summary>
        /// 房屋产权性质
        /// </summary>
        private string propertyRights = "";
        /// <summary>
        /// 车位产权性质
        /// </summary>
        private string ParkingPropertyRights = "";
        #endregion

        #region 其它方法

        /// <summary>
        /// 操作方法
        /// </summary>
        /// <param name="OpType">传来指令</param>
        /// <returns>返回操作信息</returns>
        public override string Operate(string OpType, DataTable Data)
        {
            #region 变量定义
            // Stays empty for an OpType that matches no case and for FeesPaidSum, so the caller
            // gets an empty string back.
            string strResult = "";
            #endregion 变量定义

            // Only the first request row is read. An empty Data table throws here, before any
            // criterion is parsed.
            DataRow Dr = Data.Rows[0];

            #region 变量赋值

            EasyUiTree trees = new EasyUiTree();
            // Each branch replaces ds. Any branch that later reads ds.Tables[1] needs a second
            // table holding TotalSize, which comes from the paging procedure or from
            // DataTableTotalSize.
            DataSet ds = new DataSet();
            string strWhere = "";
            string strViewName = "";
            int PageCount, Counts;
            // The hiIsSQLData column must be present, because the indexer throws on a missing
            // column. The value "-1" means no query is run; FeesSurplusCut also checks for "1" to
            // rebuild its working data first.
            string hiIsSQLData = Dr["hiIsSQLData"].ToString();

            //折叠
            if (Data.Columns.Contains("IsCombRow"))
            {
                // The value "1" sends the rows of NewFeesPaid, FeesPaid1 and FeesPaid2 through
                // CombRow before they are mapped for display.
                strIsCombRow = Dr["IsCombRow"].ToString();
            }

            #region 赋值

            // Converted once here. Only FeesSurplusCut uses it, and it passes it to its stored
            // procedures and its CommID filter.
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);

            //生成标识
            strOptCode = Guid.NewGuid().ToString();
            //操作员工号
            strOptUserCode = Bp.LoginUserCode;

            // Guid.ToString gives a 36-character string, so strOptCode is non-empty past this
            // point. Each call gets its own code, and that code keeps this call's temp-table rows
            // apart from rows written by other calls.
            if (strOptCode == "")
            {
                strOptCode = Guid.NewGuid().ToString();
            }

            // Every optional column follows this pattern: the field is overwritten only when the
            // column exists. If the same instance handles another call, a field whose column is
            // absent keeps its earlier value.
            if (Data.Columns.Contains("hPropertyUses"))
            {
                propertyUses = Dr["hPropertyUses"].ToString();
            }

            if (Data.Columns.Contains("hPropertyRights"))
            {
                propertyRights = Dr["hPropertyRights"].ToString();
            }

            if (Data.Columns.Contains("ParkingPropertyRights"))
            {
                ParkingPropertyRights = Dr["ParkingPropertyRights"].ToString();
            }

            //费用项目
            if (Data.Columns.Contains("CostIDs"))
            {
                // A comma list of cost IDs. It feeds InsCostID and GetViewSearchFlag, adds the
                // OptUserCode_ee/OptCode_ee filter in the builders, and goes straight into CostID
                // in (...) in the deletion builders.
                strCostIDs = Dr["CostIDs"].ToString();
            }

            //费用标准
            if (Data.Columns.Contains("StanIDs"))
            {
                // Standard IDs are passed to InsCostID beside the cost IDs and also filtered
                // directly as StanID in (...) when GetSQL runs with IsRece false.
                strStanIDs = Dr["StanIDs"].ToString();
            }

            //车位房屋
            if (Data.Columns.Contains("ParkIDs"))
            {
                // Parking multi-select. It is written by InsParkID and matched through the
                // OptUserCode_nn/OptCode_nn columns, unlike strCarparkIDs, which is matched with
                // CarparkID in (...).
                strParkIDs = Dr["ParkIDs"].ToString();
            }

            //片区
            if (Data.Columns.Contains("RegionSNums"))
            {
                // Goes through SqlIdList into RegionSNum in (...), so any character other than a
                // digit, comma, minus sign or space is dropped.
                strRegionSNums = Dr["RegionSNums"].ToString();
            }

            //客户类别
            if (Data.Columns.Contains("CustTypeID"))
            {
                // The builders add CustTypeID = only when this parses to a non-zero long, and they
                // append the raw string, not the parsed number.
                strCustTypeID = Dr["CustTypeID"].ToString();
            }

            //收费类型
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                strChargeTypeID = Dr["ChargeTypeID"].ToString();
            }

            //房屋状态
            if (Data.Columns.Contains("RoomState"))
            {
                // The builders decode a value of 1000 or more as RoomState and a smaller non-zero
                // value as NowRoomState. See GetSQL.
                strRoomState = Dr["RoomState"].ToString();
            }

            //建筑类型
            if (Data.Columns.Contains("BuildType"))
            {
                strBuildType = Dr["BuildType"].ToString();
            }

            //缴费方式
            if (Data.Columns.Contains("FeesTypeName"))
            {
                // When set, it is matched exactly against FeesTypeName in GetSQL, quoted through
                // SqlText.
                FeesTypeName = Dr["FeesTypeName"].ToString();
            }

            //房屋
            if (Data.Columns.Contains("RoomID"))
            {
                // It is matched with = and not with in, after SqlIdList strips the string, so it
                // is expected to hold a single ID.
                strRoomID = Dr["RoomID"].ToString();
            }

            //客户
            if (Data.Columns.Contains("CustID"))
            {
                strCustID = Dr["CustID"].ToString();
            }

            //银行
            if (Data.Columns.Contains("BankName"))
            {
                strBankName = Dr["BankName"].ToString();
            }

            //车位房屋
            if (Data.Columns.Contains("CarparkID"))
            {
                // The CarparkID column fills strCarparkIDs, which is a direct CarparkID in (...)
                // filter. It is separate from the ParkIDs multi-select.
                strCarparkIDs = Dr["CarparkID"].ToString();
            }

            //时间类型
            if (Data.Columns.Contains("FeesDateType"))
            {
                // A value of 1 makes GetSQL filter FeesDueDate and makes GetPaidDelSQL filter
                // AuditDate. Any other value switches them to AccountsDueDate and ChargeDate. The
                // field defaults to 1 when the column is absent.
                iFeesDateType = AppGlobal.StrToInt(Dr["FeesDateType"].ToString());
            }

            //收款方式
            if (Data.Columns.Contains("ChargeMode"))
            {
                // GetSQL, GetPrecSQL and GetAdvancecSQL skip the ChargeMode filter when this is
                // empty or equals AppGlobal.KeyAll.
                strChargeMode = Dr["ChargeMode"].ToString();
            }

            //开始单号
            if (Data.Columns.Contains("StartBillsSign"))
            {
                // The bill numbers are compared as text with >= and <=, so ordering is by
                // characters: "9" sorts after "10" and falls outside the range "1" to "5".
                strStartBillsSign = Dr["StartBillsSign"].ToString();
            }

            //结束单号
            if (Data.Columns.Contains("EndBillsSign"))
            {
                strEndBillsSign = Dr["EndBillsSign"].ToString();
            }

            //物业收费
            if (Data.Columns.Contains("IsProperty"))
            {
                // When non-empty, GetSQL parses this to int and compares it with
                // isnull(IsProperty,0), so rows where IsProperty is null count as 0.
                strIsProperty = Dr["IsProperty"].ToString();
            }

            //应收或实收
            if (Data.Columns.Contains("RenderType"))
            {
                strRenderType = Dr["RenderType"].ToString();
            }

            //收款员
            if (Data.Columns.Contains("UserCode"))
            {
                // The UserCode request column is the collector filter. It is different from
                // strUserCode, which is always the logged-in user.
                strChargeUserCode = Dr["UserCode"].ToString();
            }

            //开始日期
            if (Data.Columns.Contains("SetBeginDate"))
            {
                // The start and end dates are used only as a pair. When both are set, they bound
                // ChargeDate, PrecDate or AuditDate depending on the builder.
                strStartDate = Dr["SetBeginDate"].ToString();
            }

            //结束日期
            if (Data.Columns.Contains("SetEndDate"))
            {
                strEndDate = Dr["SetEndDate"].ToString();
            }

            //应收开始日期
            if (Data.Columns.Contains("EditBeginDate"))
            {
                if (Dr["EditBeginDate"].ToString() != "")
                {
                    // Appending midnight makes the lower bound the start of the day. It is set
                    // only for a non-empty value, so an empty column leaves the field as it was.
                    strFeesDueStartDate = Dr["EditBeginDate"].ToString() + " 00:00:00";
                }
            }

            //搜索单元
            string BuildSNums = "";
            if (Data.Columns.Contains("BuildSNums"))
            {
                // A comma list of building numbers. It is expanded below into room IDs and is not
                // used in any WHERE clause directly.
                BuildSNums = Dr["BuildSNums"].ToString();
            }

            //应收结束日期
            if (Data.Columns.Contains("EditEndDate"))
            {
                if (Dr["EditEndDate"].ToString() != "")
                {
                    // Appending 23:59:59 lets a between filter include the whole end day, not only
                    // its first instant.
                    strFeesDueEndDate = Dr["EditEndDate"].ToString() + " 23:59:59";
                }
            }

            // Every FeesSurplusCut procedure and filter is scoped to this login user code, so each
            // user sees only the working rows built for them.
            strUserCode = Bp.LoginUserCode;

            #endregion 赋值


            if (BuildSNums != "")
            {
                TbHSPRRoom _HSPR_Type = new TbHSPRRoom();
                // The SQLEx text is appended to the room filter. The building list is stripped by
                // SqlIdList and the login community is added so that only that community's rooms
                // match.
                _HSPR_Type.SQLEx = " and BuildSNum in (" + SqlIdList(BuildSNums) + ") and CommID = " + Bp.LoginCommID + " ";
                BusinessRule.VelneRo _HSPR_Type_Rule = new VelneRo(Bp.ContionString_Burst_Charge_Read);
                // This reads through the Burst_Charge_Read connection, not the connection that the
                // temp-table inserts use.
                DataTable dtRoom = _HSPR_Type_Rule.HSPR_Room_Base_Filter(ref _HSPR_Type);

                if (dtRoom.Rows.Count > 0)
                {
                    foreach (DataRow Dr2 in dtRoom.Rows)
                    {
                        // Each room ID is appended with a leading comma, so rooms 5 and 7 turn an
                        // empty list into ",5,7".
                        strRoomIDs = strRoomIDs + "," + Dr2["RoomID"].ToString();
                    }
                }
            }

            if (Data.Columns.Contains("RoomIDs"))
            {
                // A RoomIDs column replaces the list built from the buildings instead of adding to
                // it, even when its value is empty.
                strRoomIDs = Dr["RoomIDs"].ToString();
                if (strRoomIDs.Contains("|"))
                {
                    // A pipe-separated list becomes a comma list, so "5|7" becomes "5,7".
                    // SqlIdList would otherwise drop the pipes and join the numbers into "57".
                    strRoomIDs = strRoomIDs.Replace('|', ',');
                }
            }

            // Computed after the room list is final because the flag depends on it. The flag is
            // appended to several view names, so a change to any of the three lists after this
            // point would need the flag recomputed.
            strFlag = AppGlobal.GetViewSearchFlag(strCostIDs, strRoomIDs, strParkIDs);

            #endregion

            // Each case returns a JSON grid in the EasyUI shape. The first three cases also attach
            // report totals to every row.
            switch (OpType)
            {

                // Fetches all matching paid fee rows from the reporting connection, optionally
                // folds them, pages them in memory, adds VAT splits and attaches five totals to
                // each row.
                case "NewFeesPaid":
                    #region 费用统计

                    #region 汇总变量定义

                    // The totals map to the output columns as follows: out1 to ssje, out2 to wyj,
                    // out3 to ysje, out4 to ltje and out5 to ycje. hjje is the sum of all five.
                    string out1 = "0";
                    string out2 = "0";
                    string out3 = "0";
                    string out4 = "0";
                    string out5 = "0";

                    #endregion

                    // With -1 the branch runs no query and returns no JSON, so strResult stays
                    // empty.
                    if (hiIsSQLData == "-1")
                    {
                        // 1<0 is never true. The fragment is not passed to any query in this path.
                        strWhere = "AND 1<0 ";

                        //固定SQL语句为无效
                        Bp.LoginExcelSQL = "";
                        Bp.LoginExcelSQL = "";
                        view_HSPR_FeesDetailPrecDetail_Filter _view_cname = new view_HSPR_FeesDetailPrecDetail_Filter();
                        // Builds a dataset from one new model object plus a TotalSize table of
                        // "0". This is the same shape that a real query result has.
                        GetEasyUiDs<view_HSPR_FeesDetailPrecDetail_Filter>(_view_cname, ref ds);
                    }
                    else
                    {
                        #region 插入临时表
                        //费用项目多选
                        AppGlobal.InsCostID(strCostIDs, strStanIDs, strOptUserCode, strOptCode, Bp.LoginSQLRpConnStr);
                        //住宅房屋房屋多选
                        AppGlobal.InsRoomID(strRoomIDs, strOptUserCode, strOptCode, Bp.LoginSQLRpConnStr);
                        //车位房屋
                        AppGlobal.InsParkID(strParkIDs, strOptUserCode, strOptCode, Bp.LoginSQLRpConnStr);
                        #endregion

                        //组合查询语句
                        strWhere = GetSQL(strWhere, ref strFlag, false);

                        //指示每页的页码，和每页的尺寸
                        int PageIndex1 = Convert.ToInt32(Dr["page"]);
                        // Convert.ToInt32 throws on a DBNull or non-numeric page or rows value, so
                        // both columns are required on this path.
                        int PageSize1 = Convert.ToInt32(Dr["rows"].ToString());

                        //视图
                        strViewName = "view_HSPR_FeesDetailPrecDetail_Filter";

                        // The fragment is kept in Bp.LoginExcelSQL; every branch that queries
                        // stores its final fragment there.
                        Bp.LoginExcelSQL = strWhere;
                        //查询数据
                        ds = GetList2(out PageCount, out Counts, strWhere, 1, 10000000, "RoomSign,FeeDueYearMonth", 0, strViewName, "RecdID");

                        //总数据量
                        int dataCount = AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString());
                        // The query above uses page 1 with a size of 10000000, which returns every
                        // match. Folding and GetPagedTable then work on the full set, so a run of
                        // fee periods spread over two pages can still be merged.
                        DataTable dataSource = new DataTable();

                        #region 折叠
                        // Without folding, the raw rows go straight to paging.
                        if (strIsCombRow != "1")
                        {
                            dataSource = ds.Tables[0];
                        }
                        else
                        {
                            dataSource = CombRow(ds.Tables[0]);
                        }

                        //结果集
                        DataTable dataResult = BaseGetData.GetPagedTable(dataSource, PageIndex1, PageSize1);

                        // These two sums use the fragment built with IsRece false, so they honour
                        // the standard, carpark, cost, parking, due-date and IsProperty filters.
                        LoadSumData1(strWhere, strFlag, ref out1, ref out2);
                        LoadSumData2(strWhere, strFlag, ref out3);

                        // With IsRece true, GetSQL leaves out the standard, carpark, cost
                        // temp-table, parking temp-table, fee due date and IsProperty filters.
                        // LoadSumData3 and LoadSumData4 therefore see a wider set than the first
                        // two sums.
                        strWhere = GetSQL(strWhere, ref strFlag, true);
                        LoadSumData3(strWhere, strFlag, ref out4);
                        LoadSumData4(strWhere, strFlag, ref out5);
                        #endregion

                        #region 表头
                        // The display table is all strings and carries Chinese captions. The
                        // lower-case columns hold totals that are repeated on every row; ssoys
                        // holds the payment type name.
                        DataTable dt = new DataTable();
                        dt.Columns.Add("客户名称", typeof(string));
                        dt.Columns.Add("房屋编号", typeof(string));
                        dt.Columns.Add("房屋名称", typeof(string));
                        dt.Columns.Add("房屋产权性质", typeof(string));
                        dt.Columns.Add("房屋使用性质", typeof(string));
                        dt.Columns.Add("实际交房时间", typeof(string));

                        dt.Columns.Add("车位编号", typeof(string));
                        dt.Columns.Add("车位产权性质", typeof(string));
                        dt.Columns.Add("车牌号码", typeof(string));

                        dt.Columns.Add("建筑面积", typeof(string));
                        dt.Columns.Add("收款时间", typeof(string));
                        dt.Columns.Add("收据号码", typeof(string));
                        dt.Columns.Add("费用日期", typeof(string));
                        dt.Columns.Add("应收日期", typeof(string));
                        dt.Columns.Add("开始日期", typeof(string));
                        dt.Columns.Add("结束日期", typeof(string));
                        dt.Columns.Add("费用名称", typeof(string));
                        dt.Columns.Add("标准名称", typeof(string));
                        dt.Columns.Add("数量1", typeof(string));
                        dt.Columns.Add("数量2", typeof(string));
                        dt.Columns.Add("增值税率", typeof(string));
                        dt.Columns.Add("收款金额", typeof(string));
                        dt.Columns.Add("收款金额税费", typeof(string));
                        dt.Columns.Add("收款金额不含税金额", typeof(string));
                        dt.Columns.Add("合同违约金", typeof(string));
                        dt.Columns.Add("合同违约金税费", typeof(string));
                        dt.Columns.Add("合同违约金不含税金额", typeof(string));
                        dt.Columns.Add("收款人", typeof(string));
                        dt.Columns.Add("收款方式", typeof(string));
                        dt.Columns.Add("备注", typeof(string));
                        dt.Columns.Add("ssoys", typeof(string));

                        dt.Columns.Add("管家", typeof(string));
                        dt.Columns.Add("ssje", typeof(string));
                        dt.Columns.Add("wyj", typeof(string));
                        dt.Columns.Add("ysje", typeof(string));
                        dt.Columns.Add("ltje", typeof(string));
                        dt.Columns.Add("ycje", typeof(string));
                        dt.Columns.Add("hjje", typeof(string));

                        dt.Columns.Add("代收银行", typeof(string));
                        dt.Columns.Add("花园面积", typeof(string));
                        dt.Columns.Add("车位面积", typeof(string));
                        dt.Columns.Add("交房状态", typeof(string));
                        dt.Columns.Add("客户类别", typeof(string));
                        dt.Columns.Add("收费类型", typeof(string));
                        dt.Columns.Add("合同交房时间", typeof(string));
                        #endregion

                        // Only the rows of the requested page are mapped, and each field is copied
                        // by column name, so the order of the Add calls above does not matter.
                        foreach (DataRow tem in dataResult.Rows)
                        {
                            DataRow rowInsert = dt.NewRow();
                            rowInsert["客户名称"] = tem["CustName"].ToString();
                            rowInsert["房屋编号"] = tem["RoomSign"].ToString();
                            rowInsert["房屋名称"] = tem["RoomName"].ToString();
                            rowInsert["房屋产权性质"] = tem["RoomPropertyRights"].ToString();
                            rowInsert["房屋使用性质"] = tem["RoomPropertyUses"].ToString();
                            rowInsert["实际交房时间"] = tem["ActualSubDate"].ToString();
                            rowInsert["合同交房时间"] = tem["ContSubDate"].ToString();
                            rowInsert["车位编号"] = tem["ParkName"].ToString();
                            rowInsert["车位产权性质"] = tem["ParkingPropertyRights"].ToString();
                            rowInsert["车牌号码"] = tem["CarSign"].ToString();
                            rowInsert["建筑面积"] = tem["BuildArea"].ToString();
                            rowInsert["收款时间"] = tem["ChargeDate"].ToString();
                            rowInsert["收据号码"] = tem["BillsSign"].ToString();
                            rowInsert["费用日期"] = tem["FeeDueYearMonth"].ToString();
                            rowInsert["应收日期"] = tem["AccountsDueDate"].ToString();
                            rowInsert["开始日期"] = tem["FeesStateDate"].ToString();
                            rowInsert["结束日期"] = tem["FeesEndDate"].ToString();
                            rowInsert["费用名称"] = tem["CostName"].ToString();
                            rowInsert["标准名称"] = tem["StanName"].ToString();
                            rowInsert["数量1"] = tem["CalcAmount"].ToString();
                            rowInsert["数量2"] = tem["CalcAmount2"].ToString();
                            rowInsert["收款金额"] = tem["ChargeAmount"].ToString();
                            rowInsert["合同违约金"] = tem["LateFeeAmount"].ToString();
                            rowInsert["增值税率"] = tem["增值税率"].ToString();
                            // Parsed once and used for all four tax columns. A rate of 0 skips the
                            // division.
                            decimal dec增值税率 = AppGlobal.StrToDec(tem["增值税率"].ToString());
                            if (dec增值税率 == 0)
                            {
                                // A zero rate writes zeros for the tax and net columns rather than
                                // the gross amounts.
                                rowInsert["收款金额税费"] = 0;
                                rowInsert["收款金额不含税金额"] = 0;
                                rowInsert["合同违约金税费"] = 0;
                                rowInsert["合同违约金不含税金额"] = 0;
                            }
                            else
                            {
                                // The tax is the gross amount minus the net amount rounded to 2
                                // places. For 106 at a rate of 0.06, the net is 106/1.06 = 100.00
                                // and the tax is 6.00. For 100 at 0.13, the net 88.4955… rounds to
                                // 88.50 and the tax is 11.50.
                                rowInsert["收款金额税费"] = (AppGlobal.StrToDec(tem["ChargeAmount"].ToString()) - Math.Round((AppGlobal.StrToDec(tem["ChargeAmount"].ToString()) / (1 + dec增值税率)), 2));
                                rowInsert["收款金额不含税金额"] = Math.Round((AppGlobal.StrToDec(tem["ChargeAmount"].ToString()) / (1 + dec增值税率)), 2);
                                // The late fee is split with the same formula: with a late fee of
                                // 10.6 and a rate of 0.06, the net is 10.00 and the tax is 0.60.
                                rowInsert["合同违约金税费"] = (AppGlobal.StrToDec(tem["LateFeeAmount"].ToString()) - Math.Round((AppGlobal.StrToDec(tem["LateFeeAmount"].ToString()) / (1 + dec增值税率)), 2));
                                rowInsert["合同违约金不含税金额"] = Math.Round((AppGlobal.StrToDec(tem["LateFeeAmount"].ToString()) / (1 + dec增值税率)), 2);
                            }
                            rowInsert["收款人"] = tem["UserName"].ToString();
                            rowInsert["收款方式"] = tem["ChargeMode"].ToString();
                            rowInsert["备注"] = tem["ReceMemo"].ToString();
                            rowInsert["ssoys"] = tem["FeesTypeName"].ToString();
                            rowInsert["管家"] = tem["UserNames"].ToString();
                            rowInsert["代收银行"] = tem["BankName"].ToString();
                            rowInsert["花园面积"] = tem["GardenArea"].ToString();
                            rowInsert["车位面积"] = tem["ParkArea"].ToString();
                            rowInsert["交房状态"] = tem["StateName"].ToString();
                            rowInsert["客户类别"] = tem["CustTypeName"].ToString();
                            rowInsert["收费类型"] = tem["ChargeTypeName"].ToString();

                            // DBNull.ToString gives "", so a sum procedure that returned NULL
                            // would leave an empty string here. It is replaced with "0" so the
                            // column shows a number and StrToDec below gets a digit.
                            if (out1 == "")
                            {
                                out1 = "0";
                            }
                            rowInsert["ssje"] = out1;
                            if (out2 == "")
                            {
                                out2 = "0";
                            }
                            rowInsert["wyj"] = out2;
                            if (out3 == "")
                            {
                                out3 = "0";
                            }
                            rowInsert["ysje"] = out3;
                            if (out4 == "")
                            {
                                out4 = "0";
                            }

                            rowInsert["ltje"] = out4;
                            rowInsert["ycje"] = out5;

                            // With out1=100, out2=5, out3=20, out4=3 and out5=0, hjje is "128".
                            // The value is the same on every row.
                            rowInsert["hjje"] = (AppGlobal.StrToDec(out1) + AppGlobal.StrToDec(out2) + AppGlobal.StrToDec(out3) + AppGlobal.StrToDec(out4) + AppGlobal.StrToDec(out5)).ToString();

                            dt.Rows.Add(rowInsert);
                        }

                        // The total count passed to the grid is the full row count after folding,
                        // not the TotalSize that the paging procedure reported.
                        strResult = JSONHelper.DataTableToEasyUiJson(dataSource.Rows.Count, dt);
                    }
                    #endregion

                    break;

                // Same flow as NewFeesPaid, but paging happens in the database through GetList on
                // the Burst_Charge_Read connection. The temp-table inserts go through
                // Burst_Charge_Main.
                case "FeesPaid1":
                    #region 物业收费缴费查询(费用查询)
                    if (hiIsSQLData == "-1")
                    {
                        strWhere = "AND 1<0 ";

                        //固定SQL语句为无效
                        Bp.LoginExcelSQL = "";
                        M_view_HSPR_FeesDetail_MultiSearchFilterABC _view_cname = new M_view_HSPR_FeesDetail_MultiSearchFilterABC();
                        // Gives the later ds.Tables[1] read a TotalSize of "0".
                        GetEasyUiDs<M_view_HSPR_FeesDetail_MultiSearchFilterABC>(_view_cname, ref ds);
                    }
                    else
                    {
                        #region 插入临时表
                        //费用项目多选
                        AppGlobal.InsCostID(strCostIDs, strStanIDs, strOptUserCode, strOptCode, Bp.ContionString_Burst_Charge_Main);
                        //住宅房屋房屋多选
                        AppGlobal.InsRoomID(strRoomIDs, strOptUserCode, strOptCode, Bp.ContionString_Burst_Charge_Main);
                        //车位房屋
                        AppGlobal.InsParkID(strParkIDs, strOptUserCode, strOptCode, Bp.ContionString_Burst_Charge_Main);
                        #endregion

                        //组合查询语句
                        strWhere = GetSQL(strWhere, ref strFlag, false);

                        //指示每页的页码，和每页的尺寸
                        int PageIndex1 = Convert.ToInt32(Dr["page"]);
                        // As in NewFeesPaid, missing or non-numeric paging columns throw.
                        int PageSize1 = Convert.ToInt32(Dr["rows"].ToString());

                        //视图
                        strViewName = "view_HSPR_FeesDetail_MultiSearchFilter" + strFlag;

                        // The view name is chosen with strFlag, so the same fragment runs against
                        // the variant that matches the multi-selects present.
                        Bp.LoginExcelSQL = strWhere;
                        //查询数据
                        ds = GetList(out PageCount, out Counts, strWhere, PageIndex1, PageSize1, "RoomSign,FeeDueYearMonth", 0, strViewName, "RecdID");
                    }


                    // These keep "0" when hiIsSQLData is -1, because the sum calls below are
                    // skipped.
                    string outAB1 = "0";
                    string outAB2 = "0";
                    string outAB3 = "0";
                    string outAB4 = "0";

                    // This value comes from the paging procedure, or from DataTableTotalSize on
                    // the -1 path. It is the database row count before any folding.
                    int dataCountAB1 = AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString());//总数据量
                    DataTable dataSourceAB1 = new DataTable();

                    // Folding here runs on one database page only, so runs are merged within a
                    // page and not across pages.
                    if (strIsCombRow != "1")
                    {
                        dataSourceAB1 = ds.Tables[0];
                    }
                    else
                    {
                        dataSourceAB1 = CombRow(ds.Tables[0]);
                    }

                    // GetSQL rebuilds the fragment from the fields and ignores the text passed in,
                    // so this gives the same fragment as the query used.
                    strWhere = GetSQL(strWhere, ref strFlag, false);

                    if (hiIsSQLData != "-1")
                    {
                        LoadSumData1(strWhere, strFlag, ref outAB1, ref outAB2);
                        LoadSumData2(strWhere, strFlag, ref outAB3);

                        // From here on the sums use the wider fragment that IsRece true produces,
                        // as in NewFeesPaid.
                        strWhere = GetSQL(strWhere, ref strFlag, true);
                        LoadSumData3(strWhere, strFlag, ref outAB4);
                    }

                    // This grid has fewer detail columns than NewFeesPaid, has no tax or property
                    // columns, and uses ssys for the sum of the paid and prepaid totals.
                    DataTable dtAB1 = new DataTable();
                    dtAB1.Columns.Add("客户名称", typeof(string));
                    dtAB1.Columns.Add("房屋编号", typeof(string));
                    dtAB1.Columns.Add("车位编号", typeof(string));
                    dtAB1.Columns.Add("车牌号码", typeof(string));
                    dtAB1.Columns.Add("建筑面积", typeof(string));
                    dtAB1.Columns.Add("收款时间", typeof(string));
                    dtAB1.Columns.Add("收据号码", typeof(string));
                    dtAB1.Columns.Add("费用日期", typeof(string));
                    dtAB1.Columns.Add("应收日期", typeof(string));
                    dtAB1.Columns.Add("开始日期", typeof(string));
                    dtAB1.Columns.Add("结束日期", typeof(string));
                    dtAB1.Columns.Add("费用名称", typeof(string));
                    dtAB1.Columns.Add("标准名称", typeof(string));
                    dtAB1.Columns.Add("数量1", typeof(string));
                    dtAB1.Columns.Add("数量2", typeof(string));
                    dtAB1.Columns.Add("收款金额", typeof(string));
                    dtAB1.Columns.Add("合同违约金", typeof(string));
                    dtAB1.Columns.Add("收款人", typeof(string));
                    dtAB1.Columns.Add("备注", typeof(string));
                    dtAB1.Columns.Add("ssje", typeof(string));

                    dtAB1.Columns.Add("wyj", typeof(string));
                    dtAB1.Columns.Add("ysje", typeof(string));
                    dtAB1.Columns.Add("ltje", typeof(string));
                    dtAB1.Columns.Add("ssys", typeof(string));
                    dtAB1.Columns.Add("hjje", typeof(string));

                    // Each page row becomes one display row; with folding on, a merged run becomes
                    // a single row.
                    foreach (DataRow tem in dataSourceAB1.Rows)
                    {
                        DataRow rowInsert = dtAB1.NewRow();
                        rowInsert["客户名称"] = tem["CustName"].ToString();
                        rowInsert["房屋编号"] = tem["RoomSign"].ToString();
                        rowInsert["车位编号"] = tem["ParkName"].ToString();
                        rowInsert["车牌号码"] = tem["CarSign"].ToString();
                        rowInsert["建筑面积"] = tem["BuildArea"].ToString();
                        rowInsert["收款时间"] = tem["ChargeDate"].ToString();
                        rowInsert["收据号码"] = tem["BillsSign"].ToString();
                        rowInsert["费用日期"] = tem["FeeDueYearMonth"].ToString();
                        rowInsert["应收日期"] = tem["AccountsDueDate"].ToString();
                        rowInsert["开始日期"] = tem["FeesStateDate"].ToString();
                        rowInsert["结束日期"] = tem["FeesEndDate"].ToString();
                        rowInsert["费用名称"] = tem["CostName"].ToString();
                        rowInsert["标准名称"] = tem["StanName"].ToString();
                        rowInsert["数量1"] = tem["CalcAmount"].ToString();
                        rowInsert["数量2"] = tem["CalcAmount2"].ToString();
                        rowInsert["收款金额"] = tem["ChargeAmount"].ToString();
                        rowInsert["合同违约金"] = tem["LateFeeAmount"].ToString();
                        rowInsert["收款人"] = tem["UserName"].ToString();
                        rowInsert["备注"] = tem["ReceMemo"].ToString();

                        if (outAB1 == "")
                        {
                            outAB1 = "0";
                        }
                        rowInsert["ssje"] = outAB1;
                        if (outAB2 == "")
                        {
                            outAB2 = "0";
                        }
                        rowInsert["wyj"] = outAB2;
                        if (outAB3 == "")
                        {
                            outAB3 = "0";
                        }
                        rowInsert["ysje"] = outAB3;
                        if (outAB4 == "")
                        {
                            outAB4 = "0";
                        }
                        rowInsert["ltje"] = outAB4;

                        // ssys adds paid and prepaid totals only: with outAB1=100 and outAB3=20 it
                        // is "120".
                        rowInsert["ssys"] = (AppGlobal.StrToDec(outAB1) + AppGlobal.StrToDec(outAB3)).ToString();
                        // With outAB1=100, outAB2=5, outAB3=20 and outAB4=3, hjje is "128".
                        rowInsert["hjje"] = (AppGlobal.StrToDec(outAB1) + AppGlobal.StrToDec(outAB2) + AppGlobal.StrToDec(outAB3) + AppGlobal.StrToDec(outAB4)).ToString();


                        dtAB1.Rows.Add(rowInsert);
                    }

                    // The grid total is the pre-fold TotalSize, so with folding on it can exceed
                    // the number of rows displayed.
                    strResult = JSONHelper.DataTableToEasyUiJson(dataCountAB1, dtAB1);

                    #endregion
                    break;

                // Prepayment rows follow the same pattern as FeesPaid1, but against the
                // PreCostsDetailRece view, with no second sort key.
                case "FeesPaid2":
                    #region 物业收费缴费查询(预存查询)
                    // Bp.LoginExcelSQL is cleared here and again in the model-object path below.
                    if (hiIsSQLData == "-1")
                    {
                        strWhere = "AND 1<0 ";

                        //固定SQL语句为无效
                        Bp.LoginExcelSQL = "";
                    }
                    else
                    {
                        #region 插入临时表
                        //费用项目多选
                        AppGlobal.InsCostID(strCostIDs, strStanIDs, strOptUserCode, strOptCode, Bp.ContionString_Burst_Charge_Main);
                        //住宅房屋房屋多选
                        AppGlobal.InsRoomID(strRoomIDs, strOptUserCode, strOptCode, Bp.ContionString_Burst_Charge_Main);
                        //车位房屋
                        AppGlobal.InsParkID(strParkIDs, strOptUserCode, strOptCode, Bp.ContionString_Burst_Charge_Main);
                        #endregion

                        //组合查询语句
                        strWhere = GetSQL(strWhere, ref strFlag, false);

                        // The fragment is stored only after the temp rows are written, because it
                        // refers to the current strOptCode.
                        Bp.LoginExcelSQL = strWhere;
                    }

                    //查询数据
                    if (hiIsSQLData != "-1")
                    {

                        //指示每页的页码，和每页的尺寸
                        int PageIndex1 = Convert.ToInt32(Dr["page"]);
                        int PageSize1 = Convert.ToInt32(Dr["rows"].ToString());

                        //视图
                        strViewName = "view_HSPR_PreCostsDetailRece_MultiSearchFilter" + strFlag;
                        // Sorted by RoomSign only, with RecdID as the key the paging procedure
                        // uses.
                        ds = GetList(out PageCount, out Counts, strWhere, PageIndex1, PageSize1, "RoomSign", 0, strViewName, "RecdID");
                    }
                    else
                    {
                        M_view_HSPR_PreCostsDetailRece_MultiSearchFilterABC _view_cname = new M_view_HSPR_PreCostsDetailRece_MultiSearchFilterABC();
                        // Provides the one-row model table and a TotalSize of "0" for the -1 path.
                        GetEasyUiDs<M_view_HSPR_PreCostsDetailRece_MultiSearchFilterABC>(_view_cname, ref ds);
                        Bp.LoginExcelSQL = "";
                    }

                    string outAC1 = "0";
                    string outAC2 = "0";
                    string outAC3 = "0";
                    string outAC4 = "0";

                    // This is the database count before folding, as in FeesPaid1.
                    int dataCountAC1 = AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString());//总数据量
                    DataTable dataSourceAC1 = new DataTable();

                    #region 折叠
                    if (strIsCombRow != "1")
                    {
                        dataSourceAC1 = ds.Tables[0];
                    }
                    else
                    {
                        dataSourceAC1 = CombRow(ds.Tables[0]);
                    }
                    #endregion

                    // It is the same rebuild as before the query, because GetSQL ignores its first
                    // argument.
                    strWhere = GetSQL(strWhere, ref strFlag, false);

                    if (hiIsSQLData != "-1")
                    {
                        LoadSumData1(strWhere, strFlag, ref outAC1, ref outAC2);
                        LoadSumData2(strWhere, strFlag, ref outAC3);

                        // LoadSumData3 uses the IsRece true fragment, like the other branches.
                        strWhere = GetSQL(strWhere, ref strFlag, true);
                        LoadSumData3(strWhere, strFlag, ref outAC4);
                    }

                    // The display columns match FeesPaid1, so both grids can share one layout.
                    DataTable dtAC1 = new DataTable();
                    dtAC1.Columns.Add("客户名称", typeof(string));
                    dtAC1.Columns.Add("房屋编号", typeof(string));
                    dtAC1.Columns.Add("车位编号", typeof(string));
                    dtAC1.Columns.Add("车牌号码", typeof(string));
                    dtAC1.Columns.Add("建筑面积", typeof(string));
                    dtAC1.Columns.Add("收款时间", typeof(string));
                    dtAC1.Columns.Add("收据号码", typeof(string));
                    dtAC1.Columns.Add("费用日期", typeof(string));
                    dtAC1.Columns.Add("应收日期", typeof(string));
                    dtAC1.Columns.Add("开始日期", typeof(string));
                    dtAC1.Columns.Add("结束日期", typeof(string));
                    dtAC1.Columns.Add("费用名称", typeof(string));
                    dtAC1.Columns.Add("标准名称", typeof(string));
                    dtAC1.Columns.Add("数量1", typeof(string));
                    dtAC1.Columns.Add("数量2", typeof(string));
                    dtAC1.Columns.Add("收款金额", typeof(string));
                    dtAC1.Columns.Add("合同违约金", typeof(string));
                    dtAC1.Columns.Add("收款人", typeof(string));
                    dtAC1.Columns.Add("备注", typeof(string));

                    dtAC1.Columns.Add("ssje", typeof(string));
                    dtAC1.Columns.Add("wyj", typeof(string));
                    dtAC1.Columns.Add("ysje", typeof(string));
                    dtAC1.Columns.Add("ltje", typeof(string));

                    dtAC1.Columns.Add("ssys", typeof(string));
                    dtAC1.Columns.Add("hjje", typeof(string));

                    // The mapping is the same as FeesPaid1, column for column.
                    foreach (DataRow tem in dataSourceAC1.Rows)
                    {
                        DataRow rowInsert = dtAC1.NewRow();
                        rowInsert["客户名称"] = tem["CustName"].ToString();
                        rowInsert["房屋编号"] = tem["RoomSign"].ToString();
                        rowInsert["车位编号"] = tem["ParkName"].ToString();
                        rowInsert["车牌号码"] = tem["CarSign"].ToString();
                        rowInsert["建筑面积"] = tem["BuildArea"].ToString();
                        rowInsert["收款时间"] = tem["ChargeDate"].ToString();
                        rowInsert["收据号码"] = tem["BillsSign"].ToString();
                        rowInsert["费用日期"] = tem["FeeDueYearMonth"].ToString();
                        rowInsert["应收日期"] = tem["AccountsDueDate"].ToString();
                        rowInsert["开始日期"] = tem["FeesStateDate"].ToString();
                        rowInsert["结束日期"] = tem["FeesEndDate"].ToString();
                        rowInsert["费用名称"] = tem["CostName"].ToString();
                        rowInsert["标准名称"] = tem["StanName"].ToString();
                        rowInsert["数量1"] = tem["CalcAmount"].ToString();
                        rowInsert["数量2"] = tem["CalcAmount2"].ToString();
                        rowInsert["收款金额"] = tem["ChargeAmount"].ToString();
                        rowInsert["合同违约金"] = tem["LateFeeAmount"].ToString();
                        rowInsert["收款人"] = tem["UserName"].ToString();
                        rowInsert["备注"] = tem["ReceMemo"].ToString();
                        if (outAC1 == "")
                        {
                            outAC1 = "0";
                        }
                        rowInsert["ssje"] = outAC1;
                        if (outAC2 == "")
                        {
                            outAC2 = "0";
                        }
                        rowInsert["wyj"] = outAC2;
                        if (outAC3 == "")
                        {
                            outAC3 = "0";
                        }
                        rowInsert["ysje"] = outAC3;
                        if (outAC4 == "")
                        {
                            outAC4 = "0";
                        }
                        rowInsert["ltje"] = outAC4;

                        // ssys is ssje plus ysje, and the same value is repeated on every row.
                        rowInsert["ssys"] = (AppGlobal.StrToDec(outAC1) + AppGlobal.StrToDec(outAC3)).ToString();
                        rowInsert["hjje"] = (AppGlobal.StrToDec(outAC1) + AppGlobal.StrToDec(outAC2) + AppGlobal.StrToDec(outAC3) + AppGlobal.StrToDec(outAC4)).ToString();

                        dtAC1.Rows.Add(rowInsert);
                    }

                    // The grid count is the paging procedure's TotalSize.
                    strResult = JSONHelper.DataTableToEasyUiJson(dataCountAC1, dtAC1);

                    #endregion
                    break;

                // The receipts query writes no temp-table rows in this branch before it builds the
                // fragment.
                case "FeesPaid3":
                    #region 物业收计缴费查询(单据查询)
                    if (hiIsSQLData == "-1")
                    {
                        strWhere = "AND 1<0 ";

                        //固定SQL语句为无效
                        Bp.LoginExcelSQL = "";
                    }
                    else
                    {
                        // With IsRece true, the standard, carpark, cost, parking, due-date and
                        // IsProperty filters are not added.
                        strWhere = GetSQL(strWhere, ref strFlag, true);

                        Bp.LoginExcelSQL = strWhere;
                    }

                    //查询数据
                    if (hiIsSQLData == "-1")
                    {
                        M_view_HSPR_FeesReceipts_MultiSearchFilterABC _view_cname = new M_view_HSPR_FeesReceipts_MultiSearchFilterABC();
                        GetEasyUiDs<M_view_HSPR_FeesReceipts_MultiSearchFilterABC>(_view_cname, ref ds);
                    }
                    else
                    {
                        Bp.LoginExcelSQL = strWhere;
                        //指示每页的页码，和每页的尺寸
                        int PageIndex1 = Convert.ToInt32(Dr["page"]);
                        int PageSize1 = Convert.ToInt32(Dr["rows"].ToString());

                        //视图
                        strViewName = "view_HSPR_FeesReceipts_MultiSearchFilter" + strFlag;
                        // Receipts are keyed by ReceID, not RecdID, for the paging procedure.
                        ds = GetList(out PageCount, out Counts, strWhere, PageIndex1, PageSize1, "RoomSign", 0, strViewName, "ReceID");
                    }

                    // The dataset goes straight to the grid converter, with no mapping and no
                    // totals.
                    strResult = JSONHelper.ToEasyUiGrid(ds);

                    #endregion
                    break;

                // This case does no work; the caller receives an empty string.
                case "FeesPaidSum":
                    #region 物业收计缴费查询(统计查询)
                    strResult = "";
                    #endregion
                    break;

                case "SurplusCre":
                    #region 物业收计缴费查询
                    // The table stays empty, so the grid always reports 0 rows; only the export
                    // fragment is updated.
                    DataTable _SurplusCre = new DataTable();
                    if (hiIsSQLData != "-1")
                    {
                        strWhere = GetSQL(strWhere, ref strFlag, true);

                        Bp.LoginExcelSQL = strWhere;
                    }

                    // Returns a grid with a count of 0 and no rows.
                    strResult = JSONHelper.DataTableToEasyUiJson(_SurplusCre.Rows.Count, _SurplusCre);
                    #endregion
                    break;

                // Prepaid fee detail. GetPrecSQL writes the temp rows and recomputes strFlag
                // itself before the view name is built.
                case "FeesPrec":
                    #region 物业收计缴费查询(费用查询)
                    if (hiIsSQLData != "-1")
                    {

                        // This must run before the next line that builds the view name, because it
                        // overwrites the strFlag field that the name uses.
                        strWhere = GetPrecSQL(strWhere);

                        // Stored for export only after the temp rows are written.
                        Bp.LoginExcelSQL = strWhere;

                        //视图
                        strViewName = "view_HSPR_PreCostsDetail_MultiSearchFilter" + strFlag;

                        //查询数据
                        ds = GetList(out PageCount, out Counts, strWhere, Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "RoomSign,RecdID", 0, strViewName, "RecdID");
                    }
                    else
                    {
                        M_view_HSPR_PreCostsDetail_MultiSearchFilterABC _view_cname = new M_view_HSPR_PreCostsDetail_MultiSearchFilterABC();
                        GetEasyUiDs<M_view_HSPR_PreCostsDetail_MultiSearchFilterABC>(_view_cname, ref ds);
                    }

                    // The grid is returned as queried, with no folding or totals.
                    strResult = JSONHelper.ToEasyUiGrid(ds);
                    #endregion
                    break;

                // Refund search over the AdvanceFeesDetail views. GetAdvancecSQL writes temp rows
                // and sets strFlag through its ref argument.
                case "FeesPaidAdvance":
                    #region 退款查询(预存)
                    if (hiIsSQLData != "-1")
                    {

                        // strFlag is passed by ref, so the recomputed flag is in place before the
                        // view name is concatenated.
                        strWhere = GetAdvancecSQL(strWhere, ref strFlag);

                        Bp.LoginExcelSQL = strWhere;

                        //视图
                        strViewName = "view_HSPR_AdvanceFeesDetail_MultiSearchFilter" + strFlag;

                        //查询数据
                        ds = GetList(out PageCount, out Counts, strWhere, Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "RoomSign,RecdID", 0, strViewName, "RecdID");
                    }
                    else
                    {
                        //固定SQL语句为无效
                        Bp.LoginExcelSQL = "";
                        // The -1 path returns the empty model dataset.
                        M_view_HSPR_AdvanceFeesDetail_MultiSearchFilterABC _view_cname = new M_view_HSPR_AdvanceFeesDetail_MultiSearchFilterABC();
                        GetEasyUiDs<M_view_HSPR_AdvanceFeesDetail_MultiSearchFilterABC>(_view_cname, ref ds);
                    }

                    strResult = JSONHelper.ToEasyUiGrid(ds);
                    #endregion
                    break;

                // Deleted fee rows. GetPaidDelSQL selects IsDelete = 1 and uses no temp tables, so
                // the plain view name has no flag suffix.
                case "FeesDetailDel":
                    #region 删除
                    if (hiIsSQLData != "-1")
                    {
                        // The builder reads only room, customer, cost and date fields; the other
                        // criteria do not apply here.
                        strWhere = GetPaidDelSQL(strWhere);

                        Bp.LoginExcelSQL = strWhere;

                        //视图
                        strViewName = "view_HSPR_FeesDetail_Filter";

                        //查询数据
                        ds = GetList(out PageCount, out Counts, strWhere, Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "RoomSign,RecdID", 0, strViewName, "RecdID");
                    }
                    else
                    {
                        //固定SQL语句为无效
                        Bp.LoginExcelSQL = "";
                        M_view_HSPR_FeesDetail_Filter _view_cname = new M_view_HSPR_FeesDetail_Filter();
                        GetEasyUiDs<M_view_HSPR_FeesDetail_Filter>(_view_cname, ref ds);
                    }

                    strResult = JSONHelper.ToEasyUiGrid(ds);
                    #endregion
                    break;

                // Deleted prepayments whose SourceType is 1, read from the
                // PreCostsDetail_ReceiveFilter view.
                case "PrecFeesDetailDel":
                    #region 预存删除
                    if (hiIsSQLData != "-1")
                    {
                        // Cost IDs here can match the prepayment's own CostID or its allowed
                        // costs. See GetPrecDelSQL.
                        strWhere = GetPrecDelSQL(strWhere);

                        Bp.LoginExcelSQL = strWhere;

                        //视图
                        strViewName = "view_HSPR_PreCostsDetail_ReceiveFilter";

                        //查询数据
                        ds = GetList(out PageCount, out Counts, strWhere, Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "RoomSign,RecdID", 0, strViewName, "RecdID");
                    }
                    else
                    {
                        //固定SQL语句为无效
                        Bp.LoginExcelSQL = "";
                        M_view_HSPR_PreCostsDetail_ReceiveFilter _view_cname = new M_view_HSPR_PreCostsDetail_ReceiveFilter();
                        GetEasyUiDs<M_view_HSPR_PreCostsDetail_ReceiveFilter>(_view_cname, ref ds);
                    }

                    strResult = JSONHelper.ToEasyUiGrid(ds);
                    #endregion
                    break;

                // Customer balance table. Working rows are built per community and user, then
                // queried through the FeesSurplusCutSearch view.
                case "FeesSurplusCut":
                    #region 客户余额表
                    // Only "1" rebuilds the working data. Any other value except -1 queries the
                    // rows left by an earlier rebuild for this user.
                    if (hiIsSQLData == "1")
                    {
                        // The dates are normalised through StrDateToDate and widened to whole
                        // days, like the due-date bounds above.
                        string strStartDate1 = AppGlobal.StrDateToDate(strStartDate) + " 00:00:00";
                        string strEndDate1 = AppGlobal.StrDateToDate(strEndDate) + " 23:59:59";
                        // The four procedures run in this order on the reporting connection: init,
                        // change, receipts, then statist. Each receives the same community, user
                        // and range, with the end date passed as both the fourth and fifth
                        // arguments.
                        new VelneRo(Bp.LoginSQLRpConnStr).HSPR_FeesSurplusCutSearch_InsInit(iCommID, strUserCode, strStartDate1, strEndDate1, strEndDate1);
                        new VelneRo(Bp.LoginSQLRpConnStr).HSPR_FeesSurplusCutSearch_UpdateChange(iCommID, strUserCode, strStartDate1, strEndDate1, strEndDate1);
                        new VelneRo(Bp.LoginSQLRpConnStr).HSPR_FeesSurplusCutSearch_UpdateReceipts(iCommID, strUserCode, strStartDate1, strEndDate1, strEndDate1);
                        new VelneRo(Bp.LoginSQLRpConnStr).HSPR_FeesSurplusCutSearch_UpdateStatist(iCommID, strUserCode, strStartDate1, strEndDate1, strEndDate1);
                    }
                    if (hiIsSQLData != "-1")
                    {
                        //组合查询语句
                        strWhere = " and CommID = " + iCommID + " ";
                        // Rows are limited to the current user's working set; ChkStr processes the
                        // code before it is quoted.
                        strWhere = strWhere + " and UserCode = '" + AppGlobal.ChkStr(strUserCode) + "' ";

                        // A customer ID that parses to 0 adds no filter, so a blank value lists
                        // all customers.
                        if (AppGlobal.StrToLong(strCustID) != 0)
                        {
                            strWhere = strWhere + " and CustID = " + AppGlobal.ChkStr(AppGlobal.StrToLong(strCustID).ToString()) + " ";
                        }
                        if (Data.Columns.Contains("IsDelete"))
                        {
                            // An int's ToString never yields "", so an IsDelete filter is added
                            // whenever the column exists. A blank value parses through StrToInt
                            // before it is used.
                            int isDelete = AppGlobal.StrToInt(Dr["IsDelete"].ToString()); ;
                            if (isDelete.ToString() != "")
                            {
                                strWhere = strWhere + " and IsDelete = " + AppGlobal.ChkStr(isDelete.ToString()) + " ";
                            }
                        }
                        if (Data.Columns.Contains("LiveType"))
                        {
                            int iLiveType = AppGlobal.StrToInt(Dr["LiveType"].ToString());
                            if (iLiveType != 0)
                            {
                                // The column name carries the number: a LiveType of 2 adds "and
                                // LiveType2 = 2".
                                strWhere = strWhere + " and LiveType" + iLiveType.ToString() + " = " + iLiveType.ToString() + " ";
                            }
                        }
                        // Same rule as in GetSQL: a non-zero parse adds the filter, using the raw
                        // string.
                        if (AppGlobal.StrToLong(strCustTypeID) != 0)
                        {
                            strWhere = strWhere + " and CustTypeID = " + AppGlobal.ChkStr(strCustTypeID) + " ";
                        }

                        Bp.LoginExcelSQL = strWhere;

                        //视图
                        strViewName = "view_HSPR_FeesSurplusCutSearch_Filter";

                        //查询数据
                        ds = GetList(out PageCount, out Counts, strWhere, Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "CustID", 0, strViewName, "StatID");
                    }
                    else
                    {
                        // The export fragment is set to a condition that never matches, and no
                        // query is run.
                        strWhere = "1<0";

                        Bp.LoginExcelSQL = strWhere;
                        M_view_HSPR_FeesSurplusCutSearch_Filter _view_cname = new M_view_HSPR_FeesSurplusCutSearch_Filter();
                        GetEasyUiDs<M_view_HSPR_FeesSurplusCutSearch_Filter>(_view_cname, ref ds);
                    }

                    // Returns the paged balance rows, or the empty model dataset.
                    strResult = JSONHelper.ToEasyUiGrid(ds);
                    #endregion
                    break;


            }

            // Empty unless a case assigned a result.
            return strResult;
        }

        /// <summary>
        /// 折叠行
        /// </summary>
        private DataTable CombRow(DataTable dTable)
        {
            #region 折叠并修改日期显示格式

            //折叠数据表结构
            DataTable dtbTemp = dTable.Clone();
            //根据房间id，费用项目id 计费开始日期，计费结束日期正排序原数据
            DataRow[] drs = dTable.Select("", "RoomID,CostID,FeeDueYearMonth,FeesStateDate,FeesEndDate");

            #region 声明变量
            // CombRow walks drs, which is sorted by room, cost, fee month and dates. It merges
            // each run of rows that share cost, customer, room and HandID and whose periods follow
            // day after day. Each merged run becomes one row in dtbTemp.
            int _commID = 0;//小区id
            long _custID = 0;//客户id
            long _roomID = 0;//房间id
            long _costID = 0;//费用项目
            string _feesDueDate = "";//费用划账日期
            string _feesStateDate = "";//计费开始日期
            string _feesEndDate = "";//计费结束日期
            string _chargeDate = "";//收款日期
            decimal _chargeAmount = 0;//费用数据
            decimal _lateFeeAmount = 0;//滞纳金数据
            string _userCode = "";
            string _billsSign = "";
            string _costName = "";
            string _chargeMode = "";
            long _handID = 0;
            string _userName = "";
            string _custName = "";
            long _custTypeID = 0;
            string _roomSign = "";
            string _roomName = "";
            long _chargeTypeID = 0;
            string _parkSign = "";
            string _roomPropertyRights = "";
            string _roomPropertyUses = "";
            string _parkingPropertyUses = "";
            
            // Set when the current row closes a run, either because the next row breaks the key or
            // date chain or because it is the last row.
            bool _isEnd = false;//连续标志
            long _custIDNext = 0;
            long _roomIDNext = 0;
            long _costIDNext = 0;
            long _handIDNext = 0;
            string _feesStateDateNext = "";
            string _feesEndDateNext = "";

            // These accumulators hold the open run; they are reset after each row is emitted.
            decimal _mChargeAmount = 0;//合并 费用数据
            decimal _mLateFeeAmount = 0;//合并 滞纳金数据
            string _mFeeDueYearMonth = "";//合并划账日期
            string _mFeesStateDate = "";//合并计费开始日期
            string _mFeesEndDate = "";//合并计费结束日期

            #endregion



            // _length lets the loop tell whether a next row exists before it reads drs[_index +
            // 1].
            int _length = drs.Length;
            int _index = 0;
            foreach (DataRow dr in drs)
            {
                _commID = AppGlobal.StrToInt(dr["CommID"].ToString());
                _custID = AppGlobal.StrToLong(dr["CustID"].ToString());
                _roomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                _costID = AppGlobal.StrToLong(dr["CostID"].ToString());
                // The dates are normalised through StrDateToDate so they can be compared as
                // strings and parsed back with StrToDate.
                _feesDueDate = AppGlobal.StrDateToDate(dr["FeesDueDate"].ToString());
                _feesStateDate = AppGlobal.StrDateToDate(dr["FeesStateDate"].ToString());
                _feesEndDate = AppGlobal.StrDateToDate(dr["FeesEndDate"].ToString());
                _chargeDate = AppGlobal.StrDateToDate(dr["ChargeDate"].ToString());

                // Amounts are parsed per row and added into the run totals.
                _chargeAmount = AppGlobal.StrToDec(dr["ChargeAmount"].ToString());
                _lateFeeAmount = AppGlobal.StrToDec(dr["LateFeeAmount"].ToString());

                // Text fields are trimmed. They are taken from the row that closes the run, so a
                // merged row shows its last row's values.
                _userCode = dr["UserCode"].ToString().Trim();
                _billsSign = dr["BillsSign"].ToString().Trim();
                _costName = dr["CostName"].ToString().Trim();
                _chargeMode = dr["ChargeMode"].ToString().Trim();
                _handID = AppGlobal.StrToLong(dr["HandID"].ToString());
                _userName = dr["UserName"].ToString().Trim();
                _custName = dr["CustName"].ToString().Trim();
                _custTypeID = AppGlobal.StrToLong(dr["CustTypeID"].ToString());
                _roomSign = dr["RoomSign"].ToString().Trim();
                _roomName = dr["RoomName"].ToString().Trim();
                _chargeTypeID = AppGlobal.StrToLong(dr["ChargeTypeID"].ToString());
                _parkSign = dr["ParkName"].ToString().Trim();
                _roomPropertyRights = dr["RoomPropertyRights"].ToString().Trim();
                _roomPropertyUses = dr["RoomPropertyUses"].ToString().Trim();
                _parkingPropertyUses = dr["ParkingPropertyUses"].ToString().Trim();

                // Only a row with a successor can extend a run; the last row always closes one.
                if (_index < _length - 1)
                {
                    DataRow drNextRow = drs[_index + 1];

                    _custIDNext = AppGlobal.StrToLong(drNextRow["CustID"].ToString());
                    _roomIDNext = AppGlobal.StrToLong(drNextRow["RoomID"].ToString());
                    _costIDNext = AppGlobal.StrToLong(drNextRow["CostID"].ToString());
                    _handIDNext = AppGlobal.StrToLong(drNextRow["HandID"].ToString());
                    _feesStateDateNext = AppGlobal.StrDateToDate(drNextRow["FeesStateDate"].ToString());
                    _feesEndDateNext = AppGlobal.StrDateToDate(drNextRow["FeesEndDate"].ToString());

                    // CustID and HandID are part of the merge key even though the sort does not
                    // order by them, so a change in either breaks the run.
                    if (_costIDNext == _costID && _custIDNext == _custID && _roomIDNext == _roomID && _handIDNext == _handID)
                    {
                        // A run continues only when both the current end date and the next start
                        // date are non-empty.
                        if (_feesStateDateNext != "" && _feesEndDate != "")
                        {
                            // Contiguity requires the next start to be exactly one day after the
                            // current end. Monthly rows ending on the 31st and restarting on the
                            // 1st chain; a gap of two days does not.
                            if (AppGlobal.StrToDate(_feesEndDate).AddDays(1) == AppGlobal.StrToDate(_feesStateDateNext))
                            {
                                // The run's start date is fixed by its first row; later rows only
                                // move the end.
                                if (_mFeesStateDate == "")
                                {
                                    _mFeesStateDate = _feesStateDate;
                                }
                                _mFeesEndDate = _feesEndDate;

                                // The current row is added to the run here. The closing row is
                                // added below, so every row in the run is counted once.
                                _mChargeAmount = _mChargeAmount + _chargeAmount;
                                _mLateFeeAmount = _mLateFeeAmount + _lateFeeAmount;
                                _isEnd = false;
                            }
                            else
                            {
                                // A break in the date chain ends the run at this row.
                                _isEnd = true;
                            }

                        }
                        else
                        {
                            // A missing date also ends the run, so undated rows are never merged.
                            _isEnd = true;
                        }
                    }
                    else
                    {
                        // A key change ends the run.
                        _isEnd = true;
                    }
                }
                else
                {
                    // The final row always flushes whatever is open.
                    _isEnd = true;
                }

                if (_isEnd == true)
                {
                    // A standalone row has no open run, so its own start date becomes the run's
                    // start.
                    if (_mFeesStateDate == "")
                    {
                        _mFeesStateDate = _feesStateDate;
                    }
                    _mFeesEndDate = _feesEndDate;

                    // Both branches produce the run total: three contiguous rows of 100 give 100,
                    // then 200, then 300 when the third row closes the run. A standalone row keeps
                    // its own amount.
                    if (_mChargeAmount != 0)
                    {
                        _mChargeAmount = _mChargeAmount + _chargeAmount;
                    }
                    else
                    {
                        _mChargeAmount = _chargeAmount;
                    }
                    // The late fee accumulates the same way as the charge amount.
                    if (_mLateFeeAmount != 0)
                    {
                        _mLateFeeAmount = _mLateFeeAmount + _lateFeeAmount;
                    }
                    else
                    {
                        _mLateFeeAmount = _lateFeeAmount;
                    }
                    #region 修改日期显示格式
                    // The label is built from the merged start and end dates when both exist, and
                    // falls back to FeesDueDate otherwise.
                    if (_mFeesStateDate != "" && _mFeesEndDate != "")
                    {
                        DateTime dtStart = AppGlobal.StrToDate(_mFeesStateDate);
                        DateTime dtEnd = AppGlobal.StrToDate(_mFeesEndDate);

                        // Year*100+month compares the two dates' year and month as one number, so
                        // only the day may differ.
                        if (dtStart.Year * 100 + dtStart.Month == dtEnd.Year * 100 + dtEnd.Month)
                        {
                            // When the start and end fall in the same month, the label shows the
                            // full year, 年, the month and 月.
                            _mFeeDueYearMonth = dtStart.Year.ToString() + "年" + dtStart.Month.ToString() + "月";
                        }
                        else
                        {
                            // When they span months, each side uses the last two digits of its
                            // year: the start's two-digit year, 年, month, 月, a dash, then the same
                            // for the end.
                            _mFeeDueYearMonth = dtStart.Year.ToString().Substring(2, 2) + "年" + dtStart.Month.ToString() + "月" + "-" + dtEnd.Year.ToString().Substring(2, 2) + "年" + dtEnd.Month.ToString() + "月";
                        }

                    }
                    else
                    {
                        // With no due date either, the label stays empty.
                        if (_feesDueDate != "")
                        {
                            DateTime dateTime = AppGlobal.StrToDate(_feesDueDate);
                            _mFeeDueYearMonth = dateTime.Year.ToString() + "年" + dateTime.Month.ToString() + "月";
                        }
                    }
                    #endregion

                    // Only the key, amount, date, name, receipt, collector, tax rate and rights
                    // columns are copied. The other columns of the cloned schema stay at their
                    // defaults in folded rows.
                    DataRow drNew = dtbTemp.NewRow();

                    // The keys come from the last row of the run, and they are the same for every
                    // row of the run.
                    drNew["CommID"] = _commID;


                    drNew["CostID"] = _costID;
                    drNew["CustID"] = _custID;
                    drNew["RoomID"] = _roomID;
                    drNew["HandID"] = _handID;

                    // Holds the merged totals rather than the last row's amounts.
                    drNew["ChargeAmount"] = _mChargeAmount;
                    drNew["LateFeeAmount"] = _mLateFeeAmount;
                    // Date cells are left at their defaults when the merged value is empty.
                    if (_mFeesStateDate != "")
                    {
                        drNew["FeesStateDate"] = _mFeesStateDate;
                    }
                    if (_mFeesEndDate != "")
                    {
                        drNew["FeesEndDate"] = _mFeesEndDate;
                    }
                    drNew["FeeDueYearMonth"] = _mFeeDueYearMonth;
                    drNew["CostName"] = _costName;
                    drNew["ChargeMode"] = _chargeMode;
                    drNew["CustName"] = _custName;
                    drNew["CustTypeID"] = _custTypeID;
                    drNew["RoomSign"] = _roomSign;
                    drNew["RoomName"] = _roomName;
                    drNew["ChargeTypeID"] = _chargeTypeID;
                    drNew["ParkName"] = _parkSign;
                    drNew["RoomPropertyRights"] = _roomPropertyRights;
                    drNew["RoomPropertyUses"] = _roomPropertyUses;
                    drNew["ParkingPropertyUses"] = _parkingPropertyUses;
                    // ChargeDate is copied as the raw cell from the closing row, not as the
                    // normalised string.
                    drNew["ChargeDate"] = dr["ChargeDate"];
                    drNew["BillsSign"] = _billsSign;
                    drNew["UserName"] = _userName;
                    // The VAT and parking rights columns are optional in the source views. They
                    // are copied only when the cloned schema has them, so the same method serves
                    // all three branches.
                    if (dtbTemp.Columns.Contains("增值税率"))
                    {
                        drNew["增值税率"] = dr["增值税率"];
                    }
                    if (dtbTemp.Columns.Contains("ParkingPropertyRights"))
                    {
                        drNew["ParkingPropertyRights"] = dr["ParkingPropertyRights"];
                    }

                    
                    dtbTemp.Rows.Add(drNew);
                    // AcceptChanges marks each added row unchanged right away.
                    dtbTemp.AcceptChanges();

                    //状态初始化
                    _mChargeAmount = 0;
                    // Resetting these fields ensures the next run starts empty.
                    _mLateFeeAmount = 0;
                    _mFeeDueYearMonth = "";
                    _mFeesStateDate = "";
                    _mFeesEndDate = "";
                    _isEnd = false;
                }
                // _index follows foreach so the look-ahead can read the next row.
                _index++;
            }
            #endregion
            // Rows come back in sorted key order, with one row per merged run.
            return dtbTemp;
        }
        #region 其他方法

        /// <summary>
        /// 分页检索 
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="StrCondition">检索条件</param>
        /// <param name="PageIndex">当前页编号</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="Sort">0升序，1降序</param>
        /// <returns>一个DataSet，包含一个Table。</returns>
        public DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView, string SQLParaKey)
        {
            // Sets the static DbHelperSQL connection to the read connection before calling the
            // paging procedure on a DbHelperSQLP built for the same read connection.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.ContionString_Burst_Charge_Read.ToString();
            // The order of these parameters matters: the Value assignments and the output reads
            // below address them by position.
            SqlParameter[] parameters =
                        {
                            new SqlParameter("@FldName", SqlDbType.VarChar, 255)
                            ,new SqlParameter("@PageSize", SqlDbType.Int)
                            ,new SqlParameter("@PageIndex", SqlDbType.Int)
                            ,new SqlParameter("@FldSort", SqlDbType.VarChar, 1000)
                            ,new SqlParameter("@Sort", SqlDbType.Int)
                            ,new SqlParameter("@StrCondition", SqlDbType.VarChar, 8000)
                            ,new SqlParameter("@Id", SqlDbType.VarChar,50)
                            ,new SqlParameter("@PageCount", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null)
                            ,new SqlParameter("@Counts", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null)
                        };

            // "*" selects every column of the inner SELECT.
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // WHERE 1=1 lets each fragment start with "and". A fragment such as " and CommID = 5"
            // gives "SELECT * FROM view WHERE 1=1  and CommID = 5". The parameter is declared as
            // VarChar(8000).
            parameters[5].Value = "SELECT * FROM " + SQLView + " WHERE 1=1 " + StrCondition;
            // The key column passed to the procedure, such as RecdID, ReceID or StatID.
            parameters[6].Value = SQLParaKey;

            // The result tables are named from "RetDataSet". Callers read TotalSize from
            // Tables[1], so they expect a second table in the procedure result.
            DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Read).RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");
            // The output parameters are read only after RunProcedure returns; Convert.ToInt32
            // gives 0 for a null value.
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);

            return ds;
        }
        /// <summary>
        /// Identical to GetList except that it runs against LoginSQLRpConnStr, the connection
        /// NewFeesPaid uses for its temp-table inserts and sums.
        /// </summary>
        public DataSet GetList2(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView, string SQLParaKey)
        {
            // Sets the static connection before the call, as GetList does.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLRpConnStr.ToString();
            SqlParameter[] parameters =
                        {
                            new SqlParameter("@FldName", SqlDbType.VarChar, 255)
                            ,new SqlParameter("@PageSize", SqlDbType.Int)
                            ,new SqlParameter("@PageIndex", SqlDbType.Int)
                            ,new SqlParameter("@FldSort", SqlDbType.VarChar, 1000)
                            ,new SqlParameter("@Sort", SqlDbType.Int)
                            ,new SqlParameter("@StrCondition", SqlDbType.VarChar, 8000)
                            ,new SqlParameter("@Id", SqlDbType.VarChar,50)
                            ,new SqlParameter("@PageCount", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null)
                            ,new SqlParameter("@Counts", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null)
                        };

            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            parameters[5].Value = "SELECT * FROM " + SQLView + " WHERE 1=1 " + StrCondition;
            parameters[6].Value = SQLParaKey;

            // Runs the same paging procedure on the reporting connection.
            DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);

            return ds;
        }

        /// <summary>
        /// 汇总
        /// </summary>
        /// <param name="strSQL"></param>
        private void LoadSumData1(string strSQL, string strFlag, ref string ChargeAmount1, ref string LateFeeAmount1)
        {
            #region 物业收费缴费查询
            // Runs the fees-detail sum procedure with the caller's fragment and view flag; callers
            // pass the IsRece false fragment.
            DataTable dt = new VelneRo(Bp.LoginSQLRpConnStr).HSPR_FeesDetail_MultiSearchSumFilter(strSQL, strFlag);

            // Defaults to "0" when no row comes back. A NULL cell still turns into "", which
            // Operate then changes to "0".
            ChargeAmount1 = "0";
            LateFeeAmount1 = "0";
            if (dt.Rows.Count > 0)
            {
                ChargeAmount1 = dt.Rows[0]["ChargeAmount"].ToString();
                LateFeeAmount1 = dt.Rows[0]["LateFeeAmount"].ToString();
            }
            // The table is released once the two values are copied out.
            dt.Dispose();
            #endregion
        }

        /// <summary>
        /// 汇总
        /// </summary>
        /// <param name="strSQL"></param>
        private void LoadSumData2(string strSQL, string strFlag, ref string ChargeAmount2)
        {
            #region 物业收费缴费查询
            ChargeAmount2 = "0";
            // The prepaid sum uses the same fragment and flag as LoadSumData1.
            DataTable dt = new VelneRo(Bp.LoginSQLRpConnStr).HSPR_PreCostsDetailRece_MultiSearchSumFilter(strSQL, strFlag);

            if (dt.Rows.Count > 0)
            {
                ChargeAmount2 = dt.Rows[0]["ChargeAmount"].ToString();
            }
            dt.Dispose();
            #endregion
        }

        /// <summary>
        /// Reads PerSurplus from the receipts sum procedure. Callers pass the IsRece true fragment.
        /// </summary>
        private void LoadSumData3(string strSQL, string strFlag, ref string PerSurplus)
        {
            #region 物业收费缴费查询
            // Uses the reporting connection, like every LoadSumData method.
            DataTable dt = new VelneRo(Bp.LoginSQLRpConnStr).HSPR_FeesReceipts_MultiSearchSumFilter(strSQL, strFlag);

            PerSurplus = "0";
            if (dt.Rows.Count > 0)
            {
                PerSurplus = dt.Rows[0]["PerSurplus"].ToString();
            }
            dt.Dispose();
            #endregion
        }

        /// <summary>
        /// Reads PrecAmount from the prepaid-detail sum procedure. Only NewFeesPaid calls it, for
        /// ycje.
        /// </summary>
        private void LoadSumData4(string strSQL, string strFlag, ref string PrecAmount)
        {
            #region 物业收费缴费查询
            DataTable dt = new VelneRo(Bp.LoginSQLRpConnStr).HSPR_PreCostsDetail_MultiSearchSumFilter(strSQL, strFlag);

            PrecAmount = "0";
            if (dt.Rows.Count > 0)
            {
                PrecAmount = dt.Rows[0]["PrecAmount"].ToString();
            }
            dt.Dispose();
            #endregion
        }

        /// <summary>
        /// 组合查询语句
        /// </summary>
        /// <param name="IsRece">是否缴费查询</param>
        private string GetSQL(string strSQL, ref string strFlag, bool IsRece)
        {
            // Always starts from the login community and non-deleted rows, replacing whatever
            // strSQL held. Every clause below begins with "and" so it can follow WHERE 1=1.
            strSQL = "  and CommID = " + Bp.LoginCommID + " and IsDelete = 0 ";

            if (strRegionSNums != "")
            {
                // Region numbers are stripped by SqlIdList before they go inside in (...).
                strSQL = strSQL + " and RegionSNum in (" + SqlIdList(strRegionSNums) + ") ";
            }
            // A filter is added only for a non-zero parse. The raw string is appended.
            if (AppGlobal.StrToLong(strCustTypeID) != 0)
            {
                strSQL = strSQL + " and CustTypeID = " + strCustTypeID + " ";
            }
            if (AppGlobal.StrToLong(strChargeTypeID) != 0)
            {
                strSQL = strSQL + " and ChargeTypeID = " + strChargeTypeID + " ";
            }

            // The code packs two columns into one value: 1003 becomes 1003 % 1000 = 3 and filters
            // RoomState = 3, while 3 filters NowRoomState = 3. A value of 0 adds nothing.
            int iRoomState = AppGlobal.StrToInt(strRoomState);
            if (iRoomState != 0)
            {
                if (iRoomState >= 1000)
                {
                    iRoomState = iRoomState % 1000;
                    strSQL = strSQL + " and RoomState = " + iRoomState.ToString() + " ";
                }
                else
                {
                    strSQL = strSQL + " and NowRoomState = " + iRoomState.ToString() + " ";
                }
            }
            // Text values are quoted after SqlText doubles any single quotes.
            if (strBuildType != "")
            {
                strSQL = strSQL + " and BuildType = '" + SqlText(strBuildType) + "'";
            }
            // Uses = with the SqlIdList result, so a single ID is expected.
            if (strRoomID != "")
            {
                strSQL = strSQL + " And RoomID = " + SqlIdList(strRoomID) + " ";
            }
            if (strCustID != "")
            {
                strSQL = strSQL + " And CustID = " + SqlIdList(strCustID) + " ";
            }
            if (strBankName != "")
            {
                strSQL = strSQL + " And BankName = '" + SqlText(strBankName) + "' ";
            }
            // The blocks guarded by IsRece false apply only to fee-detail fragments. Receipt
            // fragments built with true leave them out.
            if (IsRece == false)
            {
                if (strStanIDs != "")
                {
                    strSQL = strSQL + " And StanID in (" + SqlIdList(strStanIDs) + ") ";
                }
                if (strCarparkIDs != "")
                {
                    strSQL = strSQL + " And CarparkID in (" + SqlIdList(strCarparkIDs) + ") ";
                }
                if (strCostIDs != "")
                {
                    // Matches rows tagged in the temp table with this call's user and strOptCode,
                    // so InsCostID must have run with the same values.
                    strSQL = strSQL + " and OptUserCode_ee = '" + strOptUserCode + "' and OptCode_ee = '" + strOptCode + "' ";
                }
            }
            // The room temp-table filter applies in both modes, so a receipt fragment still needs
            // InsRoomID to have run for this strOptCode.
            if (strRoomIDs != "")
            {
                strSQL = strSQL + " and OptUserCode_mm = '" + strOptUserCode + "' and OptCode_mm = '" + strOptCode + "' ";
            }
            if (IsRece == false)
            {
                if (strParkIDs != "")
                {
                    strSQL = strSQL + " and OptUserCode_nn = '" + strOptUserCode + "' and OptCode_nn = '" + strOptCode + "' ";
                }
            }
            // Both dates must be set; a single date adds no filter.
            if (strStartDate != "" && strEndDate != "")
            {
                strSQL = strSQL + " And ChargeDate between '" + SqlText(strStartDate) + "' and '" + SqlText(strEndDate) + "' ";
            }
            if (IsRece == false)
            {
                if (strFeesDueStartDate != "" && strFeesDueEndDate != "")
                {
                    // A FeesDateType of 1 bounds FeesDueDate; any other value bounds
                    // AccountsDueDate with the same whole-day values.
                    if (iFeesDateType.ToString() == "1")
                    {
                        strSQL = strSQL + " And FeesDueDate between '" + SqlText(strFeesDueStartDate) + "' and '" + SqlText(strFeesDueEndDate) + "' ";
                    }
                    else
                    {
                        strSQL = strSQL + " And AccountsDueDate between '" + SqlText(strFeesDueStartDate) + "' and '" + SqlText(strFeesDueEndDate) + "' ";
                    }
                }
            }
            // KeyAll and empty both mean "any collector".
            if (strChargeUserCode != AppGlobal.KeyAll && strChargeUserCode != "")
            {
                strSQL = strSQL + " And UserCode = '" + SqlText(strChargeUserCode) + "' ";
            }
            if (strChargeMode != AppGlobal.KeyAll && strChargeMode != "")
            {
                strSQL = strSQL + " And ChargeMode = '" + SqlText(strChargeMode) + "' ";
            }
            // Either end of the bill range can be set alone.
            if (strStartBillsSign != "")
            {
                strSQL = strSQL + " And BillsSign >= '" + SqlText(strStartBillsSign) + "' ";
            }
            if (strEndBillsSign != "")
            {
                strSQL = strSQL + " And BillsSign <= '" + SqlText(strEndBillsSign) + "' ";
            }
            if (IsRece == false)
            {
                if (strIsProperty.ToString() != "")
                {
                    int iIsProperty = AppGlobal.StrToInt(strIsProperty);
                    // Parses the flag to int, so a non-numeric value becomes whatever StrToInt
                    // returns for it.
                    strSQL = strSQL + " And isnull(IsProperty,0) = " + iIsProperty.ToString() + " ";
                }
            }
            if (strRenderType.ToString() != "")
            {
                int iRenderType = AppGlobal.StrToInt(strRenderType);
                // isnull(RenderType,1) counts null rows as 1, so a filter of 1 includes them.
                strSQL = strSQL + " And isnull(RenderType,1) = " + iRenderType.ToString() + " ";
            }
            if (FeesTypeName.ToString() != "")
            {
                strSQL += " And FeesTypeName = '" + SqlText(FeesTypeName.ToString()) + "' ";
            }

            // The quoted value is followed by a space inside the quotes.
            if (propertyUses != "")
            {
                strSQL = strSQL + " and RoomPropertyUses ='" + SqlText(propertyUses) + " '";
            }
            if (propertyRights != "")
            {
                strSQL = strSQL + " and RoomPropertyRights ='" + SqlText(propertyRights) + " '";
            }
            if (ParkingPropertyRights != "")
            {
                strSQL = strSQL + " and ParkingPropertyRights ='" + SqlText(ParkingPropertyRights) + " '";
            }
            // Returns the complete fragment; the ref strFlag is left unchanged.
            return strSQL;
        }

        /// <summary>
        /// 预存查询检索语句
        /// </summary>
        private string GetPrecSQL(string strSQL)
        {
            //费用项目多选
            AppGlobal.InsCostID(strCostIDs, strOptUserCode, strOptCode ,Bp.ContionString_Burst_Charge_Main);
            //住宅房屋房屋多选
            AppGlobal.InsRoomID(strRoomIDs, strOptUserCode, strOptCode ,Bp.ContionString_Burst_Charge_Main);
            //车位房屋
            AppGlobal.InsParkID(strParkIDs, strOptUserCode, strOptCode, Bp.ContionString_Burst_Charge_Main);

            // Writes the field strFlag, so the prepaid view name in Operate uses the flag from
            // this call.
            strFlag = AppGlobal.GetViewSearchFlag(strCostIDs, strRoomIDs, strParkIDs);

            // isnull(SourceType,0) = 0 keeps rows with a null SourceType. The AccountWay clause
            // below limits rows to prepayments and refunds.
            strSQL = "  and CommID = " + Bp.LoginCommID + " and IsDelete = 0 and isnull(SourceType,0) = 0 ";
            // The two AccountWay values come from TypeRule.TWAccountWay and are inserted as text.
            strSQL = strSQL + " and (AccountWay = " + TypeRule.TWAccountWay.PreCosts.ToString() + " or AccountWay = " + TypeRule.TWAccountWay.PreRefund.ToString() + ")";

            if (strRegionSNums != "")
            {
                strSQL = strSQL + " and RegionSNum in (" + SqlIdList(strRegionSNums) + ") ";
            }
            if (AppGlobal.StrToLong(strCustTypeID) != 0)
            {
                strSQL = strSQL + " and CustTypeID = " + strCustTypeID + " ";
            }
            if (AppGlobal.StrToLong(strChargeTypeID) != 0)
            {
                strSQL = strSQL + " and ChargeTypeID = " + strChargeTypeID + " ";
            }

            int iRoomState = AppGlobal.StrToInt(strRoomState);
            if (iRoomState != 0)
            {
                if (iRoomState >= 1000)
                {
                    iRoomState = iRoomState % 1000;
                    strSQL = strSQL + " and RoomState = " + iRoomState.ToString() + " ";
                }
                else
                {
                    strSQL = strSQL + " and NowRoomState = " + iRoomState.ToString() + " ";
                }
            }
            if (strBuildType != "")
            {
                strSQL = strSQL + " and BuildType = '" + SqlText(strBuildType) + "'";
            }
            if (strRoomID != "")
            {
                strSQL = strSQL + " And RoomID = " + SqlIdList(strRoomID) + " ";
            }
            if (strCustID != "")
            {
                strSQL = strSQL + " And CustID = " + SqlIdList(strCustID) + " ";
            }
            // Unlike GetSQL, every multi-select filter here applies without an IsRece switch.
            if (strCarparkIDs != "")
            {
                strSQL = strSQL + " And CarparkID in (" + SqlIdList(strCarparkIDs) + ") ";
            }
            if (strRoomIDs != "")
            {
                strSQL = strSQL + " and OptUserCode_mm = '" + strOptUserCode + "' and OptCode_mm = '" + strOptCode + "' ";
            }
            if (strParkIDs != "")
            {
                strSQL = strSQL + " and OptUserCode_nn = '" + strOptUserCode + "' and OptCode_nn = '" + strOptCode + "' ";
            }
            // The cost temp-table filter is wrapped in parentheses, which does not change its
            // meaning.
            if (strCostIDs != "")
            {
                strSQL = strSQL + " and (OptUserCode_ee = '" + strOptUserCode + "' and OptCode_ee = '" + strOptCode + "') ";
            }
            if (strStartDate != "" && strEndDate != "")
            {
                // Prepayments are bounded by PrecDate, not ChargeDate.
                strSQL = strSQL + " And PrecDate between '" + SqlText(strStartDate) + "' and '" + SqlText(strEndDate) + "' ";
            }
            if (strChargeUserCode != AppGlobal.KeyAll && strChargeUserCode != "")
            {
                strSQL = strSQL + " And UserCode = '" + SqlText(strChargeUserCode) + "' ";
            }
            if (strChargeMode != AppGlobal.KeyAll && strChargeMode != "")
            {
                strSQL = strSQL + " And ChargeMode = '" + SqlText(strChargeMode) + "' ";
            }
            if (strStartBillsSign != "")
            {
                strSQL = strSQL + " And BillsSign >= '" + SqlText(strStartBillsSign) + "' ";
            }
            if (strEndBillsSign != "")
            {
                strSQL = strSQL + " And BillsSign <= '" + SqlText(strEndBillsSign) + "' ";
            }
            if (propertyUses != "")
            {
                strSQL = strSQL + " and RoomPropertyUses ='" + SqlText(propertyUses) + "' ";
            }
            if (propertyRights != "")
            {
                strSQL = strSQL + " and RoomPropertyRights ='" + SqlText(propertyRights) + "' ";
            }
            if (ParkingPropertyRights != "")
            {
                strSQL = strSQL + " and ParkingPropertyRights ='" + SqlText(ParkingPropertyRights) + "' ";
            }
            return strSQL;
        }

        /// <summary>
        /// 退款查询(预存)
        /// </summary>
        /// <param name="strSQL"></param>
        /// <param name="strFlag"></param>
        private string GetAdvancecSQL(string strSQL, ref string strFlag)
        {
            //费用项目多选
            AppGlobal.InsCostID(strCostIDs, strOptUserCode, strOptCode ,Bp.ContionString_Burst_Charge_Main);
            //住宅房屋房屋多选
            AppGlobal.InsRoomID(strRoomIDs, strOptUserCode, strOptCode, Bp.ContionString_Burst_Charge_Main);
            //车位房屋
            AppGlobal.InsParkID(strParkIDs, strOptUserCode, strOptCode, Bp.ContionString_Burst_Charge_Main);

            // Assigns through the ref parameter, so the caller's strFlag holds the new flag when
            // this returns.
            strFlag = AppGlobal.GetViewSearchFlag(strCostIDs, strRoomIDs, strParkIDs);


            // Refund rows start from the community and non-deleted filters and have no SourceType
            // or AccountWay clause.
            strSQL = "  and CommID = " + Bp.LoginCommID + " and IsDelete = 0 ";   
            if (strRegionSNums != "")
            {
                strSQL = strSQL + " and RegionSNum in (" + SqlIdList(strRegionSNums) + ") ";
            }
            if (AppGlobal.StrToLong(strCustTypeID) != 0)
            {
                strSQL = strSQL + " and CustTypeID = " + strCustTypeID + " ";
            }
            if (AppGlobal.StrToLong(strChargeTypeID) != 0)
            {
                strSQL = strSQL + " and ChargeTypeID = " + strChargeTypeID + " ";
            }

            int iRoomState = AppGlobal.StrToInt(strRoomState);
            if (iRoomState != 0)
            {
                if (iRoomState >= 1000)
                {
                    iRoomState = iRoomState % 1000;
                    strSQL = strSQL + " and RoomState = " + iRoomState.ToString() + " ";
                }
                else
                {
                    strSQL = strSQL + " and NowRoomState = " + iRoomState.ToString() + " ";
                }
            }
            if (strBuildType != "")
            {
                strSQL = strSQL + " and BuildType = '" + SqlText(strBuildType) + "'";
            }
            if (strRoomID != "")
            {
                strSQL = strSQL + " And RoomID = " + SqlIdList(strRoomID) + " ";
            }
            if (strCustID != "")
            {
                strSQL = strSQL + " And CustID = " + SqlIdList(strCustID) + " ";
            }
            // Standard IDs are matched directly with StanID in (...), as in GetSQL with IsRece
            // false.
            if (strStanIDs != "")
            {
                strSQL = strSQL + " And StanID in (" + SqlIdList(strStanIDs) + ") ";
            }
            if (strCarparkIDs != "")
            {
                strSQL = strSQL + " And CarparkID in (" + SqlIdList(strCarparkIDs) + ") ";
            }
            if (strCostIDs != "")
            {
                strSQL = strSQL + " and OptUserCode_ee = '" + strOptUserCode + "' and OptCode_ee = '" + strOptCode + "' ";
            }
            if (strRoomIDs != "")
            {
                strSQL = strSQL + " and OptUserCode_mm = '" + strOptUserCode + "' and OptCode_mm = '" + strOptCode + "' ";
            }
            if (strParkIDs != "")
            {
                strSQL = strSQL + " and OptUserCode_nn = '" + strOptUserCode + "' and OptCode_nn = '" + strOptCode + "' ";
            }
            if (strStartDate != "" && strEndDate != "")
            {
                // Refunds are bounded by ChargeDate.
                strSQL = strSQL + " And ChargeDate between '" + SqlText(strStartDate) + "' and '" + SqlText(strEndDate) + "' ";
            }
            if (strChargeUserCode != AppGlobal.KeyAll && strChargeUserCode != "")
            {
                strSQL = strSQL + " And UserCode = '" + SqlText(strChargeUserCode) + "' ";
            }
            if (strChargeMode != AppGlobal.KeyAll && strChargeMode != "")
            {
                strSQL = strSQL + " And ChargeMode = '" + SqlText(strChargeMode) + "' ";
            }
            if (strStartBillsSign != "")
            {
                strSQL = strSQL + " And BillsSign >= '" + SqlText(strStartBillsSign) + "' ";
            }
            if (strEndBillsSign != "")
            {
                strSQL = strSQL + " And BillsSign <= '" + SqlText(strEndBillsSign) + "' ";
            }
            if (propertyUses != "")
            {
                strSQL = strSQL + " and RoomPropertyUses ='" + SqlText(propertyUses) + "' ";
            }
            if (propertyRights != "")
            {
                strSQL = strSQL + " and RoomPropertyRights ='" + SqlText(propertyRights) + " '";
            }
            if (ParkingPropertyRights != "")
            {
                strSQL = strSQL + " and ParkingPropertyRights ='" + SqlText(ParkingPropertyRights) + "' ";
            }
            return strSQL;
        }

        /// <summary>
        /// 费用删除检索语句
        /// </summary>
        /// <param name="strSQL"></param>
        private string GetPaidDelSQL(string strSQL)
        {
            // Selects deleted rows only, and unlike the other builders it puts cost IDs straight
            // into CostID in (...) with no temp table.
            strSQL = "  and CommID = " + Bp.LoginCommID + " and IsDelete = 1 ";
            if (strRoomID != "")
            {
                strSQL = strSQL + " And RoomID = " + SqlIdList(strRoomID) + " ";
            }
            if (strCustID != "")
            {
                strSQL = strSQL + " And CustID = " + SqlIdList(strCustID) + " ";
            }
            if (strCostIDs != "")
            {
                strSQL = strSQL + " And CostID in (" + SqlIdList(strCostIDs) + ") ";
            }
            if (strStartDate != "" && strEndDate != "")
            {
                // A FeesDateType of 1 bounds AuditDate; any other value bounds ChargeDate.
                if (iFeesDateType.ToString() == "1")
                {
                    strSQL = strSQL + " And AuditDate between '" + SqlText(strStartDate) + "' and '" + SqlText(strEndDate) + "' ";
                }
                else
                {
                    strSQL = strSQL + " And ChargeDate between '" + SqlText(strStartDate) + "' and '" + SqlText(strEndDate) + "' ";
                }
            }
            return strSQL;
        }

        /// <summary>
        /// 预存费用删除检索语句
        /// </summary>
        /// <param name="strSQL"></param>
        private string GetPrecDelSQL(string strSQL)
        {
            // Selects deleted prepayments whose SourceType is 1 and whose AccountWay is PreCosts
            // or PreRefund.
            strSQL = "  and CommID = " + Bp.LoginCommID + " and IsDelete = 1 and SourceType = 1 ";
            strSQL = strSQL + " and (AccountWay = " + TypeRule.TWAccountWay.PreCosts.ToString() + " or AccountWay = " + TypeRule.TWAccountWay.PreRefund.ToString() + ")";
            if (strRoomID != "")
            {
                strSQL = strSQL + " And RoomID = " + SqlIdList(strRoomID) + " ";
            }
            if (strCustID != "")
            {
                strSQL = strSQL + " And CustID = " + SqlIdList(strCustID) + " ";
            }
            if (strCostIDs != "")
            {
                // The range is built by string concatenation: a LoginCommID of 12 gives PrecID
                // between 12000000000000 and 12900000000000. The same cost list is applied to
                // CostID and to CanCostID.
                strSQL = strSQL + " And (CostID in (" + SqlIdList(strCostIDs) + ") or PrecID in (select PrecID from Tb_HSPR_PreCostsCan where PrecID between " + Bp.LoginCommID + "000000000000 and " + Bp.LoginCommID + "900000000000 and CanCostID in (" + SqlIdList(strCostIDs) + ")) ) ";
            }
            if (strStartDate != "" && strEndDate != "")
            {
                // Deleted prepayments are bounded by PrecDate.
                strSQL = strSQL + " And PrecDate between '" + SqlText(strStartDate) + "' and '" + SqlText(strEndDate) + "' ";
            }
            return strSQL;
        }

        /// <summary>
        /// 转义查询条件中的字符串值
        /// </summary>
        private static string SqlText(string value)
        {
            // Null and empty input are returned unchanged, so callers can pass empty fields.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            // Doubles each single quote, so "a'b" becomes "a''b" and stays one SQL string literal.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// 只保留编号列表中的数字、逗号、负号和空格
        /// </summary>
        private static string SqlIdList(string value)
        {
            // Null and empty input are returned unchanged.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            StringBuilder sb = new StringBuilder();
            foreach (char ch in value)
            {
                // Characters outside the allowed set are dropped: "3, 7x" becomes "3, 7", and
                // "5|7" becomes "57".
                if ((ch >= '0' && ch <= '9') || ch == ',' || ch == '-' || ch == ' ')
                {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 总条数为0时返回该视图
        /// </summary>
        private DataTable DataTableTotalSize()
        {
            // Builds the one-row TotalSize table that callers read through ds.Tables[1].Rows[0].
            DataTable dt = new DataTable();
            dt.Columns.Add("TotalSize", typeof(string));
            DataRow dr = dt.NewRow();
            // Stored as the string "0", which StrToInt turns into a count of 0.
            dr["TotalSize"] = "0";
            dt.Rows.Add(dr);
            return dt;
        }

        /// <summary>
        /// 设置空数据
        /// </summary>
        private void GetEasyUiDs<T>(T t, ref DataSet Ds)
        {
            // Wraps the single model object in a list, because ToDataSet1 takes a list.
            List<T> list = new List<T>();
            list.Add(t);
            // Ds is replaced entirely, so any earlier dataset is discarded.
            Ds = Common.AppUitls.Current.ToDataSet1(list, "RetDataSet");
            // Adds the second table that Operate reads for TotalSize, so the -1 path gives the
            // same table layout as a paged query.
            Ds.Tables.Add(DataTableTotalSize());
        }
        #endregion
        #endregion
    }
}
