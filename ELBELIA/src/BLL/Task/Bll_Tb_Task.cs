/*
 * Works on Tb_Task rows through TableSql keyed on Id: list by where-text, load one, insert and
 * update, and each write answers true when a row changed.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Task;

namespace ELBELIA.BLL.Task
{
    /// <summary>Rows of table Tb_Task (see TableSql).</summary>
    public class Bll_Tb_Task
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Task>(strWhere); }
        public Tb_Task GetModel(string Id) { return TableSql.GetModel<Tb_Task>("Id", Id); }
        public bool Update(Tb_Task model) { return TableSql.Update(model, "Id") > 0; }
        public bool Add(Tb_Task model) { return TableSql.Insert(model) > 0; }
    }
}
