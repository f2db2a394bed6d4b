/*
 * Builds the stored-procedure call for one club materials type, whose key is the text code
 * MaterialsTypeCode rather than a number. SQLParamters picks the procedure and name list for the
 * operation, then adds the five fields of the wrapped Item. For Filter it also passes @SQLEx,
 * which GetFilterFields builds.
 */
using System;
using System.Text;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Club
{
    public class RDAClubMaterialsType
    {
        /// <summary>
        /// Type record read by SQLParamters. It is created empty in the constructor.
        /// </summary>
        private DBComTables.Club.TbClubMaterialsType mItem;
        public RDAClubMaterialsType()
        {
            Item = new DBComTables.Club.TbClubMaterialsType();
        }
        public DBComTables.Club.TbClubMaterialsType Item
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
        /// Returns a new DbParamters with all five fields added for every Type. UpdateState sets no
        /// procedure name.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder Str = new StringBuilder("");
            DbParamters Param = new DbParamters();
            string ProcParams = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Param.CommandText = "Proc_Club_MaterialsType_Insert";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    Param.ProcParamters = "@MaterialsTypeCode,@CommID,@MaterialsTypeName,@MaterialsKind,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    Param.CommandText = "Proc_Club_MaterialsType_Update";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    Param.ProcParamters = "@MaterialsTypeCode,@CommID,@MaterialsTypeName,@MaterialsKind,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    Param.CommandText = "Proc_Club_MaterialsType_Delete";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete identifies the row by its text code, not by a numeric id.
                    Param.ProcParamters = "@MaterialsTypeCode";
                    break;
                case DbParamtersEnum.Filter:
                    Param.CommandText = "Proc_Club_MaterialsType_Filter";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    Param.ProcParamters = "@SQLEx";
                    ProcParams = GetFilterFields();
                    Param.Add("SQLEx", ProcParams, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // The code is passed as text with length 20, and MaterialsKind and IsDelete as
            // SmallInt.
            Param.Add("MaterialsTypeCode", Item.MaterialsTypeCode, 20);
            Param.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            Param.Add("MaterialsTypeName", Item.MaterialsTypeName, 50);
            Param.Add("MaterialsKind", Item.MaterialsKind, System.Data.SqlDbType.SmallInt);
            Param.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            return Param;
        }
        private string GetFilterFields()
        {
            StringBuilder FilterField = new StringBuilder("");
            // Only null skips the key clause. An empty code still yields " And
            // MaterialsTypeCode='' ".
            if (mItem.MaterialsTypeCode != null)
            {
                // Single quotes in the code are doubled inside the quoted literal. For example,
                // O'K becomes " And MaterialsTypeCode='O''K' ".
                FilterField.Append(" And MaterialsTypeCode='" + mItem.MaterialsTypeCode.ToString().Replace("'", "''") + "' ");
            }
            if (mItem.SQLEx != null)
            {
                FilterField.Append(mItem.SQLEx.ToString());
            }
            return FilterField.ToString();

        }
    }
}
