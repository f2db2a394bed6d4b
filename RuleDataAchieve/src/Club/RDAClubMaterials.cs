/*
 * Builds the stored-procedure call for one club materials record keyed by MaterialsID.
 * SQLParamters picks the procedure and name list for the requested operation, then adds all eleven
 * fields of the wrapped Item. For Filter it also adds @SQLEx, which GetFilterFields builds from
 * the key and the record's SQLEx text.
 */
using System;
using System.Text;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Club
{
    public class RDAClubMaterials
    {
        /// <summary>
        /// Record read by SQLParamters. It starts as a new empty instance, so Item can be filled
        /// without creating one first.
        /// </summary>
        private DBComTables.Club.TbClubMaterials mItem;
        public RDAClubMaterials()
        {
            Item = new DBComTables.Club.TbClubMaterials();
        }
        public DBComTables.Club.TbClubMaterials Item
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
        /// Returns a fresh DbParamters. The field parameters are added for every Type, including
        /// UpdateState, which sets no procedure name.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder Str = new StringBuilder("");
            DbParamters Param = new DbParamters();
            string ProcParams = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Param.CommandText = "Proc_Club_Materials_Insert";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    // The Insert and Update lists name the same fields that are added below, in
                    // the same order.
                    Param.ProcParamters = "@MaterialsID,@OrganCode,@CommID,@MaterialsTypeCode,@MaterialsCode,@MaterialsName,@MaterialsCounts,@MaterialsState,@MaterialsDescription,@MaterialsMemo,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    Param.CommandText = "Proc_Club_Materials_Update";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    Param.ProcParamters = "@MaterialsID,@OrganCode,@CommID,@MaterialsTypeCode,@MaterialsCode,@MaterialsName,@MaterialsCounts,@MaterialsState,@MaterialsDescription,@MaterialsMemo,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    Param.CommandText = "Proc_Club_Materials_Delete";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    Param.ProcParamters = "@MaterialsID";
                    break;
                case DbParamtersEnum.Filter:
                    Param.CommandText = "Proc_Club_Materials_Filter";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    Param.ProcParamters = "@SQLEx";
                    ProcParams = GetFilterFields();
                    // The filter text goes in as @SQLEx with size 1000, before the field
                    // parameters.
                    Param.Add("SQLEx", ProcParams, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // MaterialsCounts goes as Decimal and the state and delete flags as SmallInt. The text
            // fields carry lengths from 20 to 500.
            Param.Add("MaterialsID", Item.MaterialsID, System.Data.SqlDbType.BigInt);
            Param.Add("OrganCode", Item.OrganCode, 20);
            Param.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            Param.Add("MaterialsTypeCode", Item.MaterialsTypeCode, 20);
            Param.Add("MaterialsCode", Item.MaterialsCode, 20);
            Param.Add("MaterialsName", Item.MaterialsName, 50);
            Param.Add("MaterialsCounts", Item.MaterialsCounts, System.Data.SqlDbType.Decimal);
            Param.Add("MaterialsState", Item.MaterialsState, System.Data.SqlDbType.SmallInt);
            Param.Add("MaterialsDescription", Item.MaterialsDescription, 500);
            Param.Add("MaterialsMemo", Item.MaterialsMemo, 500);
            Param.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            return Param;
        }
        private string GetFilterFields()
        {
            StringBuilder FilterField = new StringBuilder("");
            // The key clause is skipped for MaterialsID 0. MaterialsID 3 produces " And
            // MaterialsID='3'", and any SQLEx text is appended after it unchanged.
            if (mItem.MaterialsID != 0)
            {
                FilterField.Append(" And MaterialsID='" + mItem.MaterialsID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                FilterField.Append(mItem.SQLEx.ToString());
            }
            return FilterField.ToString();
        }
    }
}
