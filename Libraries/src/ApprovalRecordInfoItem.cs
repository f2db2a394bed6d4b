/*
 * Handles requests for approval record item rows. Operate reads optional filter fields from the
 * first row of the incoming table. Depending on the operation name, it returns a paged grid of
 * non-deleted items, saves the row through Insert, or deletes one item by its id. Insert works as
 * insert-or-update: an empty item id creates a new row with a fresh GUID, and a filled one updates
 * the existing row. Lists come back as grid JSON and writes as "true" or "false". An unknown
 * operation name returns an empty string.
 */
using System;
using System.Data;
using System.Text;
using ELBELIA.BLL.HSPR;
using ELBELIA.Model.HSPR;
using KernelDev;
namespace Libraries
{
    /// <summary>
    /// 审核记录子表维护
    /// </summary>
    public class ApprovalRecordInfoItem:PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            int RecordCount = 0;
            int PageSize = 0;
            string ReturnString = "";
            DataRow Row;
            DataSet _ds = new DataSet();
            StringBuilder Filter = new StringBuilder();
            // Only the first row is read, and an empty table throws here before any operation
            // runs.
            Row = Data.Rows[0];/// 提取条件字段
            string ApprovalRecordInfoID = string.Empty;
            string ApprovalRecordInfoItemID = string.Empty;
            string ChargeStandard = string.Empty;
            string PropertyType = string.Empty;

            // Each field stays an empty string when its column is absent, and the GetList branch
            // reads that as no filter on that field.
            if (Data.Columns.Contains("ApprovalRecordInfoID"))
            {
                ApprovalRecordInfoID = Row["ApprovalRecordInfoID"].ToString();
            }
            if (Data.Columns.Contains("ApprovalRecordInfoItemID"))
            {
                ApprovalRecordInfoItemID = Row["ApprovalRecordInfoItemID"].ToString();
            }
            if (Data.Columns.Contains("ChargeStandard"))
            {
                ChargeStandard = Row["ChargeStandard"].ToString();
            }
            if (Data.Columns.Contains("PropertyType"))
            {
                PropertyType = Row["PropertyType"].ToString();
            }

            switch (OpType)
            {
                case "GetList":
                    // Each clause begins with "and", so the optional fragments can be joined in
                    // any combination. A null IsDelete counts as not deleted.
                    Filter.Append(" and isnull(IsDelete,0)!=1");
                    if (!string.IsNullOrEmpty(ApprovalRecordInfoID.Trim()))
                    {
                        Filter.Append(" And ApprovalRecordInfoID  = '" + AppGlobal.ChkStr(ApprovalRecordInfoID.ToString().Trim()) + "' ");
                    }
                    if (!string.IsNullOrEmpty(ChargeStandard.Trim()))
                    {
                        Filter.Append(" And ChargeStandard ='" + AppGlobal.ChkStr(ChargeStandard.ToString().Trim()) + "' ");
                    }
                    if (!string.IsNullOrEmpty(PropertyType.Trim()))
                    {
                        Filter.Append(" And PropertyType = '" + AppGlobal.ChkStr(PropertyType.ToString().Trim()) + "'");
                    }
                    // The page and rows columns must be present and numeric, or Convert throws.
                    // Results are ordered by ApprovalRecordInfoItemID, and RecordCount and
                    // PageSize are not read after the call.
                    _ds = new Bll_Tb_HSPR_ApprovalRecordInfoItem().GetList(ref RecordCount, ref PageSize, Filter.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "ApprovalRecordInfoItemID", 1);
                    ReturnString = JSONHelper.ToEasyUiGrid(_ds);
                    break;

                case "Insert":
                    // Insert returns the affected count and uses 0 for a caught exception, so both
                    // a failed write and an error map to "false".
                    if(this.Insert(Row)>0)
                    {
                        ReturnString = "true";
                    }
                    else 
                    {
                        ReturnString = "false";
                    }
                    break;
                case "deletes":
                        try
                        {
                            // Without an ApprovalRecordInfoItemID column, an empty string is
                            // passed here. Only a thrown exception produces "false".
                            new Bll_Tb_HSPR_ApprovalRecordInfoItem().Delete(ApprovalRecordInfoItemID);
                            ReturnString = "true";
                        }
                        catch { ReturnString = "false"; }
                        break;
                default:
                    break;
            }
            return ReturnString;
        }

        /// <summary>
        /// Maps the row onto the model and picks add or update by whether the item id is empty.
        /// Either path returns the business layer's result, or 0 if it throws.
        /// </summary>
        private int Insert(DataRow Row) 
        {
            int ReturnCount = 0;
            Tb_HSPR_ApprovalRecordInfoItem TModel = new Tb_HSPR_ApprovalRecordInfoItem();
            TModel = BaseModel<Tb_HSPR_ApprovalRecordInfoItem>.ToModel(Row);///DataRow类型转换为Model类型
            if (string.IsNullOrEmpty(TModel.ApprovalRecordInfoItemID))
            {
                // New rows get a GUID string key here, so a caller asks for an insert by leaving
                // the id empty.
                TModel.ApprovalRecordInfoItemID = Guid.NewGuid().ToString();
                try
                {

                    ReturnCount = new Bll_Tb_HSPR_ApprovalRecordInfoItem().Add(TModel);
                }
                catch (Exception)
                {
                    ReturnCount = 0;
                }
            }
            else 
            {
                try
                {
                    ReturnCount = new Bll_Tb_HSPR_ApprovalRecordInfoItem().Update(TModel);
                }
                catch (Exception)
                {
                    ReturnCount = 0;
                }
            }
            return ReturnCount;
        }
    }
}
