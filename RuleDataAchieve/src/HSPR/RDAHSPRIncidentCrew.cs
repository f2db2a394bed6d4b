/*
 * Builds stored-procedure calls for incident crew members from one TbHSPRIncidentCrew item.
 * SQLParamters selects the procedure and its named parameters per operation type, including a
 * GetMaxNum lookup, and then adds every crew field. Filter and GetMaxNum both take their @SQLEx
 * text from GetFilterFields, which reads CrewID and SQLEx from the same item.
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
	///TbHSPRIncidentCrew 的摘要说明。
	/// </summary>
	public class RDAHSPRIncidentCrew
    {
 
        /// <summary>
        /// Shared by both methods. Callers fill it before each SQLParamters call, because every
        /// case reads its current values.
        /// </summary>
        TbHSPRIncidentCrew mItem;

        public RDAHSPRIncidentCrew()
		{
            Item = new TbHSPRIncidentCrew();
		}

        public TbHSPRIncidentCrew Item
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
                dbPara.CommandText = "Proc_HSPR_IncidentCrew_Insert";
                dbPara.CommandType = CommandType.StoredProcedure;
                // Insert names @CrewID with the other fields, so Item.CrewID is sent on insert as
                // well as on update.
                dbPara.ProcParamters = "@CrewID,@CommID,@CrewSNum,@CrewName,@Departments,@CrewPhone,@CrewMemo,@IsDelete";
                break;

              case DbParamtersEnum.Update:
                dbPara.CommandText = "Proc_HSPR_IncidentCrew_Update";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@CrewID,@CommID,@CrewSNum,@CrewName,@Departments,@CrewPhone,@CrewMemo,@IsDelete";
                break;

              case DbParamtersEnum.Delete:
                dbPara.CommandText = "Proc_HSPR_IncidentCrew_Delete";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@CrewID";
                break;

              case DbParamtersEnum.Filter:
                dbPara.CommandText = "Proc_HSPR_IncidentCrew_Filter";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@SQLEx";
                tmpStr = GetFilterFields();
                 dbPara.Add("SQLEx",tmpStr,1000);
                break;
              // GetMaxNum reuses GetFilterFields, so the same CrewID and SQLEx conditions narrow
              // the lookup, and @CommID is named beside them.
              case DbParamtersEnum.GetMaxNum:
                dbPara.CommandText = "Proc_HSPR_IncidentCrew_GetMaxID";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@CommID,@SQLEx";
                tmpStr = GetFilterFields();
                dbPara.Add("SQLEx", tmpStr, 1000);
                break;
              case DbParamtersEnum.UpdateState:
                break;
          }
          // All crew fields are added for every operation after the switch. String sizes are given
          // inline, for example 10 for CrewSNum and 200 for CrewMemo.
          dbPara.Add("CrewID", Item.CrewID, SqlDbType.BigInt);
          dbPara.Add("CommID",Item.CommID,SqlDbType.Int);
          dbPara.Add("CrewSNum",Item.CrewSNum,10);
          dbPara.Add("CrewName",Item.CrewName,20);
          dbPara.Add("Departments",Item.Departments,20);
          dbPara.Add("CrewPhone",Item.CrewPhone,20);
          dbPara.Add("CrewMemo",Item.CrewMemo,200);
          dbPara.Add("IsDelete",Item.IsDelete, SqlDbType.SmallInt);

          return dbPara;
        }

        private string GetFilterFields()
        {
           System.Text.StringBuilder ParamSql = new System.Text.StringBuilder("");

            // A zero CrewID adds no condition. CrewID 8 adds " And CrewID='8'".
            if (mItem.CrewID != 0)
            {
                ParamSql.Append(" And CrewID='"+mItem.CrewID.ToString()+"'");
            }
            // SQLEx follows the CrewID clause as given. With both unset the method returns an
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
