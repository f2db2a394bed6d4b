/*
 * Builds DbParamters for the arrears notice stored procedures from the TbReportArrearage record in
 * Item. SQLParamters picks the procedure and parameter name list by operation. Filter, GetMaxNum
 * and DeleteMain all take their condition text from GetFilterFields, so the same RepID and SQLEx
 * values that select rows for reading also select rows for DeleteMain. After the switch every
 * column value of Item is added. Item must be filled before the call.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace RuleDataAchieve.Charges
{
   public class RDAReportArrearage
    {
       #region 属性
       /// <summary>
       /// Backing field for Item. The constructor creates an empty record, so the parameter values
       /// can be read at once.
       /// </summary>
       private DBComTables.Charges.TbReportArrearage mItem;
       /// <summary>
       /// Charges:TbReportArrearage 催缴单。继承此类实现更多属性。
       /// </summary>
       public RDAReportArrearage() 
       {
           this.Item = new DBComTables.Charges.TbReportArrearage();
       }
       /// <summary>
       /// Charges:TbReportArrearage 催缴单
       /// </summary>
       public DBComTables.Charges.TbReportArrearage Item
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
                   mParamters.CommandText = "Proc_Report_Arrearage_Insert";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   // Insert lists RepID along with the other columns and ends with UserCode.
                   mParamters.ProcParamters = "@RepID,@CommID,@CustID,@RoomID,@PrintDate,@FeesStateDate,@FeesEndDate,@IsEmpty,@Rowdata,@CommandData,@CreateMode,@UserCode";
                   break;
               case DbParamtersEnum.Update:
                   mParamters.CommandText = "Proc_Report_Arrearage_Update";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   // Update's list is Insert's list without UserCode, so the UserCode value added
                   // below is not named for it.
                   mParamters.ProcParamters = "@RepID,@CommID,@CustID,@RoomID,@PrintDate,@FeesStateDate,@FeesEndDate,@IsEmpty,@Rowdata,@CommandData,@CreateMode";
                   break;
               case DbParamtersEnum.Delete:
                   mParamters.CommandText = "Proc_Report_Arrearage_Delete";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   // Delete names only RepID.
                   mParamters.ProcParamters = "@RepID";
                   break;
               case DbParamtersEnum.Filter:
                   mParamters.CommandText = "Proc_Report_Arrearage_Filter";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   mParamters.ProcParamters = "@SQLEx";
                   temSWRes = GetFilterFields();
                   mParamters.Add("SQLEx", temSWRes, 1000);
                   break;
               case DbParamtersEnum.GetMaxNum:
                   mParamters.CommandText = "Proc_Report_Arrearage_GetMaxNum";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   mParamters.ProcParamters = "@CommID,@SQLEx";
                   temSWRes = GetFilterFields();
                   mParamters.Add("SQLEx", temSWRes, 1000);
                   break;
               case DbParamtersEnum.DeleteMain:
                   mParamters.CommandText = "Proc_Report_Arrearage_DeleteMain";
                   mParamters.CommandType = System.Data.CommandType.StoredProcedure;
                   // DeleteMain sends only the condition text, so RepID and SQLEx decide what it
                   // targets. For example, RepID 9 with a null SQLEx gives " And RepID='9'".
                   mParamters.ProcParamters = "@SQLEx";
                   temSWRes = GetFilterFields();
                   mParamters.Add("SQLEx", temSWRes, 1000);
                   break;
               default:
                   break;
           }
           // Every column value is added after the switch for every operation, including the two
           // NText values Rowdata and CommandData.
           mParamters.Add("RepID", this.Item.RepID, SqlDbType.BigInt);
           mParamters.Add("CommID", this.Item.CommID, SqlDbType.Int);
           mParamters.Add("CustID", this.Item.CustID, SqlDbType.BigInt);
           mParamters.Add("RoomID", this.Item.RoomID, SqlDbType.BigInt);
           mParamters.Add("PrintDate", this.Item.PrintDate, SqlDbType.DateTime);
           mParamters.Add("FeesStateDate", this.Item.FeesStateDate, SqlDbType.DateTime);
           mParamters.Add("FeesEndDate", this.Item.FeesEndDate, SqlDbType.DateTime);
           mParamters.Add("IsEmpty", this.Item.IsEmpty, SqlDbType.SmallInt);
           mParamters.Add("Rowdata", this.Item.Rowdata, SqlDbType.NText);
           mParamters.Add("CommandData", this.Item.CommandData, SqlDbType.NText);
           mParamters.Add("CreateMode", this.Item.CreateMode, SqlDbType.SmallInt);
           // UserCode is sized 50 here, where the refund receipt and waiver classes use 20.
           mParamters.Add("UserCode", this.Item.UserCode, 50);

           return mParamters;
       }

       /// <summary>
       /// 筛选条件字段
       /// </summary>
       /// <returns></returns>
       private string GetFilterFields()
       {
           System.Text.StringBuilder mSQL = new System.Text.StringBuilder("");
           // A RepID of 0 adds no key test. Otherwise a quoted equality test is added before
           // SQLEx, and a null SQLEx adds nothing.
           if (this.mItem.RepID != 0)
           {
               mSQL.Append(" And RepID='" + this.mItem.RepID.ToString() + "'");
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
