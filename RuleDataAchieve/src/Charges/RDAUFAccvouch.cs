/*
 * Builds stored-procedure parameters for one row of the UF_Accvouch table, which has Debit and
 * Lender amount columns. A caller sets Item, then calls SQLParamters, which sets the procedure
 * name and @-name list per DbParamtersEnum value and then adds all 24 columns. For Filter,
 * GetFilterFields supplies a SQLEx fragment from IID and SQLEx. DsignSeq and DepCode use the same
 * names and integers (10 and 20) as the columns in RDAUFDsign and RDAUFDepartment.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Charges
{
    public class RDAUFAccvouch
    {
        /// <summary>
        /// Row read by SQLParamters via Item and by GetFilterFields directly.
        /// </summary>
        private DBComTables.Charges.TbUFAccvouch mItem;

        /// <summary>
        /// A fresh row makes Item usable right after construction.
        /// </summary>
        public RDAUFAccvouch()
        {
            this.Item = new DBComTables.Charges.TbUFAccvouch();
        }

        /// <summary>
        /// Parameter source row. Null makes SQLParamters throw NullReferenceException.
        /// </summary>
        public DBComTables.Charges.TbUFAccvouch Item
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
        /// There is no DeleteMain or GetMaxNum case, so those values reach default with the
        /// procedure fields untouched. Every Type still receives all column parameters.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strFild = new StringBuilder("");
            DbParamters mDbParamters = new DbParamters();
            string filterFields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mDbParamters.CommandText = "Proc_UF_Accvouch_Insert";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update list the same 24 names, each matching an Add below.
                    mDbParamters.ProcParamters = "@IID,@CommID,@AutoID,@BillsDate,@DsignSeq,@VouchNum,@VouchCode,@BillCount,@Digest,@SubjectCode,@Debit,@Lender,@ChargeMode,@BillsSign,@ChargeDate,@DepCode,@CustCode,@UserCode,@FitemssCode,@AccMonth,@SubjectCode2,@OnlyID,@AccountCode,@RowCode";
                    break;
                case DbParamtersEnum.Update:
                    mDbParamters.CommandText = "Proc_UF_Accvouch_Update";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@IID,@CommID,@AutoID,@BillsDate,@DsignSeq,@VouchNum,@VouchCode,@BillCount,@Digest,@SubjectCode,@Debit,@Lender,@ChargeMode,@BillsSign,@ChargeDate,@DepCode,@CustCode,@UserCode,@FitemssCode,@AccMonth,@SubjectCode2,@OnlyID,@AccountCode,@RowCode";
                    break;
                case DbParamtersEnum.Delete:
                    mDbParamters.CommandText = "Proc_UF_Accvouch_Delete";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only IID.
                    mDbParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    mDbParamters.CommandText = "Proc_UF_Accvouch_Filter";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@SQLEx";
                    filterFields = GetFilterFields();
                    // The fragment is added with the integer 1000 instead of a SqlDbType.
                    mDbParamters.Add("SQLEx", filterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // Numeric, date and amount columns get a SqlDbType, with Debit and Lender as Decimal
            // and AccMonth as SmallInt. Text columns get integers such as 10 for VouchCode and 100
            // for Digest.
            mDbParamters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            mDbParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            mDbParamters.Add("AutoID", Item.AutoID, System.Data.SqlDbType.Int);
            mDbParamters.Add("BillsDate", Item.BillsDate, System.Data.SqlDbType.DateTime);
            mDbParamters.Add("DsignSeq", Item.DsignSeq, 10);
            mDbParamters.Add("VouchNum", Item.VouchNum, System.Data.SqlDbType.Int);
            mDbParamters.Add("VouchCode", Item.VouchCode, 10);
            mDbParamters.Add("BillCount", Item.BillCount, System.Data.SqlDbType.Int);
            mDbParamters.Add("Digest", Item.Digest, 100);
            mDbParamters.Add("SubjectCode", Item.SubjectCode, 20);
            mDbParamters.Add("Debit", Item.Debit, System.Data.SqlDbType.Decimal);
            mDbParamters.Add("Lender", Item.Lender, System.Data.SqlDbType.Decimal);
            mDbParamters.Add("ChargeMode", Item.ChargeMode, 20);
            mDbParamters.Add("BillsSign", Item.BillsSign, 20);
            mDbParamters.Add("ChargeDate", Item.ChargeDate, System.Data.SqlDbType.DateTime);
            mDbParamters.Add("DepCode", Item.DepCode, 20);
            mDbParamters.Add("CustCode", Item.CustCode, 100);
            mDbParamters.Add("UserCode", Item.UserCode, 20);
            mDbParamters.Add("FitemssCode", Item.FitemssCode, 20);
            mDbParamters.Add("AccMonth", Item.AccMonth, System.Data.SqlDbType.SmallInt);
            mDbParamters.Add("SubjectCode2", Item.SubjectCode2, 20);
            mDbParamters.Add("OnlyID", Item.OnlyID, 20);
            mDbParamters.Add("AccountCode", Item.AccountCode, 20);
            mDbParamters.Add("RowCode", Item.RowCode, 10);
            return mDbParamters;
        }
        /// <summary>
        /// IID 12 with SQLEx " And AccMonth=3" gives " And IID='12' And AccMonth=3". A zero IID
        /// with a null SQLEx gives an empty string.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strFild = new StringBuilder("");
            if (mItem.IID != 0)
            {
                strFild.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                strFild.Append(mItem.SQLEx.ToString() + "");
            }
            return strFild.ToString();
        }
    }
}
