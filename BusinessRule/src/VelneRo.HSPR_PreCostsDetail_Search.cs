/*
 * Wraps the advance-receipt detail queries, date updates, Excel import and a pre-search call as
 * methods on the shared VelneRo partial class, each of which builds a DbParamters set and hands it
 * to DAccess. Two pagers pass fixed view, key and order settings plus a caller's SQLEx fragment to
 * GetProcCutPages. The filter methods and date updaters either name a stored procedure directly or
 * let an RDA object build the parameters. The Excel check registers an output parameter before
 * running and reads it afterwards, so its call order matters. Every method calls Dispose() after
 * its DAccess work and before returning.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables;
using RuleDataAchieve;


namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 预收款明细表
        /// <summary>
        /// 预收款明细分页显示
        /// </summary>
        public DataTable HSPR_PreCostsDetail_Search_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Fixed paging settings: the view is read with all columns, keyed and ordered by
            // RecdID, with Mode 1 and Type 0; only SQLEx varies from call to call.
            DataTable objData = null;
            string TableName = "view_HSPR_PreCostsDetail_SearchFilter";
            string strShowColName = "*";
            string strKeyColName = "RecdID";
            int Mode = 1;
            string Options = "";
            string strOrderKeyColName = "RecdID";
            int Type = 0;
            // SQLEx is passed through as the options text behind one leading space, so an empty
            // SQLEx yields just a single space.
            Options = " " + SQLEx;
            // The out arguments go to GetProcCutPages in the order Counts, pageCount, the reverse
            // of this method's own signature; keep that order when editing the call.
            objData = this.GetProcCutPages(out Counts, out pageCount, TableName, strShowColName, PageSize, PageNo, strKeyColName, Mode, Options, strOrderKeyColName, Type);
            return objData;
        }
        /// <summary>
        /// 预收款明细分页显示
        /// </summary>
        public DataTable HSPR_PreCostsDetail_MultiSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize, string strFlag)
        {
            DataTable objData = null;
            // strFlag is appended to the view name, so a flag of "2" reads
            // view_HSPR_PreCostsDetail_MultiSearchFilter2 and an empty flag reads the base view
            // name, which means the flag has to form the name of an existing view.
            string TableName = "view_HSPR_PreCostsDetail_MultiSearchFilter" + strFlag;
            string strShowColName = "*";
            string strKeyColName = "RecdID";
            int Mode = 1;
            string Options = "";
            string strOrderKeyColName = "RecdID";
            int Type = 0;
            Options = " " + SQLEx;
            objData = this.GetProcCutPages(out Counts, out pageCount, TableName, strShowColName, PageSize, PageNo, strKeyColName, Mode, Options, strOrderKeyColName, Type);
            return objData;
        }
        /// <summary>
        /// 预收款明细筛选
        /// </summary>
        public DataTable HSPR_PreCostsDetail_SearchFilter(string strSQL)
        {
            // The RDA object builds the SearchFilter parameters from its Item, of which only SQLEx
            // is set here; rda.Item is used straight after construction, so the constructor has to
            // supply it.
            RuleDataAchieve.Charges.RDAHSPRPreCostsDetail rda = new RuleDataAchieve.Charges.RDAHSPRPreCostsDetail();
            rda.Item.SQLEx = strSQL;

            DbParamters DbParam = rda.SQLParamters(DbParamtersEnum.SearchFilter);
            DataTable dt = DAccess.DataTable(DbParam);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 多条件查询
        /// </summary>
        public DataTable HSPR_PreCostsDetail_MultiSearchFilter(string SQLEx, string Flag)
        {
            // The stored procedure receives SQLEx with length 4000 and Flag with length 30;
            // ProcParamters names them with the @ prefix while Add takes them without it.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_PreCostsDetail_MultiSearchFilter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@SQLEx,@Flag";
            Paramters.Add("SQLEx", SQLEx, 4000);
            Paramters.Add("Flag", Flag, 30);
            DataTable objDT = DAccess.DataTable(Paramters);
            Dispose();
            return objDT;
        }

        /// <summary>
        /// 预存日期邦定
        /// </summary>
        public void HSPR_PreCostsDetail_UpdateDate(Int64 RecdID, string PrecDate)
        {
            // PrecDate comes in as a string but is declared DateTime to the procedure, so the
            // caller has to pass text that holds a date; nothing is returned.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_PreCostsDetail_UpdateDate";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@RecdID,@PrecDate";
            Paramters.Add("RecdID", RecdID, SqlDbType.BigInt);
            Paramters.Add("PrecDate", PrecDate, SqlDbType.DateTime);
            DAccess.Excute(Paramters);
            Dispose();
        }
        /// <summary>
        /// 余额冲销预存日期邦定
        /// </summary>
        public void HSPR_OffsetPre_UpdateDate(Int64 OffsetID, string PreDate)
        {
            // Same shape as the detail date update, keyed by OffsetID and setting PreDate through
            // its own procedure.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_OffsetPre_UpdateDate";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@OffsetID,@PreDate";
            Paramters.Add("OffsetID", OffsetID, SqlDbType.BigInt);
            Paramters.Add("PreDate", PreDate, SqlDbType.DateTime);
            DAccess.Excute(Paramters);
            Dispose();
        }

        /// <summary>
        /// 余额冲销减免日期邦定
        /// </summary>
        public void HSPR_OffsetWaiv_UpdateDate(Int64 OffsetID, string WaivDate)
        {
            // Third date setter, differing from the offset one above only in procedure name and
            // the WaivDate parameter.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_OffsetWaiv_UpdateDate";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@OffsetID,@WaivDate";
            Paramters.Add("OffsetID", OffsetID, SqlDbType.BigInt);
            Paramters.Add("WaivDate", WaivDate, SqlDbType.DateTime);
            DAccess.Excute(Paramters);
            Dispose();
        }

        #endregion

        #region EXCLE导入
        /// <summary>
        /// Excel 导入预缴费
        /// </summary>
        public void HSPR_PreCosts_InputExcel(int CommID,
            string LiveTypeName,
            string CustName,
            string BuildName,
            string RoomSign,
            int CostSNum,
            string CostName,
            DateTime PrecDate,
            decimal PrecAmount,
            string PrecMemo,
            string UserCode,
            string ParkName)
        {
            // Sends one imported row to the import procedure; each string parameter carries its
            // own length value, for example 20 for LiveTypeName and 300 for ParkName, and no
            // result is read back.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_PreCosts_InputExcel";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@LiveTypeName,@CustName,@BuildName,@RoomSign,@CostSNum,@CostName,@PrecDate,@PrecAmount,@PrecMemo,@UserCode,@ParkName";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("LiveTypeName", LiveTypeName, 20);
            Paramters.Add("CustName", CustName, 50);
            Paramters.Add("BuildName", BuildName, 100);
            Paramters.Add("RoomSign", RoomSign, 100);
            Paramters.Add("CostSNum", CostSNum, SqlDbType.Int);
            Paramters.Add("CostName", CostName, 30);
            Paramters.Add("PrecDate", PrecDate, SqlDbType.DateTime);
            Paramters.Add("PrecAmount", PrecAmount, SqlDbType.Decimal);
            Paramters.Add("PrecMemo", PrecMemo, 30);
            Paramters.Add("UserCode", UserCode, 20);
            Paramters.Add("ParkName", ParkName, 300);
            DAccess.Excute(Paramters);
            Dispose();
        }

        /// <summary>
        /// Excel 导入预缴费验证数据准确性
        /// </summary>
        public string HSPR_PreCosts_InputExcelCheck(int CommID,
            string LiveTypeName,
            string CustName,
            string BuildName,
            string RoomSign,
            int CostSNum,
            string CostName,
            DateTime PrecDate,
            decimal PrecAmount,
            string PrecMemo,
            string UserCode,
            out Int32 IsPass,
            string ParkName)
        {
            // IsPass is set to 0 first because an out parameter has to be assigned on every path;
            // the procedure's output replaces it below.
            IsPass = 0;
            string strResult = "";
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_PreCosts_InputExcelCheck";
            Paramters.CommandType = CommandType.StoredProcedure;
            // @IsPass is named in the procedure list but not added with Add; instead it is
            // registered as an output parameter after PrepareCall.
            Paramters.ProcParamters = "@CommID,@LiveTypeName,@CustName,@BuildName,@RoomSign,@CostSNum,@CostName,@PrecDate,@PrecAmount,@PrecMemo,@UserCode,@IsPass,@ParkName";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("LiveTypeName", LiveTypeName, 20);
            Paramters.Add("CustName", CustName, 50);
            Paramters.Add("BuildName", BuildName, 100);
            Paramters.Add("RoomSign", RoomSign, 100);
            Paramters.Add("CostSNum", CostSNum, SqlDbType.Int);
            Paramters.Add("CostName", CostName, 30);
            Paramters.Add("PrecDate", PrecDate, SqlDbType.DateTime);
            Paramters.Add("PrecAmount", PrecAmount, SqlDbType.Decimal);
            Paramters.Add("PrecMemo", PrecMemo, 30);
            Paramters.Add("UserCode", UserCode, 20);
            Paramters.Add("ParkName", ParkName, 3000);
            // PrepareCall must come first, then RegisterOutParameter, then the argument-free
            // DataTable() that runs the prepared call; only after that can GetInt32 read IsPass.
            DAccess.PrepareCall(Paramters);
            DAccess.RegisterOutParameter("@IsPass", SqlDbType.Int, 0);
            DataTable objDT = DAccess.DataTable();
            IsPass = DAccess.GetInt32("IsPass");
            // Only the first row's Result column is returned; with no rows the method returns an
            // empty string while IsPass still holds the output value.
            if (objDT.Rows.Count > 0)
            {
                strResult = objDT.Rows[0]["Result"].ToString();
            }
            objDT.Dispose();
            Dispose();
            return strResult;
        }
        #endregion


        /// <summary>
        /// 预收款
        /// </summary>
        public void HSPR_PreCosts_PreSearch(int CommID, long CostID)
        {
            // Runs the pre-search procedure for one community and cost item and reads nothing
            // back.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_PreCosts_PreSearch";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@CostID";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("CostID", CostID, SqlDbType.BigInt);
            DAccess.Excute(Paramters);
            Dispose();
        }
    }
}
