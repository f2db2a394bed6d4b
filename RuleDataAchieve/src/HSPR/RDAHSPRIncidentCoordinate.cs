/*
 * Builds stored-procedure calls for incident coordination entries from one
 * TbHSPRIncidentCoordinate item. SQLParamters chooses a procedure and parameter list per operation
 * type, then adds every field of Item. For Filter it first adds @SQLEx, which GetFilterFields
 * builds from IID and SQLEx.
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
	/// TbHSPRIncidentCoordinate 的摘要说明。
	/// </summary>
	public class RDAHSPRIncidentCoordinate
    {
 
        /// <summary>
        /// Holds the entry whose fields become parameters. Assigning null through Item would make
        /// SQLParamters fail when it reads the fields.
        /// </summary>
        TbHSPRIncidentCoordinate mItem;

        public RDAHSPRIncidentCoordinate()
		{

            Item = new TbHSPRIncidentCoordinate();
		}


        public TbHSPRIncidentCoordinate Item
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
                dbPara.CommandText = "Proc_HSPR_IncidentCoordinate_Insert";
                dbPara.CommandType = CommandType.StoredProcedure;
                // Insert omits @IID, which Update and Delete carry. Insert and Update both name
                // IsDelete and UnfinishedReason.
                dbPara.ProcParamters = "@CommID,@IncidentID,@CoordinateMan,@CoordinateDate,@CoordinateContent,@IsDelete,@UnfinishedReason";
                break;

              case DbParamtersEnum.Update:
                dbPara.CommandText = "Proc_HSPR_IncidentCoordinate_Update";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@IID,@CommID,@IncidentID,@CoordinateMan,@CoordinateDate,@CoordinateContent,@IsDelete,@UnfinishedReason";
                break;

              case DbParamtersEnum.Delete:
                dbPara.CommandText = "Proc_HSPR_IncidentCoordinate_Delete";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@IID";
                break;

              case DbParamtersEnum.Filter:
                dbPara.CommandText = "Proc_HSPR_IncidentCoordinate_Filter";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@SQLEx";
                tmpStr = GetFilterFields();
                 // The condition string goes in as a 1000-size parameter ahead of the field
                 // parameters added below.
                 dbPara.Add("SQLEx",tmpStr,1000);
                break;
              case DbParamtersEnum.UpdateState:
                break;
          }

          // Every field is added for every operation. UnfinishedReason is typed NVarChar with no
          // length given, while CoordinateContent is sized 500.
          dbPara.Add("IID",Item.IID,SqlDbType.BigInt);
          dbPara.Add("CommID",Item.CommID,SqlDbType.Int);
          dbPara.Add("IncidentID",Item.IncidentID,SqlDbType.BigInt);
          dbPara.Add("CoordinateMan",Item.CoordinateMan,20);
          dbPara.Add("CoordinateDate",Item.CoordinateDate,SqlDbType.DateTime);
          dbPara.Add("CoordinateContent",Item.CoordinateContent,500);
          dbPara.Add("IsDelete",Item.IsDelete,SqlDbType.SmallInt);
          dbPara.Add("UnfinishedReason", Item.UnfinishedReason, SqlDbType.NVarChar);
	
          return dbPara;
        }

        private string GetFilterFields()
        {
           System.Text.StringBuilder ParamSql = new System.Text.StringBuilder("");

            // A zero IID adds nothing. IID 15 gives " And IID='15'".
            if (mItem.IID != 0)
            {
                ParamSql.Append(" And IID='"+mItem.IID.ToString()+"'");
            }
            // SQLEx is appended unchanged, so with IID 0 and SQLEx null the filter is an empty
            // string.
            if (mItem.SQLEx != null)
            {
                ParamSql.Append(mItem.SQLEx.ToString());
            }          

              return ParamSql.ToString();
        }
        #endregion

  }
}
