/*
 * Reverses posted stock-in and stock-out receipts, revokes purchase plans and purchase requests,
 * keeps invoice (bill) records, and sets or clears the account-closing mark on receipts. Every
 * request enters through Operate, chosen by an operation-type string. Each revocation reads the
 * document and its detail rows on a short-lived connection and runs its pre-checks. It then opens
 * a second connection with a transaction that resets the document's State, calls
 * Proc_Mt_DeleteBussCheck and the stored procedures that recompute warehouse figures, and commits
 * only if every step succeeds. List methods build a WHERE fragment for BaseGetData.GetList and
 * return EasyUI grid JSON, and other results are "true" or "false:" followed by a message.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using Dapper;

namespace Libraries
{
    /// <summary>
    /// Inherits PubInfo. Its public entry point is the Operate override, and every operation reads
    /// its arguments from the first row of the DataTable the caller passes in.
    /// </summary>
    public class ReceiptRevoke : PubInfo
    {
        /// <summary>
        /// Dispatches on OpType. Most handlers receive the whole table, but the three check-account
        /// operations receive only its first row.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = "";
            EasyUiTree Tree = new EasyUiTree();
            DataSet ds = new DataSet();
            // Row 0 is read before the switch, so an empty Data table throws here, even for
            // operations that would only pass the table along.
            DataRow Row = Data.Rows[0];
            StringBuilder strb = new StringBuilder();
            // An OpType that matches no case leaves strResult empty, so the caller gets an empty
            // string and not a "false:" message.
            switch (OpType)
            {
                case "ReceiptRevokeList":
                    strResult = ReceiptRevokeList(Data);
                    break;
                case "Revoke":
                    strResult = Revoke(Data);
                    break;
                case "GetBillList": //获取发票管理
                    strResult = GetBillList(Data);
                    break;
                case "SaveBill":
                    strResult = SaveBill(Data);
                    break;
                case "Del":
                    strResult = Del(Data);
                    break;
                case "PurchaseReceiptList":
                    strResult = PurchaseReceiptList(Data);
                    break;
                case "PurchaseRevoke":
                    strResult = PurchaseRevoke(Data);
                    break;
                case "CheckAccountList":
                    strResult = CheckAccountList(Row);
                    break;
                case "CheckAccount":
                    strResult = CheckAccount(Row);
                    break;
                case "CancelCheckAccount":
                    strResult = CancelCheckAccount(Row);
                    break;
            }
            return strResult;
        }

        /// <summary>
        /// 出入库撤销
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string Revoke(DataTable Data)
        {
            // The revoke is refused if the document Id still has a live (IsDelete=0) row in
            // Tb_Mt_BillCheckAccount. Otherwise it is routed by InOutMethod, and any value other
            // than the two handled ones returns an empty string.
            string strResult = "";
            DataRow Row = Data.Rows[0];
            string InOutMethod = Row["InOutMethod"].ToString();//出入库单方式
            #region 判断是否已经完成扎账
            try
            {
                using (SqlConnection Connection = new SqlConnection(Bp.LoginSQLConnStr))
                {
                    Connection.Open();
                    // Rows are keyed by SCId. CheckAccount creates them and CancelCheckAccount
                    // soft-deletes them, so once a close is cancelled it no longer blocks a
                    // revoke. For example, a count of 1 here returns the "already closed" message.
                    int len = Connection.Query<int>("select count(1) from Tb_Mt_BillCheckAccount where SCId=@SCId and IsDelete=0", new { SCId = Row["Id"].ToString() }).SingleOrDefault();
                    if (len > 0)
                    {
                        return "false:此账单已扎帐无法撤销";
                    }
                    Connection.Close();
                    Connection.Dispose();
                }               
            }
            catch (Exception)
            {
                // Any failure of the closing check, including a connection error, ends the revoke
                // with a generic data-error message before anything is written.
                return "false:数据异常";
            }
            #endregion
            // Only the literal values 入库 (stock-in) and 出库 (stock-out) are handled, and both pass
            // the same Id on.
            switch (InOutMethod)
            {
                case "入库":
                    strResult = RevokeStorage(Row["Id"].ToString());
                    break;
                case "出库":
                    strResult = RevokeCheckOut(Row["Id"].ToString());
                    break;
            }
            return strResult;
        }
        #region 入库单撤销方法
        /// <summary>
        /// 入库单撤销
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        private string RevokeStorage(string Id)
        {
            // The string from Mt_Common.CheckOutModel selects one of three implementations. An
            // unrecognised value returns an empty string and nothing is revoked.
            string Msg = "";
            string Model = Mt_Common.CheckOutModel();
            switch (Model)
            {
                case "1000":
                    Msg = RevokeStorage1000(Id);
                    break;
                case "1001":
                    Msg = RevokeStorage1001(Id);
                    break;
                case "1002":
                    Msg = RevokeStorage1002(Id);
                    break;
            }
            return Msg;
        }
        /// <summary>
        /// 入库单撤销
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        private string RevokeStorage1000(string Id)
        {
            // Reads the header and detail rows without a transaction. Then, in one transaction, it
            // rejects the revoke if any detail has issued quantity or CheckStor returns true.
            // Otherwise it resets State by StorageType, deletes acceptance records, and for each
            // detail recalculates warehouse quantity and lowers the linked purchase InCount.
            string strResult = "true"; 
            SqlConnection Connection = new SqlConnection(Bp.LoginSQLConnStr);
            ELBELIA.Model.Mt.Tb_Mt_Storage model = new ELBELIA.Model.Mt.Tb_Mt_Storage();
            ELBELIA.Model.Mt.Tb_Mt_StorageDetail dtlModel = new ELBELIA.Model.Mt.Tb_Mt_StorageDetail();
            // SingleOrDefault gives null when no header has this Id. The State assignments below
            // then throw inside the try, and the method returns "false:" with the exception text.
            model = Connection.Query<ELBELIA.Model.Mt.Tb_Mt_Storage>("select * from Tb_Mt_Storage where Id=@Id", new { Id = Id }).SingleOrDefault();
            // The detail view's rows are read into a DataTable, which is still used after this
            // connection is disposed on the next line.
            DataTable dtDtl = Connection.ExecuteReader("select * from View_Tb_Mt_StorageDetail_Filter where StorageId=@StorageId", new { StorageId = Id }).ToDataSet().Tables[0];
            Connection.Dispose();
            // The same variable is reused for a fresh connection, and the using block disposes
            // this second connection when the method leaves it.
            using (Connection = new SqlConnection(Bp.LoginSQLConnStr))//以下数据出现异常,返回false
            {
                #region 检查已出库的物资
                Connection.Open();
                #region 判断是否进行结算
                IDbTransaction transaction = Connection.BeginTransaction();
                try
                {
                    #region 已经出库的物资不能撤消
                    foreach (DataRow detailRow in dtDtl.Rows)
                    {
                        // CheckOut is the quantity already issued from this stock-in line. Any
                        // non-zero value blocks the whole revoke, for example 2 of 10 units
                        // issued, and the message names the material of the first such row.
                        if (AppGlobal.StrToDec(detailRow["CheckOut"].ToString()) != 0)
                        {
                            return "false:" + detailRow["MaterialName"].ToString() + "无法撤销，该项物资已经有出库记录";
                        }
                    }
                    #endregion
                    #region 判断是否在账单管理中已经存入
                    // CheckStor matches bills whose StorageId text contains this Id; see CheckStor
                    // for exactly when it returns true.
                    if (CheckStor(Connection, Id, transaction) == true)
                    {
                        return "false:无法撤销，该入库单已付款";
                    }
                    #endregion
                    #region 检查状态进行修改
                    // Purchase and gift receipts go back to 未启动 (not started), while transfer and
                    // stock-gain receipts are set to 审核不通过 (not approved). Any other StorageType
                    // keeps its current State but is still updated below.
                    if (model.StorageType == "计划采购") model.State = "未启动";
                    if (model.StorageType == "非计划采购") model.State = "未启动";
                    if (model.StorageType == "赠送入库") model.State = "未启动";
                    if (model.StorageType == "调拨入库") model.State = "审核不通过";
                    if (model.StorageType == "盘盈入库") model.State = "审核不通过";
                    #endregion
                    // DapperExtensions Update writes the whole mapped model, so every column is
                    // written back with the values read before the transaction began, not only
                    // State.
                    DapperExtensions.DapperExtensions.Update<ELBELIA.Model.Mt.Tb_Mt_Storage>(Connection,model,transaction);
                    // Runs inside the transaction, so a later failure rolls the acceptance-record
                    // deletion back together with the header update.
                    DeleteBussCheck(Connection, Id, transaction);
                    #region 删除已有数据()
                    foreach (DataRow Row in dtDtl.Rows)
                    {
                        // Passes warehouse, material and the detail's Quantity to
                        // Proc_Mt_CalWareStoreCount. How the stored count changes is decided
                        // inside that procedure.
                        CalWareStoreCount(Connection, Row["WareHouseId"].ToString(), Row["MaterialId"].ToString(), AppGlobal.StrToDec(Row["Quantity"].ToString()), transaction);
                        // Purchase counters change only when the link column is non-empty and the
                        // header's StorageType matches. A DBNull link turns into an empty string
                        // through ToString and is skipped.
                        if (Row["PurchasePlanDetailid"].ToString() != "" && model.StorageType == "计划采购")
                        {
                            SetPurchasePlanDetail(Connection, Row, transaction);
                        }
                        if (Row["PurchaseDetailId"].ToString() != "" && model.StorageType == "非计划采购")
                        {
                            SetPurchaseDetail(Connection, Row, transaction);
                        }
                    }
                    #endregion
                    transaction.Commit();
                }
                catch (Exception exp)
                {
                    // Rolling back undoes the header update, the acceptance deletion and every
                    // quantity and InCount change together. The caller sees "false:" followed by
                    // the exception message.
                    transaction.Rollback();
                    strResult = "false:" + exp.Message;
                }
                #endregion
                #endregion
            }
            return strResult;
        }
        /// <summary>
        /// 计算采购申请表内物资数量
        /// </summary>
        /// <param name="con"></param>
        /// <param name="Row"></param>
        /// <param name="transaction"></param>
        private static void SetPurchaseDetail(SqlConnection con, DataRow Row, IDbTransaction transaction)
        {
            // The purchase-request detail is read through the open transaction, so it sees any
            // InCount change already made earlier in this same revoke.
            ELBELIA.Model.Mt.Tb_Mt_PurchaseDetail model = con.Query<ELBELIA.Model.Mt.Tb_Mt_PurchaseDetail>(
                " select * from Tb_Mt_PurchaseDetail where Id=@Id", new
                {
                    Id = Row["PurchaseDetailId"]
                }, transaction).SingleOrDefault();
            // The decrement happens only when the row exists and InCount is positive. With InCount
            // 10 and Quantity 4 it becomes 6, and a Quantity of 12 would give -2, because nothing
            // limits the result.
            if (model != null && model.InCount > 0)
            {
                model.InCount = model.InCount - AppGlobal.StrToDec(Row["Quantity"].ToString());
                DapperExtensions.DapperExtensions.Update<ELBELIA.Model.Mt.Tb_Mt_PurchaseDetail>(con,model,transaction);
                model = null;
            }
        }
        /// <summary>
        /// 计算采购申请计划表内物资数量
        /// </summary>
        /// <param name="con"></param>
        /// <param name="Row"></param>
        /// <param name="transaction"></param>
        private static void SetPurchasePlanDetail(SqlConnection con, DataRow Row, IDbTransaction transaction)
        {
            // Same arithmetic as SetPurchaseDetail, but against Tb_Mt_PurchasePlanDetail, keyed by
            // the PurchasePlanDetailid column with its lower-case id.
            ELBELIA.Model.Mt.Tb_Mt_PurchasePlanDetail model = con.Query<ELBELIA.Model.Mt.Tb_Mt_PurchasePlanDetail>(
                " select * from Tb_Mt_PurchasePlanDetail where Id=@Id", new
                {
                    Id = Row["PurchasePlanDetailid"]
                }, transaction).SingleOrDefault();
            // A missing plan-detail row or an InCount of zero or less leaves the table untouched,
            // and no error is raised.
            if (model != null && model.InCount > 0)
            {
                model.InCount = model.InCount - AppGlobal.StrToDec(Row["Quantity"].ToString());
                DapperExtensions.DapperExtensions.Update<ELBELIA.Model.Mt.Tb_Mt_PurchasePlanDetail>(con,model,transaction);
                model = null;
            }
        }
        /// <summary>
        /// 入库单撤销
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        private string RevokeStorage1001(string Id)
        {
            // Matches RevokeStorage1000 step for step. An edit to one of the two methods is not
            // applied to the other.
            string strResult = "true"; 
            SqlConnection Connection = new SqlConnection(Bp.LoginSQLConnStr);
            ELBELIA.Model.Mt.Tb_Mt_Storage model = new ELBELIA.Model.Mt.Tb_Mt_Storage();
            ELBELIA.Model.Mt.Tb_Mt_StorageDetail dtlModel = new ELBELIA.Model.Mt.Tb_Mt_StorageDetail();
            model = Connection.Query<ELBELIA.Model.Mt.Tb_Mt_Storage>("select * from Tb_Mt_Storage where Id=@Id", new { Id = Id }).SingleOrDefault();
            DataTable dtDtl = Connection.ExecuteReader("select * from View_Tb_Mt_StorageDetail_Filter where StorageId=@StorageId", new { StorageId = Id }).ToDataSet().Tables[0];
            Connection.Dispose();
            using (Connection = new SqlConnection(Bp.LoginSQLConnStr))//以下数据出现异常,返回false
            {
                #region 检查已出库的物资
                Connection.Open();
                #region 判断是否进行结算
                IDbTransaction transaction = Connection.BeginTransaction();
                try
                {
                    #region 已经出库的物资不能撤消
                    foreach (DataRow detailRow in dtDtl.Rows)
                    {
                        // Uses the same CheckOut test as the 1000 variant: any non-zero issued
                        // quantity on a detail line stops the revoke.
                        if (AppGlobal.StrToDec(detailRow["CheckOut"].ToString()) != 0)
                        {
                            return "false:" + detailRow["MaterialName"].ToString() + "无法撤销，该项物资已经有出库记录";
                        }
                    }
                    #endregion
                    #region 判断是否在账单管理中已经存入
                    if (CheckStor(Connection, Id, transaction) == true)
                    {
                        return "false:无法撤销，该入库单已付款";
                    }
                    #endregion
                    #region 检查状态进行修改
                    if (model.StorageType == "计划采购") model.State = "未启动";
                    if (model.StorageType == "非计划采购") model.State = "未启动";
                    if (model.StorageType == "赠送入库") model.State = "未启动";
                    if (model.StorageType == "调拨入库") model.State = "审核不通过";
                    if (model.StorageType == "盘盈入库") model.State = "审核不通过";
                    #endregion
                    DapperExtensions.DapperExtensions.Update<ELBELIA.Model.Mt.Tb_Mt_Storage>(Connection, model, transaction);
                    DeleteBussCheck(Connection, Id, transaction);
                    #region 删除已有数据()
                    foreach (DataRow Row in dtDtl.Rows)
                    {
                        CalWareStoreCount(Connection, Row["WareHouseId"].ToString(), Row["MaterialId"].ToString(), AppGlobal.StrToDec(Row["Quantity"].ToString()), transaction);
                        if (Row["PurchasePlanDetailid"].ToString() != "" && model.StorageType == "计划采购")
                        {
                            SetPurchasePlanDetail(Connection, Row, transaction);
                        }
                        if (Row["PurchaseDetailId"].ToString() != "" && model.StorageType == "非计划采购")
                        {
                            SetPurchaseDetail(Connection, Row, transaction);
                        }
                    }
                    #endregion
                    transaction.Commit();
                }
                catch (Exception exp)
                {
                    transaction.Rollback();
                    strResult = "false:" + exp.Message;
                }
                #endregion
                #endregion
            }
            return strResult;
        }
        /// <summary>
        /// 入库单撤销
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        private string RevokeStorage1002(string Id)
        {
            // Does not use the detail's CheckOut column. It blocks the revoke when any approved
            // stock-out of the same warehouse and material is dated on or after the receipt's
            // ReceiptDate. It also reloads the header inside the transaction and recomputes
            // weighted average prices before recalculating quantities.
            string strResult = "true";
            SqlConnection Connection = new SqlConnection(Bp.LoginSQLConnStr);
            ELBELIA.Model.Mt.Tb_Mt_Storage model = new ELBELIA.Model.Mt.Tb_Mt_Storage();
            ELBELIA.Model.Mt.Tb_Mt_StorageDetail dtlModel = new ELBELIA.Model.Mt.Tb_Mt_StorageDetail();
            // Only the detail rows are read up front. The header is read later, through the
            // transaction, after the payment check.
            DataTable dtDtl = Connection.ExecuteReader("select * from View_Tb_Mt_StorageDetail_Filter where StorageId = @StorageId", new { StorageId = Id }).ToDataSet().Tables[0];
            Connection.Dispose();
            // One connection is opened and disposed per detail row. The first row with an approved
            // stock-out dated the same day or later ends the method with that material's name.
            foreach (DataRow row in dtDtl.Rows)
            {
                Connection = new SqlConnection(Bp.LoginSQLConnStr);
                // Only rows whose State is 已审核 (approved) count, so stock-outs still pending or
                // not approved do not block the revoke.
                DataTable CheckOut = Connection.ExecuteReader("select * from View_Tb_Mt_CheckOutDetail_Filter where WareHouseId = @WareHouseId AND MaterialId = @MaterialId AND ReceiptDate >= @ReceiptDate AND[State] = '已审核'", new { WareHouseId = row["WareHouseId"].ToString(), MaterialId = row["MaterialId"].ToString(), ReceiptDate = row["ReceiptDate"].ToString() }).ToDataSet().Tables[0];
                Connection.Dispose();
                if (CheckOut.Rows.Count > 0)
                {
                    return "false:" + row["MaterialName"].ToString() + "无法撤销，该项物资已经有出库记录";
                }
            }
            using (Connection = new SqlConnection(Bp.LoginSQLConnStr))//以下数据出现异常,返回false
            {
                #region 检查已出库的物资
                Connection.Open();
                #region 判断是否进行结算
                IDbTransaction transaction = Connection.BeginTransaction();
                try
                {
                    #region 判断是否在账单管理中已经存入
                    // When CheckStor returns true the method returns immediately, before the
                    // header is loaded or anything is written.
                    if (CheckStor(Connection, Id, transaction) == true)
                    {
                        return "false:无法撤销，该入库单已付款";
                    }
                    #endregion
                    // The header is read on the transaction's connection, so the values written
                    // back are those read after the payment check.
                    model = Connection.Query<ELBELIA.Model.Mt.Tb_Mt_Storage>("select * from Tb_Mt_Storage where Id=@Id", new { Id = Id },transaction).SingleOrDefault();
                    #region 检查状态进行修改
                    if (model.StorageType == "计划采购") model.State = "未启动";
                    if (model.StorageType == "非计划采购") model.State = "未启动";
                    if (model.StorageType == "赠送入库") model.State = "未启动";
                    if (model.StorageType == "调拨入库") model.State = "审核不通过";
                    if (model.StorageType == "盘盈入库") model.State = "审核不通过";
                    #endregion
                    DapperExtensions.DapperExtensions.Update<ELBELIA.Model.Mt.Tb_Mt_Storage>(Connection,model,transaction);
                    DeleteBussCheck(Connection, Id, transaction);
                    #region 删除已有数据()
                    foreach (DataRow Row in dtDtl.Rows)
                    {
                        // This loop runs Proc_Mt_CalWeightedAverage for every detail row before
                        // the quantity loop starts. A warehouse and material pair that appears
                        // twice is recomputed twice.
                        CalWeightedAverage(Connection, Row["WareHouseId"].ToString(), Row["MaterialId"].ToString(), transaction);
                    }
                    #region
                    foreach (DataRow Row in dtDtl.Rows)
                    {
                        // Quantity recalculation and purchase-counter updates follow the same
                        // rules as in the other two stock-in variants.
                        CalWareStoreCount(Connection, Row["WareHouseId"].ToString(), Row["MaterialId"].ToString(), AppGlobal.StrToDec(Row["Quantity"].ToString()), transaction);
                        if (Row["PurchasePlanDetailid"].ToString() != "" && model.StorageType == "计划采购")
                        {
                            SetPurchasePlanDetail(Connection, Row, transaction);
                        }
                        if (Row["PurchaseDetailId"].ToString() != "" && model.StorageType == "非计划采购")
                        {
                            SetPurchaseDetail(Connection, Row, transaction);
                        }
                    }
                    #endregion
                    #endregion
                    transaction.Commit();
                }
                catch (Exception exp)
                {
                    transaction.Rollback();
                    strResult = "false:" + exp.Message;
                }
                #endregion
                #endregion
            }
            return strResult;
        }
        #region 重新计算物资加权平均价
        /// <summary>
        /// 重新计算物资加权平均价
        /// </summary>
        /// <param name="LoginSQLConnStr"></param>
        /// <param name="MaterialId"></param>
        /// <param name="WareHouseId"></param>
        public static void CalWeightedAverage(SqlConnection LoginSQLConnStr, string WareHouseId, string MaterialId, IDbTransaction transaction)
        {
            // Runs Proc_Mt_CalWeightedAverage for one warehouse and material pair on the caller's
            // open connection and transaction. The affected-row count is not used.
            DynamicParameters parms = new DynamicParameters();
            parms.Add("@WareHouseId", WareHouseId);
            parms.Add("@MaterialId", MaterialId);
            int retData = LoginSQLConnStr.Execute("Proc_Mt_CalWeightedAverage", parms, transaction, null, CommandType.StoredProcedure);
        }
        #endregion
        #endregion
        #region 出库单撤销相关方法
        /// <summary>
        /// 出库单撤销
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        private string RevokeCheckOut(string Id)
        {
            // Chooses the stock-out implementation with the same CheckOutModel string used for
            // stock-in. Any other value returns an empty string.
            string Msg = "";
            string Model = Mt_Common.CheckOutModel();
            switch (Model)
            {
                case "1000":
                    Msg = RevokeCheckOut1000(Id);
                    break;
                case "1001":
                    Msg = RevokeCheckOut1001(Id);
                    break;
                case "1002":
                    Msg = RevokeCheckOut1002(Id);
                    break;
            }
            return Msg;
        }
        #region 1002出库单撤销相关方法
        private string RevokeCheckOut1002(string Id)
        {
            // Blocks the revoke if any approved stock-in of the same warehouse and material is
            // dated on or after a detail's ReceiptDate. Otherwise it resets State, deletes
            // acceptance records and recalculates quantities in one transaction. This variant does
            // not adjust Tb_Mt_StorageDetail.CheckOut, call CheckStor or recompute weighted
            // averages.
            string strResult = "true";
            SqlConnection Connection = new SqlConnection(Bp.LoginSQLConnStr);
            ELBELIA.Model.Mt.Tb_Mt_CheckOut model = new ELBELIA.Model.Mt.Tb_Mt_CheckOut();
            ELBELIA.Model.Mt.Tb_Mt_StorageDetail dtlModel = new ELBELIA.Model.Mt.Tb_Mt_StorageDetail();
            // The header is read before the checks. If no header matches, the State assignments
            // throw inside the try and the method returns "false:" with the exception text.
            model = Connection.Query<ELBELIA.Model.Mt.Tb_Mt_CheckOut>("select * from Tb_Mt_CheckOut where Id=@Id", new { Id = Id }).SingleOrDefault();
            DataTable dtDtl = Connection.ExecuteReader("select * from View_Tb_Mt_CheckOutDetail_Filter where CheckOutId=@CheckOutId", new { CheckOutId = Id }).ToDataSet().Tables[0];
            Connection.Dispose();

            foreach (DataRow tempRow in dtDtl.Rows)
            {
                Connection = new SqlConnection(Bp.LoginSQLConnStr);
                // Filters on State 已审核, so only approved stock-ins dated the same day or later
                // count as newer receipts for that material.
                DataTable StorageDetail = Connection.ExecuteReader(" select * from View_Tb_Mt_StorageDetail_Filter where WareHouseId=@WareHouseId AND MaterialId=@MaterialId AND ReceiptDate>=@ReceiptDate AND [State]='已审核'", new { WareHouseId = tempRow["WareHouseId"].ToString(), MaterialId = tempRow["MaterialId"].ToString(), ReceiptDate = tempRow["ReceiptDate"].ToString() }).ToDataSet().Tables[0];
                Connection.Dispose();

                if (StorageDetail.Rows.Count > 0)
                {
                    // The message names the material from the first matching stock-in row. Later
                    // matching rows and details are not reported.
                    DataRow tempStorageDetail = StorageDetail.Rows[0];
                    return "false:" + tempStorageDetail["MaterialName"].ToString() + "无法撤销，该物资已有新的入库数据";
                }
            }
            using (Connection = new SqlConnection(Bp.LoginSQLConnStr))//以下数据出现异常,返回false
            {
                #region 检查已出库的物资
                Connection.Open();
                #region 判断是否进行结算
                IDbTransaction transaction = Connection.BeginTransaction();
                try
                {
                    #region 检查状态进行修改
                    // 领料出库 (requisition issue) goes back to 未启动. 盘亏出库 (stock loss) and 调拨出库
                    // (transfer out) become 审核不通过, and any other CheckOutType keeps its State.
                    if (model.CheckOutType == "领料出库") model.State = "未启动";
                    if (model.CheckOutType == "盘亏出库") model.State = "审核不通过";
                    if (model.CheckOutType == "调拨出库") model.State = "审核不通过";
                    #endregion
                    DapperExtensions.DapperExtensions.Update<ELBELIA.Model.Mt.Tb_Mt_CheckOut>(Connection,model, transaction);
                    DeleteBussCheck(Connection, Id, transaction);
                    #region 删除已有数据()
                    foreach (DataRow Row in dtDtl.Rows)
                    {
                        // Calls the same procedure the stock-in revokes use, with the detail's
                        // Quantity. The direction of the adjustment is decided inside
                        // Proc_Mt_CalWareStoreCount, not here.
                        CalWareStoreCount(Connection, Row["WareHouseId"].ToString(), Row["MaterialId"].ToString(), AppGlobal.StrToDec(Row["Quantity"].ToString()), transaction);
                    }
                    #endregion
                    transaction.Commit();
                }
                catch (Exception exp)
                {
                    transaction.Rollback();
                    strResult = "false:" + exp.Message;
                }
                #endregion
                #endregion
            }
            return strResult;
        }
        #endregion
        #region 1001 出库单撤销
        /// <summary>
        /// 出库单撤销
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        private string RevokeCheckOut1001(string Id)
        {
            // Returns issued quantity to the source stock-in lines, then handles header state,
            // acceptance records and warehouse counts as the 1002 variant does, all in one
            // transaction. No date-based or payment pre-check runs before the transaction.
            string strResult = "true";
            ELBELIA.Model.Mt.Tb_Mt_CheckOut model = new ELBELIA.Model.Mt.Tb_Mt_CheckOut();
            ELBELIA.Model.Mt.Tb_Mt_StorageDetail dtlModel = new ELBELIA.Model.Mt.Tb_Mt_StorageDetail();
            SqlConnection Connection = new SqlConnection(Bp.LoginSQLConnStr);
            model = Connection.Query<ELBELIA.Model.Mt.Tb_Mt_CheckOut>("select * from Tb_Mt_CheckOut where Id=@Id", new { Id = Id }).SingleOrDefault();
            DataTable dtDtl = Connection.ExecuteReader("select * from View_Tb_Mt_CheckOutDetail_Filter where CheckOutId=@CheckOutId", new { CheckOutId = Id }).ToDataSet().Tables[0];
            Connection.Dispose();
            using (Connection = new SqlConnection(Bp.LoginSQLConnStr))//以下数据出现异常,返回false
            {
                #region 检查已出库的物资
                Connection.Open();
                #region 判断是否进行结算
                IDbTransaction transaction = Connection.BeginTransaction();
                try
                {
                    #region 入库记录状态修改
                    foreach (DataRow Row in dtDtl.Rows)
                    {
                        // Each stock-out detail names its source through StorageDetailId. If that
                        // row is missing, dtlModel is null and the next line throws, which rolls
                        // the whole revoke back.
                        dtlModel = Connection.Query<ELBELIA.Model.Mt.Tb_Mt_StorageDetail>("select * from Tb_Mt_StorageDetail where Id=@Id", new { Id = Row["StorageDetailId"] }, transaction).SingleOrDefault();
                        // For example, CheckOut 10 with Quantity 3 becomes 7. Two details that
                        // point at the same stock-in line both subtract, because each read happens
                        // inside the transaction and sees the previous update.
                        dtlModel.CheckOut = dtlModel.CheckOut - AppGlobal.StrToDec(Row["Quantity"].ToString());
                        DapperExtensions.DapperExtensions.Update<ELBELIA.Model.Mt.Tb_Mt_StorageDetail>(Connection,dtlModel, transaction);
                    }
                    #endregion
                    #region 检查状态进行修改
                    if (model.CheckOutType == "领料出库") model.State = "未启动";
                    if (model.CheckOutType == "盘亏出库") model.State = "审核不通过";
                    if (model.CheckOutType == "调拨出库") model.State = "审核不通过";
                    #endregion
                    DapperExtensions.DapperExtensions.Update<ELBELIA.Model.Mt.Tb_Mt_CheckOut>(Connection, model, transaction);
                    DeleteBussCheck(Connection, Id, transaction);
                    #region 删除已有数据()
                    foreach (DataRow Row in dtDtl.Rows)
                    {
                        CalWareStoreCount(Connection, Row["WareHouseId"].ToString(), Row["MaterialId"].ToString(), AppGlobal.StrToDec(Row["Quantity"].ToString()), transaction);
                    }
                    #endregion
                    transaction.Commit();
                }
                catch (Exception exp)
                {
                    transaction.Rollback();
                    strResult = "false:" + exp.Message;
                }
                #endregion
                #endregion
            }
            return strResult;
        }
        #endregion
        #region 1000 出库单撤销相关方法
        /// <summary>
        /// 出库单撤销
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        private string RevokeCheckOut1000(string Id)
        {
            // Performs the same steps in the same order as RevokeCheckOut1001: restore CheckOut on
            // source lines, reset State, delete acceptance records, recalculate quantities, then
            // commit.
            string strResult = "true";
            ELBELIA.Model.Mt.Tb_Mt_CheckOut model = new ELBELIA.Model.Mt.Tb_Mt_CheckOut();
            ELBELIA.Model.Mt.Tb_Mt_StorageDetail dtlModel = new ELBELIA.Model.Mt.Tb_Mt_StorageDetail();

            SqlConnection Connection = new SqlConnection(Bp.LoginSQLConnStr);
            model = Connection.Query<ELBELIA.Model.Mt.Tb_Mt_CheckOut>("select * from Tb_Mt_CheckOut where Id=@Id", new { Id = Id }).SingleOrDefault();
            ELBELIA.BLL.Mt.Bll_Tb_Mt_CheckOutDetail dtlBll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_CheckOutDetail();
            DataTable dtDtl = Connection.ExecuteReader("select * from View_Tb_Mt_CheckOutDetail_Filter where CheckOutId=@CheckOutId", new { CheckOutId = Id }).ToDataSet().Tables[0];
            Connection.Dispose();
            using (Connection = new SqlConnection(Bp.LoginSQLConnStr))//以下数据出现异常,返回false
            {
                #region 检查已出库的物资
                Connection.Open();
                #region 判断是否进行结算
                IDbTransaction transaction = Connection.BeginTransaction();
                try
                {
                    #region 入库记录状态修改
                    foreach (DataRow Row in dtDtl.Rows)
                    {
                        // The same null and accumulation behaviour as in the 1001 variant applies
                        // to this lookup by StorageDetailId.
                        dtlModel = Connection.Query<ELBELIA.Model.Mt.Tb_Mt_StorageDetail>("select * from Tb_Mt_StorageDetail where Id=@Id", new { Id = Row["StorageDetailId"] }, transaction).SingleOrDefault();
                        dtlModel.CheckOut = dtlModel.CheckOut - AppGlobal.StrToDec(Row["Quantity"].ToString());
                        DapperExtensions.DapperExtensions.Update<ELBELIA.Model.Mt.Tb_Mt_StorageDetail>(Connection,dtlModel, transaction);
                    }
                    #endregion
                    #region 检查状态进行修改
                    if (model.CheckOutType == "领料出库") model.State = "未启动";
                    if (model.CheckOutType == "盘亏出库") model.State = "审核不通过";
                    if (model.CheckOutType == "调拨出库") model.State = "审核不通过";
                    #endregion
                    DapperExtensions.DapperExtensions.Update<ELBELIA.Model.Mt.Tb_Mt_CheckOut>(Connection,model, transaction);
                    DeleteBussCheck(Connection, Id, transaction);
                    #region 删除已有数据()
                    foreach (DataRow Row in dtDtl.Rows)
                    {
                        CalWareStoreCount(Connection, Row["WareHouseId"].ToString(), Row["MaterialId"].ToString(), AppGlobal.StrToDec(Row["Quantity"].ToString()), transaction);
                    }
                    #endregion
                    transaction.Commit();
                }
                catch (Exception exp)
                {
                    transaction.Rollback();
                    strResult = "false:" + exp.Message;
                }
                #endregion
                #endregion
            }
            return strResult;
        }
        #endregion
        /// <summary>
        /// 删除单据验收记录
        /// </summary>
        /// <param name="LoginSQLConnStr"></param>
        /// <param name="BussId">单据编号</param>
        public void DeleteBussCheck(SqlConnection LoginSQLConnStr, string BussId, IDbTransaction transaction)
        {
            // Passes a single @Id to Proc_Mt_DeleteBussCheck. Stock-in, stock-out, purchase-plan
            // and purchase Ids all go through this one procedure, and it runs in the caller's
            // transaction.
            DynamicParameters parms = new DynamicParameters();
            parms.Add("@Id", BussId);
            int retData = LoginSQLConnStr.Execute("Proc_Mt_DeleteBussCheck", parms, transaction, null, CommandType.StoredProcedure);
        }
        /// <summary>
        /// 重新计算仓库物资数量
        /// </summary>
        /// <param name="LoginSQLConnStr"></param>
        /// <param name="WareHouseId"></param>
        /// <param name="MaterialId"></param>
        /// <param name="Quantity"></param>
        public static void CalWareStoreCount(SqlConnection LoginSQLConnStr, string WareHouseId, string MaterialId, decimal Quantity, IDbTransaction transaction)
        {
            // Runs Proc_Mt_CalWareStoreCount for one warehouse and material with the given
            // quantity, on the caller's connection and transaction. The returned row count is not
            // used.
            DynamicParameters parms = new DynamicParameters();
            parms.Add("@WareHouseId", WareHouseId);
            parms.Add("@MaterialId", MaterialId);
            parms.Add("@Quantity", Quantity);
            int retData = LoginSQLConnStr.Execute("Proc_Mt_CalWareStoreCount", parms, transaction, null, CommandType.StoredProcedure);
        }
        #endregion
        public string ReceiptRevokeList(DataTable Data)
        {
            // Builds a WHERE fragment of " AND ..." clauses, always limited to warehouses that
            // Tb_Mt_Permissions grants to the roles in Bp.LoginRoles. BaseGetData.GetList then
            // pages View_Tb_Mt_ReceiptRevoke_Filter by ReceiptDate ascending.
            int pageCount, recordCount;
            DataRow row = Data.Rows[0];

            string whereStr = "";
            whereStr += " AND WareHouseId IN(SELECT DISTINCT WareHouseId FROM Tb_Mt_Permissions WHERE RoleCode IN (" + Bp.LoginRoles + "))";

            // A DataRow indexer returns DBNull and not null for an empty value, so this test
            // passes whenever the column exists. An empty value adds LIKE '%%', which matches
            // every row whose WareHouseName is not NULL.
            if (row["WareHouseName"] != null)
            {
                whereStr += " AND WareHouseName  LIKE '%" + AppGlobal.ChkStr(row["WareHouseName"].ToString()) + "%'";
            }
            if (row["UserName"] != null)
            {
                whereStr += " AND UserName  LIKE '%" + AppGlobal.ChkStr(row["UserName"].ToString()) + "%'";
            }
            if (row["ReceiptSign"] != null)
            {
                whereStr += " AND ReceiptSign  LIKE '%" + AppGlobal.ChkStr(row["ReceiptSign"].ToString()) + "%'";
            }
            // Date bounds are added only when non-empty and are inclusive at both ends, written as
            // quoted text for SQL Server to compare with ReceiptDate.
            if (row["ReceiptStartDate"].ToString() != "")
            {
                whereStr += " AND ReceiptDate>='" + AppGlobal.ChkStr(row["ReceiptStartDate"].ToString()) + "'";
            }
            if (row["ReceiptEndDate"].ToString() != "")
            {
                whereStr += " AND ReceiptDate<='" + AppGlobal.ChkStr(row["ReceiptEndDate"].ToString()) + "'";
            }
            // page and rows come from the request row, and Convert.ToInt32 throws if either is not
            // numeric. The page and record counts returned through the out parameters are not used
            // here.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, whereStr.ToString(),
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "ReceiptDate",
                SortStyle.Ascending, "View_Tb_Mt_ReceiptRevoke_Filter", "Id");
            string jsonStr = JSONHelper.ToEasyUiGrid(ds);
            return jsonStr;
        }
        #region 发票管理相关方法
        // <summary>
        /// 检查是否付款
        /// </summary>
        /// <param name="con"></param>
        /// <param name="Id"></param>
        /// <returns></returns>
        private bool CheckStor(SqlConnection con, string Id, IDbTransaction transaction)
        {
            // Uses a substring match because a bill's StorageId can hold several storage Ids
            // separated by commas, which GetBillList splits. Returns true only when at least one
            // live bill matches and the first returned bill has IsPayment 0. Other matching bills
            // are not examined.
            string sql = "select * from Tb_Mt_BillInfo where StorageId like '%' + @StorageId + '%' and IsDelete=0";
            var model = con.Query<ELBELIA.Model.Mt.Tb_Mt_BillInfo>(sql, new { StorageId = Id }, transaction).ToList();
            if (model.Count > 0 && model[0].IsPayment == 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// 获取TB表单数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string GetBillList(DataTable Data)
        {
            // Filters Tb_Mt_BillInfo to live bills. Text filters become LIKE or equality clauses,
            // and BillPrice and IsPayment are added only when they parse, as bare numbers.
            int pageCount, recordCount;
            DataRow row = Data.Rows[0];
            string whereStr = " and IsDelete=0  ";
            if (row["BillNum"].ToString() != "")
            {
                whereStr += " AND BillNum  LIKE '%" + AppGlobal.ChkStr(row["BillNum"].ToString()) + "%'";
            }
            if (row["BillDate"].ToString() != "")
            {
                whereStr += " AND BillDate = '" + AppGlobal.ChkStr(row["BillDate"].ToString()) + "'";
            }
            if (row["SupplierName"].ToString() != "")
            {
                whereStr += " AND SupplierName  LIKE '%" + AppGlobal.ChkStr(row["SupplierName"].ToString()) + "%'";
            }
            if (row["StorageId"].ToString() != "")
            {
                whereStr += " AND StorageId  like '%" + AppGlobal.ChkStr(row["StorageId"].ToString()) + "%'";
            }
            decimal billPrice;
            // For example, " 1,200.50 " is trimmed and parsed with NumberStyles.Number under the
            // invariant culture to 1200.50, and the clause " AND BillPrice =1200.50" is added.
            // Text that does not parse drops the filter.
            if (row["BillPrice"].ToString() != "" && decimal.TryParse(row["BillPrice"].ToString().Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out billPrice))
            {
                whereStr += " AND BillPrice =" + billPrice.ToString(CultureInfo.InvariantCulture);
            }
            int isPayment;
            // IsPayment is added only when it parses as an int. For example, "1" adds " AND
            // IsPayment=1", and "yes" adds nothing.
            if (row["IsPayment"].ToString() != "" && int.TryParse(row["IsPayment"].ToString().Trim(), out isPayment))
            {
                whereStr += " AND IsPayment=" + isPayment;
            }
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, whereStr.ToString(),
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "BillDate",
                SortStyle.Ascending, "Tb_Mt_BillInfo", "Id");
            // Adds a ReceiptSign column and fills it per bill by looking up each comma-separated
            // storage Id. Empty segments and Ids with no Tb_Mt_Storage row are skipped.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // One connection object is shared across all lookups. Dapper opens and closes a
                // closed connection around each Query.
                IDbConnection con = new SqlConnection(Bp.LoginSQLConnStr);
                ds.Tables[0].Columns.Add("ReceiptSign");
                foreach (DataRow tr in ds.Tables[0].Rows)
                {
                    string CStorageId = tr["StorageId"].ToString();
                    string[] CStorageIdIdArr = CStorageId.Split(',');
                    string ReceiptSign = "";
                    foreach (string temp in CStorageIdIdArr)
                    {
                        if (temp != "")
                        {
                            var model = con.Query<ELBELIA.Model.Mt.Tb_Mt_Storage>("select * from Tb_Mt_Storage where Id=@Id", new { Id = temp }).SingleOrDefault();
                            if (model != null)
                            {
                                ReceiptSign += model.ReceiptSign + ",";
                            }
                        }
                    }
                    // Removes the trailing comma. For example, "R1,R2," becomes "R1,R2", and a
                    // bill with no matching storage gets an empty string.
                    tr["ReceiptSign"] = ReceiptSign.Length > 0 ? ReceiptSign.Substring(0, ReceiptSign.Length - 1) : "";
                }
            }
            string jsonStr = JSONHelper.ToEasyUiGrid(ds);
            return jsonStr;
        }
        /// <summary>
        /// 保存编辑信息
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private string SaveBill(DataTable dt)
        {
            // HidOpType chooses insert ("add") or update ("edit"). Any other value writes nothing
            // and still returns "true".
            DataRow row = dt.Rows[0];
            if (row != null)
            {
                string str = "true";
                string strHidOpType = row["HidOpType"].ToString();//判断状态
                ELBELIA.BLL.Mt.Bll_Tb_Mt_BillInfo bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_BillInfo();
                // The model is built from the whole row, and IsDelete is forced to 0, so an edit
                // of a soft-deleted bill also makes it live again.
                ELBELIA.Model.Mt.Tb_Mt_BillInfo model = BaseModel<ELBELIA.Model.Mt.Tb_Mt_BillInfo>.ToModel(row);
                model.IsDelete = 0;
                try
                {
                    IDbConnection con = new SqlConnection(Bp.LoginSQLConnStr);
                    if (strHidOpType == "add")
                    {
                        // For add, CheckStorage must find no live bill whose StorageId contains
                        // this one. A new GUID string becomes the Id.
                        if (CheckStorage(model.StorageId))
                        {
                            model.Id = Guid.NewGuid().ToString();
                            DapperExtensions.DapperExtensions.Insert<ELBELIA.Model.Mt.Tb_Mt_BillInfo>(con, model);
                        }
                        else
                        {
                            // This rejection message does not start with "false:", so callers that
                            // look for that prefix will not see it as a failure.
                            str = "该入库单已有发票";
                        }
                    }
                    if (strHidOpType == "edit")
                    {
                        DapperExtensions.DapperExtensions.Update<ELBELIA.Model.Mt.Tb_Mt_BillInfo>(con, model);
                    }
                }
                catch (Exception e)
                {
                    // Failures return the bare exception message, without the "false:" prefix used
                    // elsewhere.
                    str = e.Message;
                }
                return str;
            }
            else
            {
                return "操作错误";
            }
        }
        /// <summary>
        /// 检查Storage
        /// </summary>
        /// <param name="storageId"></param>
        /// <returns></returns>
        private bool CheckStorage(string storageId)
        {
            // Has the opposite sense to CheckStor: true means no live bill matched, so an insert
            // may go ahead. Payment state is not considered here.
            IDbConnection con = new SqlConnection(Bp.LoginSQLConnStr);
            string sql = "select * from Tb_Mt_BillInfo where StorageId like '%' + @StorageId + '%' and IsDelete=0";
            // Because the match is LIKE '%' + id + '%', an id that is a substring of another
            // bill's stored Id list also counts as already invoiced.
            var model = con.Query<ELBELIA.Model.Mt.Tb_Mt_BillInfo>(sql, new { StorageId = storageId }).ToList();
            if (model.Count > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private string Del(DataTable dt)
        {
            // Deletion is done by Bll_Tb_Mt_BillInfo.Delete with the row's Id. Any error comes
            // back as the bare exception message.
            DataRow row = dt.Rows[0];
            if (row != null)
            {
                string str = "true";
                ELBELIA.BLL.Mt.Bll_Tb_Mt_BillInfo bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_BillInfo();
                try
                {
                    bll.Delete(row["Id"].ToString());
                }
                catch (Exception e)
                {
                    str = e.Message;
                }
                return str;
            }
            else
            {
                return "操作错误";
            }
        }
        #endregion

        #region 账单管理
        /// <summary>
        /// 账单扎账列表查询
        /// </summary>
        /// <returns></returns>
        public string CheckAccountList(DataRow Row)
        {
            // Has the same shape and permission restriction as ReceiptRevokeList, but over
            // View_Tb_Mt_BillCheckAccount_Filter, and adds the closing-state and bill-type
            // filters.
            int pageCount, recordCount;

            string whereStr = "";
            whereStr += " AND WareHouseId IN(SELECT DISTINCT WareHouseId FROM Tb_Mt_Permissions WHERE RoleCode IN (" + Bp.LoginRoles + "))";
            if (Row["WareHouseName"] != null)
            {
                whereStr += " AND WareHouseName  LIKE '%" + AppGlobal.ChkStr(Row["WareHouseName"].ToString()) + "%'";
            }
            int isCheckAccount;
            // Added only when the value parses as an int, for example "0" gives " AND
            // IsCheckAccount =0". Text that does not parse is ignored.
            if (Row["IsCheckAccount"].ToString() != "" && int.TryParse(Row["IsCheckAccount"].ToString(), out isCheckAccount))
            {
                whereStr += " AND IsCheckAccount =" + isCheckAccount;
            }
            // BillType "0" limits the list to 入库 and "1" to 出库. Any other non-empty value adds no
            // filter.
            if (Row["BillType"].ToString() != "")
            {
                if (Row["BillType"].ToString() == "0")
                {
                    whereStr += " AND InOutMethod ='入库'";
                }
                else if (Row["BillType"].ToString() == "1")
                {
                    whereStr += " AND InOutMethod ='出库'";
                }
            }
            if (Row["ReceiptSign"] != null)
            {
                whereStr += " AND ReceiptSign  LIKE '%" + AppGlobal.ChkStr(Row["ReceiptSign"].ToString()) + "%'";
            }
            if (Row["ReceiptStartDate"].ToString() != "")
            {
                whereStr += " AND ReceiptDate>='" + AppGlobal.ChkStr(Row["ReceiptStartDate"].ToString()) + "'";
            }
            if (Row["ReceiptEndDate"].ToString() != "")
            {
                whereStr += " AND ReceiptDate<='" + AppGlobal.ChkStr(Row["ReceiptEndDate"].ToString()) + "'";
            }
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, whereStr.ToString(),
                Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "ReceiptDate",
                SortStyle.Ascending, "View_Tb_Mt_BillCheckAccount_Filter", "Id");
            string jsonStr = JSONHelper.ToEasyUiGrid(ds);
            return jsonStr;
        }
        /// <summary>
        /// 添加账单
        /// </summary>
        /// <returns></returns>
        public string CheckAccount(DataRow Row)
        {
            // datastr is a comma-separated list of "Id|method|flag" entries. For example,
            // "A|入库|0,B|出库|1" closes only A, because only entries with flag "0" are processed.
            string[] dataStr = Row["datastr"].ToString().Split(',');
            try
            {
                SqlConnection Conn = new SqlConnection(Bp.LoginSQLConnStr);
                Conn.Open();
                foreach (string temp in dataStr)
                {
                    // An entry with fewer than three parts throws here and the method returns the
                    // failure text. An empty datastr splits into one empty entry, so it fails the
                    // same way.
                    string[] temp1 = temp.Split('|');
                    if (temp1[2] == "0")
                    {
                        if (temp1[1] == "入库")
                        {
                            // The Id is passed as a parameter, and the second argument is a
                            // literal 0 for stock-in or 1 for stock-out. Each entry runs on its
                            // own with no transaction, so entries processed before a failure stay
                            // applied.
                            int temp2 = Conn.Execute("exec Proc_Tb_Mt_BillCheckAccount_ADD @SCId,0", new { SCId = temp1[0] });
                        }
                        else if (temp1[1] == "出库")
                        {
                            int temp2 = Conn.Execute("exec Proc_Tb_Mt_BillCheckAccount_ADD @SCId,1", new { SCId = temp1[0] });
                        }
                    }
                }
                Conn.Close();
                Conn.Dispose();
                return "true";
            }
            catch
            {
                return "false:添加异常";
            }
        }
        /// <summary>
        /// 取消账单
        /// </summary>
        /// <returns></returns>
        public string CancelCheckAccount(DataRow Row)
        {
            // Takes the same datastr format as CheckAccount. For example, "A|入库|0,B|出库|1" cancels
            // only B, because only entries with flag "1" are processed.
            string[] dataStr = Row["datastr"].ToString().Split(',');
            try
            {
                SqlConnection Conn = new SqlConnection(Bp.LoginSQLConnStr);
                Conn.Open();
                foreach (string temp in dataStr)
                {
                    string[] temp1 = temp.Split('|');
                    if (temp1[2] == "1")
                    {
                        // Sets IsDelete=1 on every Tb_Mt_BillCheckAccount row with this SCId, so
                        // Revoke no longer finds a live closing row for it.
                        int temp2 = Conn.Execute("update Tb_Mt_BillCheckAccount set IsDelete=1 where SCId=@SCId", new { SCId = temp1[0] });
                    }
                }
                Conn.Close();
                Conn.Dispose();
                return "true";
            }
            catch
            {
                // Failures return the same message text as CheckAccount.
                return "false:添加异常";
            }
        }
        #endregion

        #region 采购撤销
        /// <summary>
        /// 采购单撤销
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string PurchaseReceiptList(DataTable Data)
        {
            // Lists purchase documents from View_Tb_Mt_PurchaseReceiptRevoke_Filter by
            // PurchaseDate ascending. Unlike the receipt lists, it adds no warehouse-permission
            // clause.
            int pageCount, recordCount;
            DataRow row = Data.Rows[0];

            string whereStr = "";
            // PurchaseType is the one filter here that is skipped when empty, and it is an exact
            // match.
            if (row["PurchaseType"] != null && row["PurchaseType"].ToString() != "")
            {
                whereStr += " AND PurchaseType = '" + AppGlobal.ChkStr(row["PurchaseType"].ToString()) + "'";
            }
            if (row["UserName"] != null)
            {
                whereStr += " AND UserName  LIKE '%" + AppGlobal.ChkStr(row["UserName"].ToString()) + "%'";
            }
            // The request's ReceiptSign field is matched against PurchaseNum in this view.
            if (row["ReceiptSign"] != null)
            {
                whereStr += " AND PurchaseNum  LIKE '%" + AppGlobal.ChkStr(row["ReceiptSign"].ToString()) + "%'";
            }
            if (row["ReceiptStartDate"].ToString() != "")
            {
                whereStr += " AND PurchaseDate>='" + AppGlobal.ChkStr(row["ReceiptStartDate"].ToString()) + "'";
            }
            if (row["ReceiptEndDate"].ToString() != "")
            {
                whereStr += " AND PurchaseDate<='" + AppGlobal.ChkStr(row["ReceiptEndDate"].ToString()) + "'";
            }
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, whereStr.ToString(),
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "PurchaseDate",
                SortStyle.Ascending, "View_Tb_Mt_PurchaseReceiptRevoke_Filter", "Id");
            string jsonStr = JSONHelper.ToEasyUiGrid(ds);
            return jsonStr;
        }
        /// <summary>
        /// 采购撤销
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string PurchaseRevoke(DataTable Data)
        {
            // 采购计划 (purchase plan) goes to RevokePlanPurchase. The five purchase-request types go
            // to RevokePurchase with the type passed on, and any other type returns an empty
            // string.
            string strResult = "";
            DataRow Row = Data.Rows[0];
            string PurchaseType = Row["PurchaseType"].ToString();//出入库单方式
            switch (PurchaseType)
            {
                case "采购计划":
                    strResult = RevokePlanPurchase(Row["Id"].ToString());
                    break;
                case "计划采购":
                    strResult = RevokePurchase(Row["Id"].ToString(), PurchaseType);
                    break;
                case "零星采购":
                    strResult = RevokePurchase(Row["Id"].ToString(), PurchaseType);
                    break;
                case "紧急采购":
                    strResult = RevokePurchase(Row["Id"].ToString(), PurchaseType);
                    break;
                case "专项采购":
                    strResult = RevokePurchase(Row["Id"].ToString(), PurchaseType);
                    break;
                case "集中采购":
                    strResult = RevokePurchase(Row["Id"].ToString(), PurchaseType);
                    break;
            }
            return strResult;
        }
        /// <summary>
        /// 撤销采购计划
        /// </summary>
        /// <param name="PlanId"></param>
        /// <returns></returns>
        private string RevokePlanPurchase(string PlanId)
        {
            // The revoke fails if the plan is missing, if the user lacks any warehouse reached
            // through the plan, or if any plan detail has InCount above 0. Otherwise it deletes
            // acceptance records and sets the plan to 未启动 in one transaction.
            string strResult = "true";
            #region 根据采购计划查询数据仓库是否存在
            SqlConnection Connection = new SqlConnection(Bp.LoginSQLConnStr);
            ELBELIA.Model.Mt.Tb_Mt_PurchasePlan model = Connection.Query<ELBELIA.Model.Mt.Tb_Mt_PurchasePlan>("select * from Tb_Mt_PurchasePlan where Id=@Id", new { Id = PlanId }).SingleOrDefault();
            if (model == null || model.Id == "")
            {
                return "false:无法撤销,未找到此计划采购";
            }
            // Follows plan, plan details, purchase details and purchases to collect distinct
            // InWareHouseId values, keeps those outside the warehouses permitted to Bp.LoginRoles,
            // and returns their names.
            string sql = "select Name from Tb_Mt_WareHouse where Id in (select InWareHouseId from(select DISTINCT p.InWareHouseId from Tb_Mt_PurchasePlan as pp left join Tb_Mt_PurchasePlanDetail as ppd on pp.Id = ppd.PlanId";
            sql += " left join Tb_Mt_PurchaseDetail as pd on pd.Id=ppd.PurchaseDetailId  left join Tb_Mt_Purchase as p on p.Id=pd.PurchaseId where pp.Id = @PlanId) as a where a.InWareHouseId not in ";
            sql += "(SELECT DISTINCT WareHouseId FROM Tb_Mt_Permissions WHERE RoleCode IN (" + Bp.LoginRoles + ")))";
            var ds = Connection.Query<string>(sql, new { PlanId = PlanId }).ToList();
            if (ds.Count > 0)
            {
                // Every unpermitted warehouse name is listed, joined with commas, in one message.
                return "false:无法撤销,你没有仓库：" + string.Join(",", ds) + "的权限";
            }
            #endregion

            #region 查询是否有物资已入库
            // Inner joins mean only plan details linked to an existing purchase detail, purchase
            // and material are checked. ISNULL turns a missing InCount into 0.
            string CheckSql = "select u.PurchaseNum,m.Name,p.Id,ISNULL( p.InCount,0) as InCount from Tb_Mt_PurchasePlanDetail as p inner join Tb_Mt_PurchaseDetail as d on p.PurchaseDetailId = d.Id inner join Tb_Mt_Purchase as u on u.Id = d.PurchaseId inner join Tb_Mt_Material as m on d.MaterialId = m.Id where p.PlanId=@PlanId";
            DataSet datas = Connection.ExecuteReader(CheckSql, new { PlanId = model.Id }).ToDataSet();
            Connection.Dispose();
            #endregion
            #region 开始撤销
            using (Connection = new SqlConnection(Bp.LoginSQLConnStr))//以下数据出现异常,返回false
            {
                Connection.Open();
                IDbTransaction transaction = Connection.BeginTransaction();
                try
                {
                    if (datas != null && datas.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow tempRow in datas.Tables[0].Rows)
                        {
                            // Any positive InCount blocks the revoke. The message gives the
                            // purchase number and material of the first such row.
                            if (AppGlobal.StrToDec(tempRow["InCount"].ToString()) > 0)
                            {
                                return "false:无法撤销,采购申请单：" + tempRow["PurchaseNum"] + "中,物资：" + tempRow["Name"] + "已入库！";
                            }
                        }
                    }
                    DeleteBussCheck(Connection, model.Id, transaction);
                    // Only the plan header's State changes. Plan details and their InCount values
                    // are left as they are.
                    model.State = "未启动";
                    DapperExtensions.DapperExtensions.Update<ELBELIA.Model.Mt.Tb_Mt_PurchasePlan>(Connection,model, transaction);
                    transaction.Commit();
                }
                catch (Exception exp)
                {
                    transaction.Rollback();
                    strResult = "false:出现错误，" + exp.Message;
                }
            }
            #endregion
            return strResult;
        }
        /// <summary>
        /// 撤销采购单
        /// </summary>
        /// <param name="DetailId"></param>
        /// <param name="PurchaseType"></param>
        /// <returns></returns>
        private string RevokePurchase(string DetailId, string PurchaseType)
        {
            // The DetailId parameter is used as a purchase Id, bound as @PurchaseId and matched
            // against Tb_Mt_Purchase.Id. The same permission check as for plans is run over the
            // purchase's own warehouses.
            string strResult = "true";
            #region 根据申请采购单单查询数据仓库是否存在
            SqlConnection Connection = new SqlConnection(Bp.LoginSQLConnStr);
            string sql = "select Name from Tb_Mt_WareHouse where Id in (select InWareHouseId from(select DISTINCT InWareHouseId from Tb_Mt_PurchaseDetail as pd left join Tb_Mt_Purchase as p on p.Id=pd.PurchaseId";
            sql += " where pd.PurchaseId=@PurchaseId) as a where a.InWareHouseId not in ";
            sql += "(SELECT DISTINCT WareHouseId FROM Tb_Mt_Permissions WHERE RoleCode IN (" + Bp.LoginRoles + ")))";
            var ds = Connection.Query<string>(sql, new { PurchaseId = DetailId }).ToList();
            if (ds.Count > 0)
            {
                return "false:无法撤销,你没有仓库：" + string.Join(",", ds) + "的权限";
            }
            // For 计划采购 the revoke is blocked when a plan detail linked to this purchase's details
            // belongs to a plan in state 已审核. For the other types it is blocked when a linked
            // stock-in header is in state 未启动.
            if (PurchaseType == "计划采购")
            {
                string music = "select d.*,p.PlanNum from Tb_Mt_PurchasePlanDetail as d inner join Tb_Mt_PurchasePlan as p on p.Id = d.PlanId  where d.PurchaseDetailId in (select Id from Tb_Mt_PurchaseDetail where PurchaseId=@PurchaseId) and p.State = '已审核'";
                DataSet music2 = Connection.ExecuteReader(music, new { PurchaseId = DetailId }).ToDataSet();
                if (music2 != null || music2.Tables.Count > 0)
                {
                    if (music2.Tables[0].Rows.Count > 0)
                    {
                        // Only the first blocking row is reported, using its PlanNum for plans and
                        // its ReceiptSign for stock-ins.
                        return "false:无法撤销，计划采购单：" + music2.Tables[0].Rows[0]["PlanNum"] + "已审核";
                    }
                }
            }
            else
            {
                string music = "select d.*,p.ReceiptSign from Tb_Mt_StorageDetail as d inner join Tb_Mt_Storage as p on p.Id = d.StorageId where d.PurchaseDetailId in (select Id from Tb_Mt_PurchaseDetail where PurchaseId = @PurchaseId) and p.State = '未启动'";
                DataSet music2 = Connection.ExecuteReader(music, new { PurchaseId = DetailId }).ToDataSet();
                if (music2 != null || music2.Tables.Count > 0)
                {
                    if (music2.Tables[0].Rows.Count > 0)
                    {
                        return "false:无法撤销，入库单：" + music2.Tables[0].Rows[0]["ReceiptSign"] + "已审核";
                    }
                }
            }
            #endregion
            Connection.Dispose();
            #region 开始撤销
            using (Connection = new SqlConnection(Bp.LoginSQLConnStr))//以下数据出现异常,返回false
            {
                Connection.Open();
                IDbTransaction transaction = Connection.BeginTransaction();
                try
                {
                    // Acceptance records are deleted by the purchase Id before the header update,
                    // and both steps run inside the transaction.
                    DeleteBussCheck(Connection, DetailId, transaction);
                    // Clears Memo and sets State to 未启动 on the purchase. ExecuteScalar's result is
                    // not used.
                    Connection.ExecuteScalar("update Tb_Mt_Purchase set Memo='' ,State='未启动' where Id=@Id", new { Id = DetailId }, transaction);
                    transaction.Commit();
                }
                catch (Exception exp)
                {
                    // A failure rolls back both the acceptance deletion and the purchase update,
                    // and the exception text is returned after "false:".
                    transaction.Rollback();
                    strResult = "false:" + exp.Message;
                }
            }
            #endregion
            return strResult;
        }
        #endregion
    }
}
