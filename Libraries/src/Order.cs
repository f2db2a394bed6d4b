/*
 * Manages bookings and their prepaid fee rows for a community. SaveOrder fills a booking from the
 * row, takes a new booking number when none is given, and then inserts or updates. Only the insert
 * path goes on to create a fee row, linked by OrderCode, with its standard and cost item looked up
 * by corporate-level IDs. CancelOrder finds that fee by OrderCode and deletes the booking only
 * when the fee is absent or its IsCharge is 0, returning "false" otherwise. GetOrderSign returns
 * the next booking number from a stored procedure.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DBComTables.Charges;
using DBComTables.Management;
using KernelDev.DataAccess;
using BusinessRule;

namespace Libraries
{
    public class Order
    {
        /// <summary>
        /// 保存预约和生成预交账单
        /// </summary>
        /// <param name="Row"></param> 
        public static string SaveOrder(DataRow Row)
        {
            BasePage Bp = new BasePage();
            string strDefCon = Bp.LoginSQLConnStr.ToString();

            //保存预约信息
            TbManagementOrder model = new TbManagementOrder();
            // FillModel copies the row values into the model, and CommID is then set from
            // OrderCommID.
            AppGlobal.FillModel(Row, model);     
            model.CommID = Row["OrderCommID"].ToString();

            // Only an empty OrderNum is replaced by a number generated for the community. Any
            // other value is kept.
            if (Row["OrderNum"].ToString() == "")
            {
                model.OrderNum = GetOrderSign(AppGlobal.StrToInt(Row["OrderCommID"].ToString()));
            }

            // Only the exact string "insert" inserts. Any other OpType, including an empty one,
            // updates and returns at once without creating a fee.
            if (Row["OpType"].ToString() == "insert")
            {
                model.OrderCode = Row["OrderCode"].ToString();
                new TWManagement(strDefCon).OrderInsert(ref model);
            }
            else
            {
                new TWManagement(strDefCon).OrderUpdate(ref model);
                return "true";
            }

            //保存预交账单
            TbHSPRFees entity = new TbHSPRFees();
            entity.CommID = AppGlobal.StrToInt(Row["OrderCommID"].ToString());
            entity.RoomID = AppGlobal.StrToLong(Row["RoomID"].ToString());
            // The shared OrderCode lets CancelOrder find this fee later.
            entity.OrderCode = model.OrderCode;
            // The due date is the current server time, formatted as a string.
            entity.FeesDueDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            entity.FeesStateDate = Row["StartDate"].ToString();
            entity.FeesEndDate = Row["EndDate"].ToString();
            entity.DueAmount = AppGlobal.StrToDec(Row["TotalAmount"].ToString());

            TbHSPRCostStandard CostStandard = new TbHSPRCostStandard();
            // Matches the standard by its corporate ID within the booking community. When no row
            // matches, StanID keeps the default value of the entity.
            CostStandard.SQLEx = " AND CorpStanID='" + AppGlobal.ChkStr(Row["CorpStanID"].ToString()) + "' AND CommID='" + AppGlobal.ChkStr(Row["OrderCommID"].ToString()) + "'";
            DataTable dt = new VelneRo(strDefCon).HSPR_CostStandard_Base_Filter(ref CostStandard);

            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                entity.StanID = AppGlobal.StrToLong(dr["StanID"].ToString());
            }

            TbHSPRCostItem CostItem = new TbHSPRCostItem();
            CostItem.SQLEx = " AND CorpCostID='" + AppGlobal.ChkStr(Row["CorpCostID"].ToString()) + "' AND CommID='" + AppGlobal.ChkStr(Row["OrderCommID"].ToString()) + "'";
            DataTable dtItem = new VelneRo(strDefCon).HSPR_CostItem_Base_Filter(ref CostItem);

            // CostID is set only when a matching cost item exists. The first matching row is used.
            if (dtItem.Rows.Count > 0)
            {
                DataRow dr = dtItem.Rows[0];
                entity.CostID = AppGlobal.StrToLong(dr["CostID"].ToString());
            }

            new VelneRo(strDefCon).HSPR_Fees_Base_Insert(ref entity);

            return "true";
        }

        /// <summary>
        /// 取消某一个预约记录
        /// </summary>
        /// <param name="Row"></param>
        public static string CancelOrder(DataRow Row)
        {
            BasePage Bp = new BasePage();
            string strDefCon = Bp.LoginSQLConnStr.ToString();

            TbManagementOrder entity = new TbManagementOrder();
            TbHSPRFees Fees = new TbHSPRFees();

            // Only the first fee row with this OrderCode is checked.
            Fees.SQLEx = " AND OrderCode='" + AppGlobal.ChkStr(Row["OrderCode"].ToString()) + "'";
            DataTable dt = new VelneRo(strDefCon).HSPR_Fees_Base_Filter(ref Fees);

            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];

                // When IsCharge is 0, the booking is deleted and the fee is removed with the
                // current time, the login user, an empty reason and flag 1. Otherwise nothing is
                // deleted.
                if (AppGlobal.StrToInt(dr["IsCharge"].ToString()) == 0)
                {
                    new TWManagement(strDefCon).OrderDelete(Row["OrderCode"].ToString());
                    new VelneRo(strDefCon).HSPR_Fees_DeleteReasons(AppGlobal.StrToLong(dr["FeesID"].ToString()), DateTime.Now, Bp.LoginUserCode.ToString(), "", 1);
                    return "true";
                }
                else
                {
                    return "false";
                }
            }
            else
            {
                // With no fee row, the booking is deleted on its own.
                new TWManagement(strDefCon).OrderDelete(Row["OrderCode"].ToString());
                return "true";
            }
        }

        /// <summary>
        /// 取得预约单编号
        /// </summary>
        /// <param name="CommID"></param> 
        public static string GetOrderSign(int CommID)
        {
            BasePage Bp = new BasePage();
            DataAccess da = new DataAccess(Bp.LoginSQLConnStr);
            DbParamters Parmaters = new DbParamters();
            Parmaters.CommandText = "Proc_Management_GetOrderSign";
            Parmaters.CommandType = CommandType.StoredProcedure;
            Parmaters.ProcParamters = "@CommID";
            Parmaters.Add("CommID", CommID);

            DataTable dt = da.DataTable(Parmaters);

            // Takes TempID from the first row, so an empty result throws.
            return dt.Rows[0]["TempID"].ToString();
        }
    }
}
