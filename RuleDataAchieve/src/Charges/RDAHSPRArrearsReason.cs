/*
 * Prepares stored-procedure calls for one arrears-reason record held in Item, covering insert,
 * update, delete and filter. SQLParamters sets the procedure name and parameter-name list for the
 * operation, then adds all seven record fields as typed parameters. For Filter it first adds a
 * condition string that GetFilterFields builds from ArrearsID and Item.SQLEx.
 */
using System;
using System.Linq;
using System.Text;
using DBComTables.Charges;
using KernelDev.DataAccess;
using System.Data;
using System.Data.SqlClient;

namespace RuleDataAchieve.Charges
{
    public class RDAHSPRArrearsReason
    {
        private TbHSPRArrearsReason mItem;

        public RDAHSPRArrearsReason()
        {
            // Gives the class a record from the start, so SQLParamters can be called at once; any
            // field not set is sent at its default.
            Item = new TbHSPRArrearsReason();
        }

        public TbHSPRArrearsReason Item
        {
            get
            {
                return mItem;
            }
            set
            {
                mItem = value;
            }
        }
        //填充参数
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            DbParamters mPorc = new DbParamters();
            string SQLEx = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mPorc.CommandText = "Proc_HSPR_ArrearsReason_Insert";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share one name list, with ArrearsID first.
                    mPorc.ProcParamters = "@ArrearsID,@CommID,@FeesStartDate,@FeesEndDate,@ChargeCutDate,@UserCode,@CreDate";
                    break;
                case DbParamtersEnum.Update:
                    mPorc.CommandText = "Proc_HSPR_ArrearsReason_Update";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    mPorc.ProcParamters = "@ArrearsID,@CommID,@FeesStartDate,@FeesEndDate,@ChargeCutDate,@UserCode,@CreDate";
                    break;
                case DbParamtersEnum.Delete:
                    mPorc.CommandText = "Proc_HSPR_ArrearsReason_Delete";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    // Delete picks the row by ArrearsID alone.
                    mPorc.ProcParamters = "@ArrearsID";
                    break;
                case DbParamtersEnum.Filter:
                    mPorc.CommandText = "Proc_HSPR_ArrearsReason_Filter";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    mPorc.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    // The filter text is added before the seven field parameters that follow the
                    // switch.
                    mPorc.Add("SQLEx", SQLEx, 1000);
                    break;
                // This class has no GetMaxNum case. That value, UpdateState and any other unlisted
                // operation leave the procedure name unset but still receive the field parameters.
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // All seven fields are added whatever the operation.
            mPorc.Add("ArrearsID", Item.ArrearsID, System.Data.SqlDbType.BigInt);
            mPorc.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            mPorc.Add("FeesStartDate", Item.FeesStartDate, System.Data.SqlDbType.DateTime);
            mPorc.Add("FeesEndDate", Item.FeesEndDate, System.Data.SqlDbType.DateTime);
            mPorc.Add("ChargeCutDate", Item.ChargeCutDate, System.Data.SqlDbType.DateTime);
            mPorc.Add("UserCode", Item.UserCode, 20);
            mPorc.Add("CreDate", Item.CreDate, System.Data.SqlDbType.DateTime);
            return mPorc;
        }
        //生成查询字段
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            // Here the ID is not quoted: ArrearsID 15 gives " And ArrearsID=15".
            if (mItem.ArrearsID != 0)
            {
                sb.Append(" And ArrearsID=" + mItem.ArrearsID.ToString());
            }
            // SQLEx follows with nothing between, so ArrearsID 15 with SQLEx " And CommID=3"
            // yields " And ArrearsID=15 And CommID=3". A zero ID with a null SQLEx yields "".
            if (mItem.SQLEx != null)
            {
                sb.Append(mItem.SQLEx.ToString());
            }
            return sb.ToString();
        }
    }
}
