/*
 * Reads and writes Tb_Mt_Supplier rows through TableSql on the connection string held in conn,
 * keyed on Id. GetOrganTree ignores conn and queries Tb_Sys_Organ directly through DbHelperSQL,
 * appending the caller's text after WHERE 1=1, so that text must be empty or begin with AND.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.DBUtility;
using ELBELIA.Model.Mt;

namespace ELBELIA.BLL.Mt
{
    /// <summary>Rows of table Tb_Mt_Supplier (see TableSql).</summary>
    public class Bll_Tb_Mt_Supplier
    {
        /// <summary>
        /// Set only by the one-argument constructor; the parameterless one leaves it null, and that
        /// null is passed to TableSql as given.
        /// </summary>
        readonly string conn;
        public Bll_Tb_Mt_Supplier() { }
        /// <summary>Rows read and written on the given connection string.</summary>
        public Bll_Tb_Mt_Supplier(string conn) { this.conn = conn; }
        public Tb_Mt_Supplier GetModel(string Id) { return TableSql.GetModel<Tb_Mt_Supplier>("Id", Id, conn: conn); }
        public bool Delete(string Id) { return TableSql.Delete<Tb_Mt_Supplier>("Id", Id, conn: conn) > 0; }
        public bool Add(Tb_Mt_Supplier model) { return TableSql.Insert(model, conn: conn) > 0; }
        public bool Update(Tb_Mt_Supplier model) { return TableSql.Update(model, "Id", conn: conn) > 0; }
        /// <summary>
        /// AddNew, UpdateNew and GetModelNew make the same calls as Add, Update and GetModel.
        /// </summary>
        public bool AddNew(Tb_Mt_Supplier model) { return TableSql.Insert(model, conn: conn) > 0; }
        public bool UpdateNew(Tb_Mt_Supplier model) { return TableSql.Update(model, "Id", conn: conn) > 0; }
        public Tb_Mt_Supplier GetModelNew(string Id) { return TableSql.GetModel<Tb_Mt_Supplier>("Id", Id, conn: conn); }
        /// <summary>The organ tree (OrganCode, OrganName, IsComp, Num, ParentOrganCode) of a where-text.</summary>
        public DataSet GetOrganTree(string strWhere) { return DbHelperSQL.Query("SELECT OrganCode, OrganName, IsComp, Num, ParentOrganCode FROM Tb_Sys_Organ WHERE 1=1 " + strWhere + " ORDER BY OrganCode"); }
    }
}
