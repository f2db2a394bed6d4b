/*
 * Follows the AuditingPre pattern for a second header type keyed by AuditID. The insert gets a
 * number from the GetMaxNum command of RDAHSPRAuditingWaiv, stores it in the item and returns it.
 * Update, delete and filter pass the item or the key to the same kind of source object. The detail
 * insert/update procedure takes community, customer, room, cost, fees and waiv identifiers with a
 * year and month, and returns an IID. The detail audit procedure takes an IID with AuditID, CommID
 * and OffsetID. Every method except the private GetMaxNum and the paging method calls Dispose()
 * after its database call.
 */
using System;
using System.Data;
using DBComTables;
using DBComTables.Charges;
using RuleDataAchieve;
using RuleDataAchieve.Charges;
using KernelDev.DataAccess;
using BusinessRule;


namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 凭表核销 - Base - 增加
        /// </summary>
        public long HSPR_AuditingWaiv_Base_Insert(ref TbHSPRAuditingWaiv Item)
        {
            // AuditID is set on Item before Source.Item is assigned, so the insert command
            // includes it. A failed lookup gives 0, which is then inserted and returned.
            long AuditID = HSPR_AuditingWaiv_GetMaxNum(Item.CommID, "");
            Item.AuditID = AuditID;
            RDAHSPRAuditingWaiv Source = new RDAHSPRAuditingWaiv();
            Source.Item = Item;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(paras);
            Dispose();
            return AuditID;
        }

        /// <summary>
        /// 凭表核销 - Base - 修改
        /// </summary>
        public void HSPR_AuditingWaiv_Base_Update(ref TbHSPRAuditingWaiv Item)
        {
            RDAHSPRAuditingWaiv Source = new RDAHSPRAuditingWaiv();
            Source.Item = Item;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(paras);
            Dispose();
        }

        /// <summary>
        /// 凭表核销 - Base - 删除
        /// </summary>
        public void HSPR_AuditingWaiv_Base_Delete(long AuditID)
        {
            RDAHSPRAuditingWaiv Source = new RDAHSPRAuditingWaiv();
            // Only AuditID is set before the Delete command is built.
            Source.Item.AuditID = AuditID;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(paras);
            Dispose();
        }

        /// <summary>
        /// 凭表核销 - Base - 条件查询
        /// </summary>
        public DataTable HSPR_AuditingWaiv_Base_Filter(ref TbHSPRAuditingWaiv Item)
        {
            RDAHSPRAuditingWaiv Source = new RDAHSPRAuditingWaiv();
            Source.Item = Item;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(paras);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 减免盈利预处理 - 获取当前编号最大值（视图有Null值）
        /// </summary>
        private long HSPR_AuditingWaiv_GetMaxNum(int CommID, string strSQL)
        {
            long iCurrNum = 0;
            RDAHSPRAuditingWaiv Source = new RDAHSPRAuditingWaiv();
            Source.Item.CommID = CommID;
            Source.Item.SQLEx = strSQL;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(paras);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // The cell is converted through its string form: "42" gives 42, while DBNull
                    // becomes "" and the caught FormatException keeps 0.
                    iCurrNum = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch { }
            }
            // Only the table is disposed; the calling insert calls Dispose() after its own
            // command.
            dt.Dispose();
            return iCurrNum;
        }

        /// <summary>
        /// 凭表核销 - 分页
        /// </summary>
        public DataTable HSPR_AuditingWaiv_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string strTables = "view_HSPR_AuditingWaiv_Filter";
            string strFields = "*";
            string strFieldReturn = "AuditID";
            // Uses AuditID with isAutoFieldReturn 1, the same settings as the AuditingPre header
            // paging.
            int isAutoFieldReturn = 1;
            string strWhere = "";
            string orderFields = "AuditID";
            int sortType = 0;
            // SQLEx is used unchanged after one space, so a null value gives " ".
            strWhere = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTables, strFields, PageSize, PageNo, strFieldReturn, isAutoFieldReturn, strWhere, orderFields, sortType);
            return dt;
        }

        /// <summary>
        /// 凭证核销明细 - 插入/更新
        /// </summary>
        public long HSPR_AuditingWaivDetail_InsUpdate(long AuditID, int CommID, long CustID, long RoomID, long CostID, long FeesID, long WaivID, int CreYear, int CreMonth)
        {
            long IID = 0;
            DbParamters paras = new DbParamters();
            paras.CommandText = "Proc_HSPR_AuditingWaivDetail_InsUpdate";
            paras.CommandType = CommandType.StoredProcedure;
            // The nine names here match the nine Add calls below, in order.
            paras.ProcParamters = "@AuditID,@CommID,@CustID,@RoomID,@CostID,@FeesID,@WaivID,@CreYear,@CreMonth";
            paras.Add("AuditID", AuditID, SqlDbType.BigInt);
            paras.Add("CommID", CommID, SqlDbType.Int);
            paras.Add("CustID", CustID, SqlDbType.BigInt);
            paras.Add("RoomID", RoomID, SqlDbType.BigInt);
            paras.Add("CostID", CostID, SqlDbType.BigInt);
            paras.Add("FeesID", FeesID, SqlDbType.BigInt);
            paras.Add("WaivID", WaivID, SqlDbType.BigInt);
            paras.Add("CreYear", CreYear, SqlDbType.Int);
            paras.Add("CreMonth", CreMonth, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(paras);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // The IID is read from the column named IID, not from the first column as in
                    // the AuditingPre detail method. If that column is missing, the lookup throws
                    // and the catch keeps 0, as it also does for a DBNull or non-numeric value.
                    IID = Convert.ToInt64(dt.Rows[0]["IID"].ToString());
                }
                catch { }
            }
            dt.Dispose();
            Dispose();
            return IID;
        }

        /// <summary>
        /// 凭证核销明细 - 过程
        /// </summary>
        public void HSPR_AuditingWaivDetail_Audit(long IID, long AuditID, int CommID, long OffsetID)
        {
            DbParamters paras = new DbParamters();
            paras.CommandText = "Proc_HSPR_AuditingWaivDetail_Audit";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@IID,@AuditID,@CommID,@OffsetID";
            paras.Add("IID", IID, SqlDbType.BigInt);
            paras.Add("AuditID", AuditID, SqlDbType.BigInt);
            paras.Add("CommID", CommID, SqlDbType.Int);
            paras.Add("OffsetID", OffsetID, SqlDbType.BigInt);
            // The four values are passed as inputs only, and no result is read back.
            DAccess.Excute(paras);
            Dispose();
        }

        /// <summary>
        /// 凭表核销 - 删除上次的 - 按登录员
        /// </summary>
        public void HSPR_AuditingWaiv_DelHis(int CommID)
        {
            RDAHSPRAuditingWaiv Source = new RDAHSPRAuditingWaiv();
            Source.Item.CommID = CommID;
            // Only CommID is set before the DeleteMain command is built, while Base_Delete sets
            // only AuditID.
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(paras);
            Dispose();
        }
    }
}
