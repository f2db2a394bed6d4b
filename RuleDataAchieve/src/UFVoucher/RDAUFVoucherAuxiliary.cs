/*
 * Prepares the stored-procedure call for one auxiliary-accounting row held in Item. The row
 * carries five numbered code/name pairs and eight named auxiliary fields. SQLParamters chooses the
 * procedure and declared parameter list from the operation type. It then adds a parameter for each
 * of the twenty-one fields. Filter also passes a condition string from GetFilterFields as SQLEx.
 * Values come from Item as it stands when SQLParamters is called.
 */
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.UFVoucher
{
    public class RDAUFVoucherAuxiliary
    {
        /// <summary>
        /// Shared row object: SQLParamters reads it via Item and GetFilterFields reads it directly.
        /// </summary>
        private DBComTables.UFVoucher.TbUFVoucherAuxiliary mItem;
        /// <summary>
        /// Item begins as an empty table object, so field reads work before a caller sets one.
        /// </summary>
        public RDAUFVoucherAuxiliary()
        {
            Item = new DBComTables.UFVoucher.TbUFVoucherAuxiliary();
        }
        public DBComTables.UFVoucher.TbUFVoucherAuxiliary Item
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
            StringBuilder SQL = new StringBuilder("");
            DbParamters Parms = new DbParamters();
            string strFilterFields = "";

            #region 参数拼接
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Parms.CommandText = "Proc_UFVoucher_Auxiliary_Insert";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@IID,@OrganCode,@Auxiliary1Code,@Auxiliary1Name,@Auxiliary2Code,@Auxiliary2Name,@Auxiliary3Code,@Auxiliary3Name,@Auxiliary4Code,@Auxiliary4Name,@Auxiliary5Code,@Auxiliary5Name,@CommID,@AuxCustName,@AuxRoomName,@AuxPeriodName,@AuxYearName,@AuxTaxName,@AuxCostTypeName,@AuxCostType3Name,@AuxBuildName";
                    break;
                case DbParamtersEnum.Update:
                    Parms.CommandText = "Proc_UFVoucher_Auxiliary_Update";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@IID,@OrganCode,@Auxiliary1Code,@Auxiliary1Name,@Auxiliary2Code,@Auxiliary2Name,@Auxiliary3Code,@Auxiliary3Name,@Auxiliary4Code,@Auxiliary4Name,@Auxiliary5Code,@Auxiliary5Name,@CommID,@AuxCustName,@AuxRoomName,@AuxPeriodName,@AuxYearName,@AuxTaxName,@AuxCostTypeName,@AuxCostType3Name,@AuxBuildName";
                    break;
                case DbParamtersEnum.Delete:
                    Parms.CommandText = "Proc_UFVoucher_Auxiliary_Delete";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@IID";
                    break;
                // Init takes the OrganCode and CommID pair. It appears here where sibling classes
                // have a DeleteMain case instead.
                case DbParamtersEnum.Init:
                    Parms.CommandText = "Proc_UFVoucher_Auxiliary_Init";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@OrganCode,@CommID";
                    break;
                case DbParamtersEnum.Filter:
                    Parms.CommandText = "Proc_UFVoucher_Auxiliary_Filter";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@SQLEx";
                    // Filter's condition is added as SQLEx before the field parameters.
                    strFilterFields = GetFilterFields();
                    Parms.Add("SQLEx", strFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // These adds follow the switch, so they happen for every operation type. OrganCode is
            // passed with 50 here, where the sibling classes pass 20.
            Parms.Add("IID", Item.IID, SqlDbType.BigInt);
            Parms.Add("OrganCode", Item.OrganCode, 50);
            Parms.Add("Auxiliary1Code", Item.Auxiliary1Code, 20);
            Parms.Add("Auxiliary1Name", Item.Auxiliary1Name, 100);
            Parms.Add("Auxiliary2Code", Item.Auxiliary2Code, 20);
            Parms.Add("Auxiliary2Name", Item.Auxiliary2Name, 100);
            Parms.Add("Auxiliary3Code", Item.Auxiliary3Code, 20);
            Parms.Add("Auxiliary3Name", Item.Auxiliary3Name, 100);
            Parms.Add("Auxiliary4Code", Item.Auxiliary4Code, 20);
            Parms.Add("Auxiliary4Name", Item.Auxiliary4Name, 100);
            Parms.Add("Auxiliary5Code", Item.Auxiliary5Code, 20);
            Parms.Add("Auxiliary5Name", Item.Auxiliary5Name, 100);
            Parms.Add("AuxCustName", Item.AuxCustName, 100);
            Parms.Add("AuxRoomName", Item.AuxRoomName, 100);
            Parms.Add("AuxPeriodName", Item.AuxPeriodName, 100);
            // CommID is added among the named auxiliary fields. The declared ProcParamters list
            // instead places it right after Auxiliary5Name.
            Parms.Add("CommID", Item.CommID, SqlDbType.Int);
            Parms.Add("AuxYearName", Item.AuxYearName, 100);
            Parms.Add("AuxTaxName", Item.AuxTaxName, 100);
            Parms.Add("AuxCostTypeName", Item.AuxCostTypeName, 100);
            Parms.Add("AuxCostType3Name", Item.AuxCostType3Name, 100);
            Parms.Add("AuxBuildName", Item.AuxBuildName, 100);
            #endregion

            return Parms;
        }

        /// <summary>
        /// Produces the Filter condition from IID and SQLEx. It returns an empty string when IID is
        /// 0 and SQLEx is null.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strFilterFields = new StringBuilder("");

            // IID 0 means no key. For example, IID 7 gives " And IID=7".
            if (mItem.IID != 0)
            {
                strFilterFields.Append(" And IID=" + mItem.IID.ToString());
            }

            // SQLEx, if present, is appended verbatim after any IID condition.
            if (mItem.SQLEx != null)
            {
                strFilterFields.Append(mItem.SQLEx.ToString());
            }

            return strFilterFields.ToString();

        }

    }
}
