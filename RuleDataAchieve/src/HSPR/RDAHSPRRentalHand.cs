/*
 * Builds stored-procedure call data for one TbHSPRRentalHand record, which holds buyer, vendor,
 * signing-date, rent-period and amount fields tied to a RentalID. SQLParamters selects the
 * procedure name and parameter-name list for the operation. It then adds every Item field. Filter
 * and GetMaxNum also get a SQLEx condition from GetFilterFields. Set Item's fields before calling
 * SQLParamters, since values are taken from Item at that point.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;


namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRRentalHand
    {
        /// <summary>
        /// Backing field for Item. GetFilterFields reads it directly, so it sees the same record
        /// SQLParamters reads.
        /// </summary>
        private TbHSPRRentalHand mItem;

        /// <summary>
        /// An empty record is created up front so Item is not null before a caller assigns one.
        /// </summary>
        public RDAHSPRRentalHand()
        {
            Item = new TbHSPRRentalHand();
        }

        /// <summary>
        /// 表 TbHSPRRentalHand 的实例
        /// </summary>
         public TbHSPRRentalHand Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 获取对象方法参数集合
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SB = new StringBuilder("");
            DbParamters paramters = new DbParamters();
            string strSQLEx = "";

            // Only the command text and name list depend on Type. Every case, including
            // UpdateState, continues to the full set of Add calls.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                     paramters.CommandText = "Proc_HSPR_RentalHand_Insert";
                    paramters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share this list. It matches the Add calls below one for
                    // one, in order, ending with RentAmount.
                    paramters.ProcParamters = "@HandID,@CommID,@RentalID,@Buyer,@BuyerTel,@Vender,@VenderTel,@PaperSign,@WorkUnit,@SignDate,@RentStartDate,@RentEndDate,@RentPayproid,@RentMode,@RentAmount";
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_HSPR_RentalHand_Update";
                    paramters.CommandType = CommandType.StoredProcedure;
                    paramters.ProcParamters = "@HandID,@CommID,@RentalID,@Buyer,@BuyerTel,@Vender,@VenderTel,@PaperSign,@WorkUnit,@SignDate,@RentStartDate,@RentEndDate,@RentPayproid,@RentMode,@RentAmount";
                    break;
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_HSPR_RentalHand_Delete";
                    paramters.CommandType = CommandType.StoredProcedure;
                    // A delete needs only HandID.
                    paramters.ProcParamters = "@HandID";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_HSPR_RentalHand_Filter";
                    paramters.CommandType = CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    // Filter adds SQLEx, sized 1000, ahead of the field values.
                    strSQLEx = GetFilterFields();
                    paramters.Add("SQLEx", strSQLEx, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    paramters.CommandText = "Proc_HSPR_RentalHand_GetMaxNum";
                    paramters.CommandType = CommandType.StoredProcedure;
                    // GetMaxNum names @CommID and @SQLEx, reusing the Filter condition, so CommID
                    // must be set on Item as well.
                    paramters.ProcParamters = "@CommID,@SQLEx";
                    strSQLEx = GetFilterFields();
                    paramters.Add("SQLEx", strSQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;

            }

            // RentalID links this record to a TbHSPRRental row by value. Party names are sized 50,
            // phone numbers 20, and the start and end dates are passed as DateTime.
            paramters.Add("HandID", Item.HandID, System.Data.SqlDbType.BigInt);
            paramters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            paramters.Add("RentalID", Item.RentalID, System.Data.SqlDbType.BigInt);
            paramters.Add("Buyer", Item.Buyer, 50);
            paramters.Add("BuyerTel", Item.BuyerTel, 20);
            paramters.Add("Vender", Item.Vender, 50);
            paramters.Add("VenderTel", Item.VenderTel, 20);
            paramters.Add("PaperSign", Item.PaperSign, 30);
            paramters.Add("WorkUnit", Item.WorkUnit, 30);
            paramters.Add("SignDate", Item.SignDate, System.Data.SqlDbType.DateTime);
            paramters.Add("RentStartDate", Item.RentStartDate, System.Data.SqlDbType.DateTime);
            paramters.Add("RentEndDate", Item.RentEndDate, System.Data.SqlDbType.DateTime);
            paramters.Add("RentPayproid", Item.RentPayproid, 20);
            // RentMode is sized 10 here, compared with 30 in RDAHSPRRental's RentMode.
            paramters.Add("RentMode", Item.RentMode, 10);
            paramters.Add("RentAmount", Item.RentAmount, System.Data.SqlDbType.Decimal);
            return paramters;
        }

        /// <summary>
        /// 获取SQL语句过滤条件
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder outFilterFields = new StringBuilder("");
            // A HandID of 0 adds no key clause. Example: HandID 5 with a null SQLEx gives " And
            // HandID='5'".
            if (mItem.HandID != 0)
            {
                outFilterFields.Append(" And HandID='" + mItem.HandID.ToString() + "'");
            }

            // SQLEx is appended after the key clause exactly as set, so it should start with "
            // And".
            if (mItem.SQLEx != null)
            {
                outFilterFields.Append(mItem.SQLEx.ToString());
            }
            return outFilterFields.ToString();
        }
    }
}
