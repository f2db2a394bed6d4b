/*
 * Builds DbParamters for the stored procedures of the waiver reason table from the
 * TbHSPRWaiversFeeReason record in Item. SQLParamters picks the procedure and parameter name list
 * by operation. For Filter it adds condition text from GetFilterFields. It then adds IID, CWFIID,
 * CommID, WaivReason and IsPolicy for every operation.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace RuleDataAchieve.Charges
{
   public class RDAHSPRWaiversFeeReason
    {
       #region 属性
       /// <summary>
       /// Backing field for Item. The constructor creates an empty record, so the parameter values
       /// can be read at once.
       /// </summary>
       private DBComTables.Charges.TbHSPRWaiversFeeReason mItem;
       /// <summary>
       /// Charges:TbHSPRWaiversFeeReason 减免费用对应减免原因。继承此类实现更多属性。
       /// </summary>
       public RDAHSPRWaiversFeeReason() 
       {
           this.Item = new DBComTables.Charges.TbHSPRWaiversFeeReason();
       }
       /// <summary>
       /// Charges:TbHSPRWaiversFeeReason 减免费用对应减免原因
       /// </summary>
       public DBComTables.Charges.TbHSPRWaiversFeeReason Item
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
           KernelDev.DataAccess.DbParamters mParamters = new KernelDev.DataAccess.DbParamters();
           string temSWRes;
           switch (Type)
           {
               case DbParamtersEnum.Insert:
                   mParamters.CommandText = "Proc_HSPR_WaiversFeeReason_Insert";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   // Insert names CWFIID with CommID, while Update names IID. Which key Item must
                   // hold therefore depends on the operation.
                   mParamters.ProcParamters = "@CWFIID,@CommID,@WaivReason,@IsPolicy";
                   break;
               case DbParamtersEnum.Update:
                   mParamters.CommandText = "Proc_HSPR_WaiversFeeReason_Update";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   mParamters.ProcParamters = "@IID,@CommID,@WaivReason,@IsPolicy";
                   break;
               case DbParamtersEnum.Delete:
                   mParamters.CommandText = "Proc_HSPR_WaiversFeeReason_Delete";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   // Delete names CWFIID and CommID, so it is chosen by those two values rather
                   // than by IID.
                   mParamters.ProcParamters = "@CWFIID,@CommID";
                   break;
               case DbParamtersEnum.Filter:
                   mParamters.CommandText = "Proc_HSPR_WaiversFeeReason_Filter";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   mParamters.ProcParamters = "@SQLEx";
                   temSWRes = GetFilterFields();
                   // The condition text is sent as SQLEx with 1000 as the third argument. This
                   // table has no GetMaxNum case.
                   mParamters.Add("SQLEx", temSWRes, 1000);
                   break;
               case DbParamtersEnum.UpdateState:
                   break;
               default:
                   break;
           }
           mParamters.Add("IID", this.Item.IID, SqlDbType.BigInt);
           mParamters.Add("CWFIID", this.Item.CWFIID, SqlDbType.BigInt);
           // CommID is sent as BigInt here, where the other classes in this group use Int.
           mParamters.Add("CommID", this.Item.CommID, SqlDbType.BigInt);
           mParamters.Add("WaivReason", this.Item.WaivReason, 200);
           mParamters.Add("IsPolicy", this.Item.IsPolicy, SqlDbType.Int);

           return mParamters;
       }

       /// <summary>
       /// 筛选条件字段
       /// </summary>
       /// <returns></returns>
       private string GetFilterFields()
       {
           System.Text.StringBuilder mSQL = new System.Text.StringBuilder("");
           // An IID of 0 adds no key test. Otherwise an unquoted test with no trailing space is
           // added, so IID 4 gives " And IID=4" followed directly by SQLEx.
           if (this.mItem.IID != 0)
           {
               mSQL.Append(" And IID=" + this.mItem.IID.ToString());
           }
           if (this.mItem.SQLEx != null)
           {
               mSQL.Append(this.mItem.SQLEx.ToString());
           }
           return mSQL.ToString();
       }
       #endregion
      
    }
}
