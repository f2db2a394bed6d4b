/*
 * Builds stored-procedure calls for incident objects from one TbHSPRIncidentObject item.
 * SQLParamters maps each operation type to a procedure name and parameter list, then adds every
 * object field. Filter and the three number lookups all build @SQLEx from GetFilterFields, which
 * reads ObjectID and SQLEx, so those lookups see the same conditions.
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
	///TbHSPRIncidentObject 的摘要说明。
	/// </summary>
	public class RDAHSPRIncidentObject
    {
 
        /// <summary>
        /// The object record read by both methods. Set Item before calling SQLParamters, because
        /// every case reads its current values.
        /// </summary>
        TbHSPRIncidentObject mItem;

        public RDAHSPRIncidentObject()
		{
            Item = new TbHSPRIncidentObject();
		}


        public TbHSPRIncidentObject Item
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
                dbPara.CommandText = "Proc_HSPR_IncidentObject_Insert";
                dbPara.CommandType = CommandType.StoredProcedure;
                // Insert and Update name the same six parameters, so Item.ObjectID is sent on
                // insert too.
                dbPara.ProcParamters = "@ObjectID,@CommID,@ObjectName,@ObjectNum,@RegionalID,@IsDelete";
                break;

              case DbParamtersEnum.Update:
                dbPara.CommandText = "Proc_HSPR_IncidentObject_Update";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@ObjectID,@CommID,@ObjectName,@ObjectNum,@RegionalID,@IsDelete";
                break;

              case DbParamtersEnum.Delete:
                dbPara.CommandText = "Proc_HSPR_IncidentObject_Delete";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@ObjectID";
                break;

              case DbParamtersEnum.Filter:
                dbPara.CommandText = "Proc_HSPR_IncidentObject_Filter";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@SQLEx";
                tmpStr = GetFilterFields();
                 dbPara.Add("SQLEx",tmpStr,1000);
                break;

              // GetSNum and GetMaxNum both pass @CommID with the filter string.
              case DbParamtersEnum.GetSNum:
                dbPara.CommandText = "Proc_HSPR_IncidentObject_GetRegionalNum";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@CommID,@SQLEx";
                tmpStr = GetFilterFields();
                dbPara.Add("SQLEx", tmpStr, 1000);
                break;
              case DbParamtersEnum.GetMaxNum:
                dbPara.CommandText = "Proc_HSPR_IncidentObject_GetMaxID";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@CommID,@SQLEx";
                tmpStr = GetFilterFields();
                dbPara.Add("SQLEx", tmpStr, 1000);
                break;
              // GetMaxNumCorp sends the same @CommID and @SQLEx pair as GetMaxNum.
              case DbParamtersEnum.GetMaxNumCorp:
                dbPara.CommandText = "Proc_HSPR_IncidentLocation_GetMaxID";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@CommID,@SQLEx";
                tmpStr = GetFilterFields();
                dbPara.Add("SQLEx", tmpStr, 1000);
                break;
              // These three types set no command details here. The field parameters below are
              // still added.
              case DbParamtersEnum.UpdateState:
                break;
              case DbParamtersEnum.GetMaxNumComm:
                break;
              case DbParamtersEnum.GetOrderID:
                break;
          }

          // Added after the switch for every type. ObjectName is sized 200, and IsDelete is typed
          // Int.
          dbPara.Add("ObjectID",Item.ObjectID,SqlDbType.BigInt);
          dbPara.Add("CommID",Item.CommID,SqlDbType.Int);
          dbPara.Add("ObjectName",Item.ObjectName,200);
          dbPara.Add("ObjectNum",Item.ObjectNum,SqlDbType.Int);
          dbPara.Add("RegionalID",Item.RegionalID,SqlDbType.BigInt);
          dbPara.Add("IsDelete",Item.IsDelete,SqlDbType.Int);

          return dbPara;
        }

        private string GetFilterFields()
        {
           System.Text.StringBuilder ParamSql = new System.Text.StringBuilder("");

            // ObjectID 4 gives " And Tb_HSPR_IncidentObject.ObjectID='4'". A zero ObjectID adds no
            // clause.
            if (mItem.ObjectID != 0)
            {
                ParamSql.Append(" And Tb_HSPR_IncidentObject.ObjectID='"+mItem.ObjectID.ToString()+"'");
            }
            // SQLEx is appended after the ObjectID clause exactly as given.
            if (mItem.SQLEx != null)
            {
                ParamSql.Append(mItem.SQLEx.ToString());
            }          

              return ParamSql.ToString();
        }
        #endregion

  }
}
