/*
 * Stores the field definitions used by advanced search through RDASysSearchField, with insert,
 * update, delete by IID and filter, each ending with Dispose. A separate stored procedure call
 * returns the search list for one operator by combining a condition string with the user code.
 */
using System;
using DBComTables;
using DBComTables.Sys;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Sys;
using System.Data;

namespace BusinessRule
{
    public partial class VelneRo
    {

        /// <summary>
        /// 高级查询 
        /// </summary>
        /// <param name="Item">(HA标准表)高级查询字段表</param>
        public void Sys_SearchField_Base_Insert(ref DBComTables.Sys.TbSysSearchField Item)
        {
            // Item goes to the Insert statement as received; no id is generated in this method.
            RDASysSearchField rda = new RDASysSearchField();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// 修改 
        /// </summary>
        /// <param name="Item">(HA标准表)高级查询字段表</param>
        public void Sys_SearchField_Base_Update(ref DBComTables.Sys.TbSysSearchField Item)
        {
            RDASysSearchField rda = new RDASysSearchField();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(param);
            Dispose();

        }

        /// <summary>
        /// 删除 
        /// </summary>
        /// <param name="IID">高级查询字段ID</param>
        public void Sys_SearchField_Base_Delete(Int64 IID)
        {
            RDASysSearchField rda = new RDASysSearchField();
            // Only the 64-bit IID is set on the RDA object's own Item before the Delete statement
            // is built.
            rda.Item.IID = IID;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// 查询 数据集
        /// </summary>
        /// <param name="Item">(HA标准表)高级查询字段表</param>
        public DataTable Sys_SearchField_Base_Filter(ref DBComTables.Sys.TbSysSearchField Item)
        {
            RDASysSearchField rda = new RDASysSearchField();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 查询 高级查询用，只列出系统菜单
        /// </summary>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="UserCode">操作员代码</param>
        public DataTable Sys_SearchField_SearchFilter(string SQLEx,string UserCode)
        {
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            param.CommandText = "Proc_Sys_SearchField_SearchFilter";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@SQLEx,@UserCode";
            // SQLEx is sized through SqlStringLength.nvarchar2000 and UserCode through nvarchar20,
            // both with the int-length Add overload. The condition is passed as a parameter value,
            // not joined into the command text here.
            param.Add("SQLEx", SQLEx, (int)SqlStringLength.nvarchar2000);
            param.Add("UserCode", UserCode, (int)SqlStringLength.nvarchar20);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }

    }
}
