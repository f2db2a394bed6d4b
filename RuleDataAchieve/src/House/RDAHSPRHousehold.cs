/*
 * Turns one household record into a parameter set for the household stored procedures. A caller
 * fills Item and then calls SQLParamters with the kind of operation. The switch sets the procedure
 * name and its parameter-name list for that kind of operation. Filter and GetMaxNum also add an
 * SQLEx condition string, which GetFilterFields builds from the record's key and its SQLEx text.
 * Every column of the record is then added as a parameter whichever case ran.
 */
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using DBComTables.House;


namespace RuleDataAchieve.House
{
    /// <summary>
    /// 户籍户。
    /// </summary>
    public class RDAHSPRHousehold
    {
        /// <summary>
        /// The record that supplies every parameter value. Item and GetFilterFields both read this
        /// same field.
        /// </summary>
        private TbHSPRHousehold mItem;

        /// <summary>
        /// 初始化户籍户。
        /// </summary>
        public RDAHSPRHousehold()
        {
            // An empty record is created here so that SQLParamters can be called straight after
            // construction without setting Item first.
            this.Item = new TbHSPRHousehold();
        }
        /// <summary>
        /// 户籍户。
        /// </summary>
        public TbHSPRHousehold Item
        {
            get { return this.mItem; }
            // Any value is accepted, including null. SQLParamters and GetFilterFields read the
            // record without a null check, so a null here makes them throw.
            set { this.mItem = value; }
        }
        /// <param name="Type">数据存储方式。</param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQL = new StringBuilder("");
            DbParamters dpm = new DbParamters();
            string Fields = "";
            // Each case sets CommandText and marks it as a stored procedure. ProcParamters is a
            // comma-separated list of the parameter names for that procedure.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dpm.CommandText = "Proc_HSPR_Household_Insert";
                    dpm.CommandType = CommandType.StoredProcedure;
                    // Insert and Update use the same 29-name list, which matches the 29 column
                    // parameters added after the switch.
                    dpm.ProcParamters = "@HoldID,@CommID,@CustID,@RoomID,@Surname,@Name,@Sex,@Birthday,@Nationality,@WorkUnit,@PaperName,@PaperCode,@PassSign,@MobilePhone,@Relationship,@StayTime,@ChargeCause,@ChargeTime,@InquirePwd,@InquireAccount,@Memo,@MemberCode,@MemberName,@IsDelete,@Job,@Linkman,@LinkManTel,@FixedTel,@IsEntrust";
                    break;
                case DbParamtersEnum.Update:
                    dpm.CommandText = "Proc_HSPR_Household_Update";
                    dpm.CommandType = CommandType.StoredProcedure;
                    dpm.ProcParamters = "@HoldID,@CommID,@CustID,@RoomID,@Surname,@Name,@Sex,@Birthday,@Nationality,@WorkUnit,@PaperName,@PaperCode,@PassSign,@MobilePhone,@Relationship,@StayTime,@ChargeCause,@ChargeTime,@InquirePwd,@InquireAccount,@Memo,@MemberCode,@MemberName,@IsDelete,@Job,@Linkman,@LinkManTel,@FixedTel,@IsEntrust";
                    break;
                case DbParamtersEnum.Delete:
                    dpm.CommandText = "Proc_HSPR_Household_Delete";
                    dpm.CommandType = CommandType.StoredProcedure;
                    dpm.ProcParamters = "@HoldID,@DeleteHouseHoldReasons,@DeleteHouseHoldBackTime,@DeleteHouseHoldBackUser";
                    break;
                case DbParamtersEnum.Filter:
                    dpm.CommandText = "Proc_HSPR_Household_Filter";
                    dpm.CommandType = CommandType.StoredProcedure;
                    dpm.ProcParamters = "@SQLEx";
                    // Filter and GetMaxNum add SQLEx before the column parameters, and the same
                    // filter text is used for both. GetMaxNum also lists @CommID, which comes from
                    // the record's CommID.
                    Fields = GetFilterFields();
                    dpm.Add("SQLEx", Fields, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    dpm.CommandText = "Proc_HSPR_Household_GetMaxNum";
                    dpm.CommandType = CommandType.StoredProcedure;
                    dpm.ProcParamters = "@CommID,@SQLEx";
                    Fields = GetFilterFields();
                    dpm.Add("SQLEx", Fields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // This runs for every Type. Filter and GetMaxNum therefore also carry all column
            // parameters, not only the names in ProcParamters. Text columns pass a number as the
            // third argument, while the others pass a SqlDbType.
            dpm.Add("HoldID", this.Item.HoldID, SqlDbType.BigInt);
            dpm.Add("CommID", this.Item.CommID, SqlDbType.Int);
            dpm.Add("CustID", this.Item.CustID, SqlDbType.BigInt);
            dpm.Add("RoomID", this.Item.RoomID, SqlDbType.BigInt);
            dpm.Add("Surname", this.Item.Surname, 10);
            dpm.Add("Name", this.Item.Name, 20);
            dpm.Add("Sex", this.Item.Sex, 10);
            dpm.Add("Birthday", this.Item.Birthday, SqlDbType.DateTime);
            dpm.Add("Nationality", this.Item.Nationality, 30);
            dpm.Add("WorkUnit", this.Item.WorkUnit, 300);
            dpm.Add("PaperName", this.Item.PaperName, 20);
            dpm.Add("PaperCode", this.Item.PaperCode, 30);
            dpm.Add("PassSign", this.Item.PassSign, 20);
            dpm.Add("MobilePhone", this.Item.MobilePhone, 500);
            dpm.Add("Relationship", this.Item.Relationship, 20);
            dpm.Add("StayTime", this.Item.StayTime, SqlDbType.DateTime);
            dpm.Add("ChargeCause", this.Item.ChargeCause, 50);
            dpm.Add("ChargeTime", this.Item.ChargeTime, SqlDbType.DateTime);
            dpm.Add("InquirePwd", this.Item.InquirePwd, 20);
            dpm.Add("InquireAccount", this.Item.InquireAccount, 20);
            dpm.Add("Memo", this.Item.Memo, 100);
            dpm.Add("MemberCode", this.Item.MemberCode, SqlDbType.BigInt);
            dpm.Add("MemberName", this.Item.MemberName, 50);
            dpm.Add("Job", this.Item.Job, 50);
            dpm.Add("IsDelete", this.Item.IsDelete, SqlDbType.SmallInt);
            dpm.Add("Linkman", this.Item.Linkman, 30);
            dpm.Add("LinkManTel", this.Item.LinkManTel, 20);
            dpm.Add("FixedTel", this.Item.FixedTel, 500);
            dpm.Add("IsEntrust", this.Item.IsEntrust, SqlDbType.Int);
            return dpm;
        }
        /// <summary>
        /// 获取过滤字段。
        /// </summary>
        /// <returns>过滤字段。</returns>
        private string GetFilterFields()
        {
            StringBuilder SQL = new StringBuilder("");
            // A HoldID of 0 means no key was set, so no HoldID condition is added.
            if (this.mItem.HoldID !=0)
            {
                // The id is written inside quotes. For example, HoldID 123 gives " And
                // HoldID='123'".
                SQL.Append(" And HoldID='" + this.mItem.HoldID.ToString() + "'");
            }
            if (this.mItem.SQLEx != null)
            {
                // SQLEx is appended as-is after the key condition. With HoldID 123 and SQLEx " And
                // CommID=5", the result is " And HoldID='123' And CommID=5". With HoldID 0 and a
                // null SQLEx, the result is an empty string.
                SQL.Append(this.mItem.SQLEx.ToString());
            }
            return SQL.ToString();
        }
    }
}
