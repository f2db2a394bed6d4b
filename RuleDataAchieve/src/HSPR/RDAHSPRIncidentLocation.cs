/*
 * Builds stored-procedure calls for incident locations from one TbHSPRIncidentLocation item.
 * SQLParamters maps each operation type, including the GetSNum and GetMaxNum lookups, to a
 * procedure and parameter list, then adds every location field. Filter, GetSNum and GetMaxNum all
 * take @SQLEx from GetFilterFields, so a LocationID or SQLEx set on Item narrows those lookups
 * too.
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
	///TbHSPRIncidentLocation 的摘要说明。
	/// </summary>
	public class RDAHSPRIncidentLocation
    {
 
        /// <summary>
        /// Location whose fields become parameters. It is replaced through Item, and a null value
        /// would fail on the first field read.
        /// </summary>
        TbHSPRIncidentLocation mItem;

        public RDAHSPRIncidentLocation()
		{
            Item = new TbHSPRIncidentLocation();
		}


        public TbHSPRIncidentLocation Item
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
                dbPara.CommandText = "Proc_HSPR_IncidentLocation_Insert";
                dbPara.CommandType = CommandType.StoredProcedure;
                // Insert names @LocationID with the other fields, the same list as Update.
                dbPara.ProcParamters = "@LocationID,@CommID,@LocationName,@LocationNum,@RegionalID,@IsDelete";
                break;

              case DbParamtersEnum.Update:
                dbPara.CommandText = "Proc_HSPR_IncidentLocation_Update";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@LocationID,@CommID,@LocationName,@LocationNum,@RegionalID,@IsDelete";
                break;

              case DbParamtersEnum.Delete:
                dbPara.CommandText = "Proc_HSPR_IncidentLocation_Delete";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@LocationID";
                break;

              case DbParamtersEnum.Filter:
                dbPara.CommandText = "Proc_HSPR_IncidentLocation_Filter";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@SQLEx";
                tmpStr = GetFilterFields();
                 dbPara.Add("SQLEx",tmpStr,1000);
                break;

              // GetSNum and GetMaxNum both name @CommID and @SQLEx. Item.CommID supplies the
              // first, and the filter string supplies the second.
              case DbParamtersEnum.GetSNum:
                dbPara.CommandText = "Proc_HSPR_IncidentLocation_GetLocationNum";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@CommID,@SQLEx";
                tmpStr = GetFilterFields();
                dbPara.Add("SQLEx", tmpStr, 1000);
                break;
              case DbParamtersEnum.GetMaxNum:
                dbPara.CommandText = "Proc_HSPR_IncidentLocation_GetMaxID";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@CommID,@SQLEx";
                tmpStr = GetFilterFields();
                dbPara.Add("SQLEx", tmpStr, 1000);
                break;
          }

          // Every field is added after the switch. IsDelete is typed Int here, and RegionalID
          // BigInt.
          dbPara.Add("LocationID",Item.LocationID,SqlDbType.BigInt);
          dbPara.Add("CommID",Item.CommID,SqlDbType.Int);
          dbPara.Add("LocationName",Item.LocationName,50);
          dbPara.Add("LocationNum",Item.LocationNum,SqlDbType.Int);
          dbPara.Add("RegionalID",Item.RegionalID,SqlDbType.BigInt);
          dbPara.Add("IsDelete",Item.IsDelete,SqlDbType.Int);

          return dbPara;
        }

        private string GetFilterFields()
        {
           System.Text.StringBuilder ParamSql = new System.Text.StringBuilder("");

            // The condition is qualified with the table name, so LocationID 12 gives " And
            // Tb_HSPR_IncidentLocation.LocationID='12'". Zero adds nothing.
            if (mItem.LocationID != 0)
            {
                ParamSql.Append(" And Tb_HSPR_IncidentLocation.LocationID='"+mItem.LocationID.ToString()+"'");
            }
            // Extra SQLEx text follows unchanged. With LocationID 0 and SQLEx null the filter is
            // empty.
            if (mItem.SQLEx != null)
            {
                ParamSql.Append(mItem.SQLEx.ToString());
            }          

              return ParamSql.ToString();
        }
        #endregion

  }
}
