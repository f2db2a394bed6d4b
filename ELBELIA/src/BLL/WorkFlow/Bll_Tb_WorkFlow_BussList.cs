using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.WorkFlow;

namespace ELBELIA.BLL.WorkFlow
{
    /// <summary>Rows of table Tb_WorkFlow_BussList (see TableSql).</summary>
    public class Bll_Tb_WorkFlow_BussList
    {
        public bool Delete(int Id) { return TableSql.Delete<Tb_WorkFlow_BussList>("Id", Id) > 0; }
        public bool Update(Tb_WorkFlow_BussList model) { return TableSql.Update(model, "Id") > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_WorkFlow_BussList>(strWhere); }
        /// <summary>Adds the row and answers its new Id (identity).</summary>
        public int Add(Tb_WorkFlow_BussList model) { return TableSql.InsertIdentity(model); }
    }
}
