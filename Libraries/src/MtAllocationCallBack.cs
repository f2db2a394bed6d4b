/*
 * Posts a material transfer between two warehouses as a workflow callback. Start, Reject and
 * CheckNoPass change only the allocation's State, and CheckPass does no work. Complete opens one
 * connection and transaction, loads the allocation and its detail lines, and stores the costing
 * mode in the CheckOutModel field. It then calls Allocation_1000, which writes an outbound bill
 * for the sending warehouse and an inbound bill for the receiving one, and then raises CheckOut on
 * each source storage detail. The transactional helpers return "true" or "false", and a "false" or
 * any exception rolls the whole transaction back. CheckOut_In builds the same two bills through
 * BLL classes and DbHelperSQLP instead of that connection.
 */
using ELBELIA.DBUtility;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Transactions;

using System.Data;
using System.Data.SqlClient;

using Dapper;
using DapperExtensions;

namespace Libraries
{
    public class MtAllocationCallBack : OACallBack
    {
        /// <summary>
        /// Used only by CheckOut_In, which reads its LoginSQLConnStr to draw receipt numbers; the
        /// transactional Complete path never touches it.
        /// </summary>
        private BasePage Bp = new BasePage();

        /// <summary>
        /// Costing mode code, read from the system constant near the start of Complete.
        /// SetCheckOutDetailBill, SetStorageBill and SetStorageDetailBill branch on it, with "1002"
        /// selecting the weighted-average paths, so it must be assigned before Allocation_1000
        /// runs. As an instance field it keeps the value from the last Complete call on this
        /// object, and a local of the same name hides it inside CheckOut_In.
        /// </summary>
        private string CheckOutModel = "";

        /// <summary>
        /// Performs no database work; the allocation is posted only in Complete.
        /// </summary>
        public override string CheckPass(string Id)
        {
            return "";
        }

        /// <summary>
        /// Loads the allocation through the BLL, sets its State to the review-not-passed value and
        /// saves it outside any transaction; it reports "true" without looking at the update's
        /// outcome.
        /// </summary>
        public override string CheckNoPass(string Id)
        {
            ELBELIA.BLL.Mt.Bll_Tb_Mt_Allocation bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_Allocation();
            ELBELIA.Model.Mt.Tb_Mt_Allocation model = new ELBELIA.Model.Mt.Tb_Mt_Allocation();
            model = bll.GetModel(Id.ToString());
            model.State = "审核不通过";
            bll.Update(model);
            return "true";
        }

        /// <summary>
        /// Returns "true" after the commit; any failure inside the try block rolls the transaction
        /// back and returns "false".
        /// </summary>
        public override string Complete(string Id)
        {
            string result = "true";

            string StorageNum = "";
            string CheckOutNum = "";

            // All reads and writes below go through this one connection and the transaction opened
            // on it, so the rollback in the catch undoes the bill headers, detail rows and
            // CheckOut increments together.
            using (SqlConnection conn = new SqlConnection(PubConstant.PrivateConnectionString))
            {
                conn.Open();

                IDbTransaction transaction = conn.BeginTransaction();

                try
                {
                    string sql = @"select Id ,BussId,InWareHouseId,InDepCode,OutWareHouseId,OutDepCode,ReceiptSign ,ReciptDate,AllocationDepCode,Allocationtor,Originator,StorageNum,Storagetor,StorageDate,
CheckOutNum ,CheckOutor,CheckOutDate ,Memo,State,AddDate from Tb_Mt_Allocation where Id=@Id";
                    // SingleOrDefault yields null when no row has this Id; the detail query then
                    // throws on Allocation.Id, which lands in the catch and returns "false".
                    ELBELIA.Model.Mt.Tb_Mt_Allocation Allocation = conn.Query<ELBELIA.Model.Mt.Tb_Mt_Allocation>(sql, new { Id }, transaction).SingleOrDefault();

                    //查询详细表
                    sql = "";
                    sql = @"select  Id,AllocationId,MaterialId,Quantity,TotalPrice,StorageDetailId from Tb_Mt_AllocationDetail where AllocationId=@AllocationId";
                    // Each detail line names the source storage detail (StorageDetailId) that its
                    // quantity is drawn from.
                    List<ELBELIA.Model.Mt.Tb_Mt_AllocationDetail> AllocationDetail = conn.Query<ELBELIA.Model.Mt.Tb_Mt_AllocationDetail>(sql, new { AllocationId = Allocation.Id }, transaction).ToList();

                    //检查系统常量1002-加权平均法
                    CheckOutModel = Mt_Common.CheckOutModel();

                    // Must follow the CheckOutModel assignment above, because the bill builders
                    // read that field to choose unit prices and whether to recalculate weighted
                    // averages.
                    result = Allocation_1000(out StorageNum, out CheckOutNum, Allocation, AllocationDetail, conn, transaction);

                    // The helpers signal failure by returning "false" instead of throwing; this
                    // throw turns that into the rollback below.
                    if (result == "false")
                    {
                        throw new Exception();
                    }

                    // The receipt numbers of the two new bills are recorded on the allocation, and
                    // its State moves to the approved value, only after every posting has
                    // succeeded.
                    Allocation.StorageNum = StorageNum;
                    Allocation.CheckOutNum = CheckOutNum;
                    Allocation.CheckOutDate = DateTime.Now;
                    Allocation.StorageDate = DateTime.Now;
                    Allocation.State = "已审核";

                    // DapperExtensions writes the whole row back by its key, inside the same
                    // transaction.
                    conn.Update(Allocation, transaction);

                    transaction.Commit();
                }
                catch
                {
                    // Reached by the throw for a "false" result as well as by any other exception;
                    // every insert and update made on this transaction is undone.
                    transaction.Rollback();
                    result = "false";
                }
            }

            return result;
        }

        /// <summary>
        /// Runs three postings in a fixed order and stops at the first "false". The outbound bill
        /// comes first because its detail step checks store and storage-detail availability. The
        /// CheckOut increments come last, so that check still sees stock this allocation has not
        /// yet taken. Both out values start empty, so a failed step leaves the later number empty.
        /// </summary>
        private string Allocation_1000(out string StorageNum, out string CheckOutNum, ELBELIA.Model.Mt.Tb_Mt_Allocation Allocation, List<ELBELIA.Model.Mt.Tb_Mt_AllocationDetail> AllocationDetail, SqlConnection con, IDbTransaction transaction)
        {
            string result = "true";

            StorageNum = "";
            CheckOutNum = "";

            //生成出库单
            result = SetCheckOutBill(out CheckOutNum, Allocation, AllocationDetail, con, transaction);
            if (result == "false")
            {
                return result;
            }

            //生成入库单
            result = SetStorageBill(out StorageNum, Allocation, AllocationDetail, con, transaction);
            if (result == "false")
            {
                return result;
            }

            //更新调拨详细表中库存数据的已出库数量
            result = UpdateStorageDetailNumber(AllocationDetail, con, transaction);

            return result;
        }

        #region 生成出库单

        /// <summary>
        /// 生成出库单
        /// </summary>
        /// <param name="CheckoutNum"></param>
        /// <param name="Allocation"></param>
        /// <param name="AllocationDetail"></param>
        /// <param name="con"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        private string SetCheckOutBill(out string CheckoutNum, ELBELIA.Model.Mt.Tb_Mt_Allocation Allocation, List<ELBELIA.Model.Mt.Tb_Mt_AllocationDetail> AllocationDetail, SqlConnection con, IDbTransaction transaction)
        {
            string result = "true";
            CheckoutNum = "";

            try
            {
                //组装主表
                ELBELIA.Model.Mt.Tb_Mt_CheckOut CheckOut = new ELBELIA.Model.Mt.Tb_Mt_CheckOut();
                // The header is inserted before the details so that the rows written by
                // SetCheckOutDetailBill can point at CheckOut.Id; the receipt number is drawn with
                // the "CK" argument on the same transaction.
                CheckOut.Id = System.Guid.NewGuid().ToString();
                CheckOut.WareHouseId = Allocation.OutWareHouseId;
                CheckOut.CheckOutType = "调拨出库";
                CheckOut.ReceiptSign = ReceiptSign.GetReceiptSign(con, "CK", transaction);
                CheckOut.ReceiptDate = DateTime.Now;
                CheckOut.Originator = Allocation.Originator;
                CheckOut.Memo = Allocation.Memo;
                CheckOut.AllocationId = Allocation.Id;                
                CheckOut.State = "已审核";
                con.Insert<ELBELIA.Model.Mt.Tb_Mt_CheckOut>(CheckOut, transaction);
                // The number is handed back as soon as the header exists; on a later failure
                // Complete rolls back and never writes it to the allocation.
                CheckoutNum = CheckOut.ReceiptSign;

                //组装详细表
                result = SetCheckOutDetailBill(CheckOut, AllocationDetail, con, transaction);

                //更新库存数据
                if (result == "true")
                {
                    // Runs only after the details exist, because UpdateStoreCount reads them back
                    // by CheckOut.Id and calls the store-count procedure once per line for the
                    // sending warehouse; an exception here is caught below and reported as
                    // "false".
                    UpdateStoreCount(CheckOut.Id, con, transaction, CheckOut.WareHouseId, "out");
                }                
            }
            catch
            {
                // The exception is swallowed, so Complete depends on this "false" being passed up
                // to trigger its rollback.
                result = "false";
            }

            return result;
        }

        /// <summary>
        /// 组装出库单详细
        /// </summary>
        /// <param name="CheckOut"></param>
        /// <param name="AllocationDetail"></param>
        /// <param name="con"></param>
        /// <param name="transaction"></param>
        private string SetCheckOutDetailBill(ELBELIA.Model.Mt.Tb_Mt_CheckOut CheckOut, List<ELBELIA.Model.Mt.Tb_Mt_AllocationDetail> AllocationDetail, SqlConnection con, IDbTransaction transaction)
        {
            string result = "true";

            try
            {
                // Both availability checks run before any detail row is inserted: first the
                // warehouse totals in Tb_Mt_Store, then the remaining quantity of each linked
                // storage detail. Either failing returns "false" with only the header written,
                // which the caller's rollback removes.
                result = ChekcOutNumber(CheckOut.WareHouseId, AllocationDetail, con, transaction);
                if (result == "false")
                {
                    return result;
                }

                result = CheckStorageDetailNumber(AllocationDetail, con, transaction);
                if (result == "false")
                {
                    return result;
                }

                ELBELIA.Model.Mt.Tb_Mt_CheckOutDetail CheckOutDetail = new ELBELIA.Model.Mt.Tb_Mt_CheckOutDetail();

                foreach (ELBELIA.Model.Mt.Tb_Mt_AllocationDetail Detail in AllocationDetail)
                {
                    // A fresh object per allocation line, since each Insert needs its own row and
                    // Id.
                    CheckOutDetail = new ELBELIA.Model.Mt.Tb_Mt_CheckOutDetail();
                    CheckOutDetail.Id = System.Guid.NewGuid().ToString();
                    CheckOutDetail.CheckOutId = CheckOut.Id;
                    CheckOutDetail.MaterialId = Detail.MaterialId;

                    //成本单价先计算，因为为0时需要暂时组装数据（在生成详细数据中更新进去）。后面库存加权计算再使用成本单价为0时候计算成本单价
                    if (CheckOutModel == "1002")
                    {
                        // In weighted-average mode the unit cost is the sending warehouse's
                        // current average for the material. A missing Tb_Mt_WeightedAverage row
                        // gives null here, so the .Price access throws and the method returns
                        // "false".
                        CheckOutDetail.Price = GetWeightedAverage(CheckOut.WareHouseId, Detail.MaterialId, con, transaction).Price;
                    }
                    else
                    {
                        // Otherwise the cost is the price recorded on the specific storage detail
                        // that the allocation line draws from.
                        CheckOutDetail.Price = GetMaterialPrice(Detail.StorageDetailId, con, transaction).Price;
                    }

                    CheckOutDetail.Quantity = Detail.Quantity;
                    // Line value is unit cost times quantity, for example 2.5 × 4 = 10.
                    CheckOutDetail.Amount = CheckOutDetail.Price * CheckOutDetail.Quantity;
                    // Keeps the link to the source storage detail, the same one whose CheckOut is
                    // raised later by UpdateStorageDetailNumber.
                    CheckOutDetail.StorageDetailId = Detail.StorageDetailId;

                    con.Insert<ELBELIA.Model.Mt.Tb_Mt_CheckOutDetail>(CheckOutDetail, transaction);
                }
            }
            catch
            {
                result = "false";
            }

            return result;
        }

        #endregion

        #region 生成入库单

        /// <summary>
        /// 生成入库单
        /// </summary>
        /// <param name="StorageNum"></param>
        /// <param name="Allocation"></param>
        /// <param name="AllocationDetail"></param>
        /// <param name="con"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        private string SetStorageBill(out string StorageNum, ELBELIA.Model.Mt.Tb_Mt_Allocation Allocation, List<ELBELIA.Model.Mt.Tb_Mt_AllocationDetail> AllocationDetail, SqlConnection con, IDbTransaction transaction)
        {
            string result = "true";
            StorageNum = "";

            try
            {
                //组装主表
                ELBELIA.Model.Mt.Tb_Mt_Storage Storage = new ELBELIA.Model.Mt.Tb_Mt_Storage();
                // Mirrors SetCheckOutBill for the receiving warehouse: the header first, with the
                // "RK" receipt argument, then the detail rows, then the stock updates.
                Storage.Id = System.Guid.NewGuid().ToString();
                Storage.WareHouseId = Allocation.InWareHouseId;
                Storage.StorageType = "调拨入库";
                Storage.ReceiptSign = ReceiptSign.GetReceiptSign(con, "RK", transaction);
                Storage.ReceiptDate = DateTime.Now;
                Storage.Originator = Allocation.Originator;
                Storage.Memo = Allocation.Memo;
                Storage.AllocationId = Allocation.Id;                
                Storage.State = "已审核";
                con.Insert<ELBELIA.Model.Mt.Tb_Mt_Storage>(Storage, transaction);
                StorageNum = Storage.ReceiptSign;

                //组装详细表
                result = SetStorageDetailBill(Storage, AllocationDetail, con, transaction);

                //更新库存数据
                if (result == "true")
                {
                    // Store counts for the receiving warehouse are updated from the details just
                    // inserted. In weighted-average mode, WeightedAverage then runs the average
                    // procedure for each of those lines in the same warehouse.
                    UpdateStoreCount(Storage.Id, con, transaction, Storage.WareHouseId, "input");
                    //入库三个方法(1001-先进先出，1002-加权平均法，1003-个别计价法) 
                    if (CheckOutModel == "1002")
                    {
                        WeightedAverage(Storage.Id, con, transaction, Storage.WareHouseId);
                    }
                }

            }
            catch
            {
                // As in SetCheckOutBill, the exception becomes "false", and Allocation_1000 passes
                // that up to the rollback in Complete.
                result = "false";
            }

            return result;
        }

        /// <summary>
        /// 组装入库单详细
        /// </summary>
        /// <param name="Storage"></param>
        /// <param name="AllocationDetail"></param>
        /// <param name="con"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        private string SetStorageDetailBill(ELBELIA.Model.Mt.Tb_Mt_Storage Storage, List<ELBELIA.Model.Mt.Tb_Mt_AllocationDetail> AllocationDetail, SqlConnection con, IDbTransaction transaction)
        {
            // db is the constant 1 in the tax formula below, NoTaxPrice = Price / (1 + Taxes).
            int db = 1;
            string result = "true";

            try
            {
                ELBELIA.Model.Mt.Tb_Mt_StorageDetail StorageDetail = new ELBELIA.Model.Mt.Tb_Mt_StorageDetail();
                ELBELIA.Model.Mt.Tb_Mt_StorageDetail MaterialDetail = new ELBELIA.Model.Mt.Tb_Mt_StorageDetail();

                foreach (ELBELIA.Model.Mt.Tb_Mt_AllocationDetail Detail in AllocationDetail)
                {
                    //按理应该用加权单价的，先按原出库仓库原物料单价
                    StorageDetail = new ELBELIA.Model.Mt.Tb_Mt_StorageDetail();
                    // The source storage detail supplies Taxes in every mode, and Price and
                    // NoTaxPrice outside weighted-average mode; a null result throws on
                    // MaterialDetail.Taxes and the method returns "false".
                    MaterialDetail = GetMaterialPrice(Detail.StorageDetailId, con, transaction);

                    StorageDetail.Id = System.Guid.NewGuid().ToString();
                    StorageDetail.StorageId = Storage.Id;
                    StorageDetail.MaterialId = Detail.MaterialId;
                    // The inbound row has no purchase behind it: PurchasePrice is 0 and both
                    // purchase link ids are set to empty strings below.
                    StorageDetail.PurchasePrice = 0;
                    StorageDetail.Quantity = Detail.Quantity;
                    StorageDetail.Taxes = MaterialDetail.Taxes;

                    if (CheckOutModel == "1002")
                    {
                        // In weighted-average mode the price is the sending warehouse's current
                        // average, the same one the outbound line used, so the inbound line keeps
                        // the cost it had in the sending warehouse.
                        string OutWareHouseId = con.Query<string>(@"select OutWareHouseId from Tb_Mt_Allocation where Id=@Id", new { Id = Storage.AllocationId }, transaction).SingleOrDefault();
                        // OutWareHouseId is read again from the allocation row for every line, and
                        // it is the same sending warehouse on each pass.
                        StorageDetail.Price = GetWeightedAverage(OutWareHouseId, Detail.MaterialId, con, transaction).Price;
                        // Taxes acts as a rate: a price of 113 with Taxes 0.13 gives 113 / 1.13 =
                        // 100.
                        StorageDetail.NoTaxPrice = StorageDetail.Price / (db + StorageDetail.Taxes);
                    }
                    else
                    {
                        StorageDetail.Price = MaterialDetail.Price;
                        StorageDetail.NoTaxPrice = MaterialDetail.NoTaxPrice;
                    }

                    // For 4 units at Price 113 and NoTaxPrice 100, Amount is 452 and NoTaxAmount
                    // is 400.
                    StorageDetail.Amount = StorageDetail.Quantity * StorageDetail.Price;
                    StorageDetail.NoTaxAmount = StorageDetail.Quantity * StorageDetail.NoTaxPrice;
                    // CheckOut 0 makes the whole received quantity available to later outbound
                    // lines, which measure stock as Quantity - CheckOut.
                    StorageDetail.CheckOut = 0;
                    StorageDetail.PurchaseDetailId = "";
                    StorageDetail.PurchasePlanDetailid = "";
                    con.Insert<ELBELIA.Model.Mt.Tb_Mt_StorageDetail>(StorageDetail, transaction);
                }

            }
            catch
            {
                // Any failure, including a null lookup above, returns "false" to SetStorageBill,
                // which then skips the stock updates.
                result = "false";
            }

            return result;
        }

        #endregion

        #region 生成出入库单详细的公共方法

        /// <summary>
        /// 检查调拨的出库库存数量是否足够（出库的是原出库仓库的库存数量）
        /// </summary>
        /// <param name="WareHouseId"></param>
        /// <param name="AllocationDetail"></param>
        /// <param name="con"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        private string ChekcOutNumber(string WareHouseId, List<ELBELIA.Model.Mt.Tb_Mt_AllocationDetail> AllocationDetail, SqlConnection con, IDbTransaction transaction)
        {
            string result = "true";

            // Builds one named parameter per detail line, so three lines give
            // "@MaterialId0,@MaterialId1,@MaterialId2". The values are bound through
            // DynamicParameters and not pasted into the SQL text.
            StringBuilder sbmId = new StringBuilder();
            DynamicParameters parameters = new DynamicParameters();
            parameters.Add("@WareHouseId", WareHouseId);
            int db = 0;
            foreach (ELBELIA.Model.Mt.Tb_Mt_AllocationDetail mt in AllocationDetail)
            {
                if (db > 0)
                {
                    sbmId.Append(",@MaterialId" + db);
                }
                else
                {
                    sbmId.Append("@MaterialId" + db);
                }
                parameters.Add("@MaterialId" + db, mt.MaterialId);

                db++;
            }

            string sql = "select * from Tb_Mt_Store where WareHouseId=@WareHouseId and MaterialId in (" + sbmId.ToString() + ") ";
            // Returns the store rows of the sending warehouse for the listed materials, one
            // Quantity per row.
            List<ELBELIA.Model.Mt.Tb_Mt_Store> list = con.Query<ELBELIA.Model.Mt.Tb_Mt_Store>(sql, parameters, transaction).ToList();

            // Each store row is compared with every detail line of the same material. The first
            // line whose Quantity exceeds the row's Quantity sets "false"; the inner break leaves
            // the line loop and the check after it leaves the row loop.
            foreach (ELBELIA.Model.Mt.Tb_Mt_Store tb in list)
            {
                foreach (ELBELIA.Model.Mt.Tb_Mt_AllocationDetail mt in AllocationDetail)
                {
                    if (tb.MaterialId == mt.MaterialId)
                    {
                        if (tb.Quantity < mt.Quantity)
                        {
                            result = "false";
                            break;
                        }
                    }
                }

                if (result == "false")
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// 检查库存详细表的数量是否足够
        /// </summary>
        /// <param name="AllocationDetail"></param>
        /// <param name="con"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        private string CheckStorageDetailNumber(List<ELBELIA.Model.Mt.Tb_Mt_AllocationDetail> AllocationDetail, SqlConnection con, IDbTransaction transaction)
        {
            string result = "true";

            foreach (ELBELIA.Model.Mt.Tb_Mt_AllocationDetail mt in AllocationDetail)
            {
                //检查库存明细中的数量
                ELBELIA.Model.Mt.Tb_Mt_StorageDetail Detail = GetMaterialPrice(mt.StorageDetailId, con, transaction);
                // Stock left on the source storage detail is Quantity minus CheckOut. With
                // Quantity 10 and CheckOut 7, 3 remain, so a line of 4 fails and a line of 3
                // passes. A null Detail throws here and reaches the caller's catch.
                decimal? jkc = mt.Quantity;
                decimal? cwj = Detail.Quantity - Detail.CheckOut;
                // This is a nullable comparison, so a null on either side makes it false and the
                // line is not rejected.
                if (jkc > cwj)
                {
                    result = "false";
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the whole Tb_Mt_StorageDetail row for an Id, or null when none matches;
        /// SingleOrDefault throws if more than one row matches. Callers read Price, Taxes, Quantity
        /// and CheckOut from it.
        /// </summary>
        private ELBELIA.Model.Mt.Tb_Mt_StorageDetail GetMaterialPrice(string id, SqlConnection con, IDbTransaction transaction)
        {
            ELBELIA.Model.Mt.Tb_Mt_StorageDetail Detail = con.Query<ELBELIA.Model.Mt.Tb_Mt_StorageDetail>(@" select * from Tb_Mt_StorageDetail where Id=@Id", new { Id = id }, transaction).SingleOrDefault();

            return Detail;
        }

        /// <summary>
        /// Reads the average-cost row for one warehouse and material; it is null when absent, and
        /// both callers dereference it at once.
        /// </summary>
        private ELBELIA.Model.Mt.Tb_Mt_WeightedAverage GetWeightedAverage(string WareHouseId, string MaterialId, SqlConnection con, IDbTransaction transaction)
        {
            ELBELIA.Model.Mt.Tb_Mt_WeightedAverage WeightedAverage = con.Query<ELBELIA.Model.Mt.Tb_Mt_WeightedAverage>(@" select * from Tb_Mt_WeightedAverage where WareHouseId=@WareHouseId and MaterialId=@MaterialId", new { WareHouseId = WareHouseId, MaterialId = MaterialId }, transaction).SingleOrDefault();

            return WeightedAverage;
        }        

        /// <summary>
        /// 计算加权平均
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="con"></param>
        /// <param name="transaction"></param>
        /// <param name="WareHouseId"></param>
        public static void WeightedAverage(string Id, SqlConnection con, IDbTransaction transaction, string WareHouseId)
        {
            // Reads back the details of the given storage bill and runs the average procedure once
            // per line, so a material on two lines is recalculated twice.
            string sql = "select * from Tb_Mt_StorageDetail where StorageId=@StorageId";
            List<ELBELIA.Model.Mt.Tb_Mt_StorageDetail> list = con.Query<ELBELIA.Model.Mt.Tb_Mt_StorageDetail>(sql, new { StorageId = Id }, transaction).ToList();
            foreach (ELBELIA.Model.Mt.Tb_Mt_StorageDetail tb in list)
            {
                CalWeightedAverage(con, WareHouseId, tb.MaterialId, transaction);
            }
        }

        /// <summary>
        /// Executes Proc_Mt_CalWeightedAverage for one warehouse and material on the caller's
        /// connection, inside its transaction.
        /// </summary>
        public static void CalWeightedAverage(SqlConnection LoginSQLConnStr, string WareHouseId, string MaterialId, IDbTransaction transaction)
        {
            DynamicParameters dynamicParameters = new DynamicParameters();
            dynamicParameters.Add("@WareHouseId", WareHouseId);
            dynamicParameters.Add("@MaterialId", MaterialId);

            int result = LoginSQLConnStr.Execute("Proc_Mt_CalWeightedAverage", dynamicParameters, transaction, null, commandType: CommandType.StoredProcedure);
        }

        /// <summary>
        /// 出入库审核，状态更新（出入库有一样的方法，updte2016-07-14为同一方法起草）
        /// </summary>
        /// <param name="Id">审核的入库单Id</param>
        public static void UpdateStoreCount(string Id, SqlConnection con, IDbTransaction transaction, string WareHouseId, string OperationType)
        {
            // OperationType selects the detail table: "input" reads Tb_Mt_StorageDetail by
            // StorageId and "out" reads Tb_Mt_CheckOutDetail by CheckOutId. Any other value
            // matches no case and does nothing. Both branches pass each line's quantity unchanged,
            // so how the store total moves is decided inside the procedure.
            switch (OperationType)
            {
                case "input":
                    string sql1 = "select * from Tb_Mt_StorageDetail where StorageId=@StorageId";
                    List<ELBELIA.Model.Mt.Tb_Mt_StorageDetail> list1 = con.Query<ELBELIA.Model.Mt.Tb_Mt_StorageDetail>(sql1, new { StorageId = Id }, transaction).ToList();
                    foreach (ELBELIA.Model.Mt.Tb_Mt_StorageDetail tb1 in list1)
                    {
                        // The quantity goes through ToString and AppGlobal.StrToDec to reach the
                        // plain decimal that CalWareStoreCount takes.
                        CalWareStoreCount(WareHouseId, tb1.MaterialId, AppGlobal.StrToDec(tb1.Quantity.ToString()), con, transaction);
                    }
                    break;
                case "out":
                    string sql2 = "select * from Tb_Mt_CheckOutDetail where CheckOutId=@CheckOutId";
                    List<ELBELIA.Model.Mt.Tb_Mt_CheckOutDetail> list2 = con.Query<ELBELIA.Model.Mt.Tb_Mt_CheckOutDetail>(sql2, new { CheckOutId = Id }, transaction).ToList();
                    foreach (ELBELIA.Model.Mt.Tb_Mt_CheckOutDetail tb2 in list2)
                    {
                        CalWareStoreCount(WareHouseId, tb2.MaterialId, AppGlobal.StrToDec(tb2.Quantity.ToString()), con, transaction);
                    }
                    break;
            }
        }

        /// <summary>
        /// Transactional overload: runs Proc_Mt_CalWareStoreCount once per call on the caller's
        /// connection and transaction, with the warehouse, material and quantity as parameters.
        /// </summary>
        public static void CalWareStoreCount(string WareHouseId, string MaterialId, decimal Quantity, SqlConnection con, IDbTransaction transaction)
        {
            DynamicParameters dynamicParameters = new DynamicParameters();
            dynamicParameters.Add("@WareHouseId", WareHouseId);
            dynamicParameters.Add("@MaterialId", MaterialId);
            dynamicParameters.Add("@Quantity", Quantity);

            int result = con.Execute("Proc_Mt_CalWareStoreCount", dynamicParameters, transaction, null, commandType: CommandType.StoredProcedure);
        }

        /// <summary>
        /// 调拨时更新出库仓库库存明细中出库数量
        /// </summary>
        /// <param name="AllocationDetail"></param>
        /// <param name="con"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        private string UpdateStorageDetailNumber(List<ELBELIA.Model.Mt.Tb_Mt_AllocationDetail> AllocationDetail, SqlConnection con, IDbTransaction transaction)
        {
            string result = "true";

            foreach (ELBELIA.Model.Mt.Tb_Mt_AllocationDetail mt in AllocationDetail)
            {
                ELBELIA.Model.Mt.Tb_Mt_StorageDetail Detail = GetMaterialPrice(mt.StorageDetailId, con, transaction);
                // Checks availability again just before writing, with the same Quantity - CheckOut
                // rule as CheckStorageDetailNumber. A shortfall stops the loop with earlier lines
                // already updated, and Complete's rollback then undoes them.
                decimal? cwj = Detail.Quantity - Detail.CheckOut;
                if (cwj < mt.Quantity)
                {
                    result = "false";
                    break;
                }

                // CheckOut grows by the line quantity: a detail of 10 with CheckOut 7 and a line
                // of 3 ends at 10 and has nothing left.
                Detail.CheckOut = Detail.CheckOut + mt.Quantity;
                // Full-row update by key on the same transaction.
                con.Update(Detail, transaction);
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Builds the outbound and inbound bills through BLL classes and DbHelperSQLP, not through
        /// a connection or transaction held here. switchs picks the costing path: "1000" and "1001"
        /// share the first-in-first-out branch and "1002" takes the weighted-average branch. Any
        /// other value writes no outbound bill but still adds the inbound header. Returns the
        /// outbound and inbound receipt numbers joined by a comma.
        /// </summary>
        private string CheckOut_In(ELBELIA.Model.Mt.Tb_Mt_Allocation Model, string switchs)
        {
            string result = ",";
            ELBELIA.BLL.Mt.Bll_Tb_Mt_CheckOut bllStorage = new ELBELIA.BLL.Mt.Bll_Tb_Mt_CheckOut();

            #region 出库

            // This local CheckOutModel is the outbound bill, and it hides the field of the same
            // name for the rest of the method.
            ELBELIA.Model.Mt.Tb_Mt_CheckOut CheckOutModel = new ELBELIA.Model.Mt.Tb_Mt_CheckOut();
            CheckOutModel.Id = System.Guid.NewGuid().ToString();
            // Receipt numbers here are drawn from Bp.LoginSQLConnStr with no transaction argument.
            CheckOutModel.ReceiptSign = ReceiptSign.GetReceiptSign(Bp.LoginSQLConnStr, "CK");
            CheckOutModel.WareHouseId = Model.OutWareHouseId;
            CheckOutModel.CheckOutType = "调拨出库";
            CheckOutModel.ReceiptDate = DateTime.Now;
            CheckOutModel.Originator = Model.Originator;
            CheckOutModel.Memo = Model.Memo;
            CheckOutModel.AllocationId = Model.Id;
            CheckOutModel.State = "已审核";

            ELBELIA.BLL.Mt.Bll_Tb_Mt_CheckOutDetail bllCheckOutDetail = new ELBELIA.BLL.Mt.Bll_Tb_Mt_CheckOutDetail();
            ELBELIA.Model.Mt.Tb_Mt_CheckOutDetail ModelCheckOutDetail = new ELBELIA.Model.Mt.Tb_Mt_CheckOutDetail();

            // dt holds the candidate stock rows, StoreReduceDT collects the rows actually drawn
            // from, and the inbound section reads one or the other depending on switchs.
            DataTable AllocationList = new DataTable();
            DataTable dt = new DataTable();
            DataTable whdt = new DataTable();

            ELBELIA.BLL.Mt.Bll_Tb_Mt_StorageDetail bllstorageDetail = new ELBELIA.BLL.Mt.Bll_Tb_Mt_StorageDetail();
            ELBELIA.Model.Mt.Tb_Mt_StorageDetail Modelstoragedetail = new ELBELIA.Model.Mt.Tb_Mt_StorageDetail();

            ELBELIA.BLL.Mt.Bll_Tb_Mt_Store bllstore = new ELBELIA.BLL.Mt.Bll_Tb_Mt_Store();
            ELBELIA.Model.Mt.Tb_Mt_Store Modelstore = new ELBELIA.Model.Mt.Tb_Mt_Store();
            DataTable StoreReduceDT = new DataTable();
            string materialId = "";
            string sql = "";
            switch (switchs)
            {
                //先进先出
                case "1000":
                case "1001":
                    //出库明细数据和仓库ID
                    sql = " SELECT * FROM View_Mt_StorageJoinDetail_Filter ";
                    AllocationList = new ELBELIA.BLL.Mt.Bll_Tb_Mt_AllocationDetail().GetList("AllocationId='" + Model.Id + "'").Tables[0];
                    dt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query("SELECT Tb_Mt_AllocationDetail.*,Tb_Mt_Allocation.OutWareHouseId FROM Tb_Mt_AllocationDetail INNER JOIN Tb_Mt_Allocation ON Tb_Mt_AllocationDetail.AllocationId = Tb_Mt_Allocation.Id WHERE Tb_Mt_AllocationDetail.AllocationId='" + Model.Id + "'").Tables[0];
                    for (int i = 0; i < AllocationList.Rows.Count; i++)
                    {
                        // Builds a quoted, comma-separated list: materials A and B give 'A','B',
                        // with a trailing comma that the Substring below removes.
                        materialId += "'" + AllocationList.Rows[i]["MaterialId"]?.ToString() + "',";
                    }
                    if (materialId != "")
                    {
                        materialId = materialId.Substring(0, materialId.Length - 1);
                        // Candidates are approved rows in the sending warehouse with stock left
                        // (Quantity - CheckOut > 0), oldest ReceiptDate first; this replaces the
                        // join result loaded into dt above.
                        dt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(sql + " WHERE State='已审核' AND (Quantity-CheckOut)>0 AND  WareHouseId='" + Model.OutWareHouseId + "' AND MaterialId IN (" + materialId + ")   order by ReceiptDate ").Tables[0];
                        if (dt.Rows.Count > 0)
                        {
                            // The outbound header is added only when at least one candidate row
                            // exists.
                            bllStorage.Add(CheckOutModel);
                        }

                        //修改库存明细里的出库数量
                        dt.Columns.Add("nowCheckOut", typeof(string));//加入一列，用于放当前出库数量                                                        
                        // Cloned after the nowCheckOut column is added, so StoreReduceDT has that
                        // column too and ImportRow keeps its value.
                        StoreReduceDT = dt.Clone();//用于更新库存
                        if (dt.Rows.Count > 0)
                        {
                            for (int j = 0; j < AllocationList.Rows.Count; j++)
                            {
                                // Matches the candidate by both material and the line's
                                // StorageDetailId, so the storage detail named on the allocation
                                // line is used whatever its place in the date order.
                                DataRow[] drs = dt.Select("MaterialId='" + AllocationList.Rows[j]["MaterialId"].ToString() + "' AND Id='" + AllocationList.Rows[j]["StorageDetailId"]?.ToString() + "' ");
                                // One ModelCheckOutDetail object is refilled for every line, with
                                // a new Id set before each Add.
                                ModelCheckOutDetail.Id = System.Guid.NewGuid().ToString();
                                ModelCheckOutDetail.CheckOutId = CheckOutModel.Id;
                                ModelCheckOutDetail.MaterialId = AllocationList.Rows[j]["MaterialId"].ToString();
                                ModelCheckOutDetail.Quantity = AppGlobal.StrToDec(AllocationList.Rows[j]["Quantity"].ToString());
                                ModelCheckOutDetail.Amount = AppGlobal.StrToDec(AllocationList.Rows[j]["TotalPrice"].ToString());
                                if (drs.Length > 0)
                                {
                                    ModelCheckOutDetail.StorageDetailId = drs[0]["Id"].ToString();
                                    ModelCheckOutDetail.Price = AppGlobal.StrToDec(drs[0]["Price"].ToString());
                                    //修改库存入库明细单的出库数量
                                    if (AppGlobal.StrToDec(drs[0]["Quantity"].ToString()) - AppGlobal.StrToDec(drs[0]["CheckOut"].ToString()) >= AppGlobal.StrToDec(AllocationList.Rows[j]["Quantity"].ToString()))
                                    {
                                        Modelstoragedetail = bllstorageDetail.GetModel(drs[0]["Id"].ToString());
                                        Modelstoragedetail.CheckOut = Modelstoragedetail.CheckOut + AppGlobal.StrToDec(AllocationList.Rows[j]["Quantity"].ToString());

                                        // Amount is recomputed from what is left: Quantity 10 and
                                        // CheckOut 3, plus a line of 4, gives CheckOut 7 and
                                        // Amount (10 - 7) × Price.
                                        Modelstoragedetail.Amount = (Modelstoragedetail.Quantity - Modelstoragedetail.CheckOut) * Modelstoragedetail.Price;
                                        bllstorageDetail.Update(Modelstoragedetail);

                                        // nowCheckOut records the quantity taken, which the
                                        // inbound section uses as the quantity of the matching
                                        // receipt line.
                                        drs[0]["nowCheckOut"] = AppGlobal.StrToDec(AllocationList.Rows[j]["Quantity"].ToString());
                                        StoreReduceDT.ImportRow(drs[0]);
                                    }
                                }
                                // The outbound detail is added whether or not a candidate row
                                // matched.
                                bllCheckOutDetail.Add(ModelCheckOutDetail);

                                //修改当前仓库中该物料的库存
                                whdt = bllstore.GetList(" WareHouseId='" + Model.OutWareHouseId + "'  AND MaterialId ='" + ModelCheckOutDetail.MaterialId + "'").Tables[0];
                                if (whdt.Rows.Count > 0)
                                {
                                    AppGlobal.FillModel(whdt.Rows[0], Modelstore);
                                    Modelstore.Quantity = Modelstore.Quantity - ModelCheckOutDetail.Quantity;
                                    bllstore.Update(Modelstore);
                                }
                            }
                        }
                    }
                    break;
                //加权平均法
                case "1002":
                    //出库明细数据和仓库ID
                    sql = "SELECT View_Tb_Mt_MaterialCheckOut1002_Filter.*,Allocation_Detail.Quantity AS CheckOutQuantity,Allocation_Detail.TotalPrice,Allocation_Detail.InWareHouseId,Allocation_Detail.OutWareHouseId,Allocation_Detail.MaterialId FROM View_Tb_Mt_MaterialCheckOut1002_Filter inner JOIN VIEW_TB_MT_Allocation_Detail_Files AS Allocation_Detail ON View_Tb_Mt_MaterialCheckOut1002_Filter.WareHouseId = Allocation_Detail.OutWareHouseId AND View_Tb_Mt_MaterialCheckOut1002_Filter.Id = Allocation_Detail.MaterialId";
                    AllocationList = new ELBELIA.BLL.Mt.Bll_Tb_Mt_AllocationDetail().GetList("AllocationId='" + Model.Id + "'").Tables[0];
                    for (int i = 0; i < AllocationList.Rows.Count; i++)
                    {
                        materialId += "'" + AllocationList.Rows[i]["MaterialId"]?.ToString() + "',";
                    }
                    if (materialId != "")
                    {
                        materialId = materialId.Substring(0, materialId.Length - 1);
                        // Narrowed to the sending warehouse, the listed materials and the
                        // allocation's own ReceiptSign.
                        dt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(sql + " where WareHouseId='" + Model.OutWareHouseId + "' AND MaterialId IN (" + materialId + ") AND ReceiptSign='" + Model.ReceiptSign + "' ").Tables[0];
                        if (dt.Rows.Count > 0)
                        {
                            bllStorage.Add(CheckOutModel);
                        }
                        // Each joined row becomes one outbound detail, with the row's Price and
                        // the line's quantity and total, and lowers the sending warehouse's store
                        // quantity.
                        foreach (DataRow dr in dt.Rows)
                        {
                            ModelCheckOutDetail.Id = System.Guid.NewGuid().ToString();
                            ModelCheckOutDetail.CheckOutId = CheckOutModel.Id;
                            ModelCheckOutDetail.MaterialId = dr["MaterialId"].ToString();
                            // In this branch dr["Id"] is the view's Id, which the join above
                            // equates with the material id.
                            ModelCheckOutDetail.StorageDetailId = dr["Id"].ToString();
                            ModelCheckOutDetail.Price = AppGlobal.StrToDec(dr["Price"].ToString());
                            ModelCheckOutDetail.Quantity = AppGlobal.StrToDec(dr["CheckOutQuantity"].ToString());
                            ModelCheckOutDetail.Amount = AppGlobal.StrToDec(dr["TotalPrice"].ToString());

                            bllCheckOutDetail.Add(ModelCheckOutDetail);
                            //修改当前仓库中该物料的库存
                            whdt = bllstore.GetList(" WareHouseId='" + Model.OutWareHouseId + "'  AND MaterialId ='" + ModelCheckOutDetail.MaterialId + "'").Tables[0];
                            if (whdt.Rows.Count > 0)
                            {
                                AppGlobal.FillModel(whdt.Rows[0], Modelstore);
                                Modelstore.Quantity = Modelstore.Quantity - ModelCheckOutDetail.Quantity;
                                bllstore.Update(Modelstore);
                            }
                        }
                    }
                    break;
            }

            #endregion

            #region "入库

            ELBELIA.BLL.Mt.Bll_Tb_Mt_Storage bllCheckIn = new ELBELIA.BLL.Mt.Bll_Tb_Mt_Storage();
            ELBELIA.Model.Mt.Tb_Mt_Storage CheckInModel = new ELBELIA.Model.Mt.Tb_Mt_Storage();

            CheckInModel.Id = System.Guid.NewGuid().ToString();
            CheckInModel.ReceiptSign = ReceiptSign.GetReceiptSign(Bp.LoginSQLConnStr, "RK");
            CheckInModel.WareHouseId = Model.InWareHouseId;
            CheckInModel.AllocationId = Model.Id;
            CheckInModel.StorageType = "调拨入库";
            CheckInModel.ReceiptDate = DateTime.Now;
            CheckInModel.Originator = Model.Originator;
            CheckInModel.Memo = Model.Memo;
            CheckInModel.State = "已审核";
            // The inbound header is always added, even when no outbound rows were found.
            bllCheckIn.Add(CheckInModel);

            // Weighted-average lines reuse dt's joined rows; the other modes use only the rows
            // recorded in StoreReduceDT.
            if (switchs == "1002")
            {
                foreach (DataRow dr in dt.Rows)
                {
                    Modelstoragedetail.Id = System.Guid.NewGuid().ToString();
                    Modelstoragedetail.StorageId = CheckInModel.Id;
                    Modelstoragedetail.MaterialId = dr["MaterialId"].ToString();
                    Modelstoragedetail.Price = AppGlobal.StrToDec(dr["Price"].ToString());
                    Modelstoragedetail.Quantity = AppGlobal.StrToDec(dr["CheckOutQuantity"].ToString());
                    Modelstoragedetail.Amount = AppGlobal.StrToDec(dr["TotalPrice"].ToString());
                    // With Taxes at 0, the no-tax price and amount are set equal to the taxed
                    // ones.
                    Modelstoragedetail.Taxes = 0;
                    Modelstoragedetail.NoTaxPrice = Modelstoragedetail.Price;
                    Modelstoragedetail.NoTaxAmount = Modelstoragedetail.Amount;
                    Modelstoragedetail.CheckOut = 0;
                    bllstorageDetail.Add(Modelstoragedetail);
                    whdt = bllstore.GetList(" WareHouseId='" + Model.InWareHouseId + "'  AND MaterialId ='" + Modelstoragedetail.MaterialId + "'").Tables[0];
                    // Upserts the receiving warehouse's store row: adds the quantity to an
                    // existing row, or creates a new row holding this quantity.
                    if (whdt.Rows.Count > 0)
                    {
                        AppGlobal.FillModel(whdt.Rows[0], Modelstore);
                        Modelstore.Quantity = Modelstore.Quantity + Modelstoragedetail.Quantity;
                        bllstore.Update(Modelstore);
                    }
                    else
                    {
                        Modelstore = new ELBELIA.Model.Mt.Tb_Mt_Store();
                        Modelstore.Id = System.Guid.NewGuid().ToString();
                        Modelstore.WareHouseId = Model.InWareHouseId;
                        Modelstore.MaterialId = Modelstoragedetail.MaterialId;
                        Modelstore.Quantity = Modelstoragedetail.Quantity;
                        bllstore.Add(Modelstore);
                    }
                }
            }
            else
            {
                for (int i0 = 0; i0 < StoreReduceDT.Rows.Count; i0++)
                {
                    Modelstoragedetail.Id = System.Guid.NewGuid().ToString();
                    Modelstoragedetail.StorageId = CheckInModel.Id;
                    Modelstoragedetail.MaterialId = StoreReduceDT.Rows[i0]["MaterialId"].ToString();
                    Modelstoragedetail.Price = AppGlobal.StrToDec(StoreReduceDT.Rows[i0]["Price"].ToString());
                    //这里使用实际出库数量
                    Modelstoragedetail.Quantity = AppGlobal.StrToDec(StoreReduceDT.Rows[i0]["nowCheckOut"].ToString());
                    // Rows whose nowCheckOut is 0 or less are skipped, so no inbound line or store
                    // change is made for them.
                    if (Modelstoragedetail.Quantity > 0)
                    {
                        Modelstoragedetail.Amount = Modelstoragedetail.Quantity * Modelstoragedetail.Price;
                        Modelstoragedetail.PurchasePrice = AppGlobal.StrToDec(StoreReduceDT.Rows[i0]["PurchasePrice"].ToString());
                        Modelstoragedetail.Taxes = AppGlobal.StrToDec(StoreReduceDT.Rows[i0]["Taxes"].ToString());
                        Modelstoragedetail.NoTaxPrice = AppGlobal.StrToDec(StoreReduceDT.Rows[i0]["NoTaxPrice"].ToString());
                        // The no-tax amount uses the source row's NoTaxPrice times the quantity
                        // actually moved, e.g. 100 × 4 = 400.
                        Modelstoragedetail.NoTaxAmount = Modelstoragedetail.NoTaxPrice * Modelstoragedetail.Quantity;
                        Modelstoragedetail.CheckOut = 0;
                        bllstorageDetail.Add(Modelstoragedetail);
                        //修改仓库物料库存
                        whdt = bllstore.GetList(" WareHouseId='" + Model.InWareHouseId + "'  AND MaterialId ='" + Modelstoragedetail.MaterialId + "'").Tables[0];
                        // Same upsert as in the weighted-average branch: add to the existing store
                        // row or create one for the receiving warehouse.
                        if (whdt.Rows.Count > 0)
                        {
                            AppGlobal.FillModel(whdt.Rows[0], Modelstore);
                            Modelstore.Quantity = Modelstore.Quantity + Modelstoragedetail.Quantity;
                            bllstore.Update(Modelstore);
                        }
                        else
                        {
                            Modelstore = new ELBELIA.Model.Mt.Tb_Mt_Store();
                            Modelstore.Id = System.Guid.NewGuid().ToString();
                            Modelstore.WareHouseId = Model.InWareHouseId;
                            Modelstore.MaterialId = Modelstoragedetail.MaterialId;
                            Modelstore.Quantity = Modelstoragedetail.Quantity;
                            bllstore.Add(Modelstore);
                        }
                    }
                }
            }


            #endregion

            result = CheckOutModel.ReceiptSign + "," + CheckInModel.ReceiptSign;
            return result;
        }

        /// <summary>
        /// 更新仓库物料库存数量
        /// </summary>
        public static void CalWareStoreCount(string LoginSQLConnStr, string WareHouseId, string MaterialId, decimal Quantity)
        {
            // Non-transactional overload. It assigns the static DbHelperSQL.ConnectionString,
            // which every user of that helper shares. The procedure itself runs through a new
            // DbHelperSQLP on PubConstant.PrivateConnectionString, with two VarChar(36) ids and a
            // Decimal quantity.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();
            SqlParameter[] parameters = {
                        new SqlParameter("@WareHouseId", SqlDbType.VarChar,36),
                        new SqlParameter("@MaterialId", SqlDbType.VarChar,36),
                        new SqlParameter("@Quantity", SqlDbType.Decimal)
            };
            parameters[0].Value = WareHouseId;
            parameters[1].Value = MaterialId;
            parameters[2].Value = Quantity;
            new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure("Proc_Mt_CalWareStoreCount", parameters);
        }

        /// <summary>
        /// Returns the allocation to the not-started state through the BLL, outside any
        /// transaction, and reports "true".
        /// </summary>
        public override string Reject(string Id)
        {
            ELBELIA.BLL.Mt.Bll_Tb_Mt_Allocation bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_Allocation();
            ELBELIA.Model.Mt.Tb_Mt_Allocation model = new ELBELIA.Model.Mt.Tb_Mt_Allocation();
            model = bll.GetModel(Id.ToString());
            model.State = "未启动";
            bll.Update(model);
            return "true";
        }

        /// <summary>
        /// Moves the allocation to the under-review state only when the Id resolves to a row; an
        /// unknown Id is skipped, and "true" is returned either way.
        /// </summary>
        public override string Start(string Id)
        {
            ELBELIA.BLL.Mt.Bll_Tb_Mt_Allocation bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_Allocation();
            ELBELIA.Model.Mt.Tb_Mt_Allocation model = new ELBELIA.Model.Mt.Tb_Mt_Allocation();
            model = bll.GetModel(Id.ToString());
            if (model != null)
            {
                model.State = "审核中";
                bll.Update(model);
            }
            return "true";
        }
    }
}
