/*
 * Prepares stored-procedure calls for one fee-audit detail row held in Item, which carries
 * customer, room, dates, amounts and charging-standard fields. SQLParamters chooses the procedure
 * and parameter-name list for the operation. The Insert and Update lists differ: Insert adds the
 * standard and billing fields, while Update names the row's IID and the original amount. Every
 * record field is added regardless of operation, and Filter first adds a condition string that
 * GetFilterFields builds from IID and Item.SQLEx.
 */
using System;
using System.Linq;
using System.Text;
using DBComTables.Charges;
using KernelDev.DataAccess;
using System.Data;
using System.Data.SqlClient;

namespace RuleDataAchieve.Charges
{
    public class RDAHSPRAuditingFeesDetail
    {
        private TbHSPRAuditingFeesDetail mItem;

        public RDAHSPRAuditingFeesDetail()
        {
            // Gives the class a record from the start, so Item can be filled field by field before
            // SQLParamters is called.
            Item = new TbHSPRAuditingFeesDetail();
        }

        public TbHSPRAuditingFeesDetail Item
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
        //填充参数
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            DbParamters mPorc = new DbParamters();
            string SQLEx = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mPorc.CommandText = "Proc_HSPR_AuditingFeesDetail_Insert";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    // Insert does not name @IID, and it ends with the standard fields CorpStanID
                    // through StanMemo.
                    mPorc.ProcParamters = "@AuditID,@CommID,@CostID,@CustID,@RoomID,@FeesDueDate,@FeesStateDate,@FeesEndDate,@DueAmount,@StanFormula,@CalcAmount,@CalcStan,@CorpStanID,@StanID,@HandID,@MeterSign,@ChargeCycle,@AccountsDueDate,@StanMemo";
                    break;
                case DbParamtersEnum.Update:
                    mPorc.CommandText = "Proc_HSPR_AuditingFeesDetail_Update";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    // Update names @IID first, so it targets a single row. It also adds
                    // @OldDueAmount and @TakeWise, and it leaves out the standard fields that
                    // Insert sends.
                    mPorc.ProcParamters = "@IID,@AuditID,@CommID,@CostID,@CustID,@RoomID,@FeesDueDate,@FeesStateDate,@FeesEndDate,@DueAmount,@StanFormula,@CalcAmount,@CalcStan,@OldDueAmount,@TakeWise";
                    break;
                case DbParamtersEnum.Delete:
                    mPorc.CommandText = "Proc_HSPR_AuditingFeesDetail_Delete";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    // Delete picks the row by IID, not by AuditID.
                    mPorc.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    mPorc.CommandText = "Proc_HSPR_AuditingFeesDetail_Filter";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    mPorc.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    mPorc.Add("SQLEx", SQLEx, 1000);
                    break;
                // UpdateState, and any value with no case of its own, set no procedure name but
                // still receive every field parameter.
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // IID is added on every call, including Insert, whose name list does not mention it.
            mPorc.Add("IID", Item.IID, System.Data.SqlDbType.BigInt); //ID
            mPorc.Add("AuditID", Item.AuditID, System.Data.SqlDbType.BigInt); //交易ID
            mPorc.Add("CommID", Item.CommID, System.Data.SqlDbType.Int); //项目ID
            mPorc.Add("CostID", Item.CostID, System.Data.SqlDbType.BigInt); //费用性质ID
            mPorc.Add("CustID", Item.CustID, System.Data.SqlDbType.BigInt); //客户ID
            mPorc.Add("RoomID", Item.RoomID, System.Data.SqlDbType.BigInt); //房间ID
            mPorc.Add("FeesDueDate", Item.FeesDueDate, System.Data.SqlDbType.DateTime); //应收日期
            mPorc.Add("FeesStateDate", Item.FeesStateDate, System.Data.SqlDbType.DateTime); //费用开始日
            mPorc.Add("FeesEndDate", Item.FeesEndDate, System.Data.SqlDbType.DateTime); //费用结束日
            mPorc.Add("DueAmount", Item.DueAmount, System.Data.SqlDbType.Decimal); //应收金额
            mPorc.Add("StanFormula", Item.StanFormula, 20); //屏蔽公式
            mPorc.Add("CalcAmount", Item.CalcAmount, 50); //元/平方米 元/套
            mPorc.Add("CalcStan", Item.CalcStan, 50); //标准计算式
            // OldDueAmount and TakeWise appear only in the Update list; the other operations
            // receive them without naming them.
            mPorc.Add("OldDueAmount", Item.OldDueAmount, System.Data.SqlDbType.Decimal); //原始应收金额
            mPorc.Add("TakeWise", Item.TakeWise, System.Data.SqlDbType.SmallInt); //是否计费（能耗 |0不计费1计费）
            mPorc.Add("CorpStanID", Item.CorpStanID, System.Data.SqlDbType.BigInt); //协议标准ID
            mPorc.Add("StanID", Item.StanID, System.Data.SqlDbType.BigInt); //标准ID
            mPorc.Add("HandID", Item.HandID, System.Data.SqlDbType.BigInt); //标准计费录入形式ID
            mPorc.Add("MeterSign", Item.MeterSign, 10); //是否公共用电
            mPorc.Add("ChargeCycle", Item.ChargeCycle, System.Data.SqlDbType.Int); //收费周期
            mPorc.Add("AccountsDueDate", Item.AccountsDueDate, System.Data.SqlDbType.DateTime); //账单日
            mPorc.Add("StanMemo", Item.StanMemo, 200); //标准注释
            return mPorc;
        }
        //生成查询字段
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            // IID zero adds no ID clause. IID 9 gives " And IID= 9 ", with a space on both sides
            // of the number.
            if (mItem.IID != 0)
            {
                sb.Append(" And IID= " + mItem.IID.ToString() + " ");
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended after that trailing space, so IID 9 with SQLEx "And CommID=2"
                // still reads " And IID= 9 And CommID=2".
                sb.Append(mItem.SQLEx.ToString());
            }
            // Returns "" when IID is zero and SQLEx is null.
            return sb.ToString();
        }
    }
}
