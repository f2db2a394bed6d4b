/*
 * Copies pre-import arrears data into the fee table for one community and user. It clears the
 * earlier result and inserts the cost items and initial fees. It then reads the cost items through
 * a WHERE fragment it builds here, optionally limited to the requested cost IDs, and sends each
 * non-zero CostID to FeesUpdateOne with a running sequence number. Last it updates statistics and
 * ends the run.
 */
using BusinessRule;
using System;
using System.Collections.Generic;
using System.Data;

namespace Libraries
{
    public class FeesDebtSearchTwo
    {
        /// <summary>
        /// 从预导入数据到费用表 - 处理数据
        /// </summary>
        public static void FeesDebtsStaticToCustomer(DataTable Data, int CommID, string strUserCode, string strCostIDs, string strIsProperty,string strIsPrec, string SQLConnStr)
        {
            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearchSec_DeleteMain(CommID, strUserCode);

            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearchSec_InsCostItem(CommID, strUserCode);

            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearchSec_InsInitFees(CommID, strUserCode);

            // The user code is quoted with single quotes doubled, so ab'c becomes 'ab''c'; a null
            // user code is treated as empty.
            string SQLWhere = "  and CommID = " + CommID.ToString() + " and UserCode = '" + (strUserCode ?? "").Replace("'", "''") + "' ";

            // A null strCostIDs also passes this test; ToIdList then returns "0".
            if (strCostIDs != "")
            {
                // Only numbers that parse survive ToIdList, so the IN list holds digits and commas
                // only.
                SQLWhere = SQLWhere + " and CostID in (" + ToIdList(strCostIDs) + ") ";
            }

            DataTable dt = new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearchSec_CostItem_Filter(strUserCode, SQLWhere);
            // i counts only rows with a non-zero CostID, so the sequence numbers passed below run
            // 1, 2, 3 without gaps even when rows are skipped.
            int i = 0;
            foreach (DataRow item in dt.Rows)
            {
                long CostID_1 = AppGlobal.StrToLong(item["CostID"].ToString());

                if (CostID_1 != 0)
                {
                    i = i + 1;
                    // strIsProperty and strIsPrec are converted with StrToInt on every row and
                    // passed unchanged.
                    new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearchSec_FeesUpdateOne(CommID, strUserCode, CostID_1, AppGlobal.StrToInt(strIsProperty), AppGlobal.StrToInt(strIsPrec), i);
                }                
            }

            dt.Dispose();

            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearchSec_UpdateStatist(CommID, strUserCode);

            new VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearchSec_End(strUserCode);
        }

        /// <summary>
        /// Splits on commas, trims spaces and then single quotes, and keeps each part that parses
        /// as a long. Example: " 12,'34',x" gives "12,34". When nothing parses it returns "0", so
        /// "in (0)" is still valid SQL.
        /// </summary>
        private static string ToIdList(string ids)
        {
            List<string> list = new List<string>();
            foreach (string part in (ids ?? "").Split(','))
            {
                long id;
                if (long.TryParse(part.Trim().Trim('\''), out id))
                {
                    list.Add(id.ToString());
                }
            }
            return list.Count > 0 ? string.Join(",", list) : "0";
        }
    }
}
