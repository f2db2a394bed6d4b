/*
 * Maintains incident data: outsourcing contracts and their building and reason links, third-party
 * companies, usual phrases, tasks and task progress. Each method builds the matching RDA wrapper,
 * has it produce an Insert, Update, Delete or Filter statement, and runs it on the instance's
 * DataAccess. Paging goes through ProcCutPages, sorted by each table's code. Every public
 * operation ends by disposing DataAccess. The two link-delete methods filter by contract, delete
 * row by row and dispose once.
 */
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Incident;
using DBComTables.Incident;

namespace BusinessRule
{
    /// <summary>
    /// 报事：外包合同(Contract)、三方公司、常用语、任务
    /// </summary>
    public partial class TWIncident
    {
        /// <summary>
        /// Defaults to the shared connection from Settings; the string constructor replaces it.
        /// </summary>
        private DataAccess DAccess = new DataAccess(Properties.Settings.Default.CooperPublicSQLString);

        public TWIncident()
        {
        }

        /// <summary>
        /// 使用指定的数据库连接
        /// </summary>
        public TWIncident(string connection)
        {
            DAccess = new DataAccess(connection);
        }

        /// <summary>
        /// Called at the end of every operation below, so DAccess is released once each call's
        /// statements have run.
        /// </summary>
        public void Dispose()
        {
            DAccess.Dispose();
        }

        /// <summary>
        /// Shared by the three _CutPage methods. It selects every column of Table and sorts
        /// ascending (0) by Key, which is also passed as the key. SQLEx gets a leading space so it
        /// can follow WHERE 1=1, and a null SQLEx becomes a single space, meaning no extra
        /// condition. A SQLEx that is itself a SELECT still passes through unchanged, because the
        /// leading space is trimmed before the check.
        /// </summary>
        private DataTable CutPage(out int pageCount, out int Counts, string Table, string Key, string SQLEx, int PageNo, int PageSize)
        {
            DataTable mTable = ProcCutPages.Run(DAccess, out Counts, out pageCount, Table, "*", PageSize, PageNo, Key, 0, " " + SQLEx, Key);
            // DAccess is disposed after the page is built; ProcCutPages opened its own
            // SqlConnection from DAccess.ConnectionString.
            this.Dispose();
            return mTable;
        }

        public void ContractInsert(ref TbIncidentContract Item)
        {
            RDAIncidentContract rda = new RDAIncidentContract();
            rda.Item = Item;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Insert));
            this.Dispose();
        }

        public void ContractUpdate(ref TbIncidentContract Item)
        {
            RDAIncidentContract rda = new RDAIncidentContract();
            rda.Item = Item;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Update));
            this.Dispose();
        }

        /// <summary>
        /// Deletes only the contract row keyed by ContractCode. Its building and reason links are
        /// removed by ContractBuild_Delete and Incident_Delete.
        /// </summary>
        public void ContractDelete(string ContractCode)
        {
            RDAIncidentContract rda = new RDAIncidentContract();
            rda.Item = new TbIncidentContract();
            rda.Item.ContractCode = ContractCode;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Delete));
            this.Dispose();
        }

        /// <summary>
        /// Pages Tb_Incident_Contract ordered by ContractCode, with PageNo counted from 1.
        /// </summary>
        public DataTable Contract_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            return CutPage(out pageCount, out Counts, "Tb_Incident_Contract", "ContractCode", SQLEx, PageNo, PageSize);
        }

        public void ContractBuildInsert(ref TbIncidentContractBuild Item)
        {
            RDAIncidentContractBuild rda = new RDAIncidentContractBuild();
            rda.Item = Item;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Insert));
            this.Dispose();
        }

        public void ContractReasonInsert(ref TbIncidentContractReason Item)
        {
            RDAIncidentContractReason rda = new RDAIncidentContractReason();
            rda.Item = Item;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Insert));
            this.Dispose();
        }

        public void ThreeCompanyInsert(ref TbIncidentThreeCompany Item)
        {
            RDAIncidentThreeCompany rda = new RDAIncidentThreeCompany();
            rda.Item = Item;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Insert));
            this.Dispose();
        }

        public void ThreeCompanyUpdate(ref TbIncidentThreeCompany Item)
        {
            RDAIncidentThreeCompany rda = new RDAIncidentThreeCompany();
            rda.Item = Item;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Update));
            this.Dispose();
        }

        public void ThreeCompanyDelete(string ThreeCompanyCode)
        {
            RDAIncidentThreeCompany rda = new RDAIncidentThreeCompany();
            rda.Item = new TbIncidentThreeCompany();
            rda.Item.ThreeCompanyCode = ThreeCompanyCode;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Delete));
            this.Dispose();
        }

        /// <summary>
        /// Pages Tb_Incident_ThreeCompany ordered by ThreeCompanyCode.
        /// </summary>
        public DataTable ThreeCompany_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            return CutPage(out pageCount, out Counts, "Tb_Incident_ThreeCompany", "ThreeCompanyCode", SQLEx, PageNo, PageSize);
        }

        public void UsualInsert(ref TbIncidentUsual Item)
        {
            RDAIncidentUsual rda = new RDAIncidentUsual();
            rda.Item = Item;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Insert));
            this.Dispose();
        }

        public void UsualUpdate(ref TbIncidentUsual Item)
        {
            RDAIncidentUsual rda = new RDAIncidentUsual();
            rda.Item = Item;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Update));
            this.Dispose();
        }

        public void UsualDelete(string UsualCode)
        {
            RDAIncidentUsual rda = new RDAIncidentUsual();
            rda.Item = new TbIncidentUsual();
            rda.Item.UsualCode = UsualCode;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Delete));
            this.Dispose();
        }

        /// <summary>
        /// Pages Tb_Incident_Usual ordered by UsualCode.
        /// </summary>
        public DataTable Usual_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            return CutPage(out pageCount, out Counts, "Tb_Incident_Usual", "UsualCode", SQLEx, PageNo, PageSize);
        }

        /// <summary>
        /// Filter fields come from Item, and the table is read before DAccess is disposed.
        /// </summary>
        public DataTable TaskFilter(ref TbIncidentTask Item)
        {
            RDAIncidentTask rda = new RDAIncidentTask();
            rda.Item = Item;
            DataTable DT = DAccess.DataTable(rda.SQLParamters(DbParamtersEnum.Filter));
            this.Dispose();
            return DT;
        }

        public void TaskProcessInsert(ref TbIncidentTaskProcess Item)
        {
            RDAIncidentTaskProcess rda = new RDAIncidentTaskProcess();
            rda.Item = Item;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Insert));
            this.Dispose();
        }

        /// <summary>
        /// 删除合同的全部原因关联（Tb_Incident_ContractReason）
        /// </summary>
        public void Incident_Delete(string ContractCode)
        {
            RDAIncidentContractReason rda = new RDAIncidentContractReason();
            rda.Item = new TbIncidentContractReason();
            // Single quotes are doubled, so a code such as O'K stays inside the quoted literal. A
            // null ContractCode throws before any query runs.
            rda.Item.SQLEx = " and ContractCode = '" + ContractCode.Replace("'", "''") + "'";
            DataTable DT = DAccess.DataTable(rda.SQLParamters(DbParamtersEnum.Filter));
            // Each matching link is deleted by its own RdCode through a fresh item, so the
            // filter's SQLEx is not carried into the delete. The deletes are separate statements,
            // so an exception part-way leaves the earlier ones done and skips Dispose.
            foreach (DataRow dr in DT.Rows)
            {
                rda.Item = new TbIncidentContractReason();
                rda.Item.RdCode = dr["RdCode"].ToString();
                DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Delete));
            }
            // Disposed once after the loop, so one DAccess serves the filter and every delete.
            this.Dispose();
        }

        /// <summary>
        /// 删除合同的全部楼栋关联（Tb_Incident_ContractBuild）
        /// </summary>
        public void ContractBuild_Delete(string ContractCode)
        {
            RDAIncidentContractBuild rda = new RDAIncidentContractBuild();
            rda.Item = new TbIncidentContractBuild();
            // Quotes are doubled and a null ContractCode throws, as in Incident_Delete.
            rda.Item.SQLEx = " and ContractCode = '" + ContractCode.Replace("'", "''") + "'";
            DataTable DT = DAccess.DataTable(rda.SQLParamters(DbParamtersEnum.Filter));
            foreach (DataRow dr in DT.Rows)
            {
                rda.Item = new TbIncidentContractBuild();
                // Each building link found is deleted by its CBCode.
                rda.Item.CBCode = dr["CBCode"].ToString();
                DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Delete));
            }
            this.Dispose();
        }
    }
}
