/*
 * Builds stored-procedure calls for blank-form print records from one TbHSPRIncidentBlankPrint
 * item. SQLParamters picks the procedure and its named parameter list from the operation type,
 * then adds all five fields as parameters. The Filter case first asks GetFilterFields for a
 * condition string built from IID and SQLEx.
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
	///TbHSPRIncidentBlankPrint 的空白单打印记录表
	/// </summary>
	public class RDAHSPRIncidentBlankPrint
    {
 
        /// <summary>
        /// Record read by SQLParamters and GetFilterFields. It starts as an empty instance, and a
        /// caller must keep it non-null because its fields are read without a check.
        /// </summary>
        TbHSPRIncidentBlankPrint mItem;

        public RDAHSPRIncidentBlankPrint()
		{
            Item = new TbHSPRIncidentBlankPrint();
		}

        public TbHSPRIncidentBlankPrint Item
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
                dbPara.CommandText = "Proc_HSPR_IncidentJH_Blank_Print_Insert";
                dbPara.CommandType = CommandType.StoredProcedure;
                // Insert names no @IID, while Update and Delete do, so Item.IID must be set before
                // an update or delete.
                dbPara.ProcParamters = "@CommID,@IncidentNum,@UserCode,@PrintDateTime";
                break;

              case DbParamtersEnum.Update:
                dbPara.CommandText = "Proc_HSPR_IncidentJH_Blank_Print_Update";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@IID,@CommID,@IncidentNum,@UserCode,@PrintDateTime";
                break;

              case DbParamtersEnum.Delete:
                dbPara.CommandText = "Proc_HSPR_IncidentJH_Blank_Print_Delete";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@IID";
                break;

              case DbParamtersEnum.Filter:
                dbPara.CommandText = "Proc_HSPR_IncidentJH_Blank_Print_Filter";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@SQLEx";
                tmpStr = GetFilterFields();
                 // The filter text is sized 1000 and added before the field parameters, within the
                 // same collection.
                 dbPara.Add("SQLEx",tmpStr,1000);
                break;
              case DbParamtersEnum.UpdateState:
                break;
          }

          // These five parameters are added for every operation after the switch. Their SQL types
          // come from here, for example BigInt for IID and DateTime for PrintDateTime.
          dbPara.Add("IID",Item.IID,SqlDbType.BigInt);
          dbPara.Add("CommID",Item.CommID,SqlDbType.Int);
          dbPara.Add("IncidentNum",Item.IncidentNum,50);
          dbPara.Add("UserCode",Item.UserCode,50);
            dbPara.Add("PrintDateTime",Item.PrintDateTime,SqlDbType.DateTime);

          return dbPara;
        }

        private string GetFilterFields()
        {
           System.Text.StringBuilder ParamSql = new System.Text.StringBuilder("");

            // A zero IID adds no key condition. IID 42 gives " And IID='42'", with the number
            // written inside quotes.
            if (mItem.IID != 0)
            {
                ParamSql.Append(" And IID='"+mItem.IID.ToString()+"'");
            }
            // Any SQLEx text follows the IID clause directly, with no separator added, so its own
            // leading text decides how it joins.
            if (mItem.SQLEx != null)
            {
                ParamSql.Append(mItem.SQLEx.ToString());
            }          

              return ParamSql.ToString();
        }
        #endregion

  }
}
