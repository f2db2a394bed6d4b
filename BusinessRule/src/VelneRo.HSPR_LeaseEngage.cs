/*
 * Covers lease transactions in two parts. The first part is the usual helper-driven insert,
 * update, delete by EngageID, filter and paging, plus a month-ordered listing from a stored
 * procedure. The second part handles uploaded rows: a check procedure returns a pass flag and a
 * message for one row, and a separate procedure inserts a row from the same identifying fields.
 * The check reads an output parameter through a prepared call on DAccess, so its calls must happen
 * in a fixed order.
 */
using System;
using DBComTables.TELTEVIA;
using RuleDataAchieve;
using RuleDataAchieve.HSPR;
using System.Data;
using KernelDev.DataAccess;
namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 租约交易笔数
        /// <summary>
        /// 增加
        /// </summary>
        public void HSPR_LeaseEngage_Base_Insert(ref TbHSPRLeaseEngage Item)
        {
            RDAHSPRLeaseEngage oRDA = new RDAHSPRLeaseEngage();
            oRDA.Item = Item;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(oPar);
            Dispose();
        }
        /// <summary>
        /// 修改
        /// </summary>
        public void HSPR_LeaseEngage_Base_Update(ref  TbHSPRLeaseEngage Item)
        {
            RDAHSPRLeaseEngage oRDA = new RDAHSPRLeaseEngage();
            oRDA.Item = Item;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(oPar);
            Dispose();
        }
        /// <summary>
        /// 删除
        /// </summary>
        public void HSPR_LeaseEngage_Base_Delete(Int64 EngageID)
        {
            RDAHSPRLeaseEngage oRDA = new RDAHSPRLeaseEngage();
            // Only EngageID is set on the fresh item before the delete parameters are built.
            oRDA.Item.EngageID = EngageID;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(oPar);
            Dispose();
        }
        /// <summary>
        /// 查询
        /// </summary>
        public DataTable HSPR_LeaseEngage_Base_Filter(ref TbHSPRLeaseEngage Item)
        {
            RDAHSPRLeaseEngage oRDA = new RDAHSPRLeaseEngage();
            oRDA.Item = Item;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(oPar);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 分页
        /// </summary>
        public DataTable HSPR_LeaseEngage_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable ds = null;
            string Selname = "view_HSPR_LeaseEngage_Filter";
            string Colname = "*";
            string orderfld = "EngageID";
            // Nowpage is 1, EngageID is both the sort field and the key field, and SQLEx is
            // appended after a single space.
            int Nowpage = 1;
            string ByRefSQLWhere = "";
            string maxfld = "EngageID";
            int BysetTop = 0;
            ByRefSQLWhere = " ";
            ByRefSQLWhere += SQLEx;

            ds = GetProcCutPages(out Counts, out pageCount, Selname, Colname, PageSize, PageNo, orderfld, Nowpage, ByRefSQLWhere, maxfld, BysetTop);
            return ds;
        }
        /// <summary>
        /// 查询月顺逆序排列的租约
        /// </summary>
        public DataTable HSPR_LeaseEngage_FilterMonth(int CommID, DateTime BeginDate, DateTime EndDate, Int64 ContID)
        {
            DbParamters oPar = new DbParamters();
            oPar.CommandText = "Proc_HSPR_LeaseEngage_FilterMonth";
            oPar.CommandType = System.Data.CommandType.StoredProcedure;
            // ContID is sent along with the community and the date range, and the procedure
            // decides how rows are ordered by month.
            oPar.ProcParamters = "@CommID,@BeginDate,@EndDate,@ContID";

            oPar.Add("CommID", CommID, SqlDbType.Int);
            oPar.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            oPar.Add("EndDate", EndDate, SqlDbType.DateTime);
            oPar.Add("ContID", ContID, SqlDbType.BigInt);

            // The table is returned undisposed; Dispose() is called on this object.
            DataTable dt = DAccess.DataTable(oPar);
            Dispose();
            return dt;
        }
        #endregion
        #region 账款流水上传
        /// <summary>
        /// 账款流水上传检验
        /// </summary>
        public string HSPR_LeaseEngage_InputExcelCheck(int CommID, string ContSign, string LeaseContName, string CustName, string RoomSigns,
            DateTime FeesDueDate, DateTime AccountsDueDate, DateTime FeesStateDate, DateTime FeesEndDate, decimal EngageAmount, out int IsPass)
        {
            // IsPass is given 0 first and is then overwritten from the output parameter once the
            // call has run.
            IsPass = 0;
            string retable = "";
            DbParamters oPar = new DbParamters();
            oPar.CommandText = "Proc_HSPR_LeaseEngage_InputExcelCheck";
            oPar.CommandType = System.Data.CommandType.StoredProcedure;
            // @IsPass is listed here but is not added with Add below; instead it is registered as
            // an output after PrepareCall.
            oPar.ProcParamters = "@CommID,@ContSign,@LeaseContName,@CustName,@RoomSigns,@FeesDueDate,@AccountsDueDate,@FeesStateDate," +
                "@FeesEndDate,@EngageAmount,@IsPass";

            oPar.Add("CommID", CommID, SqlDbType.Int);
            oPar.Add("ContSign", ContSign, 50);
            oPar.Add("LeaseContName", LeaseContName, 50);
            oPar.Add("CustName", CustName, 50);
            oPar.Add("RoomSigns", RoomSigns, 50);
            oPar.Add("FeesDueDate", FeesDueDate, SqlDbType.DateTime);
            oPar.Add("AccountsDueDate", AccountsDueDate, SqlDbType.DateTime);
            oPar.Add("FeesStateDate", FeesStateDate, SqlDbType.DateTime);
            oPar.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            oPar.Add("EngageAmount", EngageAmount, SqlDbType.Decimal);

            // Order matters here. PrepareCall sets up the command, RegisterOutParameter attaches
            // the output, DataTable() with no argument runs the prepared call, and only after that
            // can GetInt32 read IsPass.
            DAccess.PrepareCall(oPar);
            //返回特别参数无效，采用下面用法解决
            DAccess.RegisterOutParameter("@IsPass", SqlDbType.Int, 0);


            DataTable dt = DAccess.DataTable();
            IsPass = DAccess.GetInt32("IsPass");
            if (dt.Rows.Count > 0)
            {
                // Only the Result column of the first row is taken. No rows leaves an empty
                // string, and a DBNull Result also gives an empty string.
                retable = dt.Rows[0]["Result"].ToString();
            }
            dt.Dispose();
            Dispose();
            return retable;
        }
        /// <summary>
        /// 账款流水上传
        /// </summary>
        public void HSPR_LeaseEngage_InputExcel
            (int CommID, string UserCode, string ContSign, string LeaseContName, string CustName, string RoomSigns, DateTime FeesDueDate, DateTime AccountsDueDate,
            DateTime FeesStateDate, DateTime FeesEndDate, decimal EngageAmount, string EngageMemo)
        {
            // Takes the same row fields as the check above plus UserCode and EngageMemo. It
            // inserts without running the check or looking at IsPass, so the pass flag has to be
            // tested by the caller first.
            DbParamters oPar = new DbParamters();
            oPar.CommandText = "Proc_HSPR_LeaseEngage_InputExcel";
            oPar.CommandType = System.Data.CommandType.StoredProcedure;
            oPar.ProcParamters = "@CommID,@UserCode,@ContSign,@LeaseContName,@CustName,@RoomSigns,@FeesDueDate,@AccountsDueDate," +
                "@FeesStateDate,@FeesEndDate,@EngageAmount,@EngageMemo";

            oPar.Add("CommID", CommID, SqlDbType.Int);
            oPar.Add("UserCode", UserCode, 20);
            oPar.Add("ContSign", ContSign, 50);
            oPar.Add("LeaseContName", LeaseContName, 50);
            oPar.Add("CustName", CustName, 50);
            oPar.Add("RoomSigns", RoomSigns, 50);
            oPar.Add("FeesDueDate", FeesDueDate, SqlDbType.DateTime);
            oPar.Add("AccountsDueDate", AccountsDueDate, SqlDbType.DateTime);
            oPar.Add("FeesStateDate", FeesStateDate, SqlDbType.DateTime);
            oPar.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            oPar.Add("EngageAmount", EngageAmount, SqlDbType.Decimal);
            oPar.Add("EngageMemo", EngageMemo, 100);

            DAccess.Excute(oPar);
            Dispose();
        }
        #endregion
    }
}
