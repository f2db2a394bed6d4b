/*
 * Provides insert, update, delete and filter for contract signing settings. Each method has an
 * RDAHSPRContractSetting accessor build the command for a DbParamtersEnum operation, runs it
 * through DAccess.DataTable, and then calls Dispose(). Only Filter returns the table.
 */
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using RuleDataAchieve.HSPR;
using RuleDataAchieve;
using DBComTables;
namespace BusinessRule
{
    //********合同签约设置---规则执行类**********
    public partial class VelneRo
    {
        #region 合同签约设置类相关方法

        /// <summary>
        /// 插入一条合同签约设置记录
        /// </summary>
        /// <param name="Item">实体类参数</param>
        public void HSPR_ContractSetting_Base_Insert(DBComTables.TELTEVIA.TbHSPRContractSetting Item)
        {
            // Insert and Update take Item by value while Filter takes it by ref, so callers use
            // different call forms for the same type.
            RDAHSPRContractSetting DAHSPRContractSetting = new RDAHSPRContractSetting();
            DAHSPRContractSetting.Item = Item;
            DbParamters pars = DAHSPRContractSetting.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(pars);

            // Dispose() runs only if DAccess.DataTable did not throw.
            Dispose();
        }

        /// <summary>
        /// 更新一条合同签约设置记录
        /// </summary>
        /// <param name="Item">实体类参数</param>
        public void HSPR_ContractSetting_Base_Update(DBComTables.TELTEVIA.TbHSPRContractSetting Item)
        {
            RDAHSPRContractSetting DAHSPRContractSetting = new RDAHSPRContractSetting();
            DAHSPRContractSetting.Item = Item;
            DbParamters pars = DAHSPRContractSetting.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(pars);

            Dispose();
        }

        /// <summary>
        /// 删除一条合同签约设置记录
        /// </summary>
        /// <param name="SetID">主键ID号</param>
        public void HSPR_ContractSetting_Base_Delete(long SetID)
        {
            RDAHSPRContractSetting DAHSPRContractSetting = new RDAHSPRContractSetting();
            // Delete sets only SetID, on the Item the new accessor already holds; that Item must
            // be non-null or this line throws.
            DAHSPRContractSetting.Item.SetID = SetID;
            DbParamters pars = DAHSPRContractSetting.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(pars);

            Dispose();
        }

        /// <summary>
        /// 返回合同签约设置记录列表
        /// </summary>
        /// <param name="Item">实体类参数</param>
        /// <returns>返回DataTable</returns>
        public DataTable HSPR_ContractSetting_Base_Filter(ref DBComTables.TELTEVIA.TbHSPRContractSetting Item)
        {
            RDAHSPRContractSetting DAHSPRContractSetting = new RDAHSPRContractSetting();
            DAHSPRContractSetting.Item = Item;
            DbParamters pars = DAHSPRContractSetting.SQLParamters(DbParamtersEnum.Filter);
            // The rows come from the filter command the accessor builds from Item, and the table
            // is returned after Dispose() has been called.
            DataTable dt = DAccess.DataTable(pars);

            Dispose();
            return dt;
        }

        #endregion
    }
}
