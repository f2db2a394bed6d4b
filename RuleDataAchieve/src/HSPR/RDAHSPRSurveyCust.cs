/*
 * Converts one surveyed customer record in Item into stored-procedure parameters. SQLParamters
 * picks the procedure and parameter name list for insert, update, delete or filter, then adds all
 * twelve fields of Item, which point to a survey type, a customer and an AccID. The filter
 * condition comes from GetFilterFields, which reads SCID and SQLEx from the same Item.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 调查客户
    /// </summary>
    public class RDAHSPRSurveyCust
    {
        /// <summary>
        /// Shared by the Item property and GetFilterFields; a null value makes both methods throw
        /// NullReferenceException.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRSurveyCust mItem;

        /// <summary>
        /// Starts with an empty record, so SCID is 0 until a caller sets it.
        /// </summary>
        public RDAHSPRSurveyCust()
        {
            Item = new TbHSPRSurveyCust();
        }

        /// <summary>
        /// 实体
        /// </summary>
        public TbHSPRSurveyCust Item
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
        /// 参数
        /// </summary>
        /// <param name="Type">类别，枚举</param>
        /// <returns>参数集合</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQL = new StringBuilder("");

            DbParamters list = new DbParamters();
            string SQLEx = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    list.CommandText = "Proc_HSPR_SurveyCust_Insert";
                    list.CommandType = CommandType.StoredProcedure;
                    // Insert and Update use the same twelve names, both starting with @SCID.
                    list.ProcParamters = "@SCID,@CommID,@SurveyTypeID,@CustID,@FixedTel,@MobilePhone,@LinkManTel,@AccessTime,@AccessUser,@Memo,@AccID,@OptionsValues";                    
                    break;
                case DbParamtersEnum.Update:
                    list.CommandText = "Proc_HSPR_SurveyCust_Update";
                    list.CommandType = CommandType.StoredProcedure;
                    list.ProcParamters = "@SCID,@CommID,@SurveyTypeID,@CustID,@FixedTel,@MobilePhone,@LinkManTel,@AccessTime,@AccessUser,@Memo,@AccID,@OptionsValues";                    
                    break;                 
                case DbParamtersEnum.Delete:
                    list.CommandText = "Proc_HSPR_SurveyCust_Delete";
                    list.CommandType = CommandType.StoredProcedure;
                    list.ProcParamters = "@SCID";
                    break;
                case DbParamtersEnum.Filter:
                    list.CommandText = "Proc_HSPR_SurveyCust_Filter";
                    list.CommandType = CommandType.StoredProcedure;
                    list.ProcParamters = "@SQLEx";
                    // Filter is the only case here that adds a parameter inside the switch: the
                    // text from GetFilterFields, with length 1000.
                    SQLEx= GetFilterFields();
                    list.Add("SQLEx", SQLEx,1000);
                    break;
            }

            // Added for every operation. SurveyTypeID, CustID and AccID are BigInt like the key,
            // and AccessTime is DateTime.
            list.Add("SCID", Item.SCID,SqlDbType.BigInt);
			list.Add("CommID", Item.CommID,SqlDbType.Int);
			list.Add("SurveyTypeID", Item.SurveyTypeID,SqlDbType.BigInt);
			list.Add("CustID", Item.CustID,SqlDbType.BigInt);
			list.Add("FixedTel", Item.FixedTel,50);
			list.Add("MobilePhone", Item.MobilePhone,50);
			list.Add("LinkManTel", Item.LinkManTel,50);
			list.Add("AccessTime", Item.AccessTime,SqlDbType.DateTime);
			list.Add("AccessUser", Item.AccessUser,50);
			list.Add("Memo", Item.Memo,1000);
			list.Add("AccID", Item.AccID,SqlDbType.BigInt);
			// OptionsValues is a single text field of length 200, while Memo allows 1000.
			list.Add("OptionsValues", Item.OptionsValues,200);

            return list;
        }

        private string GetFilterFields()
        {
            StringBuilder SQL = new StringBuilder("");

            // Any non-zero SCID adds a quoted clause, for example SCID 5 gives " And SCID='5'".
            if (mItem.SCID!=0)
            {
                SQL.Append(" And SCID='" + mItem.SCID.ToString() + "'");
            }
            // Appended after the SCID clause; SCID 5 with SQLEx " And CustID=8" yields " And
            // SCID='5' And CustID=8", and a zero SCID with null SQLEx gives an empty string.
            if (mItem.SQLEx != null)
            {
                SQL.Append(mItem.SQLEx.ToString());
            }
            return SQL.ToString();
        }
    }
}
