/*
 * Wraps insert, update, filter and delete for four record kinds around one DataAccess connection:
 * service types, suppliers, service items and orders. Each method hands its record to the matching
 * RDA class and asks it for a DbParamters of the chosen DbParamtersEnum kind. It runs that command
 * through DAccess, using Excute for writes and DataTable for filters, and then calls Dispose.
 * Every data method disposes the shared DAccess at its end, so an instance serves one call. Create
 * a new TWManagement for each further call.
 */
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Management;
using DBComTables.Management;

namespace BusinessRule
{
    /// <summary>
    /// 有偿服务：服务类别、供应商、服务项目与订单
    /// </summary>
    public class TWManagement
    {
        /// <summary>
        /// Default connection from the assembly settings. The field initializer runs before either
        /// constructor body.
        /// </summary>
        private DataAccess DAccess = new DataAccess(Properties.Settings.Default.CooperPublicSQLString);

        public TWManagement()
        {
        }

        /// <summary>
        /// 使用指定的数据库连接
        /// </summary>
        public TWManagement(string connection)
        {
            // Replaces the settings-based DataAccess that the field initializer already created,
            // so every later call on this instance goes to the given connection.
            DAccess = new DataAccess(connection);
        }

        /// <summary>
        /// Called by each data method right after its single query. DAccess is not rebuilt
        /// afterwards, so no further query should be issued on this instance.
        /// </summary>
        public void Dispose()
        {
            DAccess.Dispose();
        }

        public void ManagementTypeInsert(ref TbManagementType Item)
        {
            // The type, supplier, service and order methods all share one shape. The RDA object
            // builds the SQL for the DbParamtersEnum value it receives, and this class only picks
            // that value and the DAccess method that runs it.
            RDAManagementType rda = new RDAManagementType();
            rda.Item = Item;
            // Any result of Excute is discarded, so a write hands no row count or key back to the
            // caller.
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Insert));
            this.Dispose();
        }

        public void ManagementTypeUpdate(ref TbManagementType Item)
        {
            RDAManagementType rda = new RDAManagementType();
            rda.Item = Item;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Update));
            this.Dispose();
        }

        public DataTable ManagementTypeFilter(ref TbManagementType Item)
        {
            RDAManagementType rda = new RDAManagementType();
            rda.Item = Item;
            // The fields set on Item are the criteria handed to the RDA class. Dispose runs only
            // after DAccess has filled the DataTable, and a DataTable holds its rows without a
            // live connection.
            DataTable DT = DAccess.DataTable(rda.SQLParamters(DbParamtersEnum.Filter));
            this.Dispose();
            return DT;
        }

        public void SupplierInsert(ref TbManagementSupplier Item)
        {
            RDAManagementSupplier rda = new RDAManagementSupplier();
            rda.Item = Item;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Insert));
            this.Dispose();
        }

        public void SupplierUpdate(ref TbManagementSupplier Item)
        {
            RDAManagementSupplier rda = new RDAManagementSupplier();
            rda.Item = Item;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Update));
            this.Dispose();
        }

        public DataTable SupplierFilter(ref TbManagementSupplier Item)
        {
            RDAManagementSupplier rda = new RDAManagementSupplier();
            rda.Item = Item;
            DataTable DT = DAccess.DataTable(rda.SQLParamters(DbParamtersEnum.Filter));
            this.Dispose();
            return DT;
        }

        public void SupplierDelete(string SupplierCode)
        {
            RDAManagementSupplier rda = new RDAManagementSupplier();
            // Delete builds a fresh record with only SupplierCode set, so that is the only caller
            // value the command receives; every other field keeps its default.
            rda.Item = new TbManagementSupplier();
            rda.Item.SupplierCode = SupplierCode;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Delete));
            this.Dispose();
        }

        public void ServiceInsert(ref TbManagementService Item)
        {
            RDAManagementService rda = new RDAManagementService();
            rda.Item = Item;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Insert));
            this.Dispose();
        }

        public void ServiceUpdate(ref TbManagementService Item)
        {
            RDAManagementService rda = new RDAManagementService();
            rda.Item = Item;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Update));
            this.Dispose();
        }

        public DataTable ServiceFilter(ref TbManagementService Item)
        {
            RDAManagementService rda = new RDAManagementService();
            rda.Item = Item;
            DataTable DT = DAccess.DataTable(rda.SQLParamters(DbParamtersEnum.Filter));
            this.Dispose();
            return DT;
        }

        public void ServiceDelete(string ServiceCode)
        {
            RDAManagementService rda = new RDAManagementService();
            // Same pattern as the supplier delete, keyed by ServiceCode.
            rda.Item = new TbManagementService();
            rda.Item.ServiceCode = ServiceCode;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Delete));
            this.Dispose();
        }

        public void OrderInsert(ref TbManagementOrder Item)
        {
            RDAManagementOrder rda = new RDAManagementOrder();
            rda.Item = Item;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Insert));
            this.Dispose();
        }

        public void OrderUpdate(ref TbManagementOrder Item)
        {
            RDAManagementOrder rda = new RDAManagementOrder();
            rda.Item = Item;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Update));
            this.Dispose();
        }

        public DataTable OrderFilter(ref TbManagementOrder Item)
        {
            RDAManagementOrder rda = new RDAManagementOrder();
            rda.Item = Item;
            DataTable DT = DAccess.DataTable(rda.SQLParamters(DbParamtersEnum.Filter));
            this.Dispose();
            return DT;
        }

        public void OrderDelete(string OrderCode)
        {
            RDAManagementOrder rda = new RDAManagementOrder();
            // Same pattern as the supplier delete, keyed by OrderCode.
            rda.Item = new TbManagementOrder();
            rda.Item.OrderCode = OrderCode;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Delete));
            this.Dispose();
        }

    }
}
