/*
 * Manages managed-system type codes through RDACommonManageSystemType, following the
 * build-command, run, Dispose pattern. Insert first asks Common_ManageSystemTypeGetMaxNum for a
 * code, using the caller's TypeCode as key, and writes the answer back into TypeCode before the
 * insert is built. GetMaxNum returns the first result cell as text, or an empty string.
 */
using System;
using System.Data;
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
        public void Common_ManageSystemType_Base_Insert(ref TbCommonManageSystemType Item)
        {
            #region 添加部分

            // The caller's TypeCode is the lookup key and is then overwritten. With no row found,
            // the insert goes ahead with an empty TypeCode.
            string max = Common_ManageSystemTypeGetMaxNum(Item.TypeCode);
            Item.TypeCode = max;

            RDACommonManageSystemType RDA = new RDACommonManageSystemType();
            RDA.Item = Item;
            // The command is built after the swap, so it uses the looked-up code.
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(parmaters);
            Dispose();

            #endregion
        }


        /// <summary>
        /// 修改功能
        /// </summary>
        public void Common_ManageSystemType_Base_Update(ref TbCommonManageSystemType Item)
        {
            #region 修改部分

            RDACommonManageSystemType RDA = new RDACommonManageSystemType();
            RDA.Item = Item;
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(parmaters);
            Dispose();

            #endregion
        }

        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="TypeCode">类别编码</param>

        public void Common_ManageSystemType_Base_Delete(string TypeCode)
        {
            #region "删除操作"

            RDACommonManageSystemType RDA = new RDACommonManageSystemType();
            // Only TypeCode is set, so it is the sole key the Delete command receives.
            RDA.Item.TypeCode = TypeCode;
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(parmaters);
            Dispose();

            #endregion
        }

        /// <summary>
        /// 符合条件的记录
        /// </summary>
        /// <returns>DataTable</returns>       
        public DataTable Common_ManageSystemType_Base_Filter(ref TbCommonManageSystemType Item)
        {
            RDACommonManageSystemType RDA = new RDACommonManageSystemType();
            RDA.Item = Item;
            // The caller's Item supplies the values for the generated Filter command.
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable tb = DAccess.DataTable(parmaters);
            Dispose();
            return tb;
        }

        public string Common_ManageSystemTypeGetMaxNum(string TypeCode)
        {
            RDACommonManageSystemType RDA = new RDACommonManageSystemType();
            RDA.Item.TypeCode = TypeCode;
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable tb = DAccess.DataTable(parmaters);
            // A missing row and a DBNull first cell both produce an empty string.
            if (tb.Rows.Count > 0)
            {
                return tb.Rows[0][0].ToString();
            }
            else
            {
                return "";
            }
        }
        #endregion
    }
}
