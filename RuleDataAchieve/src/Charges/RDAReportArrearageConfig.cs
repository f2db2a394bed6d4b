/*
 * Builds DbParamters for the arrears notice configuration stored procedures from the
 * TbReportArrearageConfig record in Item. The record covers content text, day settings and paper
 * size. SQLParamters picks the procedure and parameter name list by operation, including
 * InsUpdate. For Filter and GetMaxNum it adds condition text from GetFilterFields. All nine column
 * values are then added, so Item must be set before the call.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace RuleDataAchieve.Charges
{
   public class RDAReportArrearageConfig
    {
       #region 属性
       /// <summary>
       /// Backing field for Item. The constructor creates an empty record, so the parameter values
       /// can be read at once.
       /// </summary>
       private DBComTables.Charges.TbReportArrearageConfig mItem;
       /// <summary>
       /// Charges:TbReportArrearageConfig 催缴单配置。继承此类实现更多属性。
       /// </summary>
       public RDAReportArrearageConfig() 
       {
           this.Item = new DBComTables.Charges.TbReportArrearageConfig();
       }
       /// <summary>
       /// Charges:TbReportArrearageConfig 催缴单配置
       /// </summary>
       public DBComTables.Charges.TbReportArrearageConfig Item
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
                   mParamters.CommandText = "Proc_Report_ArrearageConfig_Insert";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   // Insert and Update both list CfgID, so the CfgID in Item is sent on insert
                   // too.
                   mParamters.ProcParamters = "@CfgID,@CommID,@Content,@ChargeDay,@PrintDay,@PagerType,@PagerWidth,@PagerHeight,@PerPage";
                   break;
               case DbParamtersEnum.Update:
                   mParamters.CommandText = "Proc_Report_ArrearageConfig_Update";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   mParamters.ProcParamters = "@CfgID,@CommID,@Content,@ChargeDay,@PrintDay,@PagerType,@PagerWidth,@PagerHeight,@PerPage";
                   break;
               case DbParamtersEnum.Delete:
                   mParamters.CommandText = "Proc_Report_ArrearageConfig_Delete";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   mParamters.ProcParamters = "@CfgID";
                   break;
               case DbParamtersEnum.Filter:
                   mParamters.CommandText = "Proc_Report_ArrearageConfig_Filter";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   mParamters.ProcParamters = "@SQLEx";
                   temSWRes = GetFilterFields();
                   // The condition text is sent as SQLEx with 1000 as the third argument.
                   // GetMaxNum below sends the same text together with CommID.
                   mParamters.Add("SQLEx", temSWRes, 1000);
                   break;
               case DbParamtersEnum.GetMaxNum:
                   mParamters.CommandText = "Proc_Report_ArrearageConfig_GetMaxNum";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   mParamters.ProcParamters = "@CommID,@SQLEx";
                   temSWRes = GetFilterFields();
                   mParamters.Add("SQLEx", temSWRes, 1000);
                   break;
               // InsUpdate names the same nine parameters as Insert and Update but calls its own
               // procedure.
               case DbParamtersEnum.InsUpdate:
                   mParamters.CommandText = "Proc_Report_ArrearageConfig_InsUpdate";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   mParamters.ProcParamters = "@CfgID,@CommID,@Content,@ChargeDay,@PrintDay,@PagerType,@PagerWidth,@PagerHeight,@PerPage";
                   break;
               default:
                   break;
           }
           // All nine values are added for every operation. ChargeDay, PrintDay and PagerType are
           // text with 20 as the third argument, while PagerWidth, PagerHeight and PerPage are
           // Int.
           mParamters.Add("CfgID", this.Item.CfgID, SqlDbType.BigInt);
           mParamters.Add("CommID", this.Item.CommID, SqlDbType.Int);
           mParamters.Add("Content", this.Item.Content, 400);
           mParamters.Add("ChargeDay", this.Item.ChargeDay, 20);
           mParamters.Add("PrintDay", this.Item.PrintDay, 20);
           mParamters.Add("PagerType", this.Item.PagerType, 20);
           mParamters.Add("PagerWidth", this.Item.PagerWidth, SqlDbType.Int);
           mParamters.Add("PagerHeight", this.Item.PagerHeight, SqlDbType.Int);
           mParamters.Add("PerPage", this.Item.PerPage, SqlDbType.Int);

           return mParamters;
       }

       /// <summary>
       /// 筛选条件字段
       /// </summary>
       /// <returns></returns>
       private string GetFilterFields()
       {
           System.Text.StringBuilder mSQL = new System.Text.StringBuilder("");
           // A CfgID of 0 adds no key test. For example, CfgID 2 with SQLEx " And CommID=1" gives
           // " And CfgID='2' And CommID=1".
           if (this.mItem.CfgID != 0)
           {
               mSQL.Append(" And CfgID='" + this.mItem.CfgID.ToString() + "'");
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
