/*
 * Builds stored-procedure parameters for Tb_Common_Organize records, whose columns are IID, Title
 * and Content, held in Item. The chosen operation decides the procedure and the name list, and all
 * three columns are always added after that. For Filter, a condition built by GetFilterFields from
 * IID and Item.SQLEx is added first.
 */
using System;
using System.Linq;
using System.Text;
using DBComTables.Common;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.Common
{
    public class RDACommonOrganize
    {
          /// <summary>
          /// Read by GetFilterFields directly and by SQLParamters through Item.
          /// </summary>
          private TbCommonOrganize mItem;
          /// <summary>
          /// An empty record is set up so both methods have something to read before a caller
          /// assigns one.
          /// </summary>
          public RDACommonOrganize()
          {
             Item = new TbCommonOrganize();
          }
          public TbCommonOrganize Item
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
                             Param.CommandText = "Proc_Common_Organize_Insert";
                             Param.CommandType = System.Data.CommandType.StoredProcedure; 
                             // Insert and Update name the same three parameters, in the order they
                             // are added below.
                             Param.ProcParamters = "@IID,@Title,@Content";
                     break;
                 case DbParamtersEnum.Update:
                             Param.CommandText = "Proc_Common_Organize_Update";
                             Param.CommandType = System.Data.CommandType.StoredProcedure; 
                             Param.ProcParamters = "@IID,@Title,@Content";
                     break;
                 case DbParamtersEnum.Delete:
                             Param.CommandText = "Proc_Common_Organize_Delete";
                             Param.CommandType = System.Data.CommandType.StoredProcedure; 
                             // Delete sends only @IID.
                             Param.ProcParamters = "@IID";
                     break;
                 case DbParamtersEnum.Filter:
                             Param.CommandText = "Proc_Common_Organize_Filter";
                             Param.CommandType = System.Data.CommandType.StoredProcedure; 
                             Param.ProcParamters = "@SQLEx";
                             ConditionFields = GetFilterFields();
                             // Empty when IID is 0 and SQLEx is null.
                             Param.Add("SQLEx", ConditionFields, 1000);
                     break;
                 // UpdateState and unlisted kinds leave the procedure unset.
                 case DbParamtersEnum.UpdateState:
                             
                     break;
                 default:
                     break;
             }
                // IID is typed Int, Title uses 100, and Content is NText.
                Param.Add("IID", Item.IID, SqlDbType.Int);
            Param.Add("Title", Item.Title, 100);
            Param.Add("Content", Item.Content, SqlDbType.NText);
             return Param;
         }
        /// <summary>
        /// Builds the filter by concatenation. IID 8 gives " And IID='8'", followed by SQLEx if it
        /// is present.
        /// </summary>
        private string GetFilterFields()
       {
             StringBuilder sb = new StringBuilder("");
            // Zero is treated as no IID, so no clause is written.
            if (mItem.IID != 0 )
                {
                   sb.Append(" And IID='" + mItem.IID.ToString() + "'");
                }
               // Appended verbatim after the IID clause.
               if (mItem.SQLEx != null)
                   {
                      sb.Append( mItem.SQLEx.ToString());
                   }
            
     	      return sb.ToString();
         }
    }
}
