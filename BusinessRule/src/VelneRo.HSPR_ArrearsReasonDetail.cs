/*
 * Wraps stored procedures over arrears-reason detail rows. Each method fills a new KernelDev
 * DbParamters with a procedure name, a comma-separated parameter list and typed values. It passes
 * that to the shared DAccess, then calls this.Dispose() once the call has returned. Six update
 * methods share the key ArrearsID, CommID and three date strings and differ mainly in the
 * procedure they name. Filter and Statist return the procedure's DataTable, and CutPage pages a
 * view picked by a suffix through GetProcCutPages. The IsSel and UpdateSel methods write selection
 * flags and reason fields.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace BusinessRule
{
    public partial class VelneRo
    {

        /// <summary>
        /// Sends ArrearsID, CommID, both fee-due dates, the cut-off date and IsHis to its procedure
        /// and returns nothing. The three dates arrive as strings but are tagged
        /// SqlDbType.DateTime. IsHis is the one parameter this update takes beyond the five its
        /// sibling updates share.
        /// </summary>
        public void HSPR_ArrearsReasonDetail_OffsetWaivDelUpdate(long ArrearsID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int IsHis)
        {
             KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_HSPR_ArrearsReasonDetail_OffsetWaivDelUpdate";
            cmd.CommandType = CommandType.StoredProcedure;
            // ProcParamters names the same six values as the Add calls below, each with an @
            // prefix and in the same order. The list and the Add calls are kept in step by hand,
            // so adding a parameter means changing both.
            cmd.ProcParamters = "@ArrearsID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@IsHis";
            cmd.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            cmd.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            cmd.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            // IsHis is tagged SmallInt, so the int argument has to fit that type's range of -32768
            // to 32767.
            cmd.Add("IsHis", IsHis, SqlDbType.SmallInt);

            // Any result from Excute is ignored. If it throws, the exception leaves the method
            // before this.Dispose() is reached.
            DAccess.Excute(cmd);
         
            // Every method in this file ends by disposing the instance itself, not the command
            // object.
            this.Dispose();
        }

        /// <summary>
        /// Sends the same five values as the remaining updates, with no IsHis, to
        /// Proc_HSPR_ArrearsReasonDetail_UpdateStatist.
        /// </summary>
        public void HSPR_ArrearsReasonDetail_UpdateStatist(long ArrearsID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate)
        {
             KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_HSPR_ArrearsReasonDetail_UpdateStatist";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@ArrearsID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate";
            cmd.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            cmd.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            cmd.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(cmd);
         
            this.Dispose();
        }

        /// <summary>
        /// RoomStateUpdate, AreaUpdate, TelephoneUpdate and InheritUpdate repeat UpdateStatist's
        /// five parameters and SQL types exactly, and only CommandText changes. A change to the
        /// parameter set has to be made in each copy.
        /// </summary>
        public void HSPR_ArrearsReasonDetail_RoomStateUpdate(long ArrearsID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate)
        {
             KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_HSPR_ArrearsReasonDetail_RoomStateUpdate";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@ArrearsID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate";
            cmd.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            cmd.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            cmd.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(cmd);
         
            this.Dispose();
        }

        public void HSPR_ArrearsReasonDetail_AreaUpdate(long ArrearsID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate)
        {
             KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_HSPR_ArrearsReasonDetail_AreaUpdate";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@ArrearsID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate";
            cmd.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            cmd.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            cmd.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(cmd);
         
            this.Dispose();
        }

        public void HSPR_ArrearsReasonDetail_TelephoneUpdate(long ArrearsID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate)
        {
             KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_HSPR_ArrearsReasonDetail_TelephoneUpdate";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@ArrearsID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate";
            cmd.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            cmd.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            cmd.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(cmd);
         
            this.Dispose();
        }

        public void HSPR_ArrearsReasonDetail_InheritUpdate(long ArrearsID, int CommID,  string FeeDueDate1, string FeeDueDate2, string CutEndDate)
        {
             KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_HSPR_ArrearsReasonDetail_InheritUpdate";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@ArrearsID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate";
            cmd.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            cmd.Add("CommID", CommID, SqlDbType.Int);

            cmd.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            cmd.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            cmd.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(cmd);
         
            this.Dispose();
        }


        /// <summary>
        /// Returns the procedure's rows for a caller-built condition SQLEx and a Flag. The third
        /// arguments 1000 and 20 are plain numbers, not SqlDbType values, so they select a
        /// different Add overload from the typed calls above.
        /// </summary>
        public DataTable HSPR_ArrearsReasonDetail_Filter(string SQLEx, string Flag)
        {
             KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_HSPR_ArrearsReasonDetail_Filter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@SQLEx,@Flag";

            cmd.Add("SQLEx", SQLEx, 1000);
            cmd.Add("Flag", Flag, 20);
           
            DataTable dt = DAccess.DataTable(cmd);
        
            this.Dispose();
            return dt;
            
        
        }


        /// <summary>
        /// Pages a filter view whose name ends in strFlag. For example, strFlag "2" gives
        /// view_HSPR_ArrearsReasonDetail_Filter2. The where text is SQLEx after one leading space,
        /// so SQLEx "X=1" becomes " X=1". Column list, order field and the remaining settings are
        /// fixed.
        /// </summary>
        public DataTable HSPR_ArrearsReasonDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize, string strFlag)
        {
            DataTable rdt = null;
            string full_tablename = "view_HSPR_ArrearsReasonDetail_Filter" + strFlag;
            string column = "*";
            string orderField = "IID";
            int MaineOrBack = 0;
            string where = "";
            string orderFieldPX = "IID";
            int OrderByType = 0;
          
            where = " ";
            where = where + SQLEx;
            // Counts is filled from GetProcCutPages' first out argument and pageCount from its
            // second, the reverse of this method's own parameter order. IID serves as both order
            // fields.
            rdt = GetProcCutPages(out Counts, out  pageCount, full_tablename, column, PageSize, PageNo, orderField, MaineOrBack, where, orderFieldPX, OrderByType);
            return rdt;

        }

        /// <summary>
        /// Sets IsSel for the single row keyed by IID. The call runs through DataTable, and the
        /// table it returns is kept in dt but never read.
        /// </summary>
        public void HSPR_ArrearsReasonDetail_UpdateIsSel(long IID, int IsSel)
        {
             KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_HSPR_ArrearsReasonDetail_UpdateIsSel";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@IID,@IsSel";

            cmd.Add("IID", IID, SqlDbType.BigInt);
            cmd.Add("IsSel", IsSel, SqlDbType.SmallInt);
            DataTable dt = DAccess.DataTable(cmd);

            this.Dispose();

        }

        /// <summary>
        /// Applies one IsSel value to the rows picked by the condition SQLEx and Flag rather than
        /// by a single IID. SQLEx and Flag use the same numeric Add arguments, 1000 and 20, as the
        /// Filter method.
        /// </summary>
        public void HSPR_ArrearsReasonDetail_UpdateAllIsSel(string SQLEx, string Flag,int IsSel)
        {
             KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_HSPR_ArrearsReasonDetail_UpdateAllIsSel";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@SQLEx,@Flag,@IsSel";
            cmd.Add("SQLEx", SQLEx, 1000);
            cmd.Add("Flag", Flag, 20);
       
            cmd.Add("IsSel", IsSel, SqlDbType.SmallInt);
            DataTable dt = DAccess.DataTable(cmd);

            this.Dispose();

        }

        /// <summary>
        /// Returns the procedure's statistics table for one ArrearsID. Unlike the update methods,
        /// it takes no dates.
        /// </summary>
        public DataTable HSPR_ArrearsReasonDetail_Statist(long ArrearsID)
        {
             KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_HSPR_ArrearsReasonDetail_Statist";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@ArrearsID";

            cmd.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            
            DataTable dt = DAccess.DataTable(cmd);
        
            this.Dispose();
            return dt;
            
        
        }


        /// <summary>
        /// Writes a reason type code, measures text and remark against ArrearsID. The numbers 10,
        /// 500 and 500 go through the numeric Add overload, and any result is ignored.
        /// </summary>
        public void HSPR_ArrearsReasonDetail_UpdateSel(long ArrearsID, string ArrearsTypeCode, string Measures, string Remark)
        {
             KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_HSPR_ArrearsReasonDetail_UpdateSel";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@ArrearsID,@ArrearsTypeCode,@Measures,@Remark";
        
            cmd.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            cmd.Add("ArrearsTypeCode", ArrearsTypeCode, 10);
            cmd.Add("Measures", Measures, 500);
            cmd.Add("Remark", Remark, 500);


            DAccess.Excute(cmd);
        
            this.Dispose();

        }

        /// <summary>
        /// Sends the same four values as UpdateSel plus PlanYear, given the numeric argument 20, to
        /// a separate _Plan procedure.
        /// </summary>
        public void HSPR_ArrearsReasonDetail_UpdateSel_Plan(long ArrearsID, string ArrearsTypeCode, string Measures, string Remark, string PlanYear)
        {
             KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_HSPR_ArrearsReasonDetail_UpdateSel_Plan";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@ArrearsID,@ArrearsTypeCode,@Measures,@Remark,@PlanYear";

            cmd.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            cmd.Add("ArrearsTypeCode", ArrearsTypeCode, 10);
            cmd.Add("Measures", Measures, 500);
            cmd.Add("Remark", Remark, 500);
            cmd.Add("PlanYear", PlanYear, 20);

            DAccess.Excute(cmd);

            this.Dispose();

        }
    }
}
