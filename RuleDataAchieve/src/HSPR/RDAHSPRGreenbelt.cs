/*
 * Builds stored-procedure calls for green belt records, which hold name, place, area, start date,
 * builder, contacts, memo, a delete flag and a community. SQLParamters picks the procedure and
 * @-name list for the requested kind, then adds all twelve columns of Item. Filter builds its
 * condition through GetFilterFields. GetMaxNum passes Item's SQLEx text directly instead.
 */
namespace RuleDataAchieve.HSPR
{
    using System;
    using System.Linq;
    using System.Text;
    using KernelDev.DataAccess;
    using DBComTables.TELTEVIA;

    public class RDAHSPRGreenbelt
    {
        /// <summary>
        /// Backing field for Item, read directly by GetFilterFields.
        /// </summary>
        private TbHSPRGreenbelt mItem;
        /// <summary>
        /// Starts with an empty record. A null Item makes SQLParamters throw NullReferenceException
        /// when it reads the fields.
        /// </summary>
        public RDAHSPRGreenbelt()
        {
            Item = new TbHSPRGreenbelt();
        }

        public TbHSPRGreenbelt Item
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
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            DbParamters tDbParamters = new DbParamters();
            string strWhere = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    tDbParamters.CommandText = "Proc_HSPR_Greenbelt_Insert";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    tDbParamters.ProcParamters = "@BeltID,@BeltName,@BeltPlace,@BeltArea,@BeltStartDate,@ConstructionUnit,"
                        + "@AdminMan,@LinkMan,@Telephone,@BeltMemo,@IsDelete,@CommID";
                    break;
                case DbParamtersEnum.Update:
                    tDbParamters.CommandText = "Proc_HSPR_Greenbelt_Update";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name the same twelve fields, so Insert also passes BeltID.
                    tDbParamters.ProcParamters = "@BeltID,@BeltName,@BeltPlace,@BeltArea,@BeltStartDate,@ConstructionUnit,"
                        + "@AdminMan,@LinkMan,@Telephone,@BeltMemo,@IsDelete,@CommID";
                    break;
                case DbParamtersEnum.Delete:
                    tDbParamters.CommandText = "Proc_HSPR_Greenbelt_Delete";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    tDbParamters.ProcParamters = "@BeltID";
                    break;
                case DbParamtersEnum.GetMaxNum:
                    tDbParamters.CommandText = "Proc_HSPR_Greenbelt_GetMaxNum";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    tDbParamters.ProcParamters = "@SQLEx";
                    // Here SQLEx is passed without going through GetFilterFields, so BeltID adds
                    // no condition for GetMaxNum.
                    tDbParamters.Add("SQLEx", Item.SQLEx, 1000);
                    break;
                case DbParamtersEnum.Filter:
                    tDbParamters.CommandText = "Proc_HSPR_Greenbelt_Filter";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    tDbParamters.ProcParamters = "@SQLEx";
                    strWhere = GetFilterFields();
                    tDbParamters.Add("SQLEx", strWhere, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Every column is added after the switch, whatever the Type.
            tDbParamters.Add("BeltID", Item.BeltID, System.Data.SqlDbType.BigInt);
            tDbParamters.Add("BeltName", Item.BeltName, 50);
            tDbParamters.Add("BeltPlace", Item.BeltPlace, 50);
            tDbParamters.Add("BeltArea", Item.BeltArea, 20);
            tDbParamters.Add("BeltStartDate", Item.BeltStartDate, System.Data.SqlDbType.DateTime);
            tDbParamters.Add("ConstructionUnit", Item.ConstructionUnit, 50);
            tDbParamters.Add("AdminMan", Item.AdminMan, 20);
            tDbParamters.Add("LinkMan", Item.LinkMan, 20);
            tDbParamters.Add("Telephone", Item.Telephone, 20);
            tDbParamters.Add("BeltMemo", Item.BeltMemo, 100);
            tDbParamters.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            tDbParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            return tDbParamters;
        }
        private string GetFilterFields()
        {
            StringBuilder tSQL = new StringBuilder("");
            // Only a positive BeltID adds a condition, and the number is not quoted. For example,
            // 5 gives " And BeltID=5", while 0 adds nothing.
            if ((mItem.BeltID.ToString() != null && mItem.BeltID > 0))
            {
                tSQL.Append(" And BeltID=" + mItem.BeltID.ToString());
            }
            // SQLEx is appended unchanged after the key condition, so it should begin with its own
            // " And".
            if (mItem.SQLEx != null)
            {
                tSQL.Append(mItem.SQLEx.ToString());
            }
            return tSQL.ToString();
        }
    }
}
