/*
 * Maps a contract registration row, held in Item, to a stored-procedure call description for
 * insert, update, delete or filter. SQLParamters chooses the procedure name and its ordered
 * parameter list, then adds all 26 column values from Item regardless of the operation. Filter
 * also adds SQLEx, built by GetFilterFields, which only copies Item.SQLEx. The caller must fill
 * Item before calling SQLParamters, since nothing is validated here.
 */
using DBComTables.OAPublicWork;
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Text;

namespace RuleDataAchieve.OAPublicWork
{
    /// <summary>
    /// 【规则层】：数据表:Tb_OAPublicWork_ContractInfo（合同登记）
    /// </summary>
    public class RDAOAPublicWorkContractInfo
    {
        /// <summary>
        /// Backing field read directly by GetFilterFields and through Item by SQLParamters; the
        /// constructor starts it as an empty row.
        /// </summary>
        private TbOAPublicWorkContractInfo mItem;

        public RDAOAPublicWorkContractInfo()
        {
            Item = new TbOAPublicWorkContractInfo();
        }

        public TbOAPublicWorkContractInfo Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// Returns a new DbParamters on each call, so successive calls do not share parameters.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            DbParamters para = new DbParamters();
            string _FilterFields = "";
            switch (Type)
            {
                // The Insert list has 25 names and omits @InfoId; the Update list is the same 25
                // preceded by @InfoId. A new column must go into both lists and into the Add calls
                // below.
                case DbParamtersEnum.Insert:
                    para.CommandText = "Proc_OAPublicWork_ContractInfo_Insert";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@Tb_WorkFlow_FlowSort_InfoId,@UserCode,@ContractCode,@ContractName,@CompanyName,@ContractMoney,@Writer,@WriteDate,@OverDate,@ContractDate,@InfoContent,@DocumentUrl,@LastMoney,@LastDate,@ContractLimit,@WorkDepart,@ContStartDate,@ContEndDate,@Margin,@NewPayType,@BuildingArea,@UnitPrice,@Electricity,@ProcessDescription,@StampQuantity";
                    break;
                case DbParamtersEnum.Update:
                    para.CommandText = "Proc_OAPublicWork_ContractInfo_Update";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@InfoId,@Tb_WorkFlow_FlowSort_InfoId,@UserCode,@ContractCode,@ContractName,@CompanyName,@ContractMoney,@Writer,@WriteDate,@OverDate,@ContractDate,@InfoContent,@DocumentUrl,@LastMoney,@LastDate,@ContractLimit,@WorkDepart,@ContStartDate,@ContEndDate,@Margin,@NewPayType,@BuildingArea,@UnitPrice,@Electricity,@ProcessDescription,@StampQuantity";
                    break;
                case DbParamtersEnum.Delete:
                    para.CommandText = "Proc_OAPublicWork_ContractInfo_Delete";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@InfoId";
                    break;
                // Only Filter adds SQLEx, and it does so before the column parameters.
                case DbParamtersEnum.Filter:
                    para.CommandText = "Proc_OAPublicWork_ContractInfo_Filter";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@SQLEx";
                    _FilterFields = GetFilterFields();
                    para.Add("SQLEx", _FilterFields, 1000);
                    break;
                // UpdateState leaves CommandText and ProcParamters unset; only the column
                // parameters below end up in the result.
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // All 26 columns are added for every Type: the dates go as DateTime, BuildingArea,
            // UnitPrice and Electricity as Decimal, and InfoContent as Text. ContractMoney,
            // LastMoney and LastDate are passed with a number rather than an SqlDbType.
            para.Add("InfoId", Item.InfoId, SqlDbType.Int);
            para.Add("Tb_WorkFlow_FlowSort_InfoId", Item.Tb_WorkFlow_FlowSort_InfoId, SqlDbType.Int);
            para.Add("UserCode", Item.UserCode, 20);
            para.Add("ContractCode", Item.ContractCode, 100);
            para.Add("ContractName", Item.ContractName, 100);
            para.Add("CompanyName", Item.CompanyName, 100);
            para.Add("ContractMoney", Item.ContractMoney, 50);
            para.Add("Writer", Item.Writer, 20);
            para.Add("WriteDate", Item.WriteDate, SqlDbType.DateTime);
            para.Add("OverDate", Item.OverDate, SqlDbType.DateTime);
            para.Add("ContractDate", Item.ContractDate, SqlDbType.DateTime);
            para.Add("InfoContent", Item.InfoContent, SqlDbType.Text);
            para.Add("DocumentUrl", Item.DocumentUrl, 2000);
            para.Add("LastMoney", Item.LastMoney, 30);
            para.Add("LastDate", Item.LastDate, 30);
            para.Add("ContractLimit", Item.ContractLimit, 30);
            para.Add("WorkDepart", Item.WorkDepart, 30);
            para.Add("ContStartDate", Item.ContStartDate, SqlDbType.DateTime);
            para.Add("ContEndDate", Item.ContEndDate, SqlDbType.DateTime);
            para.Add("Margin", Item.Margin, SqlDbType.NVarChar);
            para.Add("NewPayType", Item.NewPayType, SqlDbType.NVarChar);
            para.Add("BuildingArea", Item.BuildingArea, SqlDbType.Decimal);
            para.Add("UnitPrice", Item.UnitPrice, SqlDbType.Decimal);
            para.Add("Electricity", Item.Electricity, SqlDbType.Decimal);
            para.Add("ProcessDescription", Item.ProcessDescription, 3999);
            para.Add("StampQuantity", Item.StampQuantity, 100);
            return para;
        }

        /// <summary>
        /// 取得过滤字串
        /// </summary>
        /// <returns>过滤字串</returns>
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            // When SQLEx is null the result is an empty string, so the filter parameter is never
            // null.
            if (mItem.SQLEx != null)
            {
                sb.Append(mItem.SQLEx.ToString());
            }

            return sb.ToString();
        }
    }
}
