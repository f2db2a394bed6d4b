/*
 * Builds the stored-procedure call for a TbReportPrecStatements record, keyed by IID. SQLParamters
 * picks the procedure name and parameter-name list by operation kind, then adds all eleven record
 * fields from Item. Filter also adds an SQLEx text that GetFilterFields builds from Item.IID and
 * Item.SQLEx.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Charges;
using System.Data.SqlClient;
using System.Data;

namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 预存结算清单
    /// </summary>
    public class RDAReportPrecStatements
    {
        /// <summary>
        /// Record read by both methods. It starts as an empty instance from the constructor.
        /// </summary>
        private TbReportPrecStatements mItem = null;

        public RDAReportPrecStatements()
        {
           mItem = new TbReportPrecStatements();
        }

        public TbReportPrecStatements Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
              StringBuilder ConStr  = new StringBuilder("");
              DbParamters Paramters  = new DbParamters();
              string strFilter = "";
			                    
              switch (Type)
              {
                    // 插入数据
                    case DbParamtersEnum.Insert:
                        Paramters.CommandText = "Proc_Report_PrecStatements_Insert";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        // Insert lists ten names without @IID, while Update lists all eleven with
                        // @IID first. RoomID comes last in both, matching its place among the Add
                        // calls.
                        Paramters.ProcParamters = "@CommID,@CustID,@GenerationDate,@StartDate,@EndDate,@TelPhone,@IsEmpty,@Rowdata,@CommandData,@RoomID";
                    break;
                    // 修改一条记录
                    case DbParamtersEnum.Update:
                        Paramters.CommandText = "Proc_Report_PrecStatements_Update";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@IID,@CommID,@CustID,@GenerationDate,@StartDate,@EndDate,@TelPhone,@IsEmpty,@Rowdata,@CommandData,@RoomID";
                    break;
                    // 删除一条记录
                    case DbParamtersEnum.Delete:
                        Paramters.CommandText = "Proc_Report_PrecStatements_Delete";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        // Delete lists only @CommID, not @IID, though IID is still among the
                        // parameters added below.
                        Paramters.ProcParamters = "@CommID";
                    break;
                    // 过滤查询
                    case DbParamtersEnum.Filter:
                        Paramters.CommandText = "Proc_Report_PrecStatements_Filter";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@SQLEx";                        
                        // The filter text reflects Item at call time, so IID and SQLEx must be set
                        // before calling with Filter.
                        strFilter = GetFilterFields();
                        Paramters.Add("SQLEx", strFilter, 1000);
                    break;
                    case DbParamtersEnum.UpdateState:
                    break;

    }

              // IID is added for every Type, including Insert, whose list does not name it.
              Paramters.Add("IID", Item.IID, SqlDbType.BigInt );
              Paramters.Add("CommID", Item.CommID, SqlDbType.Int );
              Paramters.Add("CustID", Item.CustID, SqlDbType.BigInt );
              Paramters.Add("GenerationDate", Item.GenerationDate, SqlDbType.DateTime );
              Paramters.Add("StartDate", Item.StartDate, SqlDbType.DateTime );
              Paramters.Add("EndDate", Item.EndDate, SqlDbType.DateTime );
              // TelPhone is a string sized 100. The three dates go as DateTime.
              Paramters.Add("TelPhone", Item.TelPhone, 100);
              Paramters.Add("IsEmpty", Item.IsEmpty, SqlDbType.SmallInt );
              Paramters.Add("Rowdata", Item.Rowdata, SqlDbType.NText );
              Paramters.Add("CommandData", Item.CommandData, SqlDbType.NText );
              Paramters.Add("RoomID", Item.RoomID, SqlDbType.BigInt );
                        return Paramters;

        }

        //构造过滤条件
		private string GetFilterFields()
        {
            StringBuilder ConStr = new StringBuilder("");
            // A zero IID adds nothing. IID 9 gives " And IID='9'", quoted though numeric, followed
            // by any SQLEx text as given.
            if (mItem.IID != 0)
            {
                ConStr.Append(" And IID='" + mItem.IID.ToString() + "'");
            }

            if (mItem.SQLEx != null)
            {
                ConStr.Append(mItem.SQLEx.ToString());
            }

            return ConStr.ToString();
        }
    }


}
