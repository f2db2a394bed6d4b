/*
 * Turns the arrears entity held in Item into the command name and parameters for one
 * stored-procedure call, chosen by the DbParamtersEnum value. SQLParamters first sets the
 * procedure and its list of parameter names for that operation. For Filter and GetMaxNum it also
 * asks GetFilterFields for a condition string built from the same Item. It then adds a parameter
 * for every entity field, whatever the operation, so callers fill Item before calling and pass the
 * returned DbParamters on.
 */
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Linq;
using System.Text;
using DBComTables.House;

namespace RuleDataAchieve.House
{
    public class RDAHSPRArrearsSub
    {
        /// <summary>
        /// Backing store for Item. Both SQLParamters and GetFilterFields read it directly, so it
        /// must hold an entity whenever either one runs.
        /// </summary>
        private TbHSPRArrearsSub mItem;
        public RDAHSPRArrearsSub()
        {
            // A fresh entity lets SQLParamters read the fields straight after construction, before
            // any caller has assigned Item.
            Item = new TbHSPRArrearsSub();
        }
        public TbHSPRArrearsSub Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sqlstr = new StringBuilder("");
            DbParamters result = new DbParamters();
            string SQLEx = "";

            // ProcParamters names which of the added parameters the procedure uses. Insert and
            // Update name all four fields, and Delete names only the key.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    result.CommandText = "Proc_HSPR_ArrearsSub_Insert";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    result.ProcParamters = "@ArrearsSubID,@CommID,@ArrearsSubSign,@ArrearsSubName";
                    break;
                case DbParamtersEnum.Update:
                    result.CommandText = "Proc_HSPR_ArrearsSub_Update";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    result.ProcParamters = "@ArrearsSubID,@CommID,@ArrearsSubSign,@ArrearsSubName";
                    break;
                case DbParamtersEnum.Delete:
                    result.CommandText = "Proc_HSPR_ArrearsSub_Delete";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    result.ProcParamters = "@ArrearsSubID";
                    break;
                case DbParamtersEnum.Filter:
                    result.CommandText = "Proc_HSPR_ArrearsSub_Filter";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    result.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    result.Add("SQLEx", SQLEx, 1000);
                    break;
                // Names CommID as well as the filter text. The CommID value is not set here but
                // comes from the field parameters added after the switch.
                case DbParamtersEnum.GetMaxNum:
                    result.CommandText = "Proc_HSPR_ArrearsSub_GetMaxNum";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    result.ProcParamters = "@CommID,@SQLEx";
                    SQLEx = GetFilterFields();
                    result.Add("SQLEx", SQLEx, 1000);
                    break;
                // GetSNum needs only CommID and builds no filter text.
                case DbParamtersEnum.GetSNum:
                    result.CommandText = "Proc_HSPR_ArrearsSub_GetSNum";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    result.ProcParamters = "@CommID";
                    break;
            }
            // These four are added after the switch, so they are present for any Type. A null Item
            // throws here.
            result.Add("ArrearsSubID", Item.ArrearsSubID, SqlDbType.BigInt);

            result.Add("CommID", Item.CommID, SqlDbType.Int);

            result.Add("ArrearsSubSign", Item.ArrearsSubSign, 20);

            result.Add("ArrearsSubName", Item.ArrearsSubName, 30);

            return result;
        }

        private string GetFilterFields()
        {
            StringBuilder sqlstr = new StringBuilder("");
            // Zero means no key clause. ArrearsSubID 42 adds " And ArrearsSubID='42'", with the
            // number inside quotes.
            if (mItem.ArrearsSubID != 0)
            {
                sqlstr.Append(" And ArrearsSubID='" + mItem.ArrearsSubID.ToString() + "'");
            }
            // SQLEx is appended unchanged after the key clause. With ArrearsSubID 42 and SQLEx "
            // And CommID=5", the result is " And ArrearsSubID='42' And CommID=5".
            if (mItem.SQLEx != null)
            {
                sqlstr.Append(mItem.SQLEx.ToString());
            }
            return sqlstr.ToString();
        }

    }

}
