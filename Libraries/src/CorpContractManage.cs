/*
 * Routes contract-type requests by operation code to list, save or delete handlers, each reading
 * the first posted row. Listing pages Tb_HSPR_ContractType rows with IsDelete = 0, with an
 * optional name search. Saving maps the row onto a TbHSPRContractType model and then updates or
 * inserts it, chosen by the row's own OpType field. Deleting removes a type by ContTypeCode.
 * Unknown codes yield an empty string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using ELBELIA.BLL.HSPR;
using ELBELIA.Model.HSPR;
using System.Data.Common;
using ELBELIA.BLL;
using DBComTables.TELTEVIA;
using ICSharpCode.SharpZipLib.Zip;

namespace Libraries
{
    /// <summary>
    /// 合同管理(合同类型管理)前台数据处理类
    /// </summary>
    public class CorpContractManage : PubInfo
    {
        /// <summary>
        /// Created anew in Save and Del from the login connection string before each use.
        /// </summary>
        private BusinessRule.VelneRo BusinRule;
        //添加页面使用变量
        BasePage Bp = new BasePage();

        /// <summary>
        /// 业务处理操作统一入口
        /// </summary>
        /// <param name="OpType">操作代码</param>
        /// <param name="Data">前台NameValue</param>
        /// <returns>前台JSON数据</returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string json = "";
            EasyUiTree Tree = new EasyUiTree();
            DataSet ds = new DataSet();

            DataRow dr = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();
            switch (OpType)//根据不同的操作调用不同的方法
            {
                case "List"://列表
                    json = List(Data);
                    break;
                case "Save"://保存
                    json = Save(Data);
                    break;
                case "Del"://删除
                    json = Del(Data);
                    break;
            }
            return json;
        }
        
        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Del(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            BusinRule = new BusinessRule.VelneRo(Bp.LoginSQLConnStr);
            // No exception is caught, so "true" is returned only after the delete call completes.
            BusinRule.HSPR_ContractType_Base_Delete(dr["ContTypeCode"].ToString());
            return "true";
        }
        #endregion

        #region 获取列表
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string List(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            // An exact IsDelete = 0 test, so rows whose IsDelete is NULL are not listed.
            string strWhere = " AND IsDelete =0";
            // One search column, ContTypeName typed as string, is converted into an extra
            // condition from the posted row.
            string[,] sSearchCtrl = new string[,] { { "ContTypeName", "string" } };
            strWhere += BaseFun.ConvertSearchSql(dr, sSearchCtrl);
            int pageCount;
            int recordCount;
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere.ToString(),
                Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "ContTypeCode", 0, "Tb_HSPR_ContractType", "ContTypeCode");

            string Json = JSONHelper.ToEasyUiGrid(ds);
            return Json;
        }
        #endregion

        #region 保存
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Save(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            TbHSPRContractType tb = new TbHSPRContractType();
            tb = BaseModel<TbHSPRContractType>.ToModel(dr);
            // Community and both flags overwrite whatever the posted row supplied, so every saved
            // type is active with IsProcess 0.
            tb.CommID = AppGlobal.StrToInt(Bp.LoginCommID.ToString());
            tb.IsDelete = 0;
            tb.IsProcess=0;
            BusinRule = new BusinessRule.VelneRo(Bp.LoginSQLConnStr);
            // Any value other than "edit", including empty, takes the insert path.
            if (dr["OpType"].ToString() == "edit")
            {
                BusinRule.HSPR_ContractType_Base_Update(ref tb);
            }
            else
            {
                BusinRule.HSPR_ContractType_Base_Insert(ref tb);
            }
            return "true";
        }
        #endregion

    }
}
