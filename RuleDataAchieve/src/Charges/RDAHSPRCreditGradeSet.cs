/*
 * Builds the stored-procedure call description for one credit grade setting record from the Item
 * object, which callers fill or replace beforehand. SQLParamters picks a procedure name and a list
 * of parameter names for the requested operation. It then adds the same fixed set of Item's fields
 * as typed parameters, whichever operation was chosen. For Filter it first asks GetFilterFields
 * for a condition text built from SetID and SQLEx, and adds that as the SQLEx parameter. The
 * instance keeps no other state, so each call reflects Item as it is at that moment.
 */
using System;
using System.Text;
using System.Data;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// RDAHSPRCreditGradeSet 的摘要说明
    /// </summary>
    public class RDAHSPRCreditGradeSet
    {
        /// <summary>
        /// Backing store for Item; GetFilterFields reads it directly, so it sees the same object
        /// that SQLParamters reads through the property.
        /// </summary>
        DBComTables.Charges.TbHSPRCreditGradeSet mItem;

        /// <summary>
        /// Starts with an empty record so SQLParamters can run before a caller supplies one; the
        /// values sent are then whatever the record type defaults to.
        /// </summary>
        public RDAHSPRCreditGradeSet()
        {
            Item = new DBComTables.Charges.TbHSPRCreditGradeSet();
        }

        /// <summary>
        /// Holds a reference, not a copy, so changes made to the object after assignment show up in
        /// the next SQLParamters call. Setting it to null makes SQLParamters throw a
        /// NullReferenceException when it reads the fields.
        /// </summary>
        public DBComTables.Charges.TbHSPRCreditGradeSet Item
        {
            set { mItem = value; }
            get { return mItem; }
        }

        /// <summary>
        /// Returns a new DbParamters on each call, so separate calls share nothing. A Type outside
        /// the four handled cases leaves CommandText and CommandType as a new DbParamters has them,
        /// but the collection still gets all the field parameters.
        /// </summary>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLBuilder = new StringBuilder("");
            KernelDev.DataAccess.DbParamters DBParam = new KernelDev.DataAccess.DbParamters();
            string Filter = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert://存储过程  Proc_HSPR_CreditGradeSet_Insert
                    DBParam.CommandText = "Proc_HSPR_CreditGradeSet_Insert";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    // Insert and Update name the same 34 parameters, in the order the fields are
                    // added after the switch: SetID, OrganCode, 12 months, 8 grade bounds, 4
                    // signs, 4 full marks and 4 deductions.
                    DBParam.ProcParamters = "@SetID,@OrganCode,@Month1,@Month2,@Month3,@Month4,@Month5,@Month6,@Month7,@Month8,@Month9,@Month10,@Month11,@Month12,"
                       + "@Grade1Upper,@Grade1Lower,@Grade2Upper,@Grade2Lower,@Grade3Upper,@Grade3Lower,@Grade4Upper,@Grade4Lower,@Grade1Sign,@Grade2Sign,@Grade3Sign,@Grade4Sign,"
                       + "@FullMark1,@FullMark2,@FullMark3,@FullMark4,@Deduction1,@Deduction2,@Deduction3,@Deduction4";
                    break;
                case DbParamtersEnum.Update://存储过程  Proc_HSPR_CreditGradeSet_Update
                    DBParam.CommandText = "Proc_HSPR_CreditGradeSet_Update";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    DBParam.ProcParamters = "@SetID,@OrganCode,@Month1,@Month2,@Month3,@Month4,@Month5,@Month6,@Month7,@Month8,@Month9,@Month10,@Month11,@Month12,"
                       + "@Grade1Upper,@Grade1Lower,@Grade2Upper,@Grade2Lower,@Grade3Upper,@Grade3Lower,@Grade4Upper,@Grade4Lower,@Grade1Sign,@Grade2Sign,@Grade3Sign,@Grade4Sign,"
                       + "@FullMark1,@FullMark2,@FullMark3,@FullMark4,@Deduction1,@Deduction2,@Deduction3,@Deduction4";
                    break;
                case DbParamtersEnum.Delete://存储过程  Proc_HSPR_CreditGradeSet_Delete
                    DBParam.CommandText = "Proc_HSPR_CreditGradeSet_Delete";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    // Delete names only the key, although the full field set is still added below.
                    DBParam.ProcParamters = "@SetID";
                    break;
                case DbParamtersEnum.Filter://存储过程  Proc_HSPR_CreditGradeSet_Filter
                    DBParam.CommandText = "Proc_HSPR_CreditGradeSet_Filter";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    DBParam.ProcParamters = "@SQLEx";
                    // The condition text is computed here from the current Item, and only for
                    // Filter.
                    Filter = GetFilterFields();
                    // Added ahead of the field parameters; 1000 is passed as the size argument,
                    // and the text is not measured against it here.
                    DBParam.Add("SQLEx", Filter, 1000);
                    break;
            }
            // Runs for every operation, Delete and Filter included, so all 34 field parameters are
            // always in the collection.
            DBParam.Add("SetID", Item.SetID, SqlDbType.BigInt);
            DBParam.Add("OrganCode", Item.OrganCode, 20);
            DBParam.Add("Month1", Item.Month1, SqlDbType.SmallInt);
            DBParam.Add("Month2", Item.Month2, SqlDbType.SmallInt);
            DBParam.Add("Month3", Item.Month3, SqlDbType.SmallInt);
            DBParam.Add("Month4", Item.Month4, SqlDbType.SmallInt);
            DBParam.Add("Month5", Item.Month5, SqlDbType.SmallInt);
            DBParam.Add("Month6", Item.Month6, SqlDbType.SmallInt);
            DBParam.Add("Month7", Item.Month7, SqlDbType.SmallInt);
            DBParam.Add("Month8", Item.Month8, SqlDbType.SmallInt);
            DBParam.Add("Month9", Item.Month9, SqlDbType.SmallInt);
            DBParam.Add("Month10", Item.Month10, SqlDbType.SmallInt);
            DBParam.Add("Month11", Item.Month11, SqlDbType.SmallInt);
            DBParam.Add("Month12", Item.Month12, SqlDbType.SmallInt);
            // Each of the four grade bands has an upper and a lower bound sent as decimals; no
            // ordering between the bounds is checked here.
            DBParam.Add("Grade1Upper", Item.Grade1Upper, SqlDbType.Decimal);
            DBParam.Add("Grade1Lower", Item.Grade1Lower, SqlDbType.Decimal);
            DBParam.Add("Grade2Upper", Item.Grade2Upper, SqlDbType.Decimal);
            DBParam.Add("Grade2Lower", Item.Grade2Lower, SqlDbType.Decimal);
            DBParam.Add("Grade3Upper", Item.Grade3Upper, SqlDbType.Decimal);
            DBParam.Add("Grade3Lower", Item.Grade3Lower, SqlDbType.Decimal);
            DBParam.Add("Grade4Upper", Item.Grade4Upper, SqlDbType.Decimal);
            DBParam.Add("Grade4Lower", Item.Grade4Lower, SqlDbType.Decimal);
            // The sign fields are strings added with size 10, as OrganCode is added with size 20.
            DBParam.Add("Grade1Sign", Item.Grade1Sign, 10);
            DBParam.Add("Grade2Sign", Item.Grade2Sign, 10);
            DBParam.Add("Grade3Sign", Item.Grade3Sign, 10);
            DBParam.Add("Grade4Sign", Item.Grade4Sign, 10);
            DBParam.Add("FullMark1", Item.FullMark1, SqlDbType.Decimal);
            DBParam.Add("FullMark2", Item.FullMark2, SqlDbType.Decimal);
            DBParam.Add("FullMark3", Item.FullMark3, SqlDbType.Decimal);
            DBParam.Add("FullMark4", Item.FullMark4, SqlDbType.Decimal);
            DBParam.Add("Deduction1", Item.Deduction1, SqlDbType.Decimal);
            DBParam.Add("Deduction2", Item.Deduction2, SqlDbType.Decimal);
            DBParam.Add("Deduction3", Item.Deduction3, SqlDbType.Decimal);
            DBParam.Add("Deduction4", Item.Deduction4, SqlDbType.Decimal);

            return DBParam;
        }

        /// <summary>
        /// 过滤条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder Filter = new StringBuilder("");
            // Zero means no key condition; a record with SetID 5 yields " And SetID=5".
            if (mItem.SetID != 0)
            {
                Filter.Append(" And SetID=" + mItem.SetID.ToString());
            }

            // SQLEx is appended as given, directly after the key condition and with no separator
            // added; null adds nothing.
            if (mItem.SQLEx != null)
            {
                Filter.Append(mItem.SQLEx.ToString());
            }

            // With SetID 0 and SQLEx null the result is an empty string, which is still sent as
            // the SQLEx parameter.
            return Filter.ToString();
        }
    }
}
