/*
 * Builds the stored-procedure call for one materials standard setting row, keyed by IID.
 * SQLParamters picks the procedure and name list for the operation and then adds all seven fields
 * of the wrapped Item. For Filter it also passes @SQLEx, which GetFilterFields builds from IID and
 * the record's own SQLEx text.
 */
using System;
using System.Text;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Club
{
    public class RDAClubMaterialsStanSetting
    {
        /// <summary>
        /// Setting record read by SQLParamters. It is non-null from construction unless null is
        /// assigned through Item.
        /// </summary>
        private DBComTables.Club.TbClubMaterialsStanSetting mItem;
        public RDAClubMaterialsStanSetting()
        {
            Item = new DBComTables.Club.TbClubMaterialsStanSetting();
        }
        public DBComTables.Club.TbClubMaterialsStanSetting Item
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
        /// <summary>
        /// A new DbParamters is built each call. The seven field parameters are added whatever the
        /// Type, and UpdateState leaves the procedure name unset.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder Str = new StringBuilder("");
            DbParamters Param = new DbParamters();
            string ProcParams = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Param.CommandText = "Proc_Club_MaterialsStanSetting_Insert";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update share one list, which matches the added fields in order.
                    Param.ProcParamters = "@IID,@CommID,@MaterialsID,@StanID,@CostID,@ChangeDate,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    Param.CommandText = "Proc_Club_MaterialsStanSetting_Update";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    Param.ProcParamters = "@IID,@CommID,@MaterialsID,@StanID,@CostID,@ChangeDate,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    Param.CommandText = "Proc_Club_MaterialsStanSetting_Delete";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    Param.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    Param.CommandText = "Proc_Club_MaterialsStanSetting_Filter";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    Param.ProcParamters = "@SQLEx";
                    ProcParams = GetFilterFields();
                    Param.Add("SQLEx", ProcParams, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            Param.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            // CommID is sent here as BigInt.
            Param.Add("CommID", Item.CommID, System.Data.SqlDbType.BigInt);
            Param.Add("MaterialsID", Item.MaterialsID, System.Data.SqlDbType.BigInt);
            Param.Add("StanID", Item.StanID, System.Data.SqlDbType.BigInt);
            Param.Add("CostID", Item.CostID, System.Data.SqlDbType.BigInt);
            // ChangeDate is the only DateTime parameter in this set.
            Param.Add("ChangeDate", Item.ChangeDate, System.Data.SqlDbType.DateTime);
            Param.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            return Param;
        }
        private string GetFilterFields()
        {
            StringBuilder FilterField = new StringBuilder("");
            if (mItem.IID != 0)
            {
                // Unlike the other key clauses, IID is written without quotes and with a trailing
                // space. IID 7 gives " And IID=7 ", and any SQLEx text is appended after that
                // space.
                FilterField.Append(" And IID=" + mItem.IID.ToString() + " ");
            }
            if (mItem.SQLEx != null)
            {
                FilterField.Append(mItem.SQLEx.ToString());
            }
            return FilterField.ToString();
        }
    }
}
