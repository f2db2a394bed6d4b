/*
 * Produces stored-procedure parameters for Tb_Common_PaperType records of TypeCode and TypeName
 * held in Item. SQLParamters selects the procedure for the operation and then adds both columns.
 * Filter and GetMaxNum both send a condition that GetFilterFields builds from TypeCode and
 * Item.SQLEx.
 */
using System;
using System.Linq;
using System.Text;
using DBComTables.Common;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Common
{
    public class RDACommonPaperType
    {
          /// <summary>
          /// The one record both methods read.
          /// </summary>
          private TbCommonPaperType mItem;
          /// <summary>
          /// Sets an empty record so the methods work before Item is assigned.
          /// </summary>
          public RDACommonPaperType()
          {
             Item = new TbCommonPaperType();
          }
          public TbCommonPaperType Item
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
                             Param.CommandText = "Proc_Common_PaperType_Insert";
                             Param.CommandType = System.Data.CommandType.StoredProcedure; 
                             // Insert and Update share the two names. Delete keys on TypeCode
                             // alone.
                             Param.ProcParamters = "@TypeCode,@TypeName";
                     break;
                 case DbParamtersEnum.Update:
                             Param.CommandText = "Proc_Common_PaperType_Update";
                             Param.CommandType = System.Data.CommandType.StoredProcedure; 
                             Param.ProcParamters = "@TypeCode,@TypeName";
                     break;
                 case DbParamtersEnum.Delete:
                             Param.CommandText = "Proc_Common_PaperType_Delete";
                             Param.CommandType = System.Data.CommandType.StoredProcedure; 
                             Param.ProcParamters = "@TypeCode";
                     break;
                 case DbParamtersEnum.Filter:
                             Param.CommandText = "Proc_Common_PaperType_Filter";
                             Param.CommandType = System.Data.CommandType.StoredProcedure; 
                             Param.ProcParamters = "@SQLEx";
                             ConditionFields = GetFilterFields();
                             Param.Add("SQLEx", ConditionFields, 1000);
                     break;
                 // Sends the same condition as Filter and differs only in the procedure called.
                 case DbParamtersEnum.GetMaxNum:
                             Param.CommandText = "Proc_Common_PaperType_GetMaxNum";
                             Param.CommandType = System.Data.CommandType.StoredProcedure; 
                             Param.ProcParamters = "@SQLEx";
                             ConditionFields = GetFilterFields();
                             Param.Add("SQLEx", ConditionFields, 1000);
                     break;
                 // UpdateState and unlisted kinds set no procedure. Only the two column parameters
                 // are added.
                 case DbParamtersEnum.UpdateState:
                             
                     break;
                 default:
                     break;
             }
                // TypeCode goes with 20 and TypeName with 50, for every kind.
                Param.Add("TypeCode", Item.TypeCode, 20);
            Param.Add("TypeName", Item.TypeName, 50);
             return Param;
         }
        /// <summary>
        /// Keyed on a string, so a null TypeCode skips the key clause. Any SQLEx then follows.
        /// </summary>
        private string GetFilterFields()
       {
             StringBuilder sb = new StringBuilder("");
             if (mItem.TypeCode != null && mItem.TypeCode != null)
                {
                   // The column is left unqualified here, and quotes in the value are doubled.
                   // Code X'1 becomes " And TypeCode='X''1'".
                   sb.Append(" And TypeCode='" + mItem.TypeCode.ToString().Replace("'", "''") + "'");
                }
               // Added as given after the TypeCode clause.
               if (mItem.SQLEx != null)
                   {
                      sb.Append( mItem.SQLEx.ToString());
                   }
            
     	      return sb.ToString();
         }
    }
}
