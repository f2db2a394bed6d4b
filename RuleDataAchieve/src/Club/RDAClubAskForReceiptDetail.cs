/*
 * Builds stored-procedure parameters for Tb_Club_AskForReceiptDetail line records, working from
 * the one record in Item. SQLParamters picks the procedure and the parameter-name list for the
 * requested operation, then adds all sixteen fields of Item. For Filter it also adds a condition
 * string that GetFilterFields builds from RecordID and SQLEx. Both methods read the same Item,
 * which should hold the target record before the call.
 */
using System;
using System.Linq;
using System.Text;
using DBComTables.Club;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.Club
{
    public class RDAClubAskForReceiptDetail
    {
          /// <summary>
          /// Same field that Item exposes. GetFilterFields reads it without going through the
          /// property.
          /// </summary>
          private TbClubAskForReceiptDetail mItem;
          /// <summary>
          /// An empty record is created up front, so both methods have fields to read even if the
          /// caller never assigns Item.
          /// </summary>
          public RDAClubAskForReceiptDetail()
          {
             Item = new TbClubAskForReceiptDetail();
          }
          public TbClubAskForReceiptDetail Item
          {
                  get { return mItem; }
                  set { mItem = value; }
          }
          /// <summary>
          /// Each call starts a fresh DbParamters. Only the procedure, command type and name list
          /// depend on Type; the field parameters after the switch do not.
          /// </summary>
          public DbParamters SQLParamters(DbParamtersEnum Type)
          {
             DbParamters Param = new DbParamters();

             string ConditionFields = "";
             switch (Type)
             {
                 case DbParamtersEnum.Insert:
                             Param.CommandText = "Proc_Club_AskForReceiptDetail_Insert";
                             Param.CommandType = System.Data.CommandType.StoredProcedure; 
                             // Insert and Update both carry the full sixteen-name list, including
                             // @RecordID, in the same order as the Add calls after the switch.
                             Param.ProcParamters = "@RecordID,@ReceiptID,@MerchID,@Price,@Quantity,@Amount,@Mark,@IsHelpSale,@GetMethod,@IsHelpSaleValue,@SafeStoreCount,@RealStoreCount,@MaterialSupplierID,@IsArrive,@MonthOutQuantity,@BuyType";
                     break;
                 case DbParamtersEnum.Update:
                             Param.CommandText = "Proc_Club_AskForReceiptDetail_Update";
                             Param.CommandType = System.Data.CommandType.StoredProcedure; 
                             Param.ProcParamters = "@RecordID,@ReceiptID,@MerchID,@Price,@Quantity,@Amount,@Mark,@IsHelpSale,@GetMethod,@IsHelpSaleValue,@SafeStoreCount,@RealStoreCount,@MaterialSupplierID,@IsArrive,@MonthOutQuantity,@BuyType";
                     break;
                 case DbParamtersEnum.Delete:
                             Param.CommandText = "Proc_Club_AskForReceiptDetail_Delete";
                             Param.CommandType = System.Data.CommandType.StoredProcedure; 
                             // Delete is keyed on @RecordID alone.
                             Param.ProcParamters = "@RecordID";
                     break;
                 case DbParamtersEnum.Filter:
                             Param.CommandText = "Proc_Club_AskForReceiptDetail_Filter";
                             Param.CommandType = System.Data.CommandType.StoredProcedure; 
                             Param.ProcParamters = "@SQLEx";
                             ConditionFields = GetFilterFields();
                             // The condition is empty when RecordID is 0 and SQLEx is null.
                             Param.Add("SQLEx", ConditionFields, 1000);
                     break;
                 // UpdateState and unlisted kinds leave command text and the name list unset. Only
                 // the field parameters are added.
                 case DbParamtersEnum.UpdateState:
                             
                     break;
                 default:
                     break;
             }
                 // RecordID is added as Int while ReceiptID and MerchID are BigInt. Text fields
                 // use the numeric overload: Mark 500, IsArrive 10, BuyType 36.
                 Param.Add("RecordID", Item.RecordID, SqlDbType.Int);
                 Param.Add("ReceiptID", Item.ReceiptID, SqlDbType.BigInt);
                 Param.Add("MerchID", Item.MerchID, SqlDbType.BigInt);
                 Param.Add("Price", Item.Price, SqlDbType.Decimal);
                 Param.Add("Quantity", Item.Quantity, SqlDbType.Decimal);
                 Param.Add("Amount", Item.Amount, SqlDbType.Decimal);
            Param.Add("Mark", Item.Mark, 500);
                 Param.Add("IsHelpSale", Item.IsHelpSale, SqlDbType.Int);
                 Param.Add("GetMethod", Item.GetMethod, SqlDbType.Int);
                 Param.Add("IsHelpSaleValue", Item.IsHelpSaleValue, SqlDbType.Decimal);
                 Param.Add("SafeStoreCount", Item.SafeStoreCount, SqlDbType.Decimal);
                 Param.Add("RealStoreCount", Item.RealStoreCount, SqlDbType.Decimal);
                 Param.Add("MaterialSupplierID", Item.MaterialSupplierID, SqlDbType.Int);
            Param.Add("IsArrive", Item.IsArrive, 10);
                 Param.Add("MonthOutQuantity", Item.MonthOutQuantity, SqlDbType.Decimal);
            Param.Add("BuyType", Item.BuyType, 36);
             return Param;
         }
        /// <summary>
        /// Returns the clauses joined with no separator. RecordID 7 with a null SQLEx gives " And
        /// Tb_Club_AskForReceiptDetail.RecordID='7'".
        /// </summary>
        private string GetFilterFields()
       {
             StringBuilder sb = new StringBuilder("");
            // Only RecordID becomes a clause here. Selecting all lines of one receipt by ReceiptID
            // has to be done through SQLEx.
            if (mItem.RecordID != 0 )
                {
                   sb.Append(" And Tb_Club_AskForReceiptDetail.RecordID='" + mItem.RecordID.ToString() + "'");
                }
               // Appended as given after the RecordID clause, so it needs its own leading " And ".
               if (mItem.SQLEx != null)
                   {
                      sb.Append( mItem.SQLEx.ToString());
                   }
            
     	      return sb.ToString();
         }
    }
}
