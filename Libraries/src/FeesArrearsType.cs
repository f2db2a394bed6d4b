/*
 * Maintains arrears types in Tb_HSPR_FeesArrearsType. Operate routes List to a filtered, paged
 * grid read, Save to an insert or update built from the first row of Data, and Del to a delete by
 * ArrearsTypeCode. The writes go through BusinessRule.VelneRo. Unknown operation names return "".
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using DBComTables.Charges;
using Newtonsoft.Json;
using Dapper;
using DapperExtensions;

namespace Libraries
{
    /// <summary>
    ///FeesArrearsType 的摘要说明
    /// </summary>
    public class FeesArrearsType : PubInfo
    {
        /// <summary>
        /// This field hides the inherited Bp, so every method in this class takes its connection
        /// string from this separate BasePage instance.
        /// </summary>
        BasePage Bp = new BasePage();
        public override string Operate(string OpType, DataTable Data)
        {
            string sRet = "";
            EasyUiTree iTree = new EasyUiTree();

            DataSet dstmp = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder arg = new StringBuilder();


            switch (OpType)
            {
                case "List":
                    sRet = List(Data);
                    break;
                case "Save":
                    sRet = Save(Data);
                    break;
                //删除
                case "Del":
                    sRet = Del(Data);
                    break;
            }

            return sRet;
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Del(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            // Del returns "true" whenever the delete call does not throw. Its exceptions propagate
            // to the caller.
            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_FeesArrearsType_Base_Delete(dr["ArrearsTypeCode"].ToString());
            return "true";
        }
        /// <summary>
        /// 欠费类型列表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string List(DataTable Data)
        {

            DataRow dr = Data.Rows[0];
            string strWhere = "";
            //搜索条件
            string[,] strInput = { {"ArrearsTypeName","string"}
                                 };
            strWhere += BaseFun.ConvertSearchSql(dr, strInput);

            int pageCount;
            int recordCount;
            // ArrearsTypeCode is both the sort field and the key. The flag passed here is 0, where
            // the other grids in these files pass 1.
            DataSet dsI = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount
                , strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString())
                , "ArrearsTypeCode", 0, "Tb_HSPR_FeesArrearsType", "ArrearsTypeCode");
            string result = JSONHelper.ToEasyUiGrid(dsI);
            return result;
        }
        /// <summary>
        /// 保存相关信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Save(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            TbHSPRFeesArrearsType tcke = new TbHSPRFeesArrearsType();
            // The mapped model replaces the freshly created instance, so the fields that reach the
            // database are the ones ToModel fills from the row.
            tcke = BaseModel<TbHSPRFeesArrearsType>.ToModel(dr);
            // This is the row's own OpType column, not Operate's argument. Only "edit" updates,
            // any other value inserts, and a row without that column throws.
            if (dr["OpType"].ToString() == "edit")
            {
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_FeesArrearsType_Base_Update(ref tcke);
            }
            else
            {
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_FeesArrearsType_Base_Insert(ref tcke);
            }
            return "true";
        }
    }
}
