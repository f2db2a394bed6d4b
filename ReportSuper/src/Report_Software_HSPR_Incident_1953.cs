/*
 * Exports one incident to Excel through AppPrint and returns the file name from the print call.
 * GetReportData reads the login and request values from the first attribute row and calls
 * GetIncidentReport. When DispType is "2", the incident's coordination entries are packed as XML
 * rows for template B, with a merged column and the logo; when there are none, template A gets the
 * incident fields, the handler, the dispatch date and the logo. Any other DispType prints the
 * dispatch sheet. That sheet also queries material checkout lines and paid fees, re-reads the
 * incident for handling details, and writes both lists and their combined total. If there is no
 * incident row, the result is empty.
 */
using DBComTables.TELTEVIA;
using System;
using System.Data;

namespace ReportSuper
{
    /// <summary>
    /// 报事记录模板
    /// </summary>
    public class Report报事派工协调单1953 : Report
    {
        public Report报事派工协调单1953()
        { }

        /// <summary>
        ///  报事记录的“加载”按钮,需要显示的报事详细信息列表
        /// </summary>
        public string GetIncidentReport(string LoginSQLConnStr, string LoginCommID, string LoginCorpID, string LoginCorpRegionCode, string LoginUserCode, string LoginUserName, string ApplicationPath, string IncidentID, string LoginImgLogo1)
        {
            string ExportFileName = "";
            TbHSPRIncidentAccept model = new TbHSPRIncidentAccept();
            // mdt holds the incident, and only its first row is used below.
            model.IncidentID = AppGlobal.StrToLong(IncidentID);
            DataTable mdt = new BusinessRule.VelneRo(LoginSQLConnStr).HSPR_IncidentAccept_Filter(ref model);

            // 输出EXCEL
            AppPrint xls = new AppPrint();
            xls.ApplicationPath = ApplicationPath;
            xls.IsFormatDate = true;
            xls.UserName = LoginUserName;
            xls.UserCode = LoginUserCode;
            xls.Rnd = AppGlobal.ReportRnd();

            if (mdt.Rows.Count > 0)
            {
                DataRow dr = mdt.Rows[0];

                // 协调
                if (dr["DispType"].ToString() == "2")
                {
                    // Coordination entries for this community and incident, excluding IsDelete
                    // rows, oldest first. That order becomes the order of the Row elements.
                    string SQLEx = " and CommID = " + AppGlobal.StrToInt(LoginCommID) + " and IncidentID = " + AppGlobal.StrToLong(IncidentID) + " and IsDelete = 0  order by CoordinateDate asc ";
                    TbHSPRIncidentCoordinate keepCoordinate = new TbHSPRIncidentCoordinate();
                    keepCoordinate.SQLEx = SQLEx;
                    DataTable coordinateDataTable = new BusinessRule.VelneRo(LoginSQLConnStr).HSPR_IncidentCoordinate_Filter(ref keepCoordinate);

                    // One or more entries selects template B; none selects template A.
                    if (coordinateDataTable.Rows.Count > 0)
                    {
                        xls.SetCell(4, 3, dr["CustName"].ToString());
                        xls.SetCell(4, 8, dr["CoordinateNum"].ToString());
                        xls.SetCell(5, 3, dr["IncidentNum"].ToString());
                        xls.SetCell(5, 6, dr["IncidentPlace"].ToString() + dr["RegionalPlace"].ToString());
                        xls.SetCell(5, 8, dr["TypeName"].ToString());
                        xls.SetCell(6, 3, dr["IncidentDate"].ToString());
                        // Template B writes RoomSign unconditionally, with no RegionalName
                        // fallback.
                        xls.SetCell(6, 6, dr["RoomSign"].ToString());
                        xls.SetCell(6, 8, dr["IncidentMan"].ToString());

                        xls.SetCell(7, 3, dr["ReserveDate"].ToString());
                        xls.SetCell(7, 6, dr["Phone"].ToString());
                        xls.SetCell(8, 3, dr["IncidentContent"].ToString());

                        //开始插入数据
                        DataTable keepDataTable = new DataTable();
                        // PrintRow gets a single row. Its Rowdata holds every entry as a Row
                        // element, and its CommandData is empty.
                        keepDataTable.Columns.Add("Rowdata", typeof(string));
                        keepDataTable.Columns.Add("CommandData", typeof(string));
                        DataRow keepDataRow = keepDataTable.NewRow();
                        System.Text.StringBuilder keepSBuilder = new System.Text.StringBuilder();

                        for (int m = 0; m < coordinateDataTable.Rows.Count; m++)
                        {
                            keepSBuilder.Append("<Row>");
                            // Each field is XML-escaped, so a name such as A&B is stored as
                            // A&amp;B inside <xtr>.
                            keepSBuilder.Append("<xtr>" + System.Security.SecurityElement.Escape(coordinateDataTable.Rows[m]["CoordinateMan"].ToString()) + "</xtr>");
                            keepSBuilder.Append("<xtsj>" + System.Security.SecurityElement.Escape(coordinateDataTable.Rows[m]["CoordinateDate"].ToString()) + "</xtsj>");
                            keepSBuilder.Append("<xtnr>" + System.Security.SecurityElement.Escape(coordinateDataTable.Rows[m]["CoordinateContent"].ToString()) + "</xtnr>");
                            keepSBuilder.Append("</Row>");
                        }

                        keepDataRow["Rowdata"] = keepSBuilder.ToString();
                        keepDataRow["CommandData"] = "";
                        keepDataTable.Rows.Add(keepDataRow);
                        // AcceptChanges leaves the one added row Unchanged before printing.
                        keepDataTable.AcceptChanges();

                        #region 插入图片
                        // Each entry takes four sheet rows starting at row 18. With three entries,
                        // mergeEndRow is 21 + 2*4 = 29, so column 2 is merged from row 18 to 29;
                        // one entry gives 21.
                        int mergeEndRow = 21 + (coordinateDataTable.Rows.Count - 1) * 4;
                        xls.SetCommand("MergeCells 18,2," + mergeEndRow.ToString() + ",2", true);
                        // The logo path from the attribute row is placed verbatim between double
                        // quotes in the command text.
                        xls.SetCommand("InsertCellImage 2,2,\"" + LoginImgLogo1 + "\",402", true);
                        #endregion

                        // Template B prints from keepDataTable, not mdt.
                        ExportFileName = xls.PrintRow(ref keepDataTable, AppGlobal.StrToInt(LoginCommID), "报事协调单B");
                    }
                    else
                    {
                        // Only template A gets the community-name title with 协调单 and the handler
                        // and dispatch date cells in row 34.
                        xls.SetCell(2, 4, AppGlobal.GetCommName(AppGlobal.StrToInt(LoginCommID), LoginSQLConnStr) + "协调单");
                        xls.SetCell(4, 3, dr["CustName"].ToString());
                        xls.SetCell(4, 8, dr["CoordinateNum"].ToString());
                        xls.SetCell(5, 3, dr["IncidentNum"].ToString());
                        xls.SetCell(5, 6, dr["IncidentPlace"].ToString() + dr["RegionalPlace"].ToString());
                        xls.SetCell(5, 8, dr["TypeName"].ToString());
                        xls.SetCell(6, 3, dr["IncidentDate"].ToString());
                        xls.SetCell(6, 8, dr["IncidentMan"].ToString());

                        xls.SetCell(7, 3, dr["ReserveDate"].ToString());
                        xls.SetCell(7, 6, dr["Phone"].ToString());
                        xls.SetCell(8, 3, dr["IncidentContent"].ToString());
                        xls.SetCell(34, 3, dr["DealMan"].ToString());
                        // DispDate is parsed by StrToDate and reduced to the current culture's
                        // short date, then written after the 时间: prefix.
                        xls.SetCell(34, 5, "时间:" + AppGlobal.StrToDate(dr["DispDate"].ToString()).ToShortDateString());

                        // An empty or DBNull RoomSign falls back to RegionalName in cell (6,6).
                        if (dr["RoomSign"].ToString() == "")
                        {
                            xls.SetCell(6, 6, dr["RegionalName"].ToString());
                        }
                        else
                        {
                            xls.SetCell(6, 6, dr["RoomSign"].ToString());
                        }

                        #region 插入图片
                        xls.SetCommand("InsertCellImage 2,2,\"" + LoginImgLogo1 + "\",402", true);
                        #endregion

                        ExportFileName = xls.Print(ref mdt, AppGlobal.StrToInt(LoginCommID), "报事协调单A");
                    }
                }

                // 导出EXCEL-派工
                else
                {
                    // The dispatch sheet shares most of template A's grid. It adds the handler at
                    // (18,3) and, further down, the charges, handling details and end dates. It
                    // gets no logo command.
                    xls.SetCell(2, 4, AppGlobal.GetCommName(AppGlobal.StrToInt(LoginCommID), LoginSQLConnStr) + "派工单");
                    xls.SetCell(4, 8, dr["CoordinateNum"].ToString());
                    xls.SetCell(5, 3, dr["IncidentNum"].ToString());
                    xls.SetCell(5, 6, dr["IncidentPlace"].ToString() + dr["RegionalPlace"].ToString());
                    xls.SetCell(5, 8, dr["TypeName"].ToString());
                    xls.SetCell(6, 3, dr["IncidentDate"].ToString());
                    xls.SetCell(6, 8, dr["IncidentMan"].ToString());

                    xls.SetCell(7, 3, dr["ReserveDate"].ToString());
                    xls.SetCell(7, 6, dr["Phone"].ToString());
                    xls.SetCell(8, 3, dr["IncidentContent"].ToString());
                    xls.SetCell(18, 3, dr["DealMan"].ToString());

                    // With no room sign, RegionalName fills both (4,3) and (6,6). Otherwise (4,3)
                    // shows CustName and (6,6) shows RoomSign.
                    if (dr["RoomSign"].ToString() == "")
                    {
                        xls.SetCell(4, 3, dr["RegionalName"].ToString());
                        xls.SetCell(6, 6, dr["RegionalName"].ToString());
                    }
                    else
                    {
                        xls.SetCell(4, 3, dr["CustName"].ToString());
                        xls.SetCell(6, 6, dr["RoomSign"].ToString());
                    }

                    #region 获取服务费
                    DataTable pDt_CheckOutDetail = new DataTable();
                    // Returns the material name and amount for each checkout line whose checkout
                    // the filter view links to this incident.
                    string strCheckOutDetailSql = @"select 
	                                                    b.Name,
	                                                    a.Amount
                                                    from Tb_Mt_CheckOutDetail  as a
                                                    inner join Tb_Mt_Material as b
                                                    on a.MaterialId = b.Id
                                                    where CheckOutId in (select Id from View_Tb_Mt_CheckOut_Filter where IncidentID = @IncidentID) ";

                    // The reader is converted to a DataSet inside the using block, before the
                    // connection is disposed. IncidentID is bound to @IncidentID in its string
                    // form.
                    using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(LoginSQLConnStr))
                    {
                        pDt_CheckOutDetail = Dapper.DataConversion.ToDataSet(
                                  Dapper.SqlMapper.ExecuteReader(conn, strCheckOutDetailSql, new { IncidentID = IncidentID })
                              ).Tables[0];
                    }

                    // Totlal first collects material amounts and later paid fees, so it must start
                    // at zero before both loops.
                    decimal Totlal = 0;
                    string strCheckOutDetail = "";
                    for (int i = 0; i < pDt_CheckOutDetail.Rows.Count; i++)
                    {
                        DataRow drCheckOutDetail = pDt_CheckOutDetail.Rows[i];
                        // Convert.ToDecimal throws InvalidCastException on a DBNull Amount.
                        Totlal += Convert.ToDecimal(drCheckOutDetail["Amount"]);
                        // Each entry is Name-Amount rounded to two places. Math.Round on decimal
                        // rounds midpoints to even, so a line named Pipe with amount 2.125 becomes
                        // Pipe-2.12, while Totlal keeps the unrounded 2.125.
                        strCheckOutDetail += drCheckOutDetail["Name"].ToString() + "-" + Math.Round(Convert.ToDecimal(drCheckOutDetail["Amount"]), 2).ToString() + ",";
                    }

                    if (strCheckOutDetail.Length > 0)
                    {
                        // Cuts the trailing comma. With no lines, the string stays empty and cell
                        // (12,5) is written blank.
                        strCheckOutDetail = strCheckOutDetail.Substring(0, strCheckOutDetail.Length - 1);
                    }
                    #endregion
                    xls.SetCell(12, 5, strCheckOutDetail);

                    #region 获取处理情况
                    TbHSPRIncidentAccept accept = new TbHSPRIncidentAccept();
                    accept.IncidentID = AppGlobal.StrToLong(IncidentID);
                    // A second read of the same incident supplies the handling fields. Rows[0]
                    // throws IndexOutOfRangeException if this read returns no rows.
                    DataTable pDt = new BusinessRule.VelneRo(LoginSQLConnStr).HSPR_IncidentAccept_Filter(ref accept);
                    DataRow pDr = pDt.Rows[0];
                    #endregion
                    // DealSituation goes to (9,5), DispDate to (15,3) and MainEndDate to (15,6),
                    // all as raw strings.
                    xls.SetCell(9, 5, pDr["DealSituation"].ToString());
                    xls.SetCell(15, 3, pDr["DispDate"].ToString());
                    xls.SetCell(15, 6, pDr["MainEndDate"].ToString());

                    #region 获取物业服务费
                    DataTable pDt_Fees = new DataTable();

                    // Fees recorded against this incident, read with the same string IncidentID
                    // parameter.
                    string strFeesSql = "select PaidAmount,CostName from view_HSPR_Fees_SearchFilter where IncidentID = @IncidentID";

                    using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(LoginSQLConnStr))
                    {
                        pDt_Fees = Dapper.DataConversion.ToDataSet(
                                  Dapper.SqlMapper.ExecuteReader(conn, strFeesSql, new { IncidentID = IncidentID })
                              ).Tables[0];
                    }

                    string strFees = "";
                    for (int i = 0; i < pDt_Fees.Rows.Count; i++)
                    {
                        DataRow drFees = pDt_Fees.Rows[i];

                        // PaidAmount goes through ToString before Convert.ToDecimal, so parsing
                        // follows the current culture, and a DBNull value (an empty string) throws
                        // FormatException.
                        Totlal += Convert.ToDecimal(drFees["PaidAmount"].ToString());

                        // Fee entries are separated by " - " with spaces and are not rounded,
                        // unlike the material lines, so each amount prints in the form the decimal
                        // conversion gives.
                        strFees += drFees["CostName"].ToString() + " - " +
                            Convert.ToDecimal(drFees["PaidAmount"].ToString()).ToString() + ",";
                    }

                    if (strFees.Length > 0)
                    {
                        strFees = strFees.Substring(0, strFees.Length - 1);
                    }
                    #endregion
                    xls.SetCell(10, 5, strFees.ToString());
                    // The total is material amounts plus paid fees, rounded only here to two
                    // places. For example, 2.125 + 10 = 12.125 prints as 12.12 under
                    // midpoint-to-even rounding.
                    xls.SetCell(15, 8, Math.Round(Totlal, 2).ToString());

                    // MainEndDate appears twice, at (15,6) and at (18,8).
                    xls.SetCell(18, 8, pDr["MainEndDate"].ToString());
                    // The dispatch sheet prints from mdt, and the cells set above are applied on
                    // top of it.
                    ExportFileName = xls.Print(ref mdt, AppGlobal.StrToInt(LoginCommID), "报事派工单");
                }
            }

            return ExportFileName;
        }


        /// <summary>
        /// 加载模板的excel报表
        /// </summary>
        public override string GetReportData(DataSet Ds, string Attribute)
        {
            string ExportFileName = "";
            DataTable p_Table = Ds.Tables[0].Copy();
            // The parsed attribute table must hold the nine columns read below, or the row indexer
            // throws ArgumentException.
            DataTable dtAttribute = XmlToDatatTable(Attribute);

            if (dtAttribute.Rows.Count > 0)
            {
                DataRow drAttribute = dtAttribute.Rows[0];
                // Only the first attribute row is used. With no rows, GetIncidentReport is skipped
                // and the empty string is returned.
                ExportFileName = GetIncidentReport(drAttribute["LoginSQLConnStr"].ToString(), drAttribute["LoginCommID"].ToString(),
                                                   drAttribute["LoginCorpID"].ToString(), drAttribute["LoginCorpRegionCode"].ToString(),
                                                   drAttribute["LoginUserCode"].ToString(), drAttribute["LoginUserName"].ToString(),
                                                   drAttribute["ApplicationPath"].ToString(), drAttribute["IncidentID"].ToString(), drAttribute["LoginImgLogo1"].ToString());
            }

            // Only the local copy of Tables[0] is disposed.
            p_Table.Dispose();

            return ExportFileName;
        }
    }
}
