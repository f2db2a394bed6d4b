/*
 * Inserts a paper type: the code returned by Common_PaperTypeGetMaxNum for the caller's TypeCode
 * replaces TypeCode, and the item then goes through RDACommonPaperType to DAccess, followed by
 * Dispose.
 */
using System;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.Common;
using RuleDataAchieve.Common;
namespace BusinessRule
{
    public partial class VelneRo
    {
        #region

        /// <summary>
        /// 插入功能
        /// </summary>
        public void Common_PaperType_Base_Insert(ref TbCommonPaperType Item)
        {
            #region 添加部分

            // The caller's TypeCode is the lookup key, and the ref parameter carries the
            // replacement code back to the caller.
            string max = Common_PaperTypeGetMaxNum(Item.TypeCode);
            Item.TypeCode = max;

            RDACommonPaperType RDA = new RDACommonPaperType();
            RDA.Item = Item;
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(parmaters);
            Dispose();

            #endregion
        }

        #endregion
    }
}
