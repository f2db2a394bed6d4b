/*
 * Builds stored-procedure calls for records of incident changes from one TbHSPRIncidentOralChange
 * item. SQLParamters chooses the procedure and named parameters per operation type and then adds
 * all five fields. For Filter, GetFilterFields joins an IID condition and any SQLEx text into the
 * @SQLEx value.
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
	///TbHSPRIncidentOralChange 的摘要说明。
	/// </summary>
	public class RDAHSPRIncidentOralChange
    {
 
        /// <summary>
        /// Record read by both methods. It is replaced through Item and must not be null when
        /// SQLParamters runs.
        /// </summary>
        TbHSPRIncidentOralChange mItem;

        public RDAHSPRIncidentOralChange()
		{
            Item = new TbHSPRIncidentOralChange();
		}


        public TbHSPRIncidentOralChange Item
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
                dbPara.CommandText = "Proc_HSPR_Incident_Oral_Change_Insert";
                dbPara.CommandType = CommandType.StoredProcedure;
                // Insert omits @IID, while Update and Delete use it as the key.
                dbPara.ProcParamters = "@CommID,@IncidentID,@ChangeDate,@ChangeUserCode";
                break;

              case DbParamtersEnum.Update:
                dbPara.CommandText = "Proc_HSPR_Incident_Oral_Change_Update";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@IID,@CommID,@IncidentID,@ChangeDate,@ChangeUserCode";
                break;

              case DbParamtersEnum.Delete:
                dbPara.CommandText = "Proc_HSPR_Incident_Oral_Change_Delete";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@IID";
                break;

              case DbParamtersEnum.Filter:
                dbPara.CommandText = "Proc_HSPR_Incident_Oral_Change_Filter";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@SQLEx";
                tmpStr = GetFilterFields();
                 dbPara.Add("SQLEx",tmpStr,1000);
                break;
              case DbParamtersEnum.UpdateState:
                break;
          }

          // Every field is added for every type. ChangeDate is typed DateTime, and ChangeUserCode
          // is sized 20.
          dbPara.Add("IID",Item.IID,SqlDbType.BigInt);
          dbPara.Add("CommID",Item.CommID,SqlDbType.Int);
          dbPara.Add("IncidentID",Item.IncidentID,SqlDbType.BigInt);
          dbPara.Add("ChangeDate",Item.ChangeDate,SqlDbType.DateTime);
          dbPara.Add("ChangeUserCode",Item.ChangeUserCode,20);

          return dbPara;
        }

        private string GetFilterFields()
        {
           System.Text.StringBuilder ParamSql = new System.Text.StringBuilder("");

            // A zero IID adds nothing. IID 30 gives " And IID='30'".
            if (mItem.IID != 0)
            {
                ParamSql.Append(" And IID='"+mItem.IID.ToString()+"'");
            }
            // SQLEx follows the IID clause unchanged. With IID 0 and SQLEx null the result is an
            // empty string.
            if (mItem.SQLEx != null)
            {
                ParamSql.Append(mItem.SQLEx.ToString());
            }          

              return ParamSql.ToString();
        }
        #endregion

  }
}
