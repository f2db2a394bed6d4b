/*
 * Answers a client request made of an operation code plus a DataTable, and hands back a string:
 * usually EasyUI grid JSON, a plain JSON array, a "0"/"-1" status, or a Chinese save message.
 * Operate reads the first row of the table and sends the request, by exact OpType string, to a
 * handler; some handlers get only that row and others get the whole table so they can check which
 * columns were sent. Most list handlers build a WHERE fragment that starts with the login
 * community (Bp.LoginCommID) and/or a soft-delete test, then add one condition for each request
 * column that is present and not empty. They pass the fragment to BaseGetData.GetList over a
 * filter view and serialize the page it returns. Saves pick Insert or Update from an OpType
 * column. Deletes go through BLL classes or a parameterized Dapper statement, and exceptions are
 * caught and turned into failure strings.
 */
using System;
using System.Data;
using ELBELIA.Model;
using ELBELIA.BLL;
using System.Web;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using Dapper;
using System.Security.Cryptography;
using System.Web.Security;
using System.Net.Mail;
using System.DirectoryServices;
using DapperExtensions;

namespace Libraries
{
    public partial class RoomRental : PubInfo
    {
        /// <summary>
        /// Reads Data.Rows[0] before the switch, so an input table with no rows throws before any
        /// handler runs. The Tree, ds and sbSQL locals are never read by the switch. Each case sets
        /// Jstr once and breaks, so exactly one handler runs for a known OpType.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string Jstr = "";
            EasyUiTree Tree = new EasyUiTree();
            DataSet ds = new DataSet();
            // Handlers that take a DataRow see only this first row. Handlers that take the whole
            // table also read row 0, but use Data.Columns to tell a missing column from an empty
            // one.
            DataRow dr = Data.Rows[0];
            StringBuilder sbSQL = new StringBuilder();


            #region 清洁项目设置

            // Matching is exact and case-sensitive. An OpType with different casing or stray
            // spaces falls through every case and leaves Jstr as "".
            switch (OpType)
            {
                case "GetModelByIDSingleDecoration":
                    Jstr = GetModelByIDSingleDecoration(dr);
                    break;
                case "EditSingleDecoration":
                    Jstr = EditSingleDecoration(dr);
                    break;
                case "DelSingleDecoration":
                    Jstr = DelSingleDecoration(dr);
                    break;
                case "EditSingleDecorationStaff":
                    Jstr = EditSingleDecorationStaff(dr);
                    break;
                case "GetListSingleDecorationStaff":
                    Jstr = GetListSingleDecorationStaff(dr);
                    break;
                case "DelSingleDecorationStaff":
                    Jstr = DelSingleDecorationStaff(dr);
                    break;
                case "EditSingleDecorationMaterial":
                    Jstr = EditSingleDecorationMaterial(dr);
                    break;
                case "GetListSingleDecorationMaterial":
                    Jstr = GetListSingleDecorationMaterial(dr);
                    break;
                case "DelSingleDecorationMaterial":
                    Jstr = DelSingleDecorationMaterial(dr);
                    break;

                #region [20180724房屋租金自定义设置]

                case "RoomRentalSettingList":
                    Jstr = RoomRentalSettingList(Data);
                    break;

                case "RoomRentalSettingIns":
                    Jstr = RoomRentalSettingIns(Data);
                    break;
                #endregion
                #region 房屋租赁
                case "LeaseContractNewFilterList":
                    Jstr = LeaseContractNewFilterList(Data);
                    break;
                #endregion

                #region 房屋租赁
                case "LeaseRoomList":
                    Jstr = LeaseRoomList(Data);
                    break;
                case "LeaseRoomCostStanList":
                    Jstr = LeaseRoomCostStanList(Data);
                    break;

                case "LeaseCustomerLive":
                    Jstr = LeaseCustomerLive(Data);
                    break;

                case "LeaseCustomerLiveHis":
                    Jstr = LeaseCustomerLiveHis(Data);
                    break;

                case "LeaseRoomUpdate":
                    Jstr = LeaseRoomUpdate(Data);
                    break;

                case "LeaseRoomReletDetailInsert":
                    Jstr = LeaseRoomReletDetailInsert(Data);
                    break;

                #endregion
                #region 合同管理
                case "LeaseContractNewList":
                    Jstr = LeaseContractNewList(Data);
                    break;

                case "LeaseContractSettingList":
                    Jstr = LeaseContractSettingList(Data);
                    break;

                case "GetSpqkList":
                    Jstr = GetSpqkList(Data);
                    break;

                case "EditRenoCustFile":
                    Jstr = EditRenoCustFile(dr);
                    break;


                case "DelRenoCustFile":
                    Jstr = DelRenoCustFile(dr);
                    break;

                case "GetListZxfj":
                    Jstr = GetListZxfj(Data);
                    break;

                case "LeaseContractDelete":
                    Jstr = LeaseContractDelete(Data);
                    break;
                #endregion

                #region 合同费用
                case "LeaseDeductSettingList":
                    Jstr = LeaseDeductSettingList(Data);
                    break;

                case "LeaseContractFeesList":
                    Jstr = LeaseContractFeesList(Data);
                    break;

                case "AuditingLeaseConFeesDetailList":
                    Jstr = AuditingLeaseConFeesDetailList(Data);
                    break;

                case "LeaseConFeesCalc":
                    Jstr = LeaseConFeesCalc(Data);
                    break;

                case "AuditingLeaseConFeesDel":
                    Jstr = AuditingLeaseConFeesDel(Data);
                    break;

                case "BatchLeaseConFeesCalc":
                    Jstr = BatchLeaseConFeesCalc(Data);
                    break;
                #endregion
                #region 租赁管理-客户租约
                case "CustomerLeaseList":
                    Jstr = CustomerLeaseList(Data);
                    break;
                case "CustomerLeaseExpireList":
                    Jstr = CustomerLeaseExpireList(Data);
                    break;
                case "CustomerLeaseExpire":
                    Jstr = CustomerLeaseExpire(Data);
                    break;
                case "CustomerLeaseHisList":
                    Jstr = CustomerLeaseHisList(Data);
                    break;

                #endregion
                #region 租赁管理-租赁维修

                case "HousingInspList":
                    Jstr = HousingInspList(Data);
                    break;
                case "HousingInspDelete":
                    Jstr = HousingInspDelete(Data);
                    break;

                case "RenoCustList":
                    Jstr = RenoCustList(Data);
                    break;
                case "RenoCustDelete":
                    Jstr = RenoCustDelete(Data);
                    break;
                #endregion

                #region 租赁管理-客户退房
                case "DismantlingList":
                    Jstr = DismantlingList(Data);
                    break;
                case "DismantlingDelete":
                    Jstr = DismantlingDelete(Data);
                    break;

                case "DismantlingDetail":
                    Jstr = DismantlingDetail(Data);
                    break;

                case "DismantlingTDetail":
                    Jstr = DismantlingTDetail(Data);
                    break;
                #endregion
                #region 可出租房源
                case "SaleRoomList":
                    Jstr = SaleRoomList(Data);
                    break;
                case "SaleRoomSearchList":
                    Jstr = SaleRoomSearchList(Data);
                    break;
                case "SaleRoomHisList":
                    Jstr = SaleRoomHisList(Data);
                    break;
                case "SaleRoomCostStanList":
                    Jstr = SaleRoomCostStanList(Data);
                    break;
                case "SaleRoomCostStanLists":
                    Jstr = SaleRoomCostStanLists(Data);
                    break;

                #endregion
                #region 租赁管理-客户约看
                case "LeaseEngageList":
                    Jstr = LeaseEngageList(Data);
                    break;

                case "LeaseEngageDelete":
                    Jstr = LeaseEngageDelete(Data);
                    break;

                case "LeaseContEngageList":
                    Jstr = LeaseContEngageList(Data);
                    break;

                case "LeaseContEngageDeductSettingConditionList":
                    Jstr = LeaseContEngageDeductSettingConditionList(Data);
                    break;

                case "LeaseEngageCalculateList":
                    Jstr = LeaseEngageCalculateList(Data);
                    break;

                case "LeaseEngageCalculate":
                    Jstr = LeaseEngageCalculate(Data);
                    break;

                case "LeaseEngageFees":
                    Jstr = LeaseEngageFees(Data);
                    break;

                case "LeaseEngageCalculateDelete":
                    Jstr = LeaseEngageCalculateDelete(Data);
                    break;
                #endregion

                #region 租赁统计
                case "LeaseRoomStatistList":
                    Jstr = LeaseRoomStatistList(Data);
                    break;
                #endregion
                #region 查询管理-租赁查询
                case "LeaseInfoSeachList":
                    Jstr = LeaseInfoSeachList(Data);
                    break;

                case "LeaseContractList":
                    Jstr = LeaseContractList(Data);
                    break;

                case "LeaseFeeSearchList":
                    Jstr = LeaseFeeSearchList(Data);
                    break;


                case "HandFeesListFilter":
                    Jstr = HandFeesListFilter(Data);
                    break;


                case "HandFeesFilter":
                    Jstr = HandFeesFilter(Data);
                    break;

                #endregion

                #region 房屋装修
                case "GelBzqkList":
                    Jstr = GelBzqkList(Data);
                    break;

                case "DelBzqkList":
                    Jstr = DelBzqkList(Data);
                    break;

                case "GetWzqkList":
                    Jstr = GetWzqkList(Data);
                    break;

                case "GetYsqkList":
                    Jstr = GetYsqkList(Data);
                    break;

                case "DelYsqkList":
                    Jstr = DelYsqkList(Data);
                    break;

                case "DelshqkList":
                    Jstr = DelshqkList(Data);
                    break;


                #endregion

                #region 装修查询统计

                case "FeeSearchList":
                    Jstr = FeeSearchList(Data);
                    break;

                case "GetWzxSearchList":
                    Jstr = GetWzxSearchList(Data);
                    break;

                case "GetZXBLSearchList":
                    Jstr = GetZXBLSearchList(Data);
                    break;

                case "GetZXXCSearchList":
                    Jstr = GetZXXCSearchList(Data);
                    break;

                case "GetZXYSSearchList":
                    Jstr = GetZXYSSearchList(Data);
                    break;
                case "GetYZXSearchList":
                    Jstr = GetYZXSearchList(Data);
                    break;

                #endregion

                #region 装修变更

                case "CustLeaseRoomList":
                    Jstr = CustLeaseRoomList(Data);
                    break;

                case "SaveZxbg":
                    Jstr = SaveZxbg(Data);
                    break;

                case "GetRenoCustChangeModel":
                    Jstr = GetRenoCustChangeModel(Data);
                    break;

                case "GetZxbgList":
                    Jstr = GetZxbgList(Data);
                    break;

                case "DelZxbgList":
                    Jstr = DelZxbgList(Data);
                    break;

                #endregion

                #region 物品放行

                case "GetWpfxList":
                    Jstr = GetWpfxList(Data);
                    break;

                case "GetRenoCustReleaseGoodsModel":
                    Jstr = GetRenoCustReleaseGoodsModel(Data);
                    break;

                case "DelWpfxList":
                    Jstr = DelWpfxList(Data);
                    break;

                case "SaveWpfx":
                    Jstr = SaveWpfx(Data);
                    break;

                #endregion

                #region 委托方类型设置
                case "EntrustTypeList":
                    Jstr = EntrustTypeList(dr);
                    break;

                case "DelEntrustType":
                    Jstr = DelEntrustType(dr);
                    break;

                case "SaveEntrustType":
                    Jstr = SaveEntrustType(dr);
                    break;

                #endregion


                #region 委托方设置
                case "BindEntrustType":
                    Jstr = BindEntrustType(dr);
                    break;

                case "EntrustList":
                    Jstr = EntrustList(Data);
                    break;

                case "DelEntrust":
                    Jstr = DelEntrust(Data);
                    break;

                #endregion

                #region 委托管理

                case "GelSfqkList":
                    Jstr = GelSfqkList(Data);
                    break;

                case "GetBlxxList":
                    // The operation code and the handler name differ here: clients send
                    // "GetBlxxList", and the request is served by EntrustListDetail.
                    Jstr = EntrustListDetail(Data);
                    break;

                case "Delblxx":
                    // As above, the code "Delblxx" is routed to DelEntrustDetail.
                    Jstr = DelEntrustDetail(Data);
                    break;


                #endregion
                #region [20180823 房屋钥匙]
                case "GetRenoKeysList":
                    Jstr = GetRenoKeysList(Data);
                    break;
                case "DelRenoKeys":
                    Jstr = DelRenoKeys(Data);
                    break;
                #endregion

                #region [20180823 钥匙借用]
                case "GetRenoKeysBorrowList":
                    Jstr = GetRenoKeysBorrowList(Data);
                    break;
                case "DelRenoKeysBorrow":
                    Jstr = DelRenoKeysBorrow(Data);
                    break;
                #endregion
            }
            #endregion

            // If no case matched, the caller gets an empty string rather than an error, so it
            // cannot tell an unknown OpType from a handler that returned nothing.
            return Jstr;
        }

        #region [20180823 房屋钥匙]
        /// <summary>
        /// Lists key records for the current community as one EasyUI grid page. Each optional
        /// column adds an AND condition, so supplying more columns narrows the result.
        /// </summary>
        public string GetRenoKeysList(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            int pageCount, recordCount;

            // The fragment begins with " AND" because GetList is handed it as extra conditions.
            // ISNULL(IsDelete,0) makes rows whose IsDelete is NULL count as not deleted.
            // LoginCommID is concatenated without quotes, so it is compared as a number.
            string swhere = " AND ISNULL(IsDelete,0) = 0 and CommID = " + Bp.LoginCommID + " ";

            // A filter applies only when the column exists and its value is not empty. A DBNull
            // cell turns into "" through ToString, so null values add no condition.
            if (Data.Columns.Contains("KeyId") && !string.IsNullOrEmpty(dr["KeyId"].ToString()))
            {
                // EscapeSqlText doubles single quotes, so an input such as O'Brien becomes
                // O''Brien and stays inside the quoted literal.
                swhere += " and KeyId = '" + EscapeSqlText(dr["KeyId"].ToString()) + "'";

            }
            if (Data.Columns.Contains("CustID") && !string.IsNullOrEmpty(dr["CustID"].ToString()))
            {
                swhere += " and CustID = '" + EscapeSqlText(dr["CustID"].ToString()) + "'";

            }
            if (Data.Columns.Contains("KeyType") && !string.IsNullOrEmpty(dr["KeyType"].ToString()))
            {
                swhere += " and KeyType = '" + EscapeSqlText(dr["KeyType"].ToString()) + "'";

            }
            if (Data.Columns.Contains("BussType") && !string.IsNullOrEmpty(dr["BussType"].ToString()))
            {
                swhere += " and BussType = '" + EscapeSqlText(dr["BussType"].ToString()) + "'";

            }
            //楼栋ID
            if (Data.Columns.Contains("hiRoomSign") && !string.IsNullOrEmpty(dr["hiRoomSign"].ToString()))
            {
                // The request column hiRoomSign is matched against the view column RoomSign; the
                // two names differ.
                swhere += " and RoomSign = '" + EscapeSqlText(dr["hiRoomSign"].ToString()) + "'";

            }

            string sqlTable = "View_Tb_HSPR_RenoKeys_Filter";

            // page and rows come from the request row and go through Convert.ToInt32. A missing
            // column throws ArgumentException, and non-numeric text throws FormatException;
            // nothing here catches either one. KeyId is passed as both the sort field and the key
            // field.
            DataSet GridList = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, swhere.ToString(),
           Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "KeyId", 0, sqlTable, "KeyId");


            // Wraps the returned page in the EasyUI grid JSON shape that the client datagrid
            // reads.
            string robj = JSONHelper.ToEasyUiGrid(GridList);
            return robj;
        }

        //删除
        public string DelRenoKeys(DataTable Data)
        {
            // Returns "0" when no exception occurs, including when there is no KeyId column and
            // nothing is deleted. Any exception from the BLL becomes "-1", with no detail kept.
            try
            {
                DataRow dr = Data.Rows[0];
                if (Data.Columns.Contains("KeyId"))
                {
                    ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RenoKeys bll = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RenoKeys();

                    bll.Delete(dr["KeyId"].ToString());
                }
                return "0";
            }
            catch
            {
                return "-1";
            }
        }
        #endregion

        #region [20180823 钥匙借用]
        /// <summary>
        /// Lists borrow and return movements of keys for the current community. Along with the key
        /// filters it supports inclusive time ranges, substring person searches and a borrow-type
        /// filter.
        /// </summary>
        public string GetRenoKeysBorrowList(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            int pageCount, recordCount;

            // The same community and soft-delete scope as the key list, written in the other
            // order; the resulting WHERE logic is the same.
            string swhere = " and CommID = " + Bp.LoginCommID + " AND ISNULL(IsDelete,0) = 0";

            // Unlike the other filters, this one checks only that the column exists. A KeyId
            // column that is present but empty adds KeyId = '', which matches only rows whose
            // KeyId equals the empty string.
            if (Data.Columns.Contains("KeyId"))
            {
                swhere += " and KeyId = '" + EscapeSqlText(dr["KeyId"].ToString()) + "'";

            }
            if (Data.Columns.Contains("CustID") && !string.IsNullOrEmpty(dr["CustID"].ToString()))
            {
                swhere += " and CustID = '" + EscapeSqlText(dr["CustID"].ToString()) + "'";

            }
            if (Data.Columns.Contains("KeyType") && !string.IsNullOrEmpty(dr["KeyType"].ToString()))
            {
                swhere += " and KeyType = '" + EscapeSqlText(dr["KeyType"].ToString()) + "'";

            }
            if (Data.Columns.Contains("BussType") && !string.IsNullOrEmpty(dr["BussType"].ToString()))
            {
                swhere += " and BussType = '" + EscapeSqlText(dr["BussType"].ToString()) + "'";

            }
            //楼栋ID
            if (Data.Columns.Contains("hiRoomSign") && !string.IsNullOrEmpty(dr["hiRoomSign"].ToString()))
            {
                swhere += " and RoomSign = '" + EscapeSqlText(dr["hiRoomSign"].ToString()) + "'";

            }
            //借用时间
            if (Data.Columns.Contains("BorrowTimeStart") && !string.IsNullOrEmpty(dr["BorrowTimeStart"].ToString()))
            {
                // Dates are compared as quoted literals taken exactly as sent. No time of day is
                // appended here, unlike GetSQL. So an end bound given as a bare date stops at that
                // day's midnight.
                swhere += " and BorrowTime >= '" + EscapeSqlText(dr["BorrowTimeStart"].ToString()) + "'";

            }
            if (Data.Columns.Contains("BorrowTimeEnd") && !string.IsNullOrEmpty(dr["BorrowTimeEnd"].ToString()))
            {
                swhere += " and BorrowTime <= '" + EscapeSqlText(dr["BorrowTimeEnd"].ToString()) + "'";

            }
            //归还时间
            if (Data.Columns.Contains("ReturnTimeStart") && !string.IsNullOrEmpty(dr["ReturnTimeStart"].ToString()))
            {
                swhere += " and ReturnTime >= '" + EscapeSqlText(dr["ReturnTimeStart"].ToString()) + "'";

            }
            if (Data.Columns.Contains("ReturnTimeEnd") && !string.IsNullOrEmpty(dr["ReturnTimeEnd"].ToString()))
            {
                swhere += " and ReturnTime <= '" + EscapeSqlText(dr["ReturnTimeEnd"].ToString()) + "'";

            }
            if (Data.Columns.Contains("BorrowPerson") && !string.IsNullOrEmpty(dr["BorrowPerson"].ToString()))
            {
                // Wrapping the value in % makes this a substring match: "Li" finds any
                // BorrowPerson containing "Li". Only quotes are escaped, so % or _ typed by the
                // user still act as LIKE wildcards.
                swhere += " and BorrowPerson like '%" + EscapeSqlText(dr["BorrowPerson"].ToString()) + "%'";

            }
            if (Data.Columns.Contains("ReturnPerson") && !string.IsNullOrEmpty(dr["ReturnPerson"].ToString()))
            {
                swhere += " and ReturnPerson like '%" + EscapeSqlText(dr["ReturnPerson"].ToString()) + "%'";

            }
            // An explicit BorrowType gives an exact match. Without one, the else branch limits the
            // list to 借用 and 归还 records.
            if (Data.Columns.Contains("BorrowType") && !string.IsNullOrEmpty(dr["BorrowType"].ToString()))
            {
                swhere += " and BorrowType = '" + EscapeSqlText(dr["BorrowType"].ToString()) + "'";

            }
            else
            {
                // The default list therefore leaves out other types, such as 业主领取, which
                // DelRenoKeysBorrow does handle. Those rows appear only when BorrowType names
                // them.
                swhere += " and BorrowType in ('借用','归还')";
            }
            string sqlTable = "View_Tb_HSPR_RenoKeysBorrow_Filter";

            DataSet GridList = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, swhere.ToString(),
           Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "BorrowId", 0, sqlTable, "BorrowId");


            string robj = JSONHelper.ToEasyUiGrid(GridList);
            return robj;
        }

        //删除
        public string DelRenoKeysBorrow(DataTable Data)
        {
            // Removes one borrow record and then corrects the stock on its key record. The BLL
            // calls run one after another, so an exception in the lookup or update step returns
            // "-1" after Delete has already been called.
            try
            {
                DataRow dr = Data.Rows[0];
                if (Data.Columns.Contains("BorrowId"))
                {
                    ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RenoKeysBorrow bll = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RenoKeysBorrow();

                    bll.Delete(dr["BorrowId"].ToString());
                    //删除之后钥匙需要还原
                    ELBELIA.Model.HSPR.Tb_HSPR_RenoKeysBorrow model = bll.GetModel(dr["BorrowId"].ToString());
                    ELBELIA.Model.HSPR.Tb_HSPR_RenoKeys model1 = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RenoKeys().GetModel(model.KeyId);
                    // Removing an outflow gives the keys back. For example, SurplusKeyNum 3 with a
                    // 借用 of BorrowNum 2 becomes 3 + 2 = 5.
                    if (model.BorrowType == "业主领取" || model.BorrowType == "借用")
                    {
                        model1.SurplusKeyNum = model1.SurplusKeyNum + model.BorrowNum;//加上业主借用的
                    }
                    else if (model.BorrowType == "归还")
                    {
                        // Removing a return takes the returned keys out again. For example,
                        // SurplusKeyNum 5 with a 归还 of BorrowNum 2 becomes 5 - 2 = 3. Any other
                        // BorrowType leaves the count as it was, but the record is still written
                        // back.
                        model1.SurplusKeyNum = model1.SurplusKeyNum - model.BorrowNum;//业主归还，去掉之前归还的
                    }
                    ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RenoKeys bll1 = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RenoKeys();
                    // Writes the adjusted key record through a new BLL instance. The change goes
                    // through only if this Update succeeds.
                    bll1.Update(model1);
                }
                return "0";
            }
            catch
            {
                return "-1";
            }
        }
        #endregion
        #region 装修变更
        /// <summary>
        /// Saves a decoration-change record from the request row. The OpType column picks insert or
        /// update, and the result is a Chinese message rather than a code.
        /// </summary>
        public string SaveZxbg(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.HSPR.Tb_HSPR_RenoCustChange model = new ELBELIA.Model.HSPR.Tb_HSPR_RenoCustChange();
            // Copies the request row's values into the model through AppGlobal.FillModel.
            AppGlobal.FillModel(dr, model);
            // Overwrites CommID with the login community, whatever value the row carried, so the
            // record is always stored under the current community.
            model.CommID = Bp.LoginCommID;
            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);

            try
            {
                // Only the exact lowercase "insert" creates a record. Any other value, including
                // empty, takes the Update path. A missing OpType column throws inside the try and
                // returns 保存失败.
                if (dr["OpType"].ToString() == "insert")
                {
                    conn.Insert(model);

                }
                else
                {
                    conn.Update(model);
                }

                // Both the Insert and the Update branch end here with 保存成功. A caller learns of
                // failure only by receiving 保存失败.
                return "保存成功";
            }
            catch (Exception)
            {
                return "保存失败";
            }
        }

        /// <summary>
        /// Returns matching change records as a plain JSON array rather than a grid. The request is
        /// narrowed to one record only when RenoID and ChangeId are both present and non-empty.
        /// </summary>
        public string GetRenoCustChangeModel(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            int pageCount, recordCount;

            string swhere = " AND ISNULL(IsDelete,0) = 0";
            // If either key is missing or empty, no key filter is added and the query returns
            // every non-deleted change, up to the 1000-row page. No community condition is added
            // in this method.
            if (dr.Table.Columns.Contains("RenoID") &&
                !string.IsNullOrEmpty(dr["RenoID"].ToString()) &&
                dr.Table.Columns.Contains("ChangeId") &&
                !string.IsNullOrEmpty(dr["ChangeId"].ToString()))
            {
                // ChangeId goes through AppGlobal.StrToInt and back to a string, so it is placed
                // unquoted as a numeric literal. RenoID stays a quoted, escaped string.
                swhere += " AND RenoID = '" + EscapeSqlText(dr["RenoID"].ToString().Trim()) + "'"
                        + " AND ChangeId = " + AppGlobal.StrToInt(dr["ChangeId"].ToString().Trim()).ToString();
            }


            string sqlTable = "view_HSPR_RenoCustChange_filter";

            // Page 1 with a page size of 1000 stands in for "all", so results beyond 1000 rows are
            // cut off. Only the first table of the DataSet is used.
            DataTable GridList = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount,
             swhere.ToString(), 1, 1000, "ChangeId", 0, sqlTable, "ChangeId").Tables[0];

            string robj = JSONHelper.FromDataTable(GridList);
            return robj;
        }

        /// <summary>
        /// Lists the change records of one decoration as an EasyUI grid page.
        /// </summary>
        public string GetZxbgList(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            int pageCount, recordCount;

            string swhere = " AND ISNULL(IsDelete,0) = 0";
            // The RenoID condition is added whenever the column exists, even when its value is
            // empty; an empty value then matches RenoID = ''.
            if (Data.Columns.Contains("RenoID"))
            {
                swhere += " and RenoID = '" + EscapeSqlText(dr["RenoID"].ToString()) + "'";
            }

            string sqlTable = "view_HSPR_RenoCustChange_filter";

            DataSet GridList = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, swhere.ToString(),
           Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "ChangeId", 0, sqlTable, "ChangeId");


            string robj = JSONHelper.ToEasyUiGrid(GridList);
            return robj;
        }

        //删除
        public string DelZxbgList(DataTable Data)
        {
            try
            {
                DataRow dr = Data.Rows[0];
                // Id stays 0 when the ChangeId column is missing, and Delete(0) is still called. A
                // DBNull value makes Convert.ToInt32 throw, and the catch returns "-1".
                int Id = 0;
                if (Data.Columns.Contains("ChangeId"))
                {
                    Id = Convert.ToInt32(dr["ChangeId"]);

                }


                ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RenoCustChange bll = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RenoCustChange();
                bll.Delete(Id);


                return "0";
            }
            catch
            {
                return "-1";
            }
        }
        #endregion

        /// <summary>
        /// Saves a release-goods record the same way SaveZxbg does: row values are copied in,
        /// CommID is forced to the login community, and lowercase "insert" is the only value that
        /// creates a record.
        /// </summary>
        public string SaveWpfx(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.HSPR.Tb_HSPR_RenoCustReleaseGoods model = new ELBELIA.Model.HSPR.Tb_HSPR_RenoCustReleaseGoods();
            AppGlobal.FillModel(dr, model);
            model.CommID = Bp.LoginCommID;
            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);

            try
            {
                // Any value other than "insert" updates an existing record. A missing OpType
                // column is caught and returns 保存失败.
                if (dr["OpType"].ToString() == "insert")
                {
                    conn.Insert(model);

                }
                else
                {
                    conn.Update(model);
                }

                return "保存成功";
            }
            catch (Exception)
            {
                return "保存失败";
            }
        }

        /// <summary>
        /// Lists the release-goods records of one decoration as an EasyUI grid page, sorted and
        /// keyed by ReleaseGoodsID.
        /// </summary>
        public string GetWpfxList(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            int pageCount, recordCount;

            string swhere = " AND ISNULL(IsDelete,0) = 0";
            // As in GetZxbgList, the RenoID condition is added whenever the column exists, even
            // when empty. No community condition is added.
            if (Data.Columns.Contains("RenoID"))
            {
                swhere += " and RenoID = '" + EscapeSqlText(dr["RenoID"].ToString()) + "'";
            }

            string sqlTable = "View_HSPR_RenoCustReleaseGoods_Filter";

            DataSet GridList = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, swhere.ToString(),
           Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "ReleaseGoodsID", 0, sqlTable, "ReleaseGoodsID");

            string robj = JSONHelper.ToEasyUiGrid(GridList);
            return robj;
        }

        /// <summary>
        /// Returns release-goods records as a plain JSON array. It narrows to one record only when
        /// both RenoID and ReleaseGoodsID are present and non-empty; otherwise it returns up to
        /// 1000 non-deleted rows.
        /// </summary>
        public string GetRenoCustReleaseGoodsModel(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            int pageCount, recordCount;

            string swhere = " AND ISNULL(IsDelete,0) = 0";
            if (dr.Table.Columns.Contains("RenoID") &&
                !string.IsNullOrEmpty(dr["RenoID"].ToString()) &&
                dr.Table.Columns.Contains("ReleaseGoodsID") &&
                !string.IsNullOrEmpty(dr["ReleaseGoodsID"].ToString()))
            {
                // ReleaseGoodsID is turned into an integer with AppGlobal.StrToInt and placed
                // unquoted. RenoID is escaped and quoted.
                swhere += " AND RenoID = '" + EscapeSqlText(dr["RenoID"].ToString().Trim()) + "'"
                        + " AND ReleaseGoodsID = " + AppGlobal.StrToInt(dr["ReleaseGoodsID"].ToString().Trim()).ToString();
            }


            string sqlTable = "view_HSPR_RenoCustReleaseGoods_filter";

            DataTable GridList = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount,
             swhere.ToString(), 1, 1000, "ReleaseGoodsID", 0, sqlTable, "ReleaseGoodsID").Tables[0];

            string robj = JSONHelper.FromDataTable(GridList);
            return robj;
        }

        /// <summary>
        /// Deletes the release-goods row itself with a parameterized DELETE rather than setting
        /// IsDelete. jstr starts at "-1", so a request without a ReleaseGoodsID column reports
        /// failure.
        /// </summary>
        public string DelWpfxList(DataTable Data)
        {
            string jstr = "-1";
            try
            {

                DataRow dr = Data.Rows[0];
                if (Data.Columns.Contains("ReleaseGoodsID"))
                {
                    IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
                    //删除maindata
                    string Sql = " delete Tb_HSPR_RenoCustReleaseGoods where ReleaseGoodsID = @ReleaseGoodsID";
                    // The id is bound as the @ReleaseGoodsID parameter instead of being
                    // concatenated into the SQL. Dapper opens the closed connection for this call.
                    Dapper.SqlMapper.Execute(conn, Sql, new { ReleaseGoodsID = dr["ReleaseGoodsID"].ToString() });

                    jstr = "0";
                }
            }
            catch
            {
                jstr = "-1";
            }
            return jstr;
        }

        #region 装修管理
        /// <summary>
        /// Lists decoration applications that have been submitted, using the shared GetSQL filter
        /// builder. Rows are sorted and keyed by RenoID.
        /// </summary>
        private string GetYZXSearchList(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            // The extra clause is appended verbatim after the community condition, so it has to be
            // a complete SQL fragment beginning with And.
            string swhere = GetSQL(Data, "And IsSubmit=1");

            int pageCount, recordCount;
            string sqlTable = "view_HSPR_RenoCust_Filter";

            DataSet GridList = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, swhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
            "RenoID", 0, sqlTable, "RenoID");

            string robj = JSONHelper.ToEasyUiGrid(GridList);
            return robj;
        }

        /// <summary>
        /// Builds the WHERE fragment for decoration searches. It starts with the login community
        /// and the caller's extra clause, then adds customer, room, permit, contractor, date-range
        /// and flag conditions, each only when its column exists and its value is non-empty.
        /// </summary>
        private string GetSQL(DataTable Data, string issubmit)
        {
            DataRow dr = Data.Rows[0];
            // issubmit is inserted as raw SQL, so it is not escaped. The only shown caller passes
            // a constant.
            string swhere = " And CommID = " + Bp.LoginCommID + " " + issubmit;

            #region 添加查询条件
            //查询-客户id
            string QCusID = "";
            if (Data.Columns.Contains("CustID"))
            {
                QCusID = dr["CustID"].ToString();
            }
            //查询-房号ID
            string QRoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                QRoomID = dr["RoomID"].ToString();
            }
            //查询-开工证号
            string QRenoPermitSign = "";
            if (Data.Columns.Contains("RenoPermitSign"))
            {
                QRenoPermitSign = dr["RenoPermitSign"].ToString();
            }
            //查询-施工单位
            string QConsUnit = "";
            if (Data.Columns.Contains("ConsUnit"))
            {
                QConsUnit = dr["ConsUnit"].ToString();
            }

            if (QCusID != "")
            {
                swhere += " and CustID = '" + EscapeSqlText(QCusID) + "'";
            }

            if (QRoomID != "")
            {
                swhere += " and RoomID ='" + EscapeSqlText(QRoomID) + "'";
            }

            if (QRenoPermitSign != "")
            {
                // The LIKE terms pass through AppGlobal.ToWildcard rather than EscapeSqlText
                // before being wrapped in % for a substring match.
                swhere += " and RenoPermitSign like '%" + AppGlobal.ToWildcard(QRenoPermitSign) + "%'";
            }

            if (QConsUnit != "")
            {
                swhere += " and ConsUnit like '%" + AppGlobal.ToWildcard(QConsUnit) + "%'";
            }

            #endregion

            #region 添加查询时间范围

            string StartDate = "";         //计划开工开始时间
            if (Data.Columns.Contains("RenoStartDate"))
            {
                StartDate = dr["RenoStartDate"].ToString();
            }
            string EndDate = "";           //计划开工结束时间
            if (Data.Columns.Contains("RenoEndDate"))
            {
                EndDate = dr["RenoEndDate"].ToString();
            }
            //判断开始时间
            if (StartDate != "")
            {
                // A date-only start value gets " 0:00:00" so the range begins at midnight of that
                // day. The end value gets " 23:59:59" so the whole last day is included.
                StartDate += " 0:00:00";
                swhere += " and RenoStartDate >= '" + EscapeSqlText(StartDate) + "' ";
            }
            //判断结束时间
            if (EndDate != "")
            {
                EndDate += " 23:59:59";
                // Both planned-start bounds filter the RenoStartDate column; RenoEndDate in the
                // request is the upper bound of RenoStartDate, not a separate end-date column.
                swhere += " and RenoStartDate <= '" + EscapeSqlText(EndDate) + "' ";
            }




            string ActStartDate = "";      //实际完工开始时间
            if (Data.Columns.Contains("ActRenoStartDate"))
            {
                ActStartDate = dr["ActRenoStartDate"].ToString();
            }

            string ActEndDate = "";        //实际完工结束时间
            if (Data.Columns.Contains("ActRenoEndDate"))
            {
                ActEndDate = dr["ActRenoEndDate"].ToString();
            }

            //判断开始时间
            if (ActStartDate != "")
            {
                ActStartDate += " 0:00:00";
                // The actual-completion range is applied to ActRenoEndDate, padded with the same
                // start-of-day and end-of-day times.
                swhere += " and ActRenoEndDate >= '" + EscapeSqlText(ActStartDate) + "' ";
            }

            //判断结束时间
            if (ActEndDate != "")
            {
                ActEndDate += " 23:59:59";
                swhere += " and ActRenoEndDate <= '" + EscapeSqlText(ActEndDate) + "' ";
            }

            #endregion

            #region 主體及水電通過與否,符合與否
            //已完工
            string DrAct = "";
            if (Data.Columns.Contains("DrAct"))
            {
                DrAct = dr["DrAct"].ToString();
            }
            //主體及水電通過
            string DrPass = "";
            if (Data.Columns.Contains("DrPass"))
            {
                DrPass = dr["DrPass"].ToString();
            }
            //施工符合
            string DrRule = "";
            if (Data.Columns.Contains("DrRule"))
            {
                DrRule = dr["DrRule"].ToString();
            }
            // The completed, passed and conforming flags are compared as quoted strings against
            // IsAct, IsPass and IsRule, each only when its value was sent.
            if (DrAct != "")
            {
                swhere += " and IsAct = '" + EscapeSqlText(DrAct) + "' ";
            }

            if (DrPass != "")
            {
                swhere += " and IsPass = '" + EscapeSqlText(DrPass) + "' ";
            }

            if (DrRule != "")
            {
                swhere += " and IsRule = '" + EscapeSqlText(DrRule) + "' ";
            }

            #endregion

            return swhere;
        }

        /// <summary>
        /// Searches decoration acceptance records for the current community. It uses request
        /// columns with a 5 suffix for customer, room and date, and the rows come back sorted and
        /// keyed by IID.
        /// </summary>
        private string GetZXYSSearchList(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            int pageCount, recordCount;
            string swhere = " And CommID = " + Bp.LoginCommID + " ";

            #region 添加查询条件
            //查询-客户id
            string QCusID = "";
            if (Data.Columns.Contains("CustID5"))
            {
                QCusID = dr["CustID5"].ToString();
            }
            //查询-房号ID
            string QRoomID = "";
            if (Data.Columns.Contains("RoomID5"))
            {
                QRoomID = dr["RoomID5"].ToString();
            }
            //查询-验收单位
            string QAcceptDep = "";
            if (Data.Columns.Contains("AcceptDep"))
            {
                QAcceptDep = dr["AcceptDep"].ToString();
            }
            //查询-验收人
            string QAcceptMan = "";
            if (Data.Columns.Contains("AcceptMan"))
            {
                QAcceptMan = dr["AcceptMan"].ToString();
            }
            //查询-验收轮次
            string QAcceptSNum = "";
            if (Data.Columns.Contains("AcceptSNum"))
            {
                QAcceptSNum = dr["AcceptSNum"].ToString();
            }

            if (QCusID != "")
            {
                swhere += " and CustID = '" + EscapeSqlText(QCusID) + "'";
            }

            if (QRoomID != "")
            {
                swhere += " and RoomID ='" + EscapeSqlText(QRoomID) + "'";
            }

            if (QAcceptDep != "")
            {
                swhere += " and AcceptDep like '%" + AppGlobal.ToWildcard(QAcceptDep) + "%'";
            }

            if (QAcceptMan != "")
            {
                swhere += " and AcceptMan like '%" + AppGlobal.ToWildcard(QAcceptMan) + "%'";
            }

            // AcceptSNum is compared numerically. AppGlobal.StrToInt supplies the integer, so it
            // is placed without quotes.
            if (QAcceptSNum != "")
            {
                swhere += " and AcceptSNum = " + AppGlobal.StrToInt(QAcceptSNum).ToString();
            }

            #endregion

            #region 添加查询时间范围

            string StartDate = "";         //时间范围-开始时间
            if (Data.Columns.Contains("AcceptDateStart5"))
            {
                StartDate = dr["AcceptDateStart5"].ToString();
            }
            string EndDate = "";           //时间范围-结束时间
            if (Data.Columns.Contains("AcceptDateEnd5"))
            {
                EndDate = dr["AcceptDateEnd5"].ToString();
            }
            //判断开始时间
            if (StartDate != "")
            {
                // The acceptance date range is padded to cover whole days, the same way as in
                // GetSQL, and is applied to AcceptDate.
                StartDate += " 0:00:00";
                swhere += " and AcceptDate >= '" + EscapeSqlText(StartDate) + "' ";
            }
            //判断结束时间
            if (EndDate != "")
            {
                EndDate += " 23:59:59";
                swhere += " and AcceptDate <= '" + EscapeSqlText(EndDate) + "' ";
            }




            string DrPass = "";           //合格
            if (Data.Columns.Contains("IsQualified"))
            {
                DrPass = dr["IsQualified"].ToString();
            }

            // IsQualified is matched as a quoted string only when a value was sent, so leaving it
            // blank returns both qualified and unqualified rows.
            if (DrPass != "")
            {
                swhere += " and IsQualified = '" + EscapeSqlText(DrPass) + "' ";
            }



            #endregion

            string sqlTable = "View_HSPR_RenoCustAccept_Filter";

            DataSet GridList = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, swhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
            "IID", 0, sqlTable, "IID");

            string robj = JSONHelper.ToEasyUiGrid(GridList);
            return robj;
        }




        /// <summary>
        /// Searches decoration inspection records for the current community by inspector and date.
        /// The rows come back sorted and keyed by RenoID.
        /// </summary>
        private string GetZXXCSearchList(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            string swhere = " And CommID = " + Bp.LoginCommID + " ";

            #region 添加查询条件

            //查询-巡查人
            string QueryMan = "";
            if (Data.Columns.Contains("QueryMan"))
            {
                QueryMan = dr["QueryMan"].ToString();
            }

            if (QueryMan != "")
            {
                // The inspector is an exact match here, not a substring match as with the
                // acceptance search's AcceptMan.
                swhere += " and QueryMan = '" + EscapeSqlText(QueryMan) + "'";
            }

            #endregion

            #region 添加查询时间范围

            string StartDate = "";         //时间范围-开始时间
            if (Data.Columns.Contains("AcceptDateStart"))
            {
                StartDate = dr["AcceptDateStart"].ToString();
            }
            string EndDate = "";           //时间范围-结束时间
            if (Data.Columns.Contains("AcceptDateEnd"))
            {
                EndDate = dr["AcceptDateEnd"].ToString();
            }
            //判断开始时间
            if (StartDate != "")
            {
                StartDate += " 0:00:00";
                // The request columns are named AcceptDateStart and AcceptDateEnd, but the range
                // applies to RuleDate, padded to whole days.
                swhere += " and RuleDate >= '" + EscapeSqlText(StartDate) + "' ";
            }
            //判断结束时间
            if (EndDate != "")
            {
                EndDate += " 23:59:59";
                swhere += " and RuleDate <= '" + EscapeSqlText(EndDate) + "' ";
            }
            #endregion

            int pageCount, recordCount;
            string sqlTable = "view_HSPR_RenoCustRule_filter";

            DataSet GridList = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, swhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
            "RenoID", 0, sqlTable, "RenoID");

            string robj = JSONHelper.ToEasyUiGrid(GridList);
            return robj;
        }

        /// <summary>
        /// Doubles every single quote so the text can sit inside a T-SQL string literal, e.g. a'b
        /// becomes a''b. A null input gives "", and other characters pass through unchanged.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
        #endregion
    }
}
