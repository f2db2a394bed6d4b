/*
 * Wraps one TbHSPRRefundFeesReceipts record in Item and turns it into a DbParamters bundle for the
 * refund receipt stored procedures. SQLParamters first picks the procedure name and the
 * comma-separated list of parameter names for the requested operation. It then adds a value for
 * every column of Item, so every operation gets the same set of values. For Filter and GetMaxNum,
 * GetFilterFields first builds the SQLEx condition text from Item's ReceID and SQLEx. Item must
 * hold the record to save, delete or search for before SQLParamters is called, because its values
 * are read at call time.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace RuleDataAchieve.Charges
{
   public class RDAHSPRRefundFeesReceipts
    {
       #region 属性
       /// <summary>
       /// Backing field for Item. The constructor fills it with an empty record, so GetFilterFields
       /// and SQLParamters have an object to read on a fresh instance.
       /// </summary>
       private DBComTables.Charges.TbHSPRRefundFeesReceipts mItem;
       /// <summary>
       /// Charges:TbHSPRRefundFeesReceipts 退费收据表。继承此类实现更多属性。
       /// </summary>
       public RDAHSPRRefundFeesReceipts() 
       {
           this.Item = new DBComTables.Charges.TbHSPRRefundFeesReceipts();
       }
       /// <summary>
       /// Charges:TbHSPRRefundFeesReceipts 退费收据表
       /// </summary>
       public DBComTables.Charges.TbHSPRRefundFeesReceipts Item
       {
           get { return mItem; }
           set { mItem = value; }
       }

       #endregion

       #region 构造SQL语句的参数属性值
       /// <summary>
       /// 构造SQL语句的参数属性值。
       /// 存储过程参数名称必须与表字段一致（开头加入@符号）。
       /// 执行时，自动去除不需要的参数。
       /// </summary>
       /// <param name="Type">Insert,Modify,Delete,Filter</param>
       /// <returns></returns>
       public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
       {
           System.Text.StringBuilder mSQL = new System.Text.StringBuilder("");
           // Collects the procedure name, the command type, the list of parameter names used and
           // the values added below, and is handed back to the caller.
           KernelDev.DataAccess.DbParamters mParamters = new KernelDev.DataAccess.DbParamters();
           string temSWRes;
           // Type chooses the stored procedure and its parameter name list. UpdateState and any
           // value without a case set nothing here, so only the column values added after the
           // switch end up in the result.
           switch (Type)
           {
               case DbParamtersEnum.Insert:
                   mParamters.CommandText = "Proc_HSPR_RefundFeesReceipts_Insert";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   // Insert's list leaves out ReceID. Update's list below is the same with ReceID
                   // in front, so the row to change is chosen by ReceID.
                   mParamters.ProcParamters = "@CommID,@CustID,@RoomID,@RefundAmount,@WithholdAmount,@RefundBillSNum,@RefundDate,@RefundMode,@BillTypeID,@DrawMoneyMan,@PaperCode,@HandleMan,@AcceptMan,@Memo,@IsDelete,@UserCode,@PrintTime";
                   break;
               case DbParamtersEnum.Update:
                   mParamters.CommandText = "Proc_HSPR_RefundFeesReceipts_Update";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   mParamters.ProcParamters = "@ReceID,@CommID,@CustID,@RoomID,@RefundAmount,@WithholdAmount,@RefundBillSNum,@RefundDate,@RefundMode,@BillTypeID,@DrawMoneyMan,@PaperCode,@HandleMan,@AcceptMan,@Memo,@IsDelete,@UserCode,@PrintTime";
                   break;
               case DbParamtersEnum.Delete:
                   mParamters.CommandText = "Proc_HSPR_RefundFeesReceipts_Delete";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   // Delete names only ReceID, so Item.ReceID is the only value that has to be
                   // filled for it.
                   mParamters.ProcParamters = "@ReceID";
                   break;
               case DbParamtersEnum.Filter:
                   mParamters.CommandText = "Proc_HSPR_RefundFeesReceipts_Filter";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   mParamters.ProcParamters = "@SQLEx";
                   // The condition text comes from GetFilterFields and is sent as SQLEx with 1000
                   // as the third argument. For example, ReceID 5 and SQLEx " And CommID=3" give "
                   // And ReceID='5' And CommID=3".
                   temSWRes = GetFilterFields();
                   mParamters.Add("SQLEx", temSWRes, 1000);
                   break;
               case DbParamtersEnum.GetMaxNum:
                   mParamters.CommandText = "Proc_HSPR_RefundFeesReceipts_GetMaxNum";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   // GetMaxNum names CommID together with the same condition text that Filter
                   // builds.
                   mParamters.ProcParamters = "@CommID,@SQLEx";
                   temSWRes = GetFilterFields();
                   mParamters.Add("SQLEx", temSWRes, 1000);
                   break;
               case DbParamtersEnum.UpdateState:
                   break;
               default:
                   break;
           }
           // Every column value of Item is added whatever the Type. The names here match the @
           // names in the lists above without the @ sign.
           mParamters.Add("ReceID", this.Item.ReceID, SqlDbType.BigInt);
           mParamters.Add("CommID", this.Item.CommID, SqlDbType.Int);
           mParamters.Add("CustID", this.Item.CustID, SqlDbType.BigInt);
           mParamters.Add("RoomID", this.Item.RoomID, SqlDbType.BigInt);
           mParamters.Add("RefundAmount", this.Item.RefundAmount, SqlDbType.Decimal);
           mParamters.Add("WithholdAmount", this.Item.WithholdAmount, SqlDbType.Decimal);
           mParamters.Add("RefundBillSNum", this.Item.RefundBillSNum, 50);
           mParamters.Add("RefundDate", this.Item.RefundDate, SqlDbType.DateTime);
           mParamters.Add("RefundMode", this.Item.RefundMode, 50);
           mParamters.Add("BillTypeID", this.Item.BillTypeID, SqlDbType.BigInt);
           mParamters.Add("DrawMoneyMan", this.Item.DrawMoneyMan, 50);
           mParamters.Add("PaperCode", this.Item.PaperCode, 50);
           mParamters.Add("HandleMan", this.Item.HandleMan, 50);
           mParamters.Add("AcceptMan", this.Item.AcceptMan, 50);
           mParamters.Add("Memo", this.Item.Memo, 50);
           mParamters.Add("IsDelete", this.Item.IsDelete, SqlDbType.SmallInt);
           mParamters.Add("UserCode", this.Item.UserCode, 20);
           mParamters.Add("PrintTime", this.Item.PrintTime, SqlDbType.Int);

           return mParamters;
       }

       /// <summary>
       /// 筛选条件字段
       /// </summary>
       /// <returns></returns>
       private string GetFilterFields()
       {
           System.Text.StringBuilder mSQL = new System.Text.StringBuilder("");
           // A ReceID of 0 adds no key test. Any other value adds an equality test with the number
           // written inside quotes.
           if (this.mItem.ReceID != 0)
           {
               mSQL.Append(" And ReceID='" + this.mItem.ReceID.ToString() + "'");
           }
           // SQLEx is appended as given after the ReceID test, so it has to begin with its own
           // connector such as " And ". A null SQLEx adds nothing, and with ReceID 0 the result is
           // an empty string.
           if (this.mItem.SQLEx != null)
           {
               mSQL.Append(this.mItem.SQLEx.ToString());
           }
           return mSQL.ToString();
       }
       #endregion
      
    }
}
