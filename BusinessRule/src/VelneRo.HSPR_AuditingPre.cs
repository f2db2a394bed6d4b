/*
 * Manages header records keyed by AuditID, their detail lines, and the stored-procedure steps that
 * act on them. Before an insert, the code runs the GetMaxNum command of RDAHSPRAuditingPre for the
 * item's CommID and stores the result as AuditID, so the new row and the returned value share that
 * key. HSPR_AuditingPre_Audit returns an OffsetID read from an output parameter. The two detail
 * Audit methods take an AuditID and an OffsetID as arguments. DelHis builds its delete from CommID
 * alone. Every method except GetMaxNum and CutPage calls Dispose() after its database work.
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
        public long HSPR_AuditingPre_Base_Insert(ref TbHSPRAuditingPre Item)
        {
            // The number is fetched before the insert and written into Item.AuditID before Item
            // goes to the source, so the insert command carries it; because Item is passed by ref,
            // the caller's Item holds it afterwards too. If the lookup gives nothing usable, the
            // number is 0.
            long AuditID = HSPR_AuditingPre_GetMaxNum(Item.CommID, "");
            Item.AuditID = AuditID;
            RDAHSPRAuditingPre Source = new RDAHSPRAuditingPre();
            Source.Item = Item;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(paras);
            Dispose();
            return AuditID;
        }

        /// <summary>
        /// 凭表核销 - Base - 修改
        /// </summary>
        public void HSPR_AuditingPre_Base_Update(ref TbHSPRAuditingPre Item)
        {
            RDAHSPRAuditingPre Source = new RDAHSPRAuditingPre();
            Source.Item = Item;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(paras);
            Dispose();
        }

        /// <summary>
        /// 凭表核销 - Base - 删除
        /// </summary>
        public void HSPR_AuditingPre_Base_Delete(long AuditID)
        {
            RDAHSPRAuditingPre Source = new RDAHSPRAuditingPre();
            Source.Item.AuditID = AuditID;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(paras);
            Dispose();
        }

        /// <summary>
        /// 凭表核销 - Base - 条件查询
        /// </summary>
        public DataTable HSPR_AuditingPre_Base_Filter(ref TbHSPRAuditingPre Item)
        {
            RDAHSPRAuditingPre Source = new RDAHSPRAuditingPre();
            Source.Item = Item;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(paras);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 凭表核销 - 获取当前编号最大值（视图有Null值）
        /// </summary>
        private long HSPR_AuditingPre_GetMaxNum(int CommID, string strSQL)
        {
            // Starts at 0 and stays 0 when the query returns no rows or the first cell cannot be
            // converted.
            long iCurrNum = 0;
            RDAHSPRAuditingPre Source = new RDAHSPRAuditingPre();
            Source.Item.CommID = CommID;
            Source.Item.SQLEx = strSQL;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(paras);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // The first cell is converted through its string form: 17 becomes "17" and
                    // then 17. A DBNull cell becomes "", Convert.ToInt64 throws FormatException,
                    // and the empty catch leaves 0.
                    iCurrNum = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch { }
            }
            // Only the DataTable is disposed here; the public insert that calls this helper calls
            // Dispose() after its own command.
            dt.Dispose();
            return iCurrNum;
        }

        /// <summary>
        /// 凭表核销 - 分页
        /// </summary>
        public DataTable HSPR_AuditingPre_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string strTables = "view_HSPR_AuditingPre_Filter";
            string strFields = "*";
            string strFieldReturn = "AuditID";
            // Passes 1 for isAutoFieldReturn with AuditID as the return field, unlike the detail
            // paging methods that pass 0; the effect of the flag is decided inside
            // GetProcCutPages.
            int isAutoFieldReturn = 1;
            string strWhere = "";
            string orderFields = "AuditID";
            int sortType = 0;
            strWhere = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTables, strFields, PageSize, PageNo, strFieldReturn, isAutoFieldReturn, strWhere, orderFields, sortType);
            return dt;
        }

        /// <summary>
        /// 凭表核销 - 核销
        /// 自动往下执行：创建总凭证、明细凭证、更新对方单位、抵顶月份
        /// </summary>
        public long HSPR_AuditingPre_Audit(int CommID, long AuditID, int IsAuditing, string AuditUserCode, string AuditUserRoles)
        {
            long OffsetID = 0;
            DbParamters paras = new DbParamters();
            paras.CommandText = "Proc_HSPR_AuditingPre_Audit";
            paras.CommandType = CommandType.StoredProcedure;
            // The names in ProcParamters match the Add calls below in name and order.
            paras.ProcParamters = "@AuditID,@IsAuditing,@AuditUserCode,@AuditUserRoles";
            paras.Add("AuditID", AuditID, SqlDbType.BigInt);
            paras.Add("IsAuditing", IsAuditing, SqlDbType.SmallInt);
            paras.Add("AuditUserCode", AuditUserCode, 20);
            paras.Add("AuditUserRoles", AuditUserRoles, 1000);
            // The call is set up in steps: PrepareCall with the input parameters,
            // RegisterOutParameter for @OffsetID, then DataTable() with no arguments to run it.
            // The output value is read only after that run.
            DAccess.PrepareCall(paras);
            DAccess.RegisterOutParameter("@OffsetID", SqlDbType.BigInt, 0);
            DataTable dt = DAccess.DataTable();
            try
            {
                // If reading OffsetID throws, the empty catch keeps 0, so 0 comes back both when
                // the procedure set 0 and when the read failed.
                OffsetID = DAccess.GetInt64("OffsetID");
            }
            catch
            {
            }
            Dispose();
            return OffsetID;
        }

        /// <summary>
        /// 凭证核销明细 - 插入/更新
        /// </summary>
        public long HSPR_AuditingPreDetail_InsUpdate(long AuditID, long FeesID, int CreYear, int CreMonth)
        {
            long IID = 0;
            DbParamters paras = new DbParamters();
            paras.CommandText = "Proc_HSPR_AuditingPreDetail_InsUpdate";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@AuditID,@FeesID,@CreYear,@CreMonth";
            paras.Add("AuditID", AuditID, SqlDbType.BigInt);
            paras.Add("FeesID", FeesID, SqlDbType.BigInt);
            paras.Add("CreYear", CreYear, SqlDbType.Int);
            paras.Add("CreMonth", CreMonth, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(paras);
            // The IID is taken from the first cell of the first result row; no rows, or a cell
            // that cannot be converted, leaves 0.
            if (dt.Rows.Count > 0)
            {
                try
                {
                    IID = Convert.ToInt64(dt.Rows[0][0].ToString());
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
        public void HSPR_AuditingPreDetail_AuditAll(long FeesID, long AuditID, long OffsetID)
        {
            DbParamters paras = new DbParamters();
            paras.CommandText = "Proc_HSPR_AuditingPreDetail_AuditAll";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@FeesID,@AuditID,@OffsetID";
            paras.Add("FeesID", FeesID, SqlDbType.BigInt);
            paras.Add("AuditID", AuditID, SqlDbType.BigInt);
            paras.Add("OffsetID", OffsetID, SqlDbType.BigInt);
            // The three IDs are passed as inputs only, and no result is read back.
            DAccess.Excute(paras);
            Dispose();
        }

        /// <summary>
        /// 凭证核销明细 - 过程
        /// </summary>
        public void HSPR_AuditingPreDetail_Audit(long IID, long AuditID, long OffsetID)
        {
            DbParamters paras = new DbParamters();
            paras.CommandText = "Proc_HSPR_AuditingPreDetail_Audit";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@IID,@AuditID,@OffsetID";
            paras.Add("IID", IID, SqlDbType.BigInt);
            paras.Add("AuditID", AuditID, SqlDbType.BigInt);
            paras.Add("OffsetID", OffsetID, SqlDbType.BigInt);
            DAccess.Excute(paras);
            Dispose();
        }

        /// <summary>
        /// 凭证核销明细 - 条件查询
        /// </summary>
        public DataTable HSPR_AuditingPreDetail_FilterCount(long AuditID)
        {
            DbParamters paras = new DbParamters();
            paras.CommandText = "Proc_HSPR_AuditingPreDetail_FilterCount";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@AuditID";
            paras.Add("AuditID", AuditID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(paras);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 凭表核销预处理数据 - 删除上次的 - 按登录员
        /// </summary>
        public void HSPR_AuditingPre_DelHis(int CommID)
        {
            RDAHSPRAuditingPre Source = new RDAHSPRAuditingPre();
            Source.Item.CommID = CommID;
            // Only CommID is set before the DeleteMain command is built, while Base_Delete sets
            // only AuditID.
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(paras);
            Dispose();
        }
    }
}
