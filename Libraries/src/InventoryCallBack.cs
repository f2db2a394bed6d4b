/*
 * Reacts to approval-workflow events for a stock-count record by moving its state and, on
 * completion, turning count differences into stock movements. Start, CheckNoPass and Reject load
 * the count through Bll_Tb_Mt_Inventory and set its State string, while CheckPass does nothing.
 * Complete reads the count's detail rows, creates one gain receipt and/or one loss issue header as
 * needed, and then routes each differing row through InventoryInWarehouse or InventoryOutWarehouse
 * according to the code returned by Mt_Common.CheckOutModel. The per-row paths write inventory,
 * storage and check-out detail rows, then call stored procedures that recompute store counts and,
 * for code "1002" on gains, weighted averages.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Model.Mt;
using System.Web;
using ELBELIA.DBUtility;
using ELBELIA.BLL.Mt;

namespace Libraries
{
    /// <summary>
    /// Overrides the OACallBack hooks; each returns a string message, and the hooks that do work
    /// return "true" or "false".
    /// </summary>
    public class InventoryCallBack : OACallBack
    {
        /// <summary>
        /// Supplies LoginSQLConnStr, which this class uses only to generate receipt numbers in
        /// GetStorage and GetCheckOut.
        /// </summary>
        BasePage Bp = new BasePage();//用户数据库连接
        /// <summary>
        /// 审核通过回调
        /// </summary>
        /// <param name="Id">主表Id</param>
        /// <returns>回调消息</returns>
        public override string CheckPass(string Id)
        {

            // Returns an empty message and leaves the record unchanged; stock effects happen in
            // Complete instead.
            return "";
        }//end CheckPass

        /// <summary>
        /// 审核不通过回调
        /// </summary>
        /// <param name="Id">主表Id</param>
        /// <returns>回调消息</returns>
        public override string CheckNoPass(string Id)
        {
            Bll_Tb_Mt_Inventory bll = new Bll_Tb_Mt_Inventory();
            Tb_Mt_Inventory model = new Tb_Mt_Inventory();
            model = bll.GetModel(Id.ToString());
            // Puts the count back to the same not-started value that Reject uses.
            model.State = "未启动";
            bll.Update(model);
            return "true";
        }//end CheckNoPass

        /// <summary>
        /// 发起时回调 
        /// </summary>
        /// <param name="Id">主表Id</param>
        /// <returns>回调消息</returns>
        public override string Start(string Id)
        {

            Bll_Tb_Mt_Inventory bll = new Bll_Tb_Mt_Inventory();
            Tb_Mt_Inventory model = new Tb_Mt_Inventory();
            model = bll.GetModel(Id.ToString());
            // Marks the count as under review when the workflow is launched; Complete later moves
            // it to "已审核".
            model.State = "审核中";
            bll.Update(model);
            return "true";
        }//end Start

        /// <summary>
        /// 审核完成回调
        /// </summary>
        /// <param name="Id">主表Id</param>
        /// <returns>回调消息</returns>
        public override string Complete(string Id)
        {
            #region MyRegion
            // Stays "true" unless a per-row helper or an exception sets it to "false"; the caller
            // receives this string as the result.
            string MsgStr = "true";
            Bll_Tb_Mt_Inventory bll_inventory = new Bll_Tb_Mt_Inventory();
            Tb_Mt_Inventory mt_invertory = new Tb_Mt_Inventory();
            try
            {
                mt_invertory = bll_inventory.GetModel(Id.ToString());
                Bll_Tb_Mt_InventoryDetail bll_detail = new Bll_Tb_Mt_InventoryDetail();
                Tb_Mt_InventoryDetail mt_detail = new Tb_Mt_InventoryDetail();
                // Id is concatenated into the filter text, so its quotes are doubled first.
                DataSet dt_detail = bll_detail.GetList("  InventoryId= '" + Id.Replace("'", "''") + "'");
                // Chooses the per-row path. "1000" and "1001" use the receipt-date queue on loss,
                // and "1002" uses weighted averages. Any other code skips the row and writes
                // nothing for it.
                string model = Mt_Common.CheckOutModel();
                // With no detail rows nothing is written, the state stays as it was and "true" is
                // returned.
                if (dt_detail != null && dt_detail.Tables.Count > 0 && dt_detail.Tables[0].Rows.Count > 0)
                {
                    // Both headers are built up front with fresh Ids, but each is saved only if
                    // some row needs it; the unsaved one is simply dropped.
                    Tb_Mt_Storage m_storage = GetStorage(mt_invertory);
                    Tb_Mt_CheckOut m_checkout = GetCheckOut(mt_invertory);
                    int IsIn = 0;
                    int IsOut = 0;
                    // First pass only flags whether any row is a loss (book above real) or a gain
                    // (real above book); rows where both match create nothing.
                    foreach (DataRow dr in dt_detail.Tables[0].Rows)
                    {
                        decimal BookQuantity = System.Convert.ToDecimal(dr["BookQuantity"]);
                        decimal RealQuantity = System.Convert.ToDecimal(dr["RealQuantity"]);
                        if (BookQuantity > RealQuantity)
                        {
                            IsOut = 1;
                        }
                        if (RealQuantity > BookQuantity)
                        {
                            IsIn = 1;
                        }
                    }
                    if (IsIn > 0)
                    {
                        Bll_Tb_Mt_Storage bll_storage = new Bll_Tb_Mt_Storage();
                        // Links the count to the new receipt before saving; the final Update
                        // writes this link only when every row succeeded.
                        mt_invertory.StorageId = m_storage.Id;
                        bll_storage.Add(m_storage);
                    }
                    if (IsOut > 0)
                    {
                        Bll_Tb_Mt_CheckOut bll_checkout = new Bll_Tb_Mt_CheckOut();
                        mt_invertory.CheckOutId = m_checkout.Id;
                        bll_checkout.Add(m_checkout);
                    }
                    // Second pass posts each row. Once a helper returns "false", the next
                    // iteration breaks at its top, so the false result is kept rather than
                    // overwritten.
                    foreach (DataRow dr in dt_detail.Tables[0].Rows)
                    {
                        if (MsgStr == "false")
                        {
                            break;
                        }
                        decimal BookQuantity = System.Convert.ToDecimal(dr["BookQuantity"]);
                        decimal RealQuantity = System.Convert.ToDecimal(dr["RealQuantity"]);
                        if (BookQuantity > RealQuantity)
                        {
                            // Example: book 10 and real 7 give a loss of 3, routed to the
                            // check-out side.
                            decimal differencenum = BookQuantity - RealQuantity;
                            MsgStr=InventoryOutWarehouse(differencenum, model, m_checkout, dr);
                        }
                        if (RealQuantity > BookQuantity)
                        {
                            decimal differencenum = RealQuantity - BookQuantity;
                            MsgStr = InventoryInWarehouse(differencenum, model, m_storage, dr);
                        }                      
                    }
                    // Only a fully successful run marks the count approved and saves the header
                    // links set above; rows already posted stay written either way.
                    if (MsgStr != "false")
                    {
                        mt_invertory.State = "已审核";
                        bll_inventory.Update(mt_invertory);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, such as a quantity that cannot be converted to decimal, becomes a
                // plain "false" result.
                MsgStr = "false";
            }
            return MsgStr;
            #endregion

        }//end Complete

        /// <summary>
        /// 拒绝时回调
        /// </summary>
        /// <param name="Id">Id</param>
        /// <returns></returns>
        public override string Reject(string Id)
        {
            Bll_Tb_Mt_Inventory bll = new Bll_Tb_Mt_Inventory();
            Tb_Mt_Inventory model = new Tb_Mt_Inventory();
            model = bll.GetModel(Id.ToString());
            // Same reset as CheckNoPass.
            model.State = "未启动";
            bll.Update(model);
            return "true";
        }//end Reject

        /// <summary>
        /// 创建入库单
        /// </summary>
        /// <param name="M_Inventory">盘点模型</param>
        /// <returns>入库单模型</returns>
        private Tb_Mt_Storage GetStorage(Tb_Mt_Inventory M_Inventory)
        {
            Tb_Mt_Storage m_storage = new Tb_Mt_Storage();
            // A new GUID per call; Complete copies it into the count's StorageId.
            m_storage.Id = Guid.NewGuid().ToString();
            m_storage.WareHouseId = M_Inventory.WareHouseId;
            m_storage.StorageType = "盘盈入库";
            m_storage.InventoryId = M_Inventory.Id;
            // Receipt number comes from ReceiptSign using the login connection and the "RK" prefix
            // code.
            m_storage.ReceiptSign = ReceiptSign.GetReceiptSign(Bp.LoginSQLConnStr, "RK");
            m_storage.ReceiptDate = DateTime.Now;
            m_storage.Originator = M_Inventory.Originator;
            m_storage.Memo = "盘盈入库";
            m_storage.State = "已审核";
            return m_storage;
        }
        /// <summary>
        /// 盘点入库
        /// </summary>
        /// <param name="differencenum">库存差异数</param>
        /// <param name="checkoutmodel">出库模式</param>
        /// <param name="m">入库模型</param>
        /// <param name="dr">盘点明细</param>
        private string InventoryInWarehouse(decimal differencenum, string checkoutmodel, Tb_Mt_Storage m, DataRow dr)
        {
            string tempBool = "true";
            // Every known code posts the gain the same way. Only "1002" also runs the
            // weighted-average procedure for that material. Unknown codes return "true" having
            // written nothing.
            switch (checkoutmodel)
            {
                case "1000":
                    tempBool = InventoryInWarehouse1002(differencenum, m, dr);
                    break;
                case "1001":
                    tempBool = InventoryInWarehouse1002(differencenum, m, dr);
                    break;
                case "1002":
                    tempBool = InventoryInWarehouse1002(differencenum, m, dr);
                    // Called after InventoryInWarehouse1002 has added the storage row and updated
                    // the store count.
                    CalWeightedAverage(BusinessRule.DbHelperSQL.ConnectionString, m.WareHouseId, dr["MaterialId"].ToString());
                    break;
                default:
                    break;
            }
            return tempBool;
        }

        /// <summary>
        /// Posts one gain row: it records the overage on the count detail, adds a storage detail
        /// priced from existing data, then adds the quantity to the store count. It always returns
        /// "true".
        /// </summary>
        private string InventoryInWarehouse1002(decimal differencenum, Tb_Mt_Storage m, DataRow dr)
        {
            string tempBool = "true";
            Bll_Tb_Mt_InventoryDetail bll_inventoryd = new Bll_Tb_Mt_InventoryDetail();
            // Rebuilds the count-detail model from the row read in Complete, so the update writes
            // that row's own values with Overage set to the difference.
            Tb_Mt_InventoryDetail m_inventoryd = BaseModel<Tb_Mt_InventoryDetail>.ToModel(dr);
            m_inventoryd.Overage = differencenum;
            bll_inventoryd.Update(m_inventoryd);
            Bll_Tb_Mt_StorageDetail bll_detail = new Bll_Tb_Mt_StorageDetail();
            Tb_Mt_StorageDetail m_detail = new Tb_Mt_StorageDetail();
            m_detail.Id = Guid.NewGuid().ToString();
            m_detail.StorageId = m.Id;
            m_detail.MaterialId = dr["MaterialId"].ToString();
            // Price lookup order: this warehouse's material row first, then the earliest storage
            // detail for the material, then zero.
            DataSet dt_detail = new Bll_Tb_Mt_WareHouseMaterial().GetList(" WareHouseId ='" + m.WareHouseId.Replace("'", "''") + "'  and MaterialId='" + dr["MaterialId"].ToString().Replace("'", "''") + "'");
            if (dt_detail != null && dt_detail.Tables.Count > 0 && dt_detail.Tables[0].Rows.Count > 0)
            {
                m_detail.Price = AppGlobal.StrToDec(dt_detail.Tables[0].Rows[0]["Price"].ToString());//单价
                m_detail.Taxes = AppGlobal.StrToDec(dt_detail.Tables[0].Rows[0]["Taxes"].ToString()); ;//税额
                m_detail.NoTaxPrice = AppGlobal.StrToDec(dt_detail.Tables[0].Rows[0]["NoTaxPrice"].ToString());//未税单价
            }
            else
            {
                #region 如果对应库存详细信息没有对应材料时的处理
                // Unlike GetNearInWarehouse, this lookup ignores remaining stock, so a fully
                // issued old record can still supply the price.
                ELBELIA.Model.Mt.Tb_Mt_StorageDetail tempStorage = GetNearWarehouse(m.WareHouseId, dr["MaterialId"].ToString());//取得商品出库最近一笔记录（先进先出方式）
                if (tempStorage != null)
                {
                    m_detail.Price = tempStorage.Price;
                    m_detail.Taxes = tempStorage.Taxes;
                    m_detail.NoTaxPrice = tempStorage.NoTaxPrice;
                }
                else
                {
                    m_detail.Price = 0;
                    m_detail.Taxes = 0;
                    m_detail.NoTaxPrice = 0;
                }

                #endregion

            }
            m_detail.Quantity = differencenum;
            // Example: a difference of 4 at price 2.5 gives Amount 10; NoTaxAmount uses the
            // untaxed price the same way.
            m_detail.Amount = differencenum * m_detail.Price;
            m_detail.NoTaxAmount = differencenum * m_detail.NoTaxPrice;
            // Zero issued means the whole quantity is available. GetNearInWarehouse requires
            // CheckOut below Quantity, so this row can be picked for later losses.
            m_detail.CheckOut = 0;
            bll_detail.Add(m_detail);
            CalWareStoreCount(BusinessRule.DbHelperSQL.ConnectionString, m.WareHouseId, dr["MaterialId"].ToString(), differencenum);
            return tempBool;
        }

        /// <summary>
        /// 计算库存数量
        /// </summary>
        /// <param name="LoginSQLConnStr">连接字符串</param>
        /// <param name="WareHouseId">仓库Id</param>
        /// <param name="MaterialId">材料ID</param>
        /// <param name="Quantity">计算数量(可以为负)</param>
        public static void CalWareStoreCount(string LoginSQLConnStr, string WareHouseId, string MaterialId, decimal Quantity)
        {
            // The argument only overwrites the shared static connection string. The procedure
            // itself runs through a helper opened on PubConstant.PrivateConnectionString, and the
            // callers here pass the static's own current value.
            BusinessRule.DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();
            SqlParameter[] sqlParameter = 
                    {
                        new SqlParameter("@WareHouseId",System.Data.SqlDbType.VarChar,36),
                        new SqlParameter("@MaterialId",System.Data.SqlDbType.VarChar,36), 
                        new SqlParameter("@Quantity",System.Data.SqlDbType.Decimal),
                       
                    };
            sqlParameter[0].Value = WareHouseId;
            sqlParameter[1].Value = MaterialId;
            sqlParameter[2].Value = Quantity;
            ELBELIA.DBUtility.DbHelperSQLP dbhelpsqlp = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            dbhelpsqlp.RunProcedure("Proc_Mt_CalWareStoreCount", sqlParameter);
        }
        /// <summary>
        /// 计算加权平均
        /// </summary>
        /// <param name="LoginSQLConnStr">数据库连接字符串</param>
        /// <param name="WareHouseId">仓库ID</param>
        /// <param name="MaterialId">材料ID</param>
        public static void CalWeightedAverage(string LoginSQLConnStr, string WareHouseId, string MaterialId)
        {
            // Same connection handling as CalWareStoreCount.
            BusinessRule.DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();
            SqlParameter[] sqlParameter = 
                    {
                        new SqlParameter("@WareHouseId",System.Data.SqlDbType.VarChar,36),
                        new SqlParameter("@MaterialId",System.Data.SqlDbType.VarChar,36),
             
                    };
            sqlParameter[0].Value = WareHouseId;
            sqlParameter[1].Value = MaterialId;
            ELBELIA.DBUtility.DbHelperSQLP dbhelpsqlp = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            dbhelpsqlp.RunProcedure("Proc_Mt_CalWeightedAverage", sqlParameter);

        }

        private string InventoryOutWarehouse(decimal differencenum,string checkoutmodel, Tb_Mt_CheckOut m,DataRow dr)
        {
            string tempBool = "true";
            // Codes "1000" and "1001" share the receipt-date queue, and "1002" issues at the
            // stored weighted-average price. Other codes return "true" and write nothing.
            switch (checkoutmodel)
            {
                case "1000":
                    tempBool = InventoryOutWarehouse1000(differencenum, m, dr);
                    break;
                case "1001":
                    tempBool = InventoryOutWarehouse1000(differencenum, m, dr);
                    break;
                case "1002":
                    tempBool = InventoryOutWarehouse1002(differencenum, m, dr);
                    break;
                default:
                    break;
            }
            return tempBool;
        }
        /// <summary>
        /// 先进先出方式的盘点出库
        /// </summary>
        /// <param name="differencenum">差异数</param>
        /// <param name="m">出库模型</param>
        /// <param name="dr">盘点明细记录</param>
        private string InventoryOutWarehouse1000(decimal differencenum, Tb_Mt_CheckOut m, DataRow dr)
        {
            string tempBool = "true";
            // surplus is the loss still to be covered; each pass subtracts the next receipt's
            // unissued amount (Quantity minus CheckOut).
            decimal surplus = differencenum;//剩余数量
            Bll_Tb_Mt_StorageDetail bll_detail = new Bll_Tb_Mt_StorageDetail();
            Tb_Mt_StorageDetail m_storagedetail = new Tb_Mt_StorageDetail();
            decimal temp = 0;
            // Example with a loss of 5: the oldest receipt has 3 left, so surplus becomes 2, that
            // receipt is closed, 3 is issued and temp is 2. The next receipt has 6 left, so
            // surplus becomes -4, its CheckOut grows by temp 2 and 2 is issued. If the first
            // receipt instead had 10 left, surplus would be -5 and temp 0, and the whole 5 would
            // be issued from it.
            while (surplus > 0)
            {
                ELBELIA.Model.Mt.Tb_Mt_StorageDetail storageDetail = GetNearInWarehouse(m.WareHouseId, dr["MaterialId"].ToString());//取得商品出库最近入库记录
                if (storageDetail != null)
                {
                    surplus = surplus - (AppGlobal.StrToDec(storageDetail.Quantity.ToString()) - AppGlobal.StrToDec(storageDetail.CheckOut.ToString()));
                    if (surplus > 0 || surplus == 0)
                    {
                        m_storagedetail = storageDetail;
                        decimal SumStorage = AppGlobal.StrToDec(storageDetail.Quantity.ToString()) - AppGlobal.StrToDec(storageDetail.CheckOut.ToString());//仓库详细存储剩余记录
                        if (SumStorage > 0)
                        {
                            // temp remembers what is still owed after this receipt, for use when
                            // the next receipt more than covers it.
                            temp = surplus;
                        }
                        // Consumes the receipt completely by setting issued equal to received.
                        m_storagedetail.CheckOut = m_storagedetail.Quantity;
                        bll_detail.Update(m_storagedetail);
                        // m_storagedetail and storageDetail are the same object. This Quantity
                        // change after the Update only affects the object handed to NewMethod,
                        // where it becomes the issued amount.
                        storageDetail.Quantity = SumStorage;
                        NewMethod(dr, storageDetail, m.Id);
                    }
                    if (surplus < 0)
                    {
                        m_storagedetail = storageDetail;
                        // temp is non-zero only if an earlier receipt was consumed in this call;
                        // otherwise the whole loss fits in this first receipt.
                        if (temp > 0)
                        {
                            m_storagedetail.CheckOut = m_storagedetail.CheckOut + temp;
                            bll_detail.Update(m_storagedetail);
                            storageDetail.Quantity = temp;
                        }
                        else
                        {
                            m_storagedetail.CheckOut = m_storagedetail.CheckOut + differencenum;
                            bll_detail.Update(m_storagedetail);
                            storageDetail.Quantity = differencenum;
                        }

                        NewMethod(dr, storageDetail, m.Id);//出库记录
                    }
                }
                else
                {
                    // No receipt has stock left, so the loop stops with "false". The loss and
                    // store count below are still written.
                    tempBool = "false";
                    break;
                }
            }
            Bll_Tb_Mt_InventoryDetail bll_inventoryd = new Bll_Tb_Mt_InventoryDetail();
            Tb_Mt_InventoryDetail m_inventoryd = BaseModel<Tb_Mt_InventoryDetail>.ToModel(dr);
            m_inventoryd.Loss = differencenum;
            bll_inventoryd.Update(m_inventoryd);
            CalWareStoreCount(BusinessRule.DbHelperSQL.ConnectionString, m.WareHouseId, dr["MaterialId"].ToString(), differencenum);
            return tempBool;


        }
        /// <summary>
        /// 添加详细出库记录
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="M_Detail"></param>
        /// <param name="checkId"></param>
        private void NewMethod(DataRow dr, Tb_Mt_StorageDetail M_Detail, string checkId)
        {
            Bll_Tb_Mt_CheckOutDetail bll_outdetail = new Bll_Tb_Mt_CheckOutDetail();
            Tb_Mt_CheckOutDetail m_outdetail = new Tb_Mt_CheckOutDetail();
            m_outdetail.Id = Guid.NewGuid().ToString();
            m_outdetail.CheckOutId = checkId;
            m_outdetail.MaterialId = dr["MaterialId"].ToString();
            m_outdetail.Price = M_Detail.Price;
            m_outdetail.Quantity = M_Detail.Quantity;
            // Amount is price times the issued quantity, and StorageDetailId ties the issue to the
            // receipt it drew from.
            m_outdetail.Amount = M_Detail.Price * M_Detail.Quantity;
            m_outdetail.StorageDetailId = M_Detail.Id;//详细表ID
            bll_outdetail.Add(m_outdetail);
        }

        /// <summary>
        /// 创建出库单
        /// </summary>
        /// <param name="m">盘点模型</param>
        /// <returns>出库单模型</returns>
        private Tb_Mt_CheckOut GetCheckOut(Tb_Mt_Inventory m)
        {
            Tb_Mt_CheckOut m_checkout = new Tb_Mt_CheckOut();
            m_checkout.Id = Guid.NewGuid().ToString();
            m_checkout.WareHouseId = m.WareHouseId;
            m_checkout.CheckOutType = "盘亏出库";
            // Check-out number uses the "CK" prefix code; unlike the receipt, this header also
            // carries the count's department code.
            m_checkout.ReceiptSign = ReceiptSign.GetReceiptSign(Bp.LoginSQLConnStr, "CK");
            m_checkout.ReceiptDate = DateTime.Now;
            m_checkout.Originator = m.Originator;
            m_checkout.DepCode = m.DepCode;
            m_checkout.Memo = "盘亏出库";
            m_checkout.InventoryId = m.Id;
            m_checkout.State = "已审核";
            return m_checkout;
        }
        /// <summary>
        /// Posts one loss at the weighted-average price: it records Loss, adds one check-out detail
        /// for the whole difference, then adjusts the store count. An empty Price sets the result
        /// to "false", yet the Loss update below is still made.
        /// </summary>
        private string InventoryOutWarehouse1002(decimal differencenum, Tb_Mt_CheckOut m, DataRow dr)
        {
            string tempBool = "true";
            Bll_Tb_Mt_WeightedAverage bll_weighted = new Bll_Tb_Mt_WeightedAverage();
            DataTable weightdt = bll_weighted.GetList("WareHouseId='" + m.WareHouseId.Replace("'", "''") + "' AND MaterialId='" + dr["MaterialId"].ToString().Replace("'", "''") + "'").Tables[0];
            // Uses the first weighted-average row found for this warehouse and material.
            DataRow DRow = weightdt.Rows[0];
            if (DRow == null || DRow["Price"].ToString() == "")
            {
                tempBool = "false";
            }
            Bll_Tb_Mt_InventoryDetail bll_inventoryd = new Bll_Tb_Mt_InventoryDetail();
            Tb_Mt_InventoryDetail m_inventoryd = BaseModel<Tb_Mt_InventoryDetail>.ToModel(dr);
            m_inventoryd.Loss = differencenum;
            bll_inventoryd.Update(m_inventoryd);
            AddCheckOutView(differencenum, m, dr, DRow);
            CalWareStoreCount(BusinessRule.DbHelperSQL.ConnectionString, m.WareHouseId, dr["MaterialId"].ToString(), differencenum);
            return tempBool;
        }
        /// <summary>
        /// 报表显示的  出库单和出库单视图数据
        /// </summary>
        /// <param name="differencenum">亏损数</param>
        /// <param name="m">出库模型</param>
        /// <param name="dr">盘点详细</param>
        /// <param name="DRow">仓库存储模型</param>
        private static void AddCheckOutView(decimal differencenum, Tb_Mt_CheckOut m, DataRow dr, DataRow DRow)
        {
            // Example: an average price of 3.2 and a loss of 5 give Amount 16. No StorageDetailId
            // is set, because this path draws from no particular receipt.
            decimal weights = System.Convert.ToDecimal(DRow["Price"]);
            Bll_Tb_Mt_CheckOutDetail bll_outdetail = new Bll_Tb_Mt_CheckOutDetail();
            Tb_Mt_CheckOutDetail m_outdetail = new Tb_Mt_CheckOutDetail();
            m_outdetail.Id = Guid.NewGuid().ToString();
            m_outdetail.CheckOutId = m.Id;
            m_outdetail.MaterialId = dr["MaterialId"].ToString();
            m_outdetail.Price = weights;
            m_outdetail.Quantity = differencenum;
            m_outdetail.Amount = weights * differencenum;
            bll_outdetail.Add(m_outdetail);
        }
        /// <summary>
        ///  先进先出方式-取得最近的入库记录
        /// </summary>
        /// <param name="warecouseId">仓库</param>
        /// <param name="materialId">商品ID</param>
        /// <returns>出库详细模型</returns>
        private ELBELIA.Model.Mt.Tb_Mt_StorageDetail GetNearInWarehouse(string warecouseId, string materialId)
        {
            StringBuilder sb = new StringBuilder();
            // Sorts by earliest receipt date and keeps only details with CheckOut below Quantity,
            // so repeated calls walk receipts from oldest to newest as each is consumed. Null ids
            // become empty strings, and quotes are doubled.
            sb.Append("select  top (1) d.* from Tb_Mt_StorageDetail as d left join Tb_Mt_Storage as s on d.StorageId = s.Id where s.WareHouseId = '" + (warecouseId ?? "").Replace("'", "''") + "' and d.MaterialId = '" + (materialId ?? "").Replace("'", "''") + "'  and  CheckOut<Quantity  order by s.ReceiptDate asc");
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sb.ToString());
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Only the first row is used; null means no receipt in this warehouse has stock
                // left for the material.
                return BaseModel<Tb_Mt_StorageDetail>.ToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 仓库入库查询
        /// </summary>
        /// <param name="warecouseId">仓库</param>
        /// <param name="materialId">商品ID</param>
        /// <returns>仓库存储出库模型</returns>
        private ELBELIA.Model.Mt.Tb_Mt_StorageDetail GetNearWarehouse(string warecouseId, string materialId)//取得商品出库最近一笔记录（先进先出方式）
        {
            StringBuilder sb = new StringBuilder();
            // Same query as GetNearInWarehouse but without the remaining-stock filter; it is used
            // only for pricing.
            sb.Append("select  top (1) d.* from Tb_Mt_StorageDetail as d left join Tb_Mt_Storage as s on d.StorageId = s.Id where s.WareHouseId = '" + (warecouseId ?? "").Replace("'", "''") + "' and d.MaterialId = '" + (materialId ?? "").Replace("'", "''") + "'  order by s.ReceiptDate asc");
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sb.ToString());
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return BaseModel<Tb_Mt_StorageDetail>.ToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }
    }//end class
}
