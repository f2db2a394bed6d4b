/*
 * Builds the stored-procedure call for one audited revenue fee header held in Item, keyed by
 * AuditID. SQLParamters maps the requested operation to a procedure name and a comma-separated
 * parameter-name list, then adds all thirteen fields of Item as parameters in every case. Filter
 * and GetMaxNum also take a SQLEx fragment from GetFilterFields, built from AuditID and the
 * record's own SQLEx value. DeleteMain reaches a separate procedure that is given only CommID.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRAuditingRevenueFees
    {

        private TbHSPRAuditingRevenueFees mItem;
        /// <summary>
        /// Starting Item as an empty record lets both methods read fields before a caller assigns
        /// one.
        /// </summary>
        public RDAHSPRAuditingRevenueFees()
        {
            Item = new TbHSPRAuditingRevenueFees();
        }

        /// <summary>
        /// SQLParamters reads the fields of whatever record Item holds when it is called, so Item
        /// must be filled first.
        /// </summary>
        public TbHSPRAuditingRevenueFees Item
        {
            set
            {
                mItem = value;
            }

            get
            {
                return mItem;
            }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLStr = new StringBuilder("");
            DbParamters Paramters = new DbParamters();
            string Sqlex = "";
            switch (Type)
            {
                // Insert and Update carry identical lists, both starting with @AuditID, so the
                // caller supplies the key on insert as well as on update.
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_HSPR_AuditingRevenueFees_Insert";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                  Paramters.ProcParamters = "@AuditID,@CommID,@AuditType,@BCreUserCode,@BCreDate,@BCreRange,@CreYear,@CreMonth,@CostID,@AuditUserCode,@AuditDate,@IsAuditing,@CreateType";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_HSPR_AuditingRevenueFees_Update";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                  Paramters.ProcParamters =  "@AuditID,@CommID,@AuditType,@BCreUserCode,@BCreDate,@BCreRange,@CreYear,@CreMonth,@CostID,@AuditUserCode,@AuditDate,@IsAuditing,@CreateType";
                    break;
                // Delete identifies the row by @AuditID alone.
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_HSPR_AuditingRevenueFees_Delete";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@AuditID";
                    break;
                // Filter sends only the SQLEx fragment; with AuditID 7 and no SQLEx the fragment
                // is " And AuditID='7'".
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_HSPR_AuditingRevenueFees_Filter";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    Sqlex = GetFilterFields();
                    Paramters.Add("SQLEx",Sqlex, 1000);
                    break;
                // GetMaxNum lists @CommID ahead of @SQLEx and reuses the same filter fragment, so
                // both CommID and the AuditID/SQLEx filter reach that procedure.
                case DbParamtersEnum.GetMaxNum:
                    Paramters.CommandText = "Proc_HSPR_AuditingRevenueFees_GetMaxNum";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@CommID,@SQLEx";
                    Sqlex = GetFilterFields();
                    Paramters.Add("SQLEx",Sqlex, 1000);
                     break;
                // DeleteMain calls the DelHis procedure with @CommID as its only named parameter,
                // so it acts by community value rather than by AuditID.
                case DbParamtersEnum.DeleteMain:
                    Paramters.CommandText = "Proc_HSPR_AuditingRevenueFees_DelHis";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@CommID";
                    break;

            }
             // The fields are added after the switch in every case, so Filter, GetMaxNum and
             // DeleteMain also carry them; the names list set above marks which apply.
             Paramters.Add("AuditID", Item.AuditID, System.Data.SqlDbType.BigInt);
            Paramters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            Paramters.Add("AuditType", Item.AuditType, System.Data.SqlDbType.SmallInt);
            // BCreUserCode, BCreRange and AuditUserCode get numeric third arguments (20, 50, 20)
            // instead of a SqlDbType.
            Paramters.Add("BCreUserCode", Item.BCreUserCode, 20);
            Paramters.Add("BCreDate", Item.BCreDate, System.Data.SqlDbType.DateTime);
            Paramters.Add("BCreRange", Item.BCreRange, 50);
            Paramters.Add("CreYear", Item.CreYear, System.Data.SqlDbType.Int);
            Paramters.Add("CreMonth", Item.CreMonth, System.Data.SqlDbType.Int);
            Paramters.Add("CostID", Item.CostID, System.Data.SqlDbType.BigInt);
            Paramters.Add("AuditUserCode", Item.AuditUserCode, 20);
            Paramters.Add("AuditDate", Item.AuditDate, System.Data.SqlDbType.DateTime);
            Paramters.Add("IsAuditing", Item.IsAuditing, System.Data.SqlDbType.SmallInt);
            Paramters.Add("CreateType", Item.CreateType, System.Data.SqlDbType.SmallInt);
            return Paramters;
        }

        /// <summary>
        /// The result is empty when AuditID is 0 and SQLEx is null; SQLEx text is appended after
        /// the AuditID condition unchanged, so it needs its own leading " And ".
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder Build = new StringBuilder("");
            // AuditID 0 means no key, so a fresh record filters only on SQLEx.
            if (mItem.AuditID != 0)
                Build.Append(" And AuditID='" + mItem.AuditID + "'") ;
            if (mItem.SQLEx != null)
                Build.Append(mItem.SQLEx.ToString());


            return Build.ToString();
        }
    }
}
