/*
 * Drives an approval workflow for stock-out documents. Each workflow event loads the stock-out
 * header by Id, writes a new State string, saves it and returns "true"; CheckPass changes nothing
 * and returns an empty string. Complete also recalculates warehouse stock for every detail line
 * through a stored procedure, then runs the costing step chosen by Mt_Common.CheckOutModel. Detail
 * lines are selected with string-built filters on CheckOutId, with quotes doubled by SqlEscape.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using ELBELIA.Model.Mt;
using ELBELIA.BLL.Mt;
using BusinessRule;
using ELBELIA.DBUtility;

using TWTools;

namespace Libraries
{
    public class CheckOutCallBack : OACallBack
    {
        /// <summary>
        /// Returns an empty string instead of "true" and leaves the document's state untouched.
        /// </summary>
        public override string CheckPass(string Id)
        {
            //出库审核通过
            return "";
        }

        /// <summary>
        /// Loads, changes State and saves the whole header model, so every other field is written
        /// back as it was loaded.
        /// </summary>
        public override string CheckNoPass(string Id)
        {
          
            ELBELIA.BLL.Mt.Bll_Tb_Mt_CheckOut caller = new ELBELIA.BLL.Mt.Bll_Tb_Mt_CheckOut();
            ELBELIA.Model.Mt.Tb_Mt_CheckOut model = new ELBELIA.Model.Mt.Tb_Mt_CheckOut();
            model = caller.GetModel(Id.ToString());
            model.State = "审核不通过";
            caller.Update(model);
            return "true";
        }

        public override string Start(string Id)
        {
            ELBELIA.BLL.Mt.Bll_Tb_Mt_CheckOut caller = new ELBELIA.BLL.Mt.Bll_Tb_Mt_CheckOut();
            ELBELIA.Model.Mt.Tb_Mt_CheckOut model = new ELBELIA.Model.Mt.Tb_Mt_CheckOut();
            model = caller.GetModel(Id.ToString());
            model.State = "审核中";
            caller.Update(model);
            return "true";
        }

        /// <summary>
        /// The header is saved as reviewed before stock is recalculated. If the mode code is not
        /// one of the three cases, no costing step runs, but the state change and stock
        /// recalculation are already done.
        /// </summary>
        public override string Complete(string Id)
        {
            ELBELIA.BLL.Mt.Bll_Tb_Mt_CheckOut caller = new ELBELIA.BLL.Mt.Bll_Tb_Mt_CheckOut();
            ELBELIA.Model.Mt.Tb_Mt_CheckOut model = new ELBELIA.Model.Mt.Tb_Mt_CheckOut();
            model = caller.GetModel(Id.ToString());
            model.State = "已审核";
            caller.Update(model);
            //更新库存
            UpdateStoreCount(Id);
            string model22 = Mt_Common.CheckOutModel();
            switch (model22)
            {
                case "1000"://先进先出

                    this.Complete1000(Id);
                    break;
                case "1001"://指定批号

                    this.Complete1001(Id);
                    break;
                case "1002"://采用加权平均法

                    this.Complete1002(Id);
                    break;
            }
            
            return "true";
        }

        /// <summary>
        /// Doubles single quotes so an Id like ab'c becomes ab''c inside a quoted filter; null
        /// passes through as null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Adds each detail line's quantity to the CheckOut total of the storage detail that the
        /// line references.
        /// </summary>
        private void Complete1001( string Id)
        {
            Bll_Tb_Mt_CheckOutDetail Bll_Tb_Mt_CheckOutDetail = new Bll_Tb_Mt_CheckOutDetail();
            Tb_Mt_CheckOutDetail model = new Tb_Mt_CheckOutDetail();
            DataTable dt = Bll_Tb_Mt_CheckOutDetail.GetList("CheckOutId='" + SqlEscape(Id) + "'", "").Tables[0];
            Bll_Tb_Mt_StorageDetail Bll_Tb_Mt_StorageDetail = new Bll_Tb_Mt_StorageDetail();
            Tb_Mt_StorageDetail Tb_Mt_StorageDetailModel = new Tb_Mt_StorageDetail();
            foreach (DataRow row in dt.Rows)
            {
                // The detail is reloaded by its Id to read Quantity from the model rather than
                // from the list row.
                model = Bll_Tb_Mt_CheckOutDetail.GetModel(row["Id"].ToString());
                Tb_Mt_StorageDetailModel = Bll_Tb_Mt_StorageDetail.GetModel(row["StorageDetailId"].ToString());
                // The total accumulates: a storage detail with CheckOut 5 and a line quantity of 3
                // is saved with 8.
                Tb_Mt_StorageDetailModel.CheckOut = Tb_Mt_StorageDetailModel.CheckOut + model.Quantity;
                Bll_Tb_Mt_StorageDetail.Update(Tb_Mt_StorageDetailModel);
            }
        }

        /// <summary>
        /// Runs the same per-line accumulation onto the referenced storage detail as the
        /// specified-batch mode.
        /// </summary>
        private void Complete1000(string Id)
        {
            Bll_Tb_Mt_CheckOutDetail Bll_Tb_Mt_CheckOutDetail = new Bll_Tb_Mt_CheckOutDetail();
            Tb_Mt_CheckOutDetail model = new Tb_Mt_CheckOutDetail();
            DataTable dt = Bll_Tb_Mt_CheckOutDetail.GetList("CheckOutId='" + SqlEscape(Id) + "'", "").Tables[0];
            Bll_Tb_Mt_StorageDetail Bll_Tb_Mt_StorageDetail = new Bll_Tb_Mt_StorageDetail();
            Tb_Mt_StorageDetail Tb_Mt_StorageDetailModel = new Tb_Mt_StorageDetail();
            foreach (DataRow row in dt.Rows)
            {
                model = Bll_Tb_Mt_CheckOutDetail.GetModel(row["Id"].ToString());
                Tb_Mt_StorageDetailModel = Bll_Tb_Mt_StorageDetail.GetModel(row["StorageDetailId"].ToString());
                Tb_Mt_StorageDetailModel.CheckOut = Tb_Mt_StorageDetailModel.CheckOut + model.Quantity;
                Bll_Tb_Mt_StorageDetail.Update(Tb_Mt_StorageDetailModel);
            }
        }

        /// <summary>
        /// Reprices each detail line from the weighted-average row that matches its warehouse and
        /// material.
        /// </summary>
        private void Complete1002(string Id)
        {
            Bll_Tb_Mt_WeightedAverage Bll_Tb_Mt_WeightedAverage = new Bll_Tb_Mt_WeightedAverage();
            Bll_Tb_Mt_CheckOutDetail Bll_Tb_Mt_CheckOutDetail = new Bll_Tb_Mt_CheckOutDetail();
            Tb_Mt_CheckOutDetail model = new Tb_Mt_CheckOutDetail();
            DataTable dt = Bll_Tb_Mt_CheckOutDetail.GetList("CheckOutId='" + SqlEscape(Id) + "'", "").Tables[0];
            foreach (DataRow rows in dt.Rows)
            {
                DataTable dtWepd = Bll_Tb_Mt_WeightedAverage.GetList("WareHouseId='"
                + SqlEscape(rows["WareHouseId"].ToString()) + "' AND MaterialId='"
                + SqlEscape(rows["MaterialId"].ToString()) + "'").Tables[0];
                // A line whose warehouse and material have no weighted-average row yet keeps its
                // old price, and the remaining lines are still priced.
                if (dtWepd.Rows.Count == 0)
                    continue;
                // Only the first matching weighted-average row is used if the filter returns
                // several.
                DataRow rowWepd = dtWepd.Rows[0];
                model = Bll_Tb_Mt_CheckOutDetail.GetModel(rows["Id"].ToString());
                model.Price = AppGlobal.StrToDec(rowWepd["Price"].ToString());
                // Amount is recomputed from the new price, so a price of 2.5 and a quantity of 4
                // give 10.
                model.Amount = model.Price * model.Quantity;
                Bll_Tb_Mt_CheckOutDetail.Update(model);
            }
        }

        /// <summary>
        /// Calls the stock procedure once per detail line, using the connection string from a new
        /// BasePage.
        /// </summary>
        public static void UpdateStoreCount(string Id)
        {
            BasePage bp = new BasePage();
            Bll_Tb_Mt_CheckOutDetail Bll_Tb_Mt_CheckOutDetail = new Bll_Tb_Mt_CheckOutDetail();
            DataTable dt = Bll_Tb_Mt_CheckOutDetail.GetList("CheckOutId='" + SqlEscape(Id) + "'", "").Tables[0];
            foreach (DataRow row in dt.Rows)
            {
                CalWareStoreCount(bp.LoginSQLConnStr, row["WareHouseId"].ToString(), row["MaterialId"].ToString(), AppGlobal.StrToDec(row["Quantity"].ToString()));
            }

        }

        /// <summary>
        /// Runs Proc_Mt_CalWareStoreCount for one warehouse and material pair with the line
        /// quantity.
        /// </summary>
        public static void CalWareStoreCount(string LoginSQLConnStr, string WareHouseId, string MaterialId, decimal Quantity)
        {
            // Sets a static connection string on BusinessRule.DbHelperSQL, which changes it for
            // every later user of that class. The procedure itself runs through DbHelperSQLP on
            // PubConstant.PrivateConnectionString.
            BusinessRule.DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();
            // Both ids are sent as VarChar of length 36 and the quantity as Decimal.
            SqlParameter[] paras = new SqlParameter[]{
            new SqlParameter("@WareHouseId", SqlDbType.VarChar, 36),
            new SqlParameter("@MaterialId", SqlDbType.VarChar, 36),
            new SqlParameter("@Quantity", SqlDbType.Decimal)
            };

            paras[0].Value = WareHouseId;
            paras[1].Value = MaterialId;
            paras[2].Value = Quantity;

            DbHelperSQLP dbHelper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            dbHelper.RunProcedure("Proc_Mt_CalWareStoreCount", paras);

        }

        /// <summary>
        /// Sets State back to the not-started value so the document can be submitted again.
        /// </summary>
        public override string Reject(string Id)
        {
            ELBELIA.BLL.Mt.Bll_Tb_Mt_CheckOut caller = new ELBELIA.BLL.Mt.Bll_Tb_Mt_CheckOut();
            ELBELIA.Model.Mt.Tb_Mt_CheckOut model = new ELBELIA.Model.Mt.Tb_Mt_CheckOut();
            model = caller.GetModel(Id.ToString());
            model.State = "未启动";
            caller.Update(model);
            return "true";
        }
    }
}
