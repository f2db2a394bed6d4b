/*
 * Builds the parameter set for stored-procedure calls on Tb_Club_AskForReceipt from the single
 * record held in Item. A caller fills Item and then calls SQLParamters with an operation kind. The
 * switch picks the procedure name and the list of parameter names for that kind. After the switch,
 * every field of the record is added as a parameter, whatever the kind. For Filter,
 * GetFilterFields first turns Item's ReceiptID and SQLEx into one condition string sent as SQLEx.
 * Item is the only state and both methods read it, so it must hold the target record before the
 * call.
 */
using System;
using System.Linq;
using System.Text;
using DBComTables.Club;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.Club
{
    public class RDAClubAskForReceipt
    {
          /// <summary>
          /// Backing field for Item. GetFilterFields reads it directly while SQLParamters goes
          /// through the property, so both always see the same record.
          /// </summary>
          private TbClubAskForReceipt mItem;
          /// <summary>
          /// Starts with an empty record so that both methods can read fields before a caller
          /// assigns one. Assigning null to Item afterwards makes either method throw
          /// NullReferenceException on its first field read.
          /// </summary>
          public RDAClubAskForReceipt()
          {
             Item = new TbClubAskForReceipt();
          }
          public TbClubAskForReceipt Item
          {
                  get { return mItem; }
                  set { mItem = value; }
          }
          /// <summary>
          /// Returns a new DbParamters on each call, so nothing carries over between operations.
          /// The switch sets only the command text, command type and name list, plus SQLEx for
          /// Filter.
          /// </summary>
          public DbParamters SQLParamters(DbParamtersEnum Type)
          {
             DbParamters Param = new DbParamters();

             // Stays empty except in Filter, where it receives the condition built from Item.
             string ConditionFields = "";
             switch (Type)
             {
                 case DbParamtersEnum.Insert:
                             Param.CommandText = "Proc_Club_AskForReceipt_Insert";
                             Param.CommandType = System.Data.CommandType.StoredProcedure; 
                             // Insert and Update share the same 25-name list, in the same order as
                             // the Param.Add calls after the switch. Adding a column means
                             // changing both lists and the Add calls together.
                             Param.ProcParamters = "@ReceiptID,@OrganCode,@CommID,@WarehouseID,@ReceiptDate,@ReceiptSign,@ReceiptType,@PayAbleAmount,@PaidAmount,@ReceAbleAmount,@ReceAmount,@HandledUserCode,@ReceiptMemo,@SupplierID,@RegDate,@UserCode,@IsDelete,@IsCheck,@TreasuryType,@Mark,@OutWarehouseID,@CheckUserCode,@IsOrgan,@PurchaseUserName,@PurchaseDepName";
                     break;
                 case DbParamtersEnum.Update:
                             Param.CommandText = "Proc_Club_AskForReceipt_Update";
                             Param.CommandType = System.Data.CommandType.StoredProcedure; 
                             Param.ProcParamters = "@ReceiptID,@OrganCode,@CommID,@WarehouseID,@ReceiptDate,@ReceiptSign,@ReceiptType,@PayAbleAmount,@PaidAmount,@ReceAbleAmount,@ReceAmount,@HandledUserCode,@ReceiptMemo,@SupplierID,@RegDate,@UserCode,@IsDelete,@IsCheck,@TreasuryType,@Mark,@OutWarehouseID,@CheckUserCode,@IsOrgan,@PurchaseUserName,@PurchaseDepName";
                     break;
                 case DbParamtersEnum.Delete:
                             Param.CommandText = "Proc_Club_AskForReceipt_Delete";
                             Param.CommandType = System.Data.CommandType.StoredProcedure; 
                             // Only the key is named for Delete, although all field parameters are
                             // still added below.
                             Param.ProcParamters = "@ReceiptID";
                     break;
                 case DbParamtersEnum.Filter:
                             Param.CommandText = "Proc_Club_AskForReceipt_Filter";
                             Param.CommandType = System.Data.CommandType.StoredProcedure; 
                             // Filter names only @SQLEx. Its value is added here, before the field
                             // parameters, so it is the first entry in the set.
                             Param.ProcParamters = "@SQLEx";
                             ConditionFields = GetFilterFields();
                             // When ReceiptID is 0 and Item.SQLEx is null, GetFilterFields returns
                             // an empty string and that is what is sent.
                             Param.Add("SQLEx", ConditionFields, 1000);
                     break;
                 // UpdateState, and any kind not listed, set no command text, type or name list
                 // here. The result then holds only the field parameters below.
                 case DbParamtersEnum.UpdateState:
                             
                     break;
                 default:
                     break;
             }
                 // Every field of Item is added for every kind. Numeric and date fields name an
                 // SqlDbType, while text fields pass a number instead: 20 for codes and names, 500
                 // for ReceiptMemo and Mark.
                 Param.Add("ReceiptID", Item.ReceiptID, SqlDbType.BigInt);
                 Param.Add("OrganCode", Item.OrganCode, 20);
                 Param.Add("CommID", Item.CommID, SqlDbType.Int);
                 Param.Add("WarehouseID", Item.WarehouseID, SqlDbType.BigInt);
                 Param.Add("ReceiptDate", Item.ReceiptDate, SqlDbType.DateTime);
            Param.Add("ReceiptSign", Item.ReceiptSign, 20);
                 Param.Add("ReceiptType", Item.ReceiptType, SqlDbType.SmallInt);
                 Param.Add("PayAbleAmount", Item.PayAbleAmount, SqlDbType.Decimal);
                 Param.Add("PaidAmount", Item.PaidAmount, SqlDbType.Decimal);
                 Param.Add("ReceAbleAmount", Item.ReceAbleAmount, SqlDbType.Decimal);
                 Param.Add("ReceAmount", Item.ReceAmount, SqlDbType.Decimal);
            Param.Add("HandledUserCode", Item.HandledUserCode, 20);
            Param.Add("ReceiptMemo", Item.ReceiptMemo, 500);
                 Param.Add("SupplierID", Item.SupplierID, SqlDbType.Int);
                 Param.Add("RegDate", Item.RegDate, SqlDbType.DateTime);
            Param.Add("UserCode", Item.UserCode, 20);
                 Param.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
                 Param.Add("IsCheck", Item.IsCheck, SqlDbType.Int);
                 Param.Add("TreasuryType", Item.TreasuryType, SqlDbType.Int);
            Param.Add("Mark", Item.Mark, 500);
                 Param.Add("OutWarehouseID", Item.OutWarehouseID, SqlDbType.BigInt);
            Param.Add("CheckUserCode", Item.CheckUserCode, 20);
                 Param.Add("IsOrgan", Item.IsOrgan, SqlDbType.Int);
            Param.Add("PurchaseUserName", Item.PurchaseUserName, 20);
            Param.Add("PurchaseDepName", Item.PurchaseDepName, 20);
             return Param;
         }
        /// <summary>
        /// Builds the condition as a run of clauses, each starting with " And ". For example,
        /// ReceiptID 42 with SQLEx " And IsDelete=0" gives " And
        /// Tb_Club_AskForReceipt.ReceiptID='42' And IsDelete=0".
        /// </summary>
        private string GetFilterFields()
       {
             StringBuilder sb = new StringBuilder("");
            // A ReceiptID of 0 means no key clause. Otherwise the column is qualified with the
            // table name and the number is written inside quotes.
            if (mItem.ReceiptID != 0 )
                {
                   sb.Append(" And Tb_Club_AskForReceipt.ReceiptID='" + mItem.ReceiptID.ToString() + "'");
                }
               // SQLEx is appended exactly as given, after the key clause. Nothing is inserted
               // between the two, so any separator has to be part of SQLEx itself.
               if (mItem.SQLEx != null)
                   {
                      sb.Append( mItem.SQLEx.ToString());
                   }
            
     	      return sb.ToString();
         }
    }
}
