/*
 * Maintains arrears subcategories through a paged, name-filtered browse plus insert, update and
 * delete, selected by OpType, with every operation reading the first row of Data. Insert and
 * update share CreateData, which maps the row onto a TbHSPRArrearsSub and takes CommID from
 * Bp.LoginCommID rather than from the row. Each write operation returns the string true or false,
 * and any exception becomes false.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using DBComTables.House;
using BusinessRule;

namespace Libraries
{
    #region 欠费子类设置
    /// <summary>
    /// 欠费子类设置
    /// </summary>
    public class ArrearsSub : PubInfo
    {
        /// <summary>
        /// IZQJF.BusinessRule.DebtsCut.HSPR.ArrearsSub 欠费子类设置
        /// </summary>
        /// <param name="OpType">欠费子类查询</param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string Result = string.Empty;
            // Data needs at least one row. An unmatched OpType returns the empty string.
            DataRow Row = Data.Rows[0];
            switch (OpType)
            {
                case "ArrearsSubBrowse":
                    Result = ArrearsSubBrowse(Data);
                    break;

                case "ArrearsSubInsert":
                    // CreateData runs outside the try block, so a missing column throws to the
                    // caller instead of producing false.
                    TbHSPRArrearsSub objInsert = CreateData(Data);
                    try
                    {
                        // The object is passed by ref, but Result depends only on whether the call
                        // throws.
                        new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_ArrearsSub_Base_Insert(ref objInsert);
                        Result = "true";
                    }
                    catch
                    {
                        Result = "false";
                    }
                    break;

                case "ArrearsSubUpdate":
                    TbHSPRArrearsSub objUpdate = CreateData(Data);
                    try
                    {
                        new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_ArrearsSub_Base_Update(ref objUpdate);
                        Result = "true";
                    }
                    catch
                    {
                        Result = "false";
                    }
                    break;

                case "ArrearsSubDelete":
                    try
                    {
                        new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_ArrearsSub_Base_Delete(AppGlobal.StrToLong(Row["ArrearsSubID"].ToString()));
                        Result = "true";
                    }
                    catch
                    {
                        Result = "false";
                    }
                    break;
            }
            return Result;
        }
        
        /// <summary>
        /// 创建表"Tb_PM_ArrearsSub实例
        /// </summary>
        private TbHSPRArrearsSub CreateData(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            TbHSPRArrearsSub Obj = new TbHSPRArrearsSub();
            // ArrearsSubID is read for insert as well as update, so the column must be present in
            // both cases.
            Obj.ArrearsSubID = AppGlobal.StrToLong(Row["ArrearsSubID"].ToString());
            // CommID always comes from Bp.LoginCommID and is never read from the row.
            Obj.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            Obj.ArrearsSubSign = Row["ArrearsSubSign"].ToString();
            Obj.ArrearsSubName = Row["ArrearsSubName"].ToString();
            return Obj;
        }
        /// <summary>
        /// 欠费子类浏览
        /// </summary>
        private string ArrearsSubBrowse(DataTable Data)
        {
            string Result = string.Empty;
            StringBuilder strW = new StringBuilder();

            DataRow Row = Data.Rows[0];


            strW.Append(string.Format(" and CommID = {0} ", Bp.LoginCommID));
            // The name filter is added only when the column exists and is non-blank after
            // trimming. AppGlobal.ToWildcard is applied before the value is wrapped in % on both
            // sides for a contains match.
            if (Data.Columns.Contains("ArrearsSubName") &&
                !string.IsNullOrEmpty(Row["ArrearsSubName"].ToString().Trim()))
            {
                strW.Append(string.Format(" And ArrearsSubName like '%{0}%'",
                                             AppGlobal.ToWildcard(Row["ArrearsSubName"].ToString().Trim())));
            }

            int pageCount = 0, rowTotal = 0;
            using (DataTable dt = new VelneRo(Bp.ContionString_Burst_Charge_Main)
                .HSPR_ArrearsSub_CutPage(out pageCount, out rowTotal, strW.ToString(),
                                     AppGlobal.StrToInt(Row["page"].ToString()),
                                     AppGlobal.StrToInt(Row["rows"].ToString())))
            {
                // rowTotal, not the page size, is sent as the grid total.
                Result = JSONHelper.DataTableToEasyUiJson(rowTotal, dt);
            }
            return Result;
        }
        
    }
    #endregion
}
