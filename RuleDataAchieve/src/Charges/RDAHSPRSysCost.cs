/*
 * Builds the DbParamters bundle for the system cost setting stored procedures from the
 * TbHSPRSysCost record held in Item. SQLParamters sets the procedure and its parameter name list
 * according to the operation. For Filter it calls GetFilterFields to build the condition text. It
 * then adds all six column values from Item. Item has to hold the record before the call, because
 * its values are read at that point.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace RuleDataAchieve.Charges
{
   public class RDAHSPRSysCost
    {
       #region 属性
       /// <summary>
       /// Backing field for Item. The constructor creates it empty, so a fresh instance can build
       /// parameters at once.
       /// </summary>
       private DBComTables.Charges.TbHSPRSysCost mItem;
       /// <summary>
       /// Charges:TbHSPRSysCost 系统费用设置。继承此类实现更多属性。
       /// </summary>
       public RDAHSPRSysCost() 
       {
           this.Item = new DBComTables.Charges.TbHSPRSysCost();
       }
       /// <summary>
       /// Charges:TbHSPRSysCost 系统费用设置
       /// </summary>
       public DBComTables.Charges.TbHSPRSysCost Item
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
                   mParamters.CommandText = "Proc_HSPR_SysCost_Insert";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   // Unlike the other tables here, Insert also lists IID, and its list is
                   // identical to Update's, so the IID in Item is sent on insert as well.
                   mParamters.ProcParamters = "@IID,@CommID,@CostID,@SysCostSign,@SysCostName,@SysCostOrderId";
                   break;
               case DbParamtersEnum.Update:
                   mParamters.CommandText = "Proc_HSPR_SysCost_Update";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   mParamters.ProcParamters = "@IID,@CommID,@CostID,@SysCostSign,@SysCostName,@SysCostOrderId";
                   break;
               case DbParamtersEnum.Delete:
                   mParamters.CommandText = "Proc_HSPR_SysCost_Delete";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   // Delete needs only Item.IID.
                   mParamters.ProcParamters = "@IID";
                   break;
               // Filter is the only case here that builds condition text. There is no GetMaxNum
               // case, so that value falls through to default and sets no procedure.
               case DbParamtersEnum.Filter:
                   mParamters.CommandText = "Proc_HSPR_SysCost_Filter";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   mParamters.ProcParamters = "@SQLEx";
                   temSWRes = GetFilterFields();
                   mParamters.Add("SQLEx", temSWRes, 1000);
                   break;
               case DbParamtersEnum.UpdateState:
                   break;
               default:
                   break;
           }
           // All six values are added after the switch for every operation.
           mParamters.Add("IID", this.Item.IID, SqlDbType.BigInt);
           mParamters.Add("CommID", this.Item.CommID, SqlDbType.Int);
           mParamters.Add("CostID", this.Item.CostID, SqlDbType.BigInt);
           mParamters.Add("SysCostSign", this.Item.SysCostSign, 20);
           mParamters.Add("SysCostName", this.Item.SysCostName, 30);
           mParamters.Add("SysCostOrderId", this.Item.SysCostOrderId, SqlDbType.Int);

           return mParamters;
       }

       /// <summary>
       /// 筛选条件字段
       /// </summary>
       /// <returns></returns>
       private string GetFilterFields()
       {
           System.Text.StringBuilder mSQL = new System.Text.StringBuilder("");
           // An IID of 0 adds no key test. For example, IID 12 with a null SQLEx gives " And
           // IID='12'", and a non-null SQLEx is appended right after it.
           if (this.mItem.IID != 0)
           {
               mSQL.Append(" And IID='" + this.mItem.IID.ToString() + "'");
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
