/*
 * Reads and writes paper work-order print records and runs an incident coordinate-number
 * procedure. The insert, update, delete and filter methods leave command building to an
 * RDAHSPRIncidentBlankPrint. The record goes into its Item, SQLParamters builds the command for
 * the chosen enum value, and DAccess runs it as a table query. The coordinate-number methods build
 * their command by hand, and CutPage pages a fixed view through GetProcCutPages. Each method calls
 * this.Dispose() after its database call.
 */
using System.Data.SqlClient;
using System.Data;
using DBComTables.TELTEVIA;
using RuleDataAchieve.HSPR;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// Item is passed by ref but only read. It is assigned to IType.Item before the Insert
        /// command is built, and the returned table is not used.
        /// </summary>
        public void HSPR_Incident_Blank_Print_Insert(ref TbHSPRIncidentBlankPrint Item)
        {
            RDAHSPRIncidentBlankPrint IType = new RDAHSPRIncidentBlankPrint();
            IType.Item = Item;
            KernelDev.DataAccess.DbParamters cmd = IType.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable DataProcess = DAccess.DataTable(cmd);
            this.Dispose();
        }
        /// <summary>
        /// Same steps as the insert but builds the Update command from the same Item.
        /// </summary>
        public void HSPR_Incident_Blank_Print_Update(ref DBComTables.TELTEVIA.TbHSPRIncidentBlankPrint Item)
        {
            RDAHSPRIncidentBlankPrint IType = new RDAHSPRIncidentBlankPrint();
            IType.Item = Item;
            KernelDev.DataAccess.DbParamters cmd = IType.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable DataProcess = DAccess.DataTable(cmd);
            this.Dispose();
        }

        /// <summary>
        /// Only IID is assigned, on the Item the new helper already holds, before the Delete
        /// command is built. No other field of that Item is set here.
        /// </summary>
        public void HSPR_Incident_Blank_Print_Delete(long IID)
        {
            RDAHSPRIncidentBlankPrint IType = new RDAHSPRIncidentBlankPrint();
            IType.Item.IID = IID;
           
            KernelDev.DataAccess.DbParamters cmd = IType.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable DataProcess = DAccess.DataTable(cmd);
            this.Dispose();

        }


        /// <summary>
        /// 筛选纸质工单
        /// </summary>
        /// <param name="Item"></param>
        public DataTable HSPR_Incident_Blank_Print_Filter(ref TbHSPRIncidentBlankPrint Item)
        {
            // The whole Item acts as the filter criteria, and the rows produced by the Filter
            // command are returned to the caller.
            RDAHSPRIncidentBlankPrint IType = new RDAHSPRIncidentBlankPrint();
            IType.Item = Item;
            KernelDev.DataAccess.DbParamters cmd = IType.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable DataProcess = DAccess.DataTable(cmd);
            this.Dispose();
            return DataProcess;


        }
        /// <summary>
        /// Passes community, incident type and head to the coordinate-number procedure.
        /// IncidentHead is tagged NVarChar with no length given.
        /// </summary>
        public void HSPR_Incident_UpdateCoordinateNum(int CommID, int IncidentType, string IncidentHead)
        {
         

            KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_HSPR_IncidentAssigned_GetCoordinateNum_UpdateSNum";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@IncidentType,@IncidentHead";
            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("IncidentType", IncidentType, SqlDbType.Int);
            cmd.Add("IncidentHead", IncidentHead, SqlDbType.NVarChar);
            DAccess.Excute(cmd);
            this.Dispose();

        }
        /// <summary>
        /// Builds the same procedure with the same three parameters and types as
        /// HSPR_Incident_UpdateCoordinateNum, so the two methods behave identically as written.
        /// </summary>
        public void HSPR_Incident_UpdateCoordinateNumNew(int CommID, int IncidentType, string IncidentHead)
        {


            KernelDev.DataAccess.DbParamters cmd = new KernelDev.DataAccess.DbParamters();
            cmd.CommandText = "Proc_HSPR_IncidentAssigned_GetCoordinateNum_UpdateSNum";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@IncidentType,@IncidentHead";
            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("IncidentType", IncidentType, SqlDbType.Int);
            cmd.Add("IncidentHead", IncidentHead, SqlDbType.NVarChar);
            DAccess.Excute(cmd);
            this.Dispose();

        }

        /// <summary>
        /// Pages view_HSPR_Incident_Blank_Print_Filter ordered by IID, with SQLEx as the where text
        /// after one leading space. MaineOrBack is 1 here, while the other CutPage methods in this
        /// class pass 0.
        /// </summary>
        public DataTable HSPR_Incident_Blank_Print_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable rdt = null;
            string full_tablename = "view_HSPR_Incident_Blank_Print_Filter";
            string column = "*";
            string orderField = "IID";
            int MaineOrBack = 1;
            string where = "";
            string orderFieldPX = "IID";
            int OrderByType = 0;


            where = " ";
            where = where + SQLEx;
            // Counts takes GetProcCutPages' first out value and pageCount its second, the reverse
            // of this method's parameter order.
            rdt = GetProcCutPages(out Counts, out  pageCount, full_tablename, column, PageSize, PageNo, orderField, MaineOrBack, where, orderFieldPX, OrderByType);
            return rdt;

        }
    }
}
