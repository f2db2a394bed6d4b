/*
 * Builds stored-procedure calls for the per-incident count records held in one
 * TbHSPRIncidentPerSnum item. SQLParamters picks the procedure and named parameters from the
 * operation type, then adds all five fields. Filter gets its @SQLEx text from GetFilterFields,
 * built from IID and SQLEx.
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
	///TbHSPRIncidentPerSnum 的摘要说明。
	/// </summary>
	public class RDAHSPRIncidentPerSnum
    {
 
        /// <summary>
        /// The record whose values are sent. It is set on construction and replaced through Item.
        /// </summary>
        TbHSPRIncidentPerSnum mItem;

        public RDAHSPRIncidentPerSnum()
		{
            Item = new TbHSPRIncidentPerSnum();
		}


        public TbHSPRIncidentPerSnum Item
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

          switch(Type)
          {
              case DbParamtersEnum.Insert:
                dbPara.CommandText = "Proc_HSPR_IncidentPerSnum_Insert";
                dbPara.CommandType = CommandType.StoredProcedure;
                // Insert names no @IID, while Update does.
                dbPara.ProcParamters = "@CommID,@WatchID,@IncidentID,@NeedPerSNum";
                break;

              case DbParamtersEnum.Update:
                dbPara.CommandText = "Proc_HSPR_IncidentPerSnum_Update";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@IID,@CommID,@WatchID,@IncidentID,@NeedPerSNum";
                break;

              case DbParamtersEnum.Delete:
                dbPara.CommandText = "Proc_HSPR_IncidentPerSnum_Delete";
                dbPara.CommandType = CommandType.StoredProcedure;
                // Delete is keyed by @IncidentID rather than @IID, so Item.IncidentID must be set
                // before a delete.
                dbPara.ProcParamters = "@IncidentID";
                break;

              case DbParamtersEnum.Filter:
                dbPara.CommandText = "Proc_HSPR_IncidentPerSnum_Filter";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@SQLEx";
                tmpStr = GetFilterFields();
                 dbPara.Add("SQLEx",tmpStr,1000);
                break;
              case DbParamtersEnum.UpdateState:
                break;
          }

          // All five fields are added after the switch for every operation. NeedPerSNum is typed
          // Int, and WatchID and IncidentID BigInt.
          dbPara.Add("IID",Item.IID,SqlDbType.BigInt);
          dbPara.Add("CommID",Item.CommID,SqlDbType.Int);
          dbPara.Add("WatchID",Item.WatchID,SqlDbType.BigInt);
          dbPara.Add("IncidentID",Item.IncidentID,SqlDbType.BigInt);
          dbPara.Add("NeedPerSNum",Item.NeedPerSNum,SqlDbType.Int);

          return dbPara;
        }

        private string GetFilterFields()
        {
           System.Text.StringBuilder ParamSql = new System.Text.StringBuilder("");

            // A zero IID adds nothing. IID 9 gives " And IID='9'".
            if (mItem.IID != 0)
            {
                ParamSql.Append(" And IID='"+mItem.IID.ToString()+"'");
            }
            // SQLEx text is appended unchanged after the IID clause.
            if (mItem.SQLEx != null)
            {
                ParamSql.Append(mItem.SQLEx.ToString());
            }          

              return ParamSql.ToString();
        }
        #endregion

  }
}
