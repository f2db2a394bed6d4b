/*
 * Builds stored-procedure calls for crew type records from one TbHSPRIncidentCrewType item. The
 * operation type passed to SQLParamters picks the procedure and its parameter list, and all five
 * fields are then added as parameters. Filter calls GetFilterFields to turn TypeID and SQLEx into
 * the @SQLEx condition text.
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
	///TbHSPRIncidentCrewType 的摘要说明。
	/// </summary>
	public class RDAHSPRIncidentCrewType
    {
 
        /// <summary>
        /// The record whose values are sent. It is set to a new instance on construction and
        /// replaced through Item.
        /// </summary>
        TbHSPRIncidentCrewType mItem;

        public RDAHSPRIncidentCrewType()
		{

            Item = new TbHSPRIncidentCrewType();
		}


        public TbHSPRIncidentCrewType Item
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
                dbPara.CommandText = "Proc_HSPR_IncidentCrewType_Insert";
                dbPara.CommandType = CommandType.StoredProcedure;
                // Insert leaves out @TypeID, which Update and Delete need, so set Item.TypeID
                // before either of those.
                dbPara.ProcParamters = "@CommID,@CrewType,@CrewMemo,@IsDelete";
                break;

              case DbParamtersEnum.Update:
                dbPara.CommandText = "Proc_HSPR_IncidentCrewType_Update";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@TypeID,@CommID,@CrewType,@CrewMemo,@IsDelete";
                break;

              case DbParamtersEnum.Delete:
                dbPara.CommandText = "Proc_HSPR_IncidentCrewType_Delete";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@TypeID";
                break;

              case DbParamtersEnum.Filter:
                dbPara.CommandText = "Proc_HSPR_IncidentCrewType_Filter";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@SQLEx";
                tmpStr = GetFilterFields();
                 dbPara.Add("SQLEx",tmpStr,1000);
                break;
              case DbParamtersEnum.UpdateState:
                break;
          }

          // Added after the switch for every type, so Filter also carries the field parameters
          // alongside @SQLEx.
          dbPara.Add("TypeID",Item.TypeID,SqlDbType.BigInt);
          dbPara.Add("CommID",Item.CommID,SqlDbType.Int);
          dbPara.Add("CrewType",Item.CrewType,20);
          dbPara.Add("CrewMemo",Item.CrewMemo,200);
          dbPara.Add("IsDelete",Item.IsDelete,SqlDbType.SmallInt);

          return dbPara;
        }

        private string GetFilterFields()
        {
           System.Text.StringBuilder ParamSql = new System.Text.StringBuilder("");

            // A zero TypeID adds no condition. TypeID 3 gives " And TypeID='3'".
            if (mItem.TypeID != 0)
            {
                ParamSql.Append(" And TypeID='"+mItem.TypeID.ToString()+"'");
            }
            // Extra SQLEx text is appended unchanged after the TypeID clause.
            if (mItem.SQLEx != null)
            {
                ParamSql.Append(mItem.SQLEx.ToString());
            }          

              return ParamSql.ToString();
        }
        #endregion

  }
}
