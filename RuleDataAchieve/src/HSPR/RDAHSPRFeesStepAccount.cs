/*
 * Builds the stored-procedure call that reads rows of Tb_HSPR_FeesStepAccount for the record held
 * in Item. As in the other rule classes, the caller sets Item and calls SQLParamters. Only Filter
 * chooses a procedure, and it takes its condition from GetFilterFields, which returns the record's
 * SQLEx unchanged. The rest of SQLParamters maps the record's building, customer, room, period and
 * column fields onto typed parameters.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 表 Tb_HSPR_FeesStepAccount 的数据访问规则层  
    /// </summary>
    public class RDAHSPRFeesStepAccount
    {
        public RDAHSPRFeesStepAccount()
        {
            Item = new TbHSPRFeesStepAccount();
        }

        private TbHSPRFeesStepAccount mItem;
        public TbHSPRFeesStepAccount Item
        {
            set { mItem = value; }
            get { return mItem; }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbSQLParam = new StringBuilder("");
            DbParamters dbParams = new DbParamters();
            string sqlWhereEx = "";

            // Insert, Update, Delete and UpdateState leave the switch without a command, so they
            // return only the record parameters added below.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    break;
                case DbParamtersEnum.Update:
                    break;
                case DbParamtersEnum.Delete:
                    break;
                // The SQLEx parameter is added here with size 1000, ahead of the record
                // parameters, and it is the only parameter the procedure's list names.
                case DbParamtersEnum.Filter:
                    dbParams.CommandText = "Proc_HSPR_FeesStepAccount_Filter";
                    dbParams.CommandType = CommandType.StoredProcedure;
                    dbParams.ProcParamters = "@SQLEx";
                    sqlWhereEx = GetFilterFields();
                    dbParams.Add("SQLEx", sqlWhereEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // CommID goes as Int, the building, customer and room keys as BigInt, and the
            // building, customer and room names as size-30 strings.
            dbParams.Add("CommID", Item.CommID, SqlDbType.Int);
            dbParams.Add("BuildSNum", Item.BuildSNum, SqlDbType.BigInt);
            dbParams.Add("CustID", Item.CustID, SqlDbType.BigInt);
            dbParams.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            dbParams.Add("BuildName", Item.BuildName, 30);
            dbParams.Add("CustName", Item.CustName, 30);
            dbParams.Add("RoomSign", Item.RoomSign, 30);
            dbParams.Add("RoomSign", Item.UserCode, 20);
            // BuildArea is sent as Decimal, MobilePhone as a size-30 string, and year1 and month1
            // as Int.
            dbParams.Add("BuildArea", Item.BuildArea, SqlDbType.Decimal);
            dbParams.Add("MobilePhone", Item.MobilePhone, 30);
            dbParams.Add("year1", Item.year1, SqlDbType.Int);
            dbParams.Add("month1", Item.month1, SqlDbType.Int);
            // The twenty a and b pairs follow in number order, each a member sized 30 and each b
            // member typed Decimal, and Amount closes the list as Decimal.
            dbParams.Add("a1", Item.a1, 30);
            dbParams.Add("b1", Item.b1, SqlDbType.Decimal);
            dbParams.Add("a2", Item.a2, 30);
            dbParams.Add("b2", Item.b2, SqlDbType.Decimal);
            dbParams.Add("a3", Item.a3, 30);
            dbParams.Add("b3", Item.b3, SqlDbType.Decimal);
            dbParams.Add("a4", Item.a4, 30);
            dbParams.Add("b4", Item.b4, SqlDbType.Decimal);
            dbParams.Add("a5", Item.a5, 30);
            dbParams.Add("b5", Item.b5, SqlDbType.Decimal);
            dbParams.Add("a6", Item.a6, 30);
            dbParams.Add("b6", Item.b6, SqlDbType.Decimal);
            dbParams.Add("a7", Item.a7, 30);
            dbParams.Add("b7", Item.b7, SqlDbType.Decimal);
            dbParams.Add("a8", Item.a8, 30);
            dbParams.Add("b8", Item.b8, SqlDbType.Decimal);
            dbParams.Add("a9", Item.a9, 30);
            dbParams.Add("b9", Item.b9, SqlDbType.Decimal);
            dbParams.Add("a10", Item.a10, 30);
            dbParams.Add("b10", Item.b10, SqlDbType.Decimal);
            dbParams.Add("a11", Item.a11, 30);
            dbParams.Add("b11", Item.b11, SqlDbType.Decimal);
            dbParams.Add("a12", Item.a12, 30);
            dbParams.Add("b12", Item.b12, SqlDbType.Decimal);
            dbParams.Add("a13", Item.a13, 30);
            dbParams.Add("b13", Item.b13, SqlDbType.Decimal);
            dbParams.Add("a14", Item.a14, 30);
            dbParams.Add("b14", Item.b14, SqlDbType.Decimal);
            dbParams.Add("a15", Item.a15, 30);
            dbParams.Add("b15", Item.b15, SqlDbType.Decimal);
            dbParams.Add("a16", Item.a16, 30);
            dbParams.Add("b16", Item.b16, SqlDbType.Decimal);
            dbParams.Add("a17", Item.a17, 30);
            dbParams.Add("b17", Item.b17, SqlDbType.Decimal);
            dbParams.Add("a18", Item.a18, 30);
            dbParams.Add("b18", Item.b18, SqlDbType.Decimal);
            dbParams.Add("a19", Item.a19, 30);
            dbParams.Add("b19", Item.b19, SqlDbType.Decimal);
            dbParams.Add("a20", Item.a20, 30);
            dbParams.Add("b20", Item.b20, SqlDbType.Decimal);
            dbParams.Add("Amount", Item.Amount, SqlDbType.Decimal);

            return dbParams;
        }

        private string GetFilterFields()
        {
            StringBuilder sbSQLParam = new StringBuilder("");
            // A null SQLEx gives an empty string. This table adds no ID condition of its own, so
            // the filter is exactly what the caller put in SQLEx.
            if (mItem.SQLEx != null)
            {
                sbSQLParam.Append(mItem.SQLEx.ToString());
            }
            return sbSQLParam.ToString();
        }
    }
}
