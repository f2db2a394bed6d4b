/*
 * Updates, deletes, filters and lists housing inspection detail rows, in the same pattern as the
 * handover detail methods but with no base insert. The base methods give RDAHSPRHousingInspDetail
 * an entity or an IID to build the command. HSPR_HousingInspDetail_InsUpdate sends one inspection
 * id, project id and two texts to a stored procedure. HSPR_HousingInspDetail_ListBatch returns the
 * rows for a company and inspection.
 */
using System;
using KernelDev.DataAccess;
using RuleDataAchieve.House;
using RuleDataAchieve;
using DBComTables.House;
using System.Data.SqlClient;
using System.Data;
namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 配套资源--工程查验明细表【查验单子表】


        #region 工程查验明细表[Tb_HSPR_HousingInspDetail]基本修改、删除、筛选方法

        /// <summary>
        /// 更新[Tb_HSPR_HousingInspDetail]记录基本方法
        /// </summary>
        /// <param name="Item">工程查验明细表[Tb_HSPR_HousingInspDetail]实体类</param>
        public void HSPR_HousingInspDetail_Base_Update(ref TbHSPRHousingInspDetail Item)
        {
            RDAHSPRHousingInspDetail thevalue = new RDAHSPRHousingInspDetail();
            thevalue.Item = Item;
            // Runs through Excute, so the caller gets no result; the builder picks the fields that
            // identify the row.
            KernelDev.DataAccess.DbParamters param = thevalue.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(param);
            this.Dispose();
        }

        /// <summary>
        /// 删除[Tb_HSPR_HousingInspDetail]记录基本方法
        /// </summary>
        /// <param name="IID">标识</param>
        public void HSPR_HousingInspDetail_Base_Delete(Int64 IID)
        {
            RDAHSPRHousingInspDetail thevalue = new RDAHSPRHousingInspDetail();
            // Only IID is set before the Delete command is built.
            thevalue.Item.IID = IID;
            KernelDev.DataAccess.DbParamters param = thevalue.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(param);
            this.Dispose();
        }

        /// <summary>
        /// 按条件筛选[Tb_HSPR_HousingInspDetail]基本方法
        /// </summary>
        /// <param name="Item">工程查验明细表[Tb_HSPR_HousingInspDetail]实体类</param>
        /// <returns>查询结果集</returns>
        public DataTable HSPR_HousingInspDetail_Base_Filter(ref TbHSPRHousingInspDetail Item)
        {
            RDAHSPRHousingInspDetail thevalue = new RDAHSPRHousingInspDetail();
            thevalue.Item = Item;
            KernelDev.DataAccess.DbParamters param = thevalue.SQLParamters(DbParamtersEnum.Filter);
            // The filter result is the only table the base methods return.
            DataTable Table = DAccess.DataTable(param);
            this.Dispose();
            return Table;
        }

        #endregion

        /// <summary>
        ///工程查验明细表列表
        /// </summary>
        /// <param name="CommID">公司标志</param>
        /// <param name="InspID">查验编号</param>
        /// <returns>查询结果集</returns>
        public DataTable HSPR_HousingInspDetail_ListBatch(int CommID, Int64 InspID)
        {
            // Lists the rows for one CommID and InspID pair, both sent with explicit Int and
            // BigInt types.
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            param.CommandText = "Proc_HSPR_HousingInspDetail_ListBatch";
    		param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@CommID,@InspID";
            param.Add("CommID", CommID, System.Data.SqlDbType.Int);
            param.Add("InspID", InspID, System.Data.SqlDbType.BigInt);
            DataTable Table = DAccess.DataTable(param);
            this.Dispose();
            return Table;
        }


        /// <summary>
        /// 工程查验明细表录入或追加
        /// </summary>
        /// <param name="InspID">查验编号</param>
        /// <param name="ProjID">项目编号</param>
        /// <param name="RectContent">整改内容</param>
        /// <param name="Memo">备注</param>
        public void HSPR_HousingInspDetail_InsUpdate(Int64 InspID, Int64 ProjID, String RectContent, String Memo)
        {
            // Takes ProjID where the handover version takes TranID. RectContent and Memo go with
            // the number 100, and the procedure decides whether a row is added or changed.
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            param.CommandText = "Proc_HSPR_HousingInspDetail_InsUpdate";
    		param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@InspID,@ProjID,@RectContent,@Memo";
            param.Add("InspID", InspID, System.Data.SqlDbType.BigInt);
            param.Add("ProjID", ProjID, System.Data.SqlDbType.BigInt);
            param.Add("RectContent", RectContent, 100);
            param.Add("Memo", Memo, 100);
            DAccess.Excute(param);
            this.Dispose();
        }
        #endregion
    }
}
