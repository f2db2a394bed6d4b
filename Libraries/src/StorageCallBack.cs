/*
 * Handles approval-workflow events for an inbound receipt by setting its State to "审核中", "审核不通过",
 * "已审核" or "未启动". On completion it reads a configuration code and, for the codes "1000", "1001"
 * and "1002", adds each receipt line's quantity to warehouse stock through a procedure, then to
 * the received counts of linked purchase and plan lines. For "1002" it also recomputes
 * weighted-average unit prices. The static helpers reload the receipt's lines by StorageId on each
 * call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.DBUtility;

namespace Libraries
{
    public class StorageCallBack : OACallBack
    {
        /// <summary>
        /// Passing a check step returns an empty string and leaves the receipt's state unchanged.
        /// </summary>
        public override string CheckPass(string Id)
        {
            return "";
        }
        /// <summary>
        /// Loads the receipt by Id, sets its state to "审核不通过" and saves it; the outcome of the
        /// update is not checked before returning "true".
        /// </summary>
        public override string CheckNoPass(string Id)
        {
            ELBELIA.BLL.Mt.Bll_Tb_Mt_Storage Bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_Storage();
            ELBELIA.Model.Mt.Tb_Mt_Storage Model = new ELBELIA.Model.Mt.Tb_Mt_Storage();
            Model = Bll.GetModel(Id.ToString());
            Model.State = "审核不通过";
            Bll.Update(Model);
            return "true";
        }
        /// <summary>
        /// Starting the workflow marks the receipt "审核中" and returns "true".
        /// </summary>
        public override string Start(string Id)
        {
            ELBELIA.BLL.Mt.Bll_Tb_Mt_Storage Bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_Storage();
            ELBELIA.Model.Mt.Tb_Mt_Storage Model = new ELBELIA.Model.Mt.Tb_Mt_Storage();
            Model = Bll.GetModel(Id.ToString());
            Model.State = "审核中";
            Bll.Update(Model);
            return "true";
        }
        /// <summary>
        /// 审批完成后，相关库存进行计算、及采购计划结算情况进行计算
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Complete(string Id)
        {
            // The receipt is saved as "已审核" before any counts are posted, so it keeps that state
            // even when the purchase-count step returns "false". With any other configuration
            // code, nothing is posted and "true" is returned.
            String Result = "true";
            ELBELIA.BLL.Mt.Bll_Tb_Mt_Storage Bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_Storage();
            ELBELIA.Model.Mt.Tb_Mt_Storage Model = new ELBELIA.Model.Mt.Tb_Mt_Storage();
            Model = Bll.GetModel(Id.ToString());
            Model.State = "已审核";
            Bll.Update(Model);

            string CheckOutModel = Mt_Common.CheckOutModel(); ;
            //入库审核完成后根据参数配置计算：
            //1000 液压、1001 门禁 计算库存与采购计划
            //1002 OA   另计算加权平均
            switch (CheckOutModel)
            {
                case "1000":
                    StorageCallBack.UpdateStoreCount(Id); //计算库存
                    Result = StorageCallBack.UpdatePurchaseCount(Id);  //计算采购计划
                    break;
                case "1001":
                    StorageCallBack.UpdateStoreCount(Id); //计算库存
                    Result = StorageCallBack.UpdatePurchaseCount(Id);  //计算采购计划
                    break;
                case "1002":
                    StorageCallBack.UpdateStoreCount(Id); //计算库存
                    Result = StorageCallBack.UpdatePurchaseCount(Id);  //计算采购计划
                    StorageCallBack.WeightedAverage(Id); //计算加权平均
                    break;
            }
            return Result;
        }

        /// <summary>
        /// For each receipt line, adds its Quantity to InCount on the linked purchase line and on
        /// the linked plan line. For example, with Quantity 10 and InCount 4, a line of 5 saves 9,
        /// but a line of 7 gives 11 &gt; 10, so "false" is returned and the loop stops. That line
        /// is not saved, while lines handled earlier are already written.
        /// </summary>
        public static String UpdatePurchaseCount(String Id)
        {
            String Result = "true";
            BasePage baseP = new BasePage();
            ELBELIA.BLL.Mt.Bll_Tb_Mt_StorageDetail bllDtl = new ELBELIA.BLL.Mt.Bll_Tb_Mt_StorageDetail();
            DataTable dt = bllDtl.GetList("StorageId='" + (Id ?? "").Replace("'", "''") + "'").Tables[0];

            ELBELIA.BLL.Mt.Bll_Tb_Mt_PurchaseDetail bllPD = new ELBELIA.BLL.Mt.Bll_Tb_Mt_PurchaseDetail();
            ELBELIA.Model.Mt.Tb_Mt_PurchaseDetail md = new ELBELIA.Model.Mt.Tb_Mt_PurchaseDetail();

            ELBELIA.BLL.Mt.Bll_Tb_Mt_PurchasePlanDetail bllPPD = new ELBELIA.BLL.Mt.Bll_Tb_Mt_PurchasePlanDetail();
            ELBELIA.Model.Mt.Tb_Mt_PurchasePlanDetail mdP = new ELBELIA.Model.Mt.Tb_Mt_PurchasePlanDetail();

            foreach (DataRow dr in dt.Rows)
            {
                // A line with no PurchaseDetailId skips this step; a line can carry a purchase
                // link, a plan link, both or neither.
                if (dr["PurchaseDetailId"].ToString() != "")
                {
                    md = bllPD.GetModel(dr["PurchaseDetailId"].ToString());
                    md.InCount = AppGlobal.StrToDec(md.InCount.ToString()) + AppGlobal.StrToDec(dr["Quantity"].ToString());
                    if (md.InCount > md.Quantity)
                    {
                        Result = "false";
                        break;
                    }
                    bllPD.Update(md);
                }

                if (dr["PurchasePlanDetailid"].ToString() != "")
                {
                    mdP = bllPPD.GetModel(dr["PurchasePlanDetailId"].ToString());
                    Decimal Qty = AppGlobal.StrToDec(dr["Quantity"].ToString());
                    mdP.InCount = AppGlobal.StrToDec(mdP.InCount.ToString()) + Qty;
                    if (mdP.InCount > mdP.PlanQuantity)
                    {
                        Result = "false";
                        break;
                    }

                    bllPPD.Update(mdP);
                }
            }
            return Result;

        }


        /// <summary>
        /// 更新库存
        /// </summary>
        /// <param name="Id"></param>
        public static void UpdateStoreCount(String Id)
        {
            // Calls the stock procedure once per receipt line, so two lines for the same warehouse
            // and material each add their own quantity; the connection string comes from a new
            // BasePage.
            BasePage baseP = new BasePage();

            ELBELIA.BLL.Mt.Bll_Tb_Mt_StorageDetail bllDtl = new ELBELIA.BLL.Mt.Bll_Tb_Mt_StorageDetail();
            DataTable dt = bllDtl.GetList("StorageId='" + (Id ?? "").Replace("'", "''") + "'").Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                CalWareStoreCount(baseP.LoginSQLConnStr, dr["WareHouseId"].ToString(), dr["MaterialId"].ToString(), AppGlobal.StrToDec(dr["Quantity"].ToString()));
            }
        }

        /// <summary>
        /// 计算库存余量
        /// </summary>
        public static void CalWareStoreCount(String LoginSQLConnStr, String WareHouseId, String MaterialId, Decimal Quantity)
        {
            // Sends one warehouse, material and quantity to Proc_Mt_CalWareStoreCount, which does
            // the stock arithmetic.
            BusinessRule.DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();
            SqlParameter[] param = new SqlParameter[]{
                new SqlParameter("@WareHouseId",SqlDbType.VarChar,36),
                new SqlParameter("@MaterialId",SqlDbType.VarChar,36),
                new SqlParameter("@Quantity",SqlDbType.Decimal)
            };
            param[0].Value = WareHouseId;
            param[1].Value = MaterialId;
            param[2].Value = Quantity;

            ELBELIA.DBUtility.DbHelperSQLP dbs = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            dbs.RunProcedure("Proc_Mt_CalWareStoreCount", param);
        }

        /// <summary>
        /// 更新加权平均单价
        /// </summary>
        /// <param name="Id"></param>
        public static void WeightedAverage(string Id)
        {
            // Recomputes the weighted-average price once per receipt line, so a material that
            // appears on several lines is recomputed several times.
            BasePage baseP = new BasePage();

            ELBELIA.BLL.Mt.Bll_Tb_Mt_StorageDetail bllDtl = new ELBELIA.BLL.Mt.Bll_Tb_Mt_StorageDetail();
            DataTable dt = bllDtl.GetList("StorageId='" + (Id ?? "").Replace("'", "''") + "'").Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                CalWeightedAverage(baseP.LoginSQLConnStr, dr["WareHouseId"].ToString(), dr["MaterialId"].ToString());
            }
        }
        /// <summary>
        /// 计算库存物料加权单价
        /// </summary>
        public static void CalWeightedAverage(String LoginSQLConnStr, String WareHouseId, String MaterialId)
        {
            // Passes only the warehouse and material; the price calculation is left to
            // Proc_Mt_CalWeightedAverage.
            BusinessRule.DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();
            SqlParameter[] param = new SqlParameter[]{
            new SqlParameter("@WareHouseId",SqlDbType.VarChar,36),
            new SqlParameter("@MaterialId",SqlDbType.VarChar,36)
            };
            param[0].Value = WareHouseId;
            param[1].Value = MaterialId;

            ELBELIA.DBUtility.DbHelperSQLP dbs = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            dbs.RunProcedure("Proc_Mt_CalWeightedAverage", param);
        }

        /// <summary>
        /// Rejection sets the receipt back to "未启动" and returns "true"; no counts are changed.
        /// </summary>
        public override string Reject(string Id)
        {
            ELBELIA.BLL.Mt.Bll_Tb_Mt_Storage Bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_Storage();
            ELBELIA.Model.Mt.Tb_Mt_Storage Model = new ELBELIA.Model.Mt.Tb_Mt_Storage();
            Model = Bll.GetModel(Id.ToString());
            Model.State = "未启动";
            Bll.Update(Model);
            return "true";
        }
    }
}
