/*
 * Stores system constants. Insert, update, delete and filter go through an RDAHSPRSysCost builder.
 * InitInsert calls a stored procedure with only CommID. Each method makes one database call and
 * then calls this.Dispose.
 */
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.Charges;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 系统常量的基本添加
        /// </summary>
        public void HSPR_SysCost_Base_Insert(ref TbHSPRSysCost Item)
        {
            // Neither a key nor any default is set here; Item is inserted as given.
            RuleDataAchieve.Charges.RDAHSPRSysCost achiSysCost = new RuleDataAchieve.Charges.RDAHSPRSysCost();
            achiSysCost.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = achiSysCost.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            this.DAccess.Excute(dbp);
            this.Dispose();
        }

        /// <summary>
        /// 系统常量基本修改
        /// </summary>
        public void HSPR_SysCost_Base_Update(ref TbHSPRSysCost Item)
        {
            RuleDataAchieve.Charges.RDAHSPRSysCost achiSysCost = new RuleDataAchieve.Charges.RDAHSPRSysCost();
            achiSysCost.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = achiSysCost.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            this.DAccess.Excute(dbp);
            this.Dispose();
        }

        /// <summary>
        /// 系统常量基本删除
        /// </summary>
        public void HSPR_SysCost_Base_Delete(long IID)
        {
            RuleDataAchieve.Charges.RDAHSPRSysCost achiSysCost = new RuleDataAchieve.Charges.RDAHSPRSysCost();
            // Delete sets only IID on the builder's Item.
            achiSysCost.Item.IID = IID;
            KernelDev.DataAccess.DbParamters dbp = achiSysCost.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            this.DAccess.Excute(dbp);
            this.Dispose();
        }

        /// <summary>
        /// 根据查询条件获取数据
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable HSPR_SysCost_Base_Filter(ref TbHSPRSysCost Item)
        {
            RuleDataAchieve.Charges.RDAHSPRSysCost achiSysCost = new RuleDataAchieve.Charges.RDAHSPRSysCost();
            achiSysCost.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = achiSysCost.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable Reval = this.DAccess.DataTable(dbp);
            this.Dispose();
            return Reval;
        }

        /// <summary>
        /// 初始化系统常量
        /// </summary>
        public void HSPR_SysCost_InitInsert(int CommID)
        {
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();

            dbp.CommandText = "Proc_HSPR_SysCost_InitInsert";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID";
            // CommID is the only parameter, and nothing is read back. Which constants get created
            // is decided inside Proc_HSPR_SysCost_InitInsert.
            dbp.Add("CommID", CommID, System.Data.SqlDbType.Int);

            this.DAccess.Excute(dbp);
            this.Dispose();

        }
    }
}
