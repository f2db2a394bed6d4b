/*
 * Builds stored-procedure parameters for Tb_Common_TelList records held in Item. SQLParamters
 * chooses the procedure and name list for the operation, then adds all fourteen columns, InfoId
 * included. Filter also sends a condition that GetFilterFields builds from InfoId and Item.SQLEx.
 */
using System;
using System.Linq;
using System.Text;
using DBComTables.Common;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.Common
{
    public class RDACommonTelList
    {
          /// <summary>
          /// Read directly in GetFilterFields and through Item in SQLParamters.
          /// </summary>
          private TbCommonTelList mItem;
          /// <summary>
          /// An empty record is assigned so both methods can run before Item is set.
          /// </summary>
          public RDACommonTelList()
          {
             Item = new TbCommonTelList();
          }
          public TbCommonTelList Item
          {
                  get { return mItem; }
                  set { mItem = value; }
          }
          public DbParamters SQLParamters(DbParamtersEnum Type)
          {
             DbParamters Param = new DbParamters();

             string ConditionFields = "";
             switch (Type)
             {
                 case DbParamtersEnum.Insert:
                             Param.CommandText = "Proc_Common_TelList_Insert";
                             Param.CommandType = System.Data.CommandType.StoredProcedure; 
                             // Insert lists thirteen names and leaves out @InfoId, even though the
                             // InfoId parameter is still added below.
                             Param.ProcParamters = "@UserCode,@TelNum,@Mark,@Duty,@Sort,@Phone,@Mail,@CompanyName,@CommName,@OprName,@CompanyNameSort,@CommNameSort,@DutySort";
                     break;
                 case DbParamtersEnum.Update:
                             Param.CommandText = "Proc_Common_TelList_Update";
                             Param.CommandType = System.Data.CommandType.StoredProcedure; 
                             // Update lists all fourteen names, with @InfoId first.
                             Param.ProcParamters = "@InfoId,@UserCode,@TelNum,@Mark,@Duty,@Sort,@Phone,@Mail,@CompanyName,@CommName,@OprName,@CompanyNameSort,@CommNameSort,@DutySort";
                     break;
                 case DbParamtersEnum.Delete:
                             Param.CommandText = "Proc_Common_TelList_Delete";
                             Param.CommandType = System.Data.CommandType.StoredProcedure; 
                             // Delete is keyed on @InfoId alone.
                             Param.ProcParamters = "@InfoId";
                     break;
                 case DbParamtersEnum.Filter:
                             Param.CommandText = "Proc_Common_TelList_Filter";
                             Param.CommandType = System.Data.CommandType.StoredProcedure; 
                             Param.ProcParamters = "@SQLEx";
                             ConditionFields = GetFilterFields();
                             // Empty when InfoId is 0 and SQLEx is null.
                             Param.Add("SQLEx", ConditionFields, 1000);
                     break;
                 // No procedure is set for UpdateState or unlisted kinds.
                 case DbParamtersEnum.UpdateState:
                             
                     break;
                 default:
                     break;
             }
                 // InfoId is BigInt and the sort columns are Int. Most text fields use 255, while
                 // Mail uses 50.
                 Param.Add("InfoId", Item.InfoId, SqlDbType.BigInt);
            Param.Add("UserCode", Item.UserCode, 255);
            Param.Add("TelNum", Item.TelNum, 255);
            Param.Add("Mark", Item.Mark, 255);
            Param.Add("Duty", Item.Duty, 255);
                 Param.Add("Sort", Item.Sort, SqlDbType.Int);
            Param.Add("Phone", Item.Phone, 255);
            Param.Add("Mail", Item.Mail, 50);
            Param.Add("CompanyName", Item.CompanyName, 255);
            Param.Add("CommName", Item.CommName, 255);
            Param.Add("OprName", Item.OprName, 255);
                 Param.Add("CompanyNameSort", Item.CompanyNameSort, SqlDbType.Int);
                 Param.Add("CommNameSort", Item.CommNameSort, SqlDbType.Int);
                 Param.Add("DutySort", Item.DutySort, SqlDbType.Int);
             return Param;
         }
        /// <summary>
        /// Concatenates the InfoId clause and SQLEx. InfoId 9 with SQLEx " And Sort=1" gives " And
        /// InfoId=9  And Sort=1".
        /// </summary>
        private string GetFilterFields()
       {
             StringBuilder sb = new StringBuilder("");
            if (mItem.InfoId != 0 )
                {
                   // The number is unquoted and followed by a trailing space, so an SQLEx that
                   // starts without a space still stays separate from it.
                   sb.Append(" And InfoId=" + mItem.InfoId.ToString() + " ");
                }
               // Appended unchanged.
               if (mItem.SQLEx != null)
                   {
                      sb.Append( mItem.SQLEx.ToString());
                   }
            
     	      return sb.ToString();
         }
    }
}
