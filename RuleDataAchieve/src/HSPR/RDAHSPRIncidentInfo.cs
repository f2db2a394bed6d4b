/*
 * Builds stored-procedure calls for incident notices from one TbHSPRIncidentInfo item.
 * SQLParamters picks the procedure and named parameters by operation type and then adds all six
 * fields. The Filter case passes a condition string from GetFilterFields, made from IID and SQLEx,
 * as @SQLEx.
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
	///TbHSPRIncidentInfo 的突发事件发布与上报表
	/// </summary>
	public class RDAHSPRIncidentInfo
    {
 
        /// <summary>
        /// Item read by both methods. It must stay non-null, since its fields are read without a
        /// check.
        /// </summary>
        TbHSPRIncidentInfo mItem;

        public RDAHSPRIncidentInfo()
		{
            Item = new TbHSPRIncidentInfo();
		}


        public TbHSPRIncidentInfo Item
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
                dbPara.CommandText = "Proc_HSPR_IncidentInfo_Insert";
                dbPara.CommandType = CommandType.StoredProcedure;
                // Insert and Update name the same six parameters, including @IID, so the item's
                // IID is sent on insert as well.
                dbPara.ProcParamters = "@IID,@OrganCode,@CommID,@InfoType,@InfoTitle,@InfoContent";
                break;

              case DbParamtersEnum.Update:
                dbPara.CommandText = "Proc_HSPR_IncidentInfo_Update";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@IID,@OrganCode,@CommID,@InfoType,@InfoTitle,@InfoContent";
                break;

              case DbParamtersEnum.Delete:
                dbPara.CommandText = "Proc_HSPR_IncidentInfo_Delete";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@IID";
                break;

              case DbParamtersEnum.Filter:
                dbPara.CommandText = "Proc_HSPR_IncidentInfo_Filter";
                dbPara.CommandType = CommandType.StoredProcedure;
                dbPara.ProcParamters = "@SQLEx";
                tmpStr = GetFilterFields();
                 dbPara.Add("SQLEx",tmpStr,1000);
                break;
              case DbParamtersEnum.UpdateState:
                break;
          }

          // Every field is added whatever the operation. InfoContent is sized 2000 and InfoTitle
          // 200.
          dbPara.Add("IID",Item.IID,SqlDbType.BigInt);
          dbPara.Add("OrganCode",Item.OrganCode,20);
          dbPara.Add("CommID",Item.CommID,SqlDbType.Int);
          dbPara.Add("InfoType",Item.InfoType,20);
          dbPara.Add("InfoTitle",Item.InfoTitle,200);
          dbPara.Add("InfoContent",Item.InfoContent,2000);

          return dbPara;
        }

        private string GetFilterFields()
        {
           System.Text.StringBuilder ParamSql = new System.Text.StringBuilder("");

            // Unlike the quoted forms used for other IDs, the number is written bare: IID 7 gives
            // " And IID=7". A zero IID adds nothing.
            if (mItem.IID != 0)
            {
                ParamSql.Append(" And IID="+mItem.IID.ToString());
            }
            // SQLEx is joined after the IID clause with no separator. With both unset the result
            // is empty.
            if (mItem.SQLEx != null)
            {
                ParamSql.Append(mItem.SQLEx.ToString());
            }          

              return ParamSql.ToString();
        }
        #endregion

  }
}
