/*
 * Works out an order's charge amounts, kept as strings: the order amount is the standard amount,
 * or count times standard amount for either of two formula names, and the total adds the DueAmount
 * from the first fee row found for the order's code.
 */
using System.Data;
using System.Web;
using BusinessRule;
using Common;
using DBComTables;
using DBComTables.Management;

/// <summary>
///Cal 的摘要说明
/// </summary>
namespace Libraries
{
    public class Cal
    {
        #region 公共方法

        /// <summary>
        /// 计算费用
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public static TbManagementOrder CalFees(TbManagementOrder Item)
        {
            // BP is used only for its login connection string in the fee lookup below.
            BasePage BP = new BasePage();
            TbManagementOrder varOrder = Item;

            //计算金额
            varOrder.OrderAmount = varOrder.StanAmount.ToString();
            varOrder.TotalAmount = varOrder.StanAmount.ToString();
            // For either formula name, OrderCount 3 and StanAmount 12.5 give OrderAmount 37.5; any
            // other name keeps the standard amount as the order amount.
            if (Item.StanFormulaName == "按数量*单价计算")
            {
                varOrder.OrderAmount = (AppGlobal.StrToInt(Item.OrderCount.ToString()) * AppGlobal.StrToDec(varOrder.StanAmount.ToString())).ToString();
                varOrder.TotalAmount = varOrder.OrderAmount.ToString();
            }
            if (Item.StanFormulaName == "按用量*单价计算")
            {
                varOrder.OrderAmount = (AppGlobal.StrToInt(Item.OrderCount.ToString()) * AppGlobal.StrToDec(varOrder.StanAmount.ToString())).ToString();
                varOrder.TotalAmount = varOrder.OrderAmount.ToString();
            }

            //计算应收金额
            int PageCount;
            int counts;
            decimal DueAmount = 0.00m;
            DataTable Fees =
                new VelneRo(BP.LoginSQLConnStr)
                .HSPR_HandFees_Base_CutPage(out PageCount, out counts
                , " AND OrderCode='" + AppGlobal.ChkStr(varOrder.OrderCode.ToString()) + "'", 1, 100);
            // With no fee row DueAmount stays 0, so the total equals the order amount; with
            // several rows only the first row's DueAmount is added.
            if (Fees.Rows.Count > 0)
            {
                DataRow dr = Fees.Rows[0];
                DueAmount = AppGlobal.StrToDec(dr["DueAmount"].ToString());
            }

            varOrder.TotalAmount = (AppGlobal.StrToDec(varOrder.OrderAmount) + DueAmount).ToString();

            return varOrder;
        }
        #endregion
    }

}
