/*
 * Builds stored-procedure parameters for Tb_Common_Paper records held in Item. SQLParamters picks
 * the procedure and name list for the operation, then adds all seven columns. For Filter it also
 * adds a condition that GetFilterFields forms from IID and Item.SQLEx.
 */
using System;
using System.Linq;
using System.Text;
using DBComTables.Common;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.Common
{
    public class RDACommonPaper
    {
          /// <summary>
          /// Shared record read by both methods.
          /// </summary>
          private TbCommonPaper mItem;
          /// <summary>
          /// Starts with an empty TbCommonPaper so that reading fields before assignment does not
          /// hit null.
          /// </summary>
          public RDACommonPaper()
          {
             Item = new TbCommonPaper();
          }
          public TbCommonPaper Item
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
                             Param.CommandText = "Proc_Common_Paper_Insert";
                             Param.CommandType = System.Data.CommandType.StoredProcedure; 
                             // Insert and Update list all seven names, in the same order as the
                             // Add calls after the switch.
                             Param.ProcParamters = "@IID,@DepCode,@TypeCode,@Title,@Content,@UserName,@IssueDate";
                     break;
                 case DbParamtersEnum.Update:
                             Param.CommandText = "Proc_Common_Paper_Update";
                             Param.CommandType = System.Data.CommandType.StoredProcedure; 
                             Param.ProcParamters = "@IID,@DepCode,@TypeCode,@Title,@Content,@UserName,@IssueDate";
                     break;
                 case DbParamtersEnum.Delete:
                             Param.CommandText = "Proc_Common_Paper_Delete";
                             Param.CommandType = System.Data.CommandType.StoredProcedure; 
                             // Delete is keyed on @IID alone.
                             Param.ProcParamters = "@IID";
                     break;
                 case DbParamtersEnum.Filter:
                             Param.CommandText = "Proc_Common_Paper_Filter";
                             Param.CommandType = System.Data.CommandType.StoredProcedure; 
                             Param.ProcParamters = "@SQLEx";
                             ConditionFields = GetFilterFields();
                             // When IID is 0 and SQLEx is null this sends an empty string.
                             Param.Add("SQLEx", ConditionFields, 1000);
                     break;
                 // No procedure is set for UpdateState or unlisted kinds.
                 case DbParamtersEnum.UpdateState:
                             
                     break;
                 default:
                     break;
             }
                // IID is BigInt. DepCode and TypeCode use 20, Title 100 and UserName 50. Content
                // is typed VarChar with no number argument.
                Param.Add("IID", Item.IID,SqlDbType.BigInt);
                Param.Add("DepCode", Item.DepCode, 20);
                Param.Add("TypeCode", Item.TypeCode, 20);
            Param.Add("Title", Item.Title, 100);
            Param.Add("Content", Item.Content,SqlDbType.VarChar);
            Param.Add("UserName", Item.UserName, 50);
                Param.Add("IssueDate", Item.IssueDate, SqlDbType.DateTime);
             return Param;
         }
        /// <summary>
        /// Builds the key clause and then appends SQLEx.
        /// </summary>
        private string GetFilterFields()
       {
             StringBuilder sb = new StringBuilder("");
            if (mItem.IID != 0 )
                {
                   // Unlike the other classes, the value is written without quotes, so IID 15
                   // gives " And IID=15".
                   sb.Append(" And IID=" + mItem.IID.ToString() + "");
                }
               // Appended directly after the number, with no space between them, so SQLEx should
               // supply its own leading space.
               if (mItem.SQLEx != null)
                   {
                      sb.Append( mItem.SQLEx.ToString());
                   }
            
     	      return sb.ToString();
         }
    }
}
