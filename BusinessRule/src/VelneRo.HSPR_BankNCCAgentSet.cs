/*
 * Creates, changes, deletes and queries TbHSPRBankNCCAgentSet rows. Each item passes through an
 * RDAHSPRBankNCCAgentSet builder, which yields the DbParamters command for the chosen operation
 * kind. DAccess runs the command, with Filter returning its DataTable, and the base methods then
 * call Dispose() on this instance. The paging method reads view_HSPR_BankNCCAgentSet_Filter in
 * ascending IID order through GetProcCutPages and, unlike the base methods, does not call
 * Dispose().
 */
using System;
using KernelDev.DataAccess;
using RuleDataAchieve;
using System.Data;




namespace BusinessRule
{
    public partial class VelneRo
    {
        #region HSPR_BankNCCAgentSet
        #region HSPR_BankNCCAgentSet_Base  

        public void HSPR_BankNCCAgentSet_Base_Insert(ref DBComTables.Charges.TbHSPRBankNCCAgentSet Item)
        {
            RuleDataAchieve.Charges.RDAHSPRBankNCCAgentSet RDAObj = new RuleDataAchieve.Charges.RDAHSPRBankNCCAgentSet();
            RDAObj.Item = Item;
            DbParamters DPStrc = RDAObj.SQLParamters(DbParamtersEnum.Insert);


            DAccess.Excute(DPStrc);
            Dispose();
        }

        public void HSPR_BankNCCAgentSet_Base_Update(ref DBComTables.Charges.TbHSPRBankNCCAgentSet Item)
        {
            RuleDataAchieve.Charges.RDAHSPRBankNCCAgentSet RDAObj = new RuleDataAchieve.Charges.RDAHSPRBankNCCAgentSet();
            RDAObj.Item = Item;
            DbParamters DPStrc = RDAObj.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DPStrc);
            Dispose();
        }

        public void HSPR_BankNCCAgentSet_Base_Delete(System.Int64 IID)
        {
            RuleDataAchieve.Charges.RDAHSPRBankNCCAgentSet RDAObj = new RuleDataAchieve.Charges.RDAHSPRBankNCCAgentSet();
            // Only IID is set on the builder's existing Item before the Delete command is built
            // from it.
            RDAObj.Item.IID = IID;
            DbParamters DPStrc = RDAObj.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DPStrc);
            Dispose();
        }

        public DataTable HSPR_BankNCCAgentSet_Base_Filter(ref DBComTables.Charges.TbHSPRBankNCCAgentSet Item)
        {

            RuleDataAchieve.Charges.RDAHSPRBankNCCAgentSet RDAObj = new RuleDataAchieve.Charges.RDAHSPRBankNCCAgentSet();
            RDAObj.Item = Item;
            DbParamters DPStrc = RDAObj.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(DPStrc);
            Dispose();
            return dt;
        }
        #endregion

        /// <summary>
        /// Both out values are produced by GetProcCutPages, whose parameters run Counts, pageCount
        /// and PageSize, PageNo, swapped relative to this method's own order.
        /// </summary>
        public DataTable HSPR_BankNCCAgentSet_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null; //此三个是用于存储视图中可获得的表数据
            string TabName = "view_HSPR_BankNCCAgentSet_Filter";//数据库完整地址
            string Fileds = "*";//查询全部字段
            string OrderfldName = "IID";//排序的主关键字
            int OrderType = 0;//排量的类型，0：升序，1：倒序
            string strSQL = "";        //空条件
            string Rid = "IID";//数据库中不经常重复，的关键字，用于非排序分页
            int PageType = 0;//0：单关联分页，1：多重排序分页
            strSQL = " ";
            // The caller's condition follows one space: SQLEx "abc" is sent as " abc", and a null
            // SQLEx sends " ".
            strSQL += SQLEx;
            //执行分页语句
            dt = GetProcCutPages(out Counts, out pageCount, TabName, Fileds, PageSize, PageNo, OrderfldName, OrderType, strSQL, Rid, PageType);

            return dt;
        }
    }
    #endregion
}
