/*
 * Reads material settings from the first row of two parameter tables: the checkout mode as text
 * and the purchase-application expiry in days as a number. Each call reloads the full list.
 */
using System.Data;
using ELBELIA.BLL.Mt;
namespace Libraries
{
   public class Mt_Common
    {
       /// <summary>
       /// 返回物料领用模式
       /// </summary>
       /// <returns></returns>
       public static string CheckOutModel()
       {
           string retValue = "";
           Bll_Tb_Mt_ParameterBase Bll_Tb_Mt_ParameterBase = new Bll_Tb_Mt_ParameterBase();
           DataTable tb = Bll_Tb_Mt_ParameterBase.GetAllList().Tables[0];
           if (tb.Rows.Count > 0)
           {
               // Only the first row counts; any further rows are ignored, and an empty table
               // returns the empty string.
               retValue = tb.Rows[0]["CheckOutModel"].ToString();
           }
           return retValue;
       }
       /// <summary>
       /// 取得采购申请失效时间 （客户端点确认按钮时校验用的）
       /// </summary>
       /// <returns>返回时间数天数</returns>
       public static int PurchaseLoseTime()
       {
           // An empty table leaves "0", which still goes through StrToInt.
           string timeNum = "0";
           Bll_Tb_Mt_ParameterPurchase Bll_Tb_Mt_ParameterPurchase = new Bll_Tb_Mt_ParameterPurchase();
           DataTable tb = Bll_Tb_Mt_ParameterPurchase.GetAllList().Tables[0];
           if (tb.Rows.Count > 0)
           {
               timeNum =tb.Rows[0]["Purchase_Apply_Lose_Time"].ToString();
           }
           return AppGlobal.StrToInt(timeNum);
       }
    }
}
