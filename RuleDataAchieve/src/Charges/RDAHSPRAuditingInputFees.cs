/*
 * Builds the stored-procedure call for one row that links entered charges to the audit that
 * completes their settlement. A caller fills Item and then calls SQLParamters with an operation
 * type. The switch chooses the procedure name and the list of parameter names that procedure
 * takes. The shared tail then adds a value for every field of Item. For Filter and GetMaxNum,
 * GetFilterFields merges Item's AuditID and its extra SQLEx text into one condition string, which
 * is sent as the SQLEx parameter. Item is the only state the class holds, so it must be filled
 * before each call.
 */
using DBComTables.Charges;
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Text;
namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 录入审核与完成结费的对应表 
    /// </summary>
    public class RDAHSPRAuditingInputFees
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads it directly, so it sees the same object
        /// that SQLParamters reads through the property.
        /// </summary>
        private TbHSPRAuditingInputFees mItem;
        /// <summary>
        /// Starts with a fresh row object, so SQLParamters and GetFilterFields have fields to read
        /// until a caller replaces Item.
        /// </summary>
        public RDAHSPRAuditingInputFees()
        {
            Item = new TbHSPRAuditingInputFees();
        }
        public TbHSPRAuditingInputFees Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        /// <summary>
        /// Returns a DbParamters whose CommandText, CommandType and ProcParamters depend on Type.
        /// It also carries one parameter per Item field, whatever the Type. An enum value not
        /// listed in the switch gets no command text here.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLEx = new StringBuilder("");
            DbParamters Paras = new DbParamters();
            string mFilters = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paras.CommandText = ("Proc_HSPR_AuditingInputFees_Insert");
                    Paras.CommandType = CommandType.StoredProcedure;
                    // Insert and Update list the same fourteen names, so adding or removing a
                    // column means changing both strings and the Add calls below.
                    Paras.ProcParamters = "@AuditID,@CommID,@BCreUserCode,@BCreDate,@CreYear,@CreMonth,@CostID,@AuditUserCode,@AuditDate,@IsAuditing,@CreateType,@dFeesStartDate,@dFeesEndDate,@IsSplit";
                    break;
                case DbParamtersEnum.Update:
                    Paras.CommandText = ("Proc_HSPR_AuditingInputFees_Update");
                    Paras.CommandType = CommandType.StoredProcedure;
                    Paras.ProcParamters = "@AuditID,@CommID,@BCreUserCode,@BCreDate,@CreYear,@CreMonth,@CostID,@AuditUserCode,@AuditDate,@IsAuditing,@CreateType,@dFeesStartDate,@dFeesEndDate,@IsSplit";
                    break;
                case DbParamtersEnum.Delete:
                    Paras.CommandText = ("Proc_HSPR_AuditingInputFees_Delete");
                    Paras.CommandType = CommandType.StoredProcedure;
                    // Delete names only the AuditID key, although every field value is still added
                    // after the switch.
                    Paras.ProcParamters = "@AuditID";
                    break;
                case DbParamtersEnum.Filter:
                    Paras.CommandText = ("Proc_HSPR_AuditingInputFees_Filter");
                    Paras.CommandType = CommandType.StoredProcedure;
                    Paras.ProcParamters = ("@SQLEx");
                    // Only Filter and GetMaxNum build the condition string, and it is added with a
                    // length of 1000.
                    mFilters = GetFilterFields();
                    Paras.Add("SQLEx", mFilters, 1000);
                     break;
                case DbParamtersEnum.GetMaxNum:
                    Paras.CommandText = ("Proc_HSPR_AuditingInputFees_GetMaxNum");
                    Paras.CommandType = CommandType.StoredProcedure;
                    Paras.ProcParamters = ("@CommID,@SQLEx");
                    mFilters = GetFilterFields();
                    Paras.Add("SQLEx", mFilters, 1000);
                    break;
                case DbParamtersEnum.DeleteMain:
                    Paras.CommandText = ("Proc_HSPR_AuditingInputFees_DelHis");
                    Paras.CommandType = CommandType.StoredProcedure;
                    // DeleteMain names only CommID, so it acts on a community rather than on a
                    // single AuditID.
                    Paras.ProcParamters = ("@CommID");
                    break;

            }
            // Runs for every Type once the switch is done. Text fields such as BCreUserCode are
            // added with a length of 20 instead of a SqlDbType.
            Paras.Add("AuditID", Item.AuditID, SqlDbType.BigInt);
            Paras.Add("CommID", Item.CommID, SqlDbType.Int);
            Paras.Add("BCreUserCode", Item.BCreUserCode, 20);
            Paras.Add("BCreDate", Item.BCreDate, SqlDbType.DateTime);
            Paras.Add("CreYear", Item.CreYear, SqlDbType.Int);
            Paras.Add("CreMonth", Item.CreMonth, SqlDbType.Int);
            Paras.Add("CostID", Item.CostID, SqlDbType.BigInt);
            Paras.Add("AuditUserCode", Item.AuditUserCode, 20);
            Paras.Add("AuditDate", Item.AuditDate, SqlDbType.DateTime);
            Paras.Add("IsAuditing", Item.IsAuditing, SqlDbType.SmallInt);
            Paras.Add("dFeesStartDate", Item.dFeesStartDate, SqlDbType.DateTime);
            Paras.Add("dFeesEndDate", Item.dFeesEndDate, SqlDbType.DateTime);
            Paras.Add("IsSplit", Item.IsSplit, SqlDbType.SmallInt);
            Paras.Add("CreateType", Item.CreateType, SqlDbType.SmallInt);
            return Paras;
        }
        /// <summary>
        /// Builds the condition text for Filter and GetMaxNum. With AuditID 42 and SQLEx " And
        /// CommID=5", the result is " And AuditID='42' And CommID=5". With AuditID 0 and SQLEx
        /// null, the result is empty.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");
            // An AuditID of zero is treated as unset, so no key clause is written.
            if (mItem.AuditID != 0)
            {
                SQLEx.Append(" And AuditID='" + mItem.AuditID.ToString() + "'");

            }
            // The extra text is appended unchanged after the key clause, with no separator added
            // between them.
            if (mItem.SQLEx != null)
            {
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }


    }
}
