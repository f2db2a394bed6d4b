/*
 * Builds stored-procedure calls for parcel records, covering sender, addressee, courier, receipt
 * and pickup details, and the customer, room and community each record belongs to. SQLParamters
 * chooses the procedure and @-name list for the requested kind, then adds a parameter for all
 * twenty-four of Item's columns, whatever the kind. Filter takes its condition from
 * GetFilterFields, which joins a key condition with the caller's SQLEx text.
 */
namespace RuleDataAchieve.HSPR
{
    using System;
    using System.Linq;
    using System.Text;
    using KernelDev.DataAccess;
    using DBComTables.TELTEVIA;
    public class RDAHSPRExpress
    {
        /// <summary>
        /// Backing field for Item. GetFilterFields reads it directly rather than through the
        /// property.
        /// </summary>
        private TbHSPRExpress mItem;
        /// <summary>
        /// Starts with an empty record. A null Item makes SQLParamters throw NullReferenceException
        /// when it reads the fields.
        /// </summary>
        public RDAHSPRExpress()
        {
            Item = new TbHSPRExpress();
        }
        
        public TbHSPRExpress Item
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
                    tDbParamters.CommandText = "Proc_HSPR_Express_Insert";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    tDbParamters.ProcParamters = "@EMSId,@EMSNumber,@MailMan,@MailManPhone,@Addressee,@AddresseePhone,"
                        + "@MailCompany,@MailContent,@Courier,@CourierPhone,@PmGetDate,@PmOperator,@PmPhone,@Remark,"
                        + "@IsNotice,@CustIsGet,@GetPerson,@GetDate,@IsDelete,@CreateDate,@CreateUser,@CustID,@RoomID,"
                        + "@CommID";
                    break;
                case DbParamtersEnum.Update:
                    tDbParamters.CommandText = "Proc_HSPR_Express_Update";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name the same twenty-four fields, so Insert also passes
                    // EMSId.
                    tDbParamters.ProcParamters = "@EMSId,@EMSNumber,@MailMan,@MailManPhone,@Addressee,@AddresseePhone,"
                        + "@MailCompany,@MailContent,@Courier,@CourierPhone,@PmGetDate,@PmOperator,@PmPhone,@Remark,"
                        + "@IsNotice,@CustIsGet,@GetPerson,@GetDate,@IsDelete,@CreateDate,@CreateUser,@CustID,@RoomID,"
                        + "@CommID";
                    break;
                case DbParamtersEnum.Delete:
                    tDbParamters.CommandText = "Proc_HSPR_Express_Delete";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    tDbParamters.ProcParamters = "@EMSId";
                    break;
                case DbParamtersEnum.Filter:
                    tDbParamters.CommandText = "Proc_HSPR_Express_Filter";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    tDbParamters.ProcParamters = "@SQLEx";
                    strWhere = GetFilterFields();
                    tDbParamters.Add("SQLEx", strWhere, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // The key is added as Int here, where the other record classes use BigInt; the 0
            // comparison in GetFilterFields matches this int key.
            tDbParamters.Add("EMSId", Item.EMSId, System.Data.SqlDbType.Int);
            tDbParamters.Add("EMSNumber", Item.EMSNumber, 50);
            tDbParamters.Add("MailMan", Item.MailMan, 50);
            tDbParamters.Add("MailManPhone", Item.MailManPhone, 50);
            tDbParamters.Add("Addressee", Item.Addressee, 50);
            tDbParamters.Add("AddresseePhone", Item.AddresseePhone, 50);
            tDbParamters.Add("MailCompany", Item.MailCompany, 200);
            tDbParamters.Add("MailContent", Item.MailContent, 500);
            tDbParamters.Add("Courier", Item.Courier, 50);
            tDbParamters.Add("CourierPhone", Item.CourierPhone, 50);
            tDbParamters.Add("PmGetDate", Item.PmGetDate, System.Data.SqlDbType.DateTime);
            tDbParamters.Add("PmOperator", Item.PmOperator, 50);
            tDbParamters.Add("PmPhone", Item.PmPhone, 50);
            tDbParamters.Add("Remark", Item.Remark, 500);
            tDbParamters.Add("IsNotice", Item.IsNotice, System.Data.SqlDbType.Int);
            tDbParamters.Add("CustIsGet", Item.CustIsGet, System.Data.SqlDbType.Int);
            tDbParamters.Add("GetPerson", Item.GetPerson, 50);
            // GetDate and the pickup flag CustIsGet travel together with the other columns;
            // nothing here checks that they agree with each other.
            tDbParamters.Add("GetDate", Item.GetDate, System.Data.SqlDbType.DateTime);
            tDbParamters.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.Int);
            tDbParamters.Add("CreateDate", Item.CreateDate, System.Data.SqlDbType.DateTime);
            tDbParamters.Add("CreateUser", Item.CreateUser, 50);
            tDbParamters.Add("CustID", Item.CustID, System.Data.SqlDbType.BigInt);
            tDbParamters.Add("RoomID", Item.RoomID, System.Data.SqlDbType.BigInt);
            tDbParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            return tDbParamters;
        }
        
        private string GetFilterFields()
        {
            StringBuilder tSQL = new StringBuilder("");
            // Any nonzero EMSId adds a quoted condition. For example, 20 gives " And EMSId='20'".
            if (mItem.EMSId.Equals(0) == false)
            {
                tSQL.Append(" And EMSId='" + mItem.EMSId.ToString() + "'");
            }
            // SQLEx is appended unchanged. With EMSId 0 and SQLEx null the result is an empty
            // string.
            if (!(mItem.SQLEx == null))
            {
                tSQL.Append(mItem.SQLEx.ToString());
            }
            return tSQL.ToString();
        }
    }
}
