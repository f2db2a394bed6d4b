/*
 * Builds stored-procedure call descriptions for incident attachment rows, using the values held in
 * one TbHSPRIncidentAdjunct item. A caller sets Item, then calls SQLParamters with an operation
 * type. The switch picks the procedure name and its named parameter list, and afterwards the
 * item's fields are added as parameters for every type. For Filter, GetFilterFields turns
 * AdjunctCode and SQLEx into one condition string that is passed as @SQLEx.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.TELTEVIA;
namespace RuleDataAchieve.HSPR
{
	/// <summary>
	/// TbHSPRIncidentAdjunct Manager 的摘要说明。
	/// </summary>
	public class RDAHSPRIncidentAdjunct
    {
 
        /// <summary>
        /// Record read by both methods. The constructor gives it an empty instance, but the setter
        /// accepts any value, including null, and SQLParamters then reads its fields directly.
        /// </summary>
        TbHSPRIncidentAdjunct mItem;

        public RDAHSPRIncidentAdjunct()
		{
            Item = new TbHSPRIncidentAdjunct();
		}


        public TbHSPRIncidentAdjunct Item
		{
			get{return mItem;}
			set	{ mItem = value;	}
		}


        #region database operation
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
          System.Text.StringBuilder ParamSql = new System.Text.StringBuilder("");
          DbParamters dbPara = new DbParamters();
          string tmpStr = "";

          // Only the command name, command type and parameter list change per case. UpdateState,
          // or any type with no case here, leaves all three unset by this method.
          switch(Type)
          {
              case DbParamtersEnum.Insert:
                dbPara.CommandText = "Proc_HSPR_IncidentAdjunct_Insert";
                dbPara.CommandType = CommandType.StoredProcedure;
                // Insert names FileName and ImgGUID, which the Update list below leaves out.
                dbPara.ProcParamters = "@AdjunctCode,@IncidentID,@AdjunctName,@FilPath,@FileExName,@FileSize,@FileName,@ImgGUID";
                break;

              case DbParamtersEnum.Update:
                dbPara.CommandText = "Proc_HSPR_IncidentAdjunct_Update";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@AdjunctCode,@IncidentID,@AdjunctName,@FilPath,@FileExName,@FileSize";
                break;

              case DbParamtersEnum.Delete:
                dbPara.CommandText = "Proc_HSPR_IncidentAdjunct_Delete";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@AdjunctCode";
                break;

              case DbParamtersEnum.Filter:
                dbPara.CommandText = "Proc_HSPR_IncidentAdjunct_Filter";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@SQLEx";
                tmpStr = GetFilterFields();
                 dbPara.Add("SQLEx",tmpStr,1000);
                break;
             //首次添加图片时更新附件表ID，以便保存时不再重复增加
              case DbParamtersEnum.UpdateActiveTime:
                  dbPara.CommandText = "Proc_HSPR_IncidentAdjunct_UpdateIncidentID";
                  dbPara.CommandType = CommandType.StoredProcedure;
                  // Only IncidentID and ImgGUID are named for this call. The other fields are
                  // still added below but are not in this list.
                  dbPara.ProcParamters = "  @IncidentID , @ImgGUID ";
                  break;
              case DbParamtersEnum.UpdateState:
                break;
          }

          // Every field is added whatever the type, so one builder serves all operations. The
          // numbers are declared string sizes, for example 20 for AdjunctCode.
          dbPara.Add("AdjunctCode",Item.AdjunctCode,20);
          dbPara.Add("IncidentID", Item.IncidentID,SqlDbType.BigInt);
          dbPara.Add("AdjunctName",Item.AdjunctName,100);
          dbPara.Add("FilPath", Item.FilPath, 300);
          dbPara.Add("FileName", Item.FileName, 50);
          dbPara.Add("FileExName",Item.FileExName,10);
          dbPara.Add("FileSize",Item.FileSize,SqlDbType.Decimal);
          dbPara.Add("ImgGUID", Item.ImgGUID);

          return dbPara;
        }

        private string GetFilterFields()
        {
           System.Text.StringBuilder ParamSql = new System.Text.StringBuilder("");

            // A null code adds no clause. Otherwise single quotes are doubled, so a code of A'1
            // yields the condition AdjunctCode='A''1', qualified with the table name.
            if (mItem.AdjunctCode != null)
            {
                ParamSql.Append(" And Tb_HSPR_IncidentAdjunct.AdjunctCode='"+mItem.AdjunctCode.ToString().Replace("'", "''")+"'");
            }
            // SQLEx is appended as given after the code clause. With both values null the method
            // returns an empty string.
            if (mItem.SQLEx != null)
            {
                ParamSql.Append(mItem.SQLEx.ToString());
            }          

              return ParamSql.ToString();
        }
        #endregion

  }
}
