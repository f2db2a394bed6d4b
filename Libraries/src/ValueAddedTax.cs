/*
 * Handles VAT invoice requests through one entry point: Operate chooses a private handler by the
 * OpType string and passes on the request table, whose first row carries every parameter. The read
 * handlers return JSON for stored invoices, a customer's tax settings or fee items open to online
 * invoicing. The write handlers return 'true' or 'false'. Saving an invoice stores a header, then
 * its detail lines, then a bill-use record. A state change may also write a bill-use record. The
 * community and user for queries and records come from the shared Bp login context.
 */
using BusinessRule;
using Common;
using DBComTables.Charges;
using ELBELIA.BLL.Bill;
using ELBELIA.BLL.HSPR;
using ELBELIA.Model.Bill;
using ELBELIA.Model.HSPR;
using KernelDev;
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Xml;

namespace Libraries
{
    /// <summary>
    /// 增值税操作类
    /// </summary>
    public class ValueAddedTax : PubInfo
    {
        /// <summary>
        /// Dispatches on OpType. An unmatched value, or 'Update', which has no handler, returns the
        /// empty string. Rows[0] is read before the switch, so an empty Data table throws for every
        /// OpType, not only for the handlers that use the row.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            EasyUiTree eUT = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow drData = Data.Rows[0];
            StringBuilder strWhere = new StringBuilder();
            switch (OpType)
            {
                case "GetCustVATSetting":
                    result = GetCustVATSetting(Data);
                    break;
                case "OnlineInvoiceFeesList":
                    result = OnlineInvoiceFeesList(Data);
                    break;
                case "InsertValueAddedTax":
                    result = InsertValueAddedTax(Data);
                    break;
                case "Update":
                    break;
                case "UpdateVat":
                    result = UpdateVat(Data);
                    break;
                case "List":
                    result = GetList(Data);
                    break;
            }
            return result;
        }
        /// <summary>
        /// Builds a SQL filter from optional columns of the first row and returns one page of
        /// Tb_Bill_ValueAddedTax as EasyUI grid JSON. Each condition is appended as ' and ...', so
        /// the order in which they are added does not matter. An absent or empty column adds
        /// nothing.
        /// </summary>
        private string GetList(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string strWhere = " ";
            int pageCount, recordCount;
            // sort is fixed to 'Id', so callers cannot change the ordering through Data.
            string vatState = ""; string sort = "Id";
            if (Data.Columns.Contains("vatState"))
            {
                vatState = dr["vatState"].ToString();
            }
            // Both vatState cases also require vatState=0 in the table. Any non-empty value other
            // than '1' or '2' adds no condition at all.
            if (vatState != "")
            {
                // Both the month and the year are compared, so "1" matches only the current
                // month of the current year.
                int month = DateTime.Now.Month;
                int year = DateTime.Now.Year;
                switch (vatState)
                {
                    case "1":
                        strWhere += " and MONTH(_kprq)=" + month + " and YEAR(_kprq)=" + year + " and vatState=0 ";
                        break;
                    case "2":
                        // Case 2 joins the month and year tests with OR, which makes it the exact
                        // complement of case 1. With the clock in month 3 of year Y, a row dated
                        // month 3 of Y-1 passes because its year differs. A row dated month 4 of Y
                        // passes because its month differs.
                        strWhere += " and (MONTH(_kprq)!=" + month + " or YEAR(_kprq)!=" + year + ") and vatState=0 ";
                        break;
                }
            }
            if (Data.Columns.Contains("ghdwsbh") && !string.IsNullOrEmpty(dr["ghdwsbh"].ToString()))
            {
                // The taxpayer number and name match as substrings through LIKE '%...%'. Single
                // quotes in the input are doubled so the value stays inside the SQL string
                // literal. The invoice code and number below use exact equality instead.
                strWhere += " and ghdwsbh like'%" + dr["ghdwsbh"].ToString().Replace("'", "''") + "%' ";
            }
            if (Data.Columns.Contains("ghdwmc") && !string.IsNullOrEmpty(dr["ghdwmc"].ToString()))
            {
                strWhere += " and ghdwmc like'%" + dr["ghdwmc"].ToString().Replace("'", "''") + "%' ";
            }
            if (Data.Columns.Contains("fpdm") && !string.IsNullOrEmpty(dr["fpdm"].ToString()))
            {
                strWhere += " and _fpdm='" + dr["fpdm"].ToString().Replace("'", "''") + "' ";
            }
            if (Data.Columns.Contains("fphm") && !string.IsNullOrEmpty(dr["fphm"].ToString()))
            {
                strWhere += " and _fphm='" + dr["fphm"].ToString().Replace("'", "''") + "' ";
            }
            // The date range gets whole-day bounds: a begin value B becomes 'B 00:00:00' and an
            // end value E becomes 'E 23:59:59'. As a result, rows stamped at any time on day E are
            // included.
            string beginkprq = "";
            if (Data.Columns.Contains("beginkprq") && !string.IsNullOrEmpty(dr["beginkprq"].ToString()))
            {
                beginkprq = dr["beginkprq"].ToString().Replace("'", "''") + " 00:00:00";
            }
            string endkprq = "";
            if (Data.Columns.Contains("endkprq") && !string.IsNullOrEmpty(dr["endkprq"].ToString()))
            {
                endkprq = dr["endkprq"].ToString().Replace("'", "''") + " 23:59:59";
            }
            // The range applies only when both ends are given. Supplying just one of them filters
            // nothing by date.
            if (beginkprq != "" && endkprq != "")
            {
                strWhere += " and _kprq between '" + beginkprq + "' and '" + endkprq + "' ";
            }
            if (Data.Columns.Contains("kpr") && !string.IsNullOrEmpty(dr["kpr"].ToString()))
            {
                strWhere += " and kpr='" + dr["kpr"].ToString().Replace("'", "''") + "' ";
            }
            // vatState1 filters on an exact state number. The literal 全部 and an empty value both
            // leave the state unfiltered.
            if (Data.Columns.Contains("vatState1") && !string.IsNullOrEmpty(dr["vatState1"].ToString()) && dr["vatState1"].ToString() != "全部")
            {
                strWhere += " and vatState=" + AppGlobal.StrToInt(dr["vatState1"].ToString()) + " ";
            }
            string tablename = "Tb_Bill_ValueAddedTax";
            // page and rows are read without a column check, so the request must supply both. Each
            // is converted with StrToInt before it is passed to BaseGetData.GetList.
            DataSet TablePlant = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere.ToString(), AppGlobal.StrToInt(dr["page"].ToString()), AppGlobal.StrToInt(dr["rows"].ToString()), "_kprq", 0,
                tablename, sort);
            DataSet myDataSet = null;
            myDataSet = TablePlant;
            string strReturn = JSONHelper.ToEasyUiGrid(myDataSet);
            return strReturn;
        }
        /// <summary>
        /// 调用：9998
        /// 描述：查询客户增值税设置信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetCustVATSetting(DataTable Data)
        {
            // Looks up tax settings by CustID, converted with StrToLong, and uses only the first
            // match when several rows match. The JSON keys ghdwsbh, ghdwmc, ghdwdzdh and ghdwyhzh
            // are the same buyer column names that InsertValueAddedTax reads from its request.
            DataRow dr = Data.Rows[0];
            string strWhere = " VATCustID=" + AppGlobal.StrToLong(dr["CustID"].ToString()) + " ";
            Bll_Tb_HSPR_CustVATSetting bllcvs = new Bll_Tb_HSPR_CustVATSetting();
            List<Tb_HSPR_CustVATSetting> list = bllcvs.GetModelList(strWhere);
            if (list.Count > 0)
            {
                Tb_HSPR_CustVATSetting model = list[0];
                string vatSettinginfo = "{\"ghdwsbh\":\"" + model.VATNumber + "\",\"ghdwmc\":\""
                    + model.VATName + "\",\"ghdwdzdh\":\"" + model.VATAddLinkTel +
                    "\",\"ghdwyhzh\":\"" + model.VATBankAccoutNumber + "\"}";
                return vatSettinginfo;
            }
            // With no matching setting, the method returns the bare string 'false' rather than
            // JSON, so callers must test for it before parsing.
            return "false";
        }
        /// <summary>
        /// 调用：9981
        /// 描述：在线开票费项查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string OnlineInvoiceFeesList(DataTable Data)
        {
            // Collects optional filters from the first row, each defaulting to empty when its
            // column is absent. It passes them to VelneRo's online-invoice fee query on the read
            // connection, for the logged-in community.
            DataRow dr = Data.Rows[0];
            string custID = "";
            if (Data.Columns.Contains("CustID"))
            {
                custID = dr["CustID"].ToString();
            }
            string roomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                roomID = dr["RoomID"].ToString();
            }
            string beginEditDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                // The edit dates are widened to whole days by appending ' 0:00:00' and '
                // 23:59:59'. The set dates below are passed as given, with no time added.
                beginEditDate = dr["EditBeginDate"].ToString() + " 0:00:00";
            }
            string endEditDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                endEditDate = dr["EditEndDate"].ToString() + " 23:59:59";
            }
            string beginSetDate = "";
            string endSetDate = "";
            if (Data.Columns.Contains("SetBeginDate"))
            {
                beginSetDate = dr["SetBeginDate"].ToString();
            }
            if (Data.Columns.Contains("SetEndDate"))
            {
                endSetDate = dr["SetEndDate"].ToString();
            }
            string billSign = "";
            if (Data.Columns.Contains("BillSign"))
            {
                billSign = dr["BillSign"].ToString();
            }
            // OnlineInvoiceType defaults to '1' only when the column is missing. A value that is
            // present but empty is passed on as empty.
            string onlineInvoiceType = "1";
            if (Data.Columns.Contains("OnlineInvoiceType"))
            {
                onlineInvoiceType = dr["OnlineInvoiceType"].ToString();
            }
            int isCheck = 0;
            // isCheck stays 0 unless the column holds a non-blank value other than '0'. For
            // example, '2' gives 2, while '0', '' and ' ' all leave it at 0.
            if (Data.Columns.Contains("IsCheck") && !string.IsNullOrWhiteSpace(dr["IsCheck"].ToString()) && dr["IsCheck"].ToString() != "0")
            {
                isCheck = AppGlobal.StrToInt(dr["IsCheck"].ToString());
            }
            DataTable ReturnDT = new VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_OnlineInvoiceFees_Filter(AppGlobal.StrToInt(Bp.LoginCommID),
                AppGlobal.StrToLong(custID), AppGlobal.StrToLong(roomID), AppGlobal.StrToInt(onlineInvoiceType), AppGlobal.StrToDate(beginEditDate), AppGlobal.StrToDate(endEditDate),
                AppGlobal.StrToDate(beginSetDate), AppGlobal.StrToDate(endSetDate), billSign, isCheck);

            // The full row count is passed as the total, so the grid receives every matching row
            // in one response, with no paging.
            return JSONHelper.DataTableToEasyUiJson(ReturnDT.Rows.Count, ReturnDT);
        }
        /// <summary>
        /// 调用：9982
        /// 描述：保存增值税开票信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string InsertValueAddedTax(DataTable Data)
        {
            // Saves one invoice header, its detail lines and a bill-use record. An exception at
            // any step is caught and the result becomes 'false'. Nothing in this method undoes
            // writes that already succeeded, so a failure after bll.Add leaves the header in
            // place.
            string result = "";
            try
            {
                DataRow dr = Data.Rows[0];
                Tb_Bill_ValueAddedTax model = new Tb_Bill_ValueAddedTax();

                // Each request field below follows one pattern. It is copied to the model only
                // when its column exists and holds a non-empty string, so a missing field leaves
                // the model's default. Numeric fields pass through StrToInt or StrToDec.
                string yylxdm = "";
                if (Data.Columns.Contains("yylxdm"))
                {
                    yylxdm = dr["yylxdm"].ToString();
                }
                if (!string.IsNullOrEmpty(yylxdm))
                {
                    model.yylxdm = AppGlobal.StrToInt(yylxdm);
                }
                string skpbh = "";
                if (Data.Columns.Contains("skpbh"))
                {
                    skpbh = dr["skpbh"].ToString();
                }
                if (!string.IsNullOrEmpty(skpbh))
                {
                    model.skpbh = skpbh;
                }
                string skpkl = "";
                if (Data.Columns.Contains("skpkl"))
                {
                    skpkl = dr["skpkl"].ToString();
                }
                if (!string.IsNullOrEmpty(skpkl))
                {
                    model.skpkl = skpkl;
                }
                string keypwd = "";
                if (Data.Columns.Contains("keypwd"))
                {
                    keypwd = dr["keypwd"].ToString();
                }
                if (!string.IsNullOrEmpty(keypwd))
                {
                    model.keypwd = keypwd;
                }
                string fplxdm = "";
                if (Data.Columns.Contains("fplxdm"))
                {
                    fplxdm = dr["fplxdm"].ToString();
                }
                if (!string.IsNullOrEmpty(fplxdm))
                {
                    model.fplxdm = fplxdm;
                }
                string kplx = "";
                if (Data.Columns.Contains("kplx"))
                {
                    kplx = dr["kplx"].ToString();
                }
                if (!string.IsNullOrEmpty(kplx))
                {
                    model.kplx = AppGlobal.StrToInt(kplx);
                }
                string tspz = "";
                if (Data.Columns.Contains("tspz"))
                {
                    tspz = dr["tspz"].ToString();
                }
                if (!string.IsNullOrEmpty(tspz))
                {
                    model.tspz = tspz;
                }
                string xhdwsbh = "";
                if (Data.Columns.Contains("xhdwsbh"))
                {
                    xhdwsbh = dr["xhdwsbh"].ToString();
                }
                if (!string.IsNullOrEmpty(xhdwsbh))
                {
                    model.xhdwsbh = xhdwsbh;
                }
                string xhdwmc = "";
                if (Data.Columns.Contains("xhdwmc"))
                {
                    xhdwmc = dr["xhdwmc"].ToString();
                }
                if (!string.IsNullOrEmpty(xhdwmc))
                {
                    model.xhdwmc = xhdwmc;
                }
                string xhdwdzdh = "";
                if (Data.Columns.Contains("xhdwdzdh"))
                {
                    xhdwdzdh = dr["xhdwdzdh"].ToString();
                }
                if (!string.IsNullOrEmpty(xhdwdzdh))
                {
                    model.xhdwdzdh = xhdwdzdh;
                }
                string xhdwyhzh = "";
                if (Data.Columns.Contains("xhdwyhzh"))
                {
                    xhdwyhzh = dr["xhdwyhzh"].ToString();
                }
                if (!string.IsNullOrEmpty(xhdwyhzh))
                {
                    model.xhdwyhzh = xhdwyhzh;
                }
                string ghdwsbh = "";
                if (Data.Columns.Contains("ghdwsbh"))
                {
                    ghdwsbh = dr["ghdwsbh"].ToString();
                }
                if (!string.IsNullOrEmpty(ghdwsbh))
                {
                    model.ghdwsbh = ghdwsbh;
                }
                string ghdwmc = "";
                if (Data.Columns.Contains("ghdwmc"))
                {
                    ghdwmc = dr["ghdwmc"].ToString();
                }
                if (!string.IsNullOrEmpty(ghdwmc))
                {
                    model.ghdwmc = ghdwmc;
                }
                string ghdwdzdh = "";
                if (Data.Columns.Contains("ghdwdzdh"))
                {
                    ghdwdzdh = dr["ghdwdzdh"].ToString();
                }
                if (!string.IsNullOrEmpty(ghdwdzdh))
                {
                    model.ghdwdzdh = ghdwdzdh;
                }
                string ghdwyhzh = "";
                if (Data.Columns.Contains("ghdwyhzh"))
                {
                    ghdwyhzh = dr["ghdwyhzh"].ToString();
                }
                if (!string.IsNullOrEmpty(ghdwyhzh))
                {
                    model.ghdwyhzh = ghdwyhzh;
                }
                string fyxm = "";
                if (Data.Columns.Contains("fyxm"))
                {
                    fyxm = dr["fyxm"].ToString();
                }
                if (!string.IsNullOrEmpty(fyxm))
                {
                    model.fyxm = AppGlobal.StrToInt(fyxm);
                }
                string fphxz = "";
                if (Data.Columns.Contains("fphxz"))
                {
                    fphxz = dr["fphxz"].ToString();
                }
                if (!string.IsNullOrEmpty(fphxz))
                {
                    model.fphxz = AppGlobal.StrToInt(fphxz);
                }
                // The request names allje, allse and alljs map to the model's hjje, hjse and jshj.
                // The alljs string is used again later as the bill-use amount.
                string allje = "";
                if (Data.Columns.Contains("allje"))
                {
                    allje = dr["allje"].ToString();
                }
                if (!string.IsNullOrEmpty(allje))
                {
                    model.hjje = AppGlobal.StrToDec(allje);
                }
                string allse = "";
                if (Data.Columns.Contains("allse"))
                {
                    allse = dr["allse"].ToString();
                }
                if (!string.IsNullOrEmpty(allse))
                {
                    model.hjse = AppGlobal.StrToDec(allse);
                }
                string sl = "";
                if (Data.Columns.Contains("sl"))
                {
                    sl = dr["sl"].ToString();
                }
                if (!string.IsNullOrEmpty(sl))
                {
                    model.sl = AppGlobal.StrToDec(sl);
                }
                string alljs = "";
                if (Data.Columns.Contains("alljs"))
                {
                    alljs = dr["alljs"].ToString();
                }
                if (!string.IsNullOrEmpty(alljs))
                {
                    model.jshj = AppGlobal.StrToDec(alljs);
                }
                string bz = "";
                if (Data.Columns.Contains("bz"))
                {
                    bz = dr["bz"].ToString();
                }
                if (!string.IsNullOrEmpty(bz))
                {
                    model.bz = bz;
                }
                string skr = "";
                if (Data.Columns.Contains("skr"))
                {
                    skr = dr["skr"].ToString();
                }
                if (!string.IsNullOrEmpty(skr))
                {
                    model.skr = skr;
                }
                string fhr = "";
                if (Data.Columns.Contains("fhr"))
                {
                    fhr = dr["fhr"].ToString();
                }
                if (!string.IsNullOrEmpty(fhr))
                {
                    model.fhr = fhr;
                }
                string kpr = "";
                if (Data.Columns.Contains("kpr"))
                {
                    kpr = dr["kpr"].ToString();
                }
                if (!string.IsNullOrEmpty(kpr))
                {
                    model.kpr = kpr;
                }
                string jmbbh = "";
                if (Data.Columns.Contains("jmbbh"))
                {
                    jmbbh = dr["jmbbh"].ToString();
                }
                if (!string.IsNullOrEmpty(jmbbh))
                {
                    model.jmbbh = jmbbh;
                }
                string zyspmc = "";
                if (Data.Columns.Contains("zyspmc"))
                {
                    zyspmc = dr["zyspmc"].ToString();
                }
                if (!string.IsNullOrEmpty(zyspmc))
                {
                    model.zyspmc = zyspmc;
                }
                string spsm = "";
                if (Data.Columns.Contains("spsm"))
                {
                    spsm = dr["spsm"].ToString();
                }
                if (!string.IsNullOrEmpty(spsm))
                {
                    model.spsm = spsm;
                }
                string qdbz = "";
                if (Data.Columns.Contains("qdbz"))
                {
                    qdbz = dr["qdbz"].ToString();
                }
                if (!string.IsNullOrEmpty(qdbz))
                {
                    model.qdbz = qdbz;
                }
                string ssyf = "";
                if (Data.Columns.Contains("ssyf"))
                {
                    ssyf = dr["ssyf"].ToString();
                }
                if (!string.IsNullOrEmpty(ssyf))
                {
                    model.ssyf = ssyf;
                }
                string kpjh = "";
                if (Data.Columns.Contains("kpjh"))
                {
                    kpjh = dr["kpjh"].ToString();
                }
                if (!string.IsNullOrEmpty(kpjh))
                {
                    model.kpjh = kpjh;
                }
                string tzdbh = "";
                if (Data.Columns.Contains("tzdbh"))
                {
                    tzdbh = dr["tzdbh"].ToString();
                }
                if (!string.IsNullOrEmpty(tzdbh))
                {
                    model.tzdbh = tzdbh;
                }
                string yfpdm = "";
                if (Data.Columns.Contains("yfpdm"))
                {
                    yfpdm = dr["yfpdm"].ToString();
                }
                if (!string.IsNullOrEmpty(yfpdm))
                {
                    model.yfpdm = yfpdm;
                }
                string yfphm = "";
                if (Data.Columns.Contains("yfphm"))
                {
                    yfphm = dr["yfphm"].ToString();
                }
                if (!string.IsNullOrEmpty(yfphm))
                {
                    model.yfphm = yfphm;
                }
                string qmcs = "";
                if (Data.Columns.Contains("qmcs"))
                {
                    qmcs = dr["qmcs"].ToString();
                }
                if (!string.IsNullOrEmpty(qmcs))
                {
                    model.qmcs = qmcs;
                }

                // VATType is tested for presence and content in one condition, and its value is
                // set on the model only when both hold.
                string VATType = "";
                if (Data.Columns.Contains("VATType") && !string.IsNullOrEmpty(dr["VATType"].ToString()))
                {
                    VATType = dr["VATType"].ToString();
                    model.VatType = AppGlobal.StrToInt(VATType);
                }
                // ReturnXml is optional. When given, it is parsed with XmlResolver set to null, so
                // external resources referenced by the XML are not fetched. Malformed XML throws
                // and ends the method with 'false'.
                string RturnXml = "";
                if (Data.Columns.Contains("ReturnXml"))
                {
                    RturnXml = dr["ReturnXml"].ToString();
                }
                if (!string.IsNullOrEmpty(RturnXml))
                {
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.XmlResolver = null;
                    xmldoc.LoadXml(RturnXml);
                    // Only the first output element anywhere in the document is read, and the F_
                    // fields are set only when it exists. Each child lookup assumes the child is
                    // present. A missing child makes SelectSingleNode return null, the InnerText
                    // access throws, and the method returns 'false' before anything is saved.
                    XmlNode newNode = xmldoc.SelectSingleNode("//output");
                    if (newNode != null)
                    {
                        model.F_fplxdm = AppGlobal.StrToInt(newNode.SelectSingleNode("fplxdm").InnerText);
                        model.F_fpdm = newNode.SelectSingleNode("fpdm").InnerText;
                        model.F_fphm = newNode.SelectSingleNode("fphm").InnerText;
                        model.F_kprq = newNode.SelectSingleNode("kprq").InnerText;
                        model.F_ssyf = newNode.SelectSingleNode("ssyf").InnerText;
                        model.F_hjbhsje = AppGlobal.StrToDec(newNode.SelectSingleNode("hjbhsje").InnerText);
                        model.F_xhqdbz = AppGlobal.StrToInt(newNode.SelectSingleNode("xhqdbz").InnerText);
                        model.F_hjje = AppGlobal.StrToDec(newNode.SelectSingleNode("hjje").InnerText);
                        model.F_hjse = AppGlobal.StrToDec(newNode.SelectSingleNode("hjse").InnerText);
                        model.F_skm = newNode.SelectSingleNode("skm").InnerText;
                        model.F_returncode = newNode.SelectSingleNode("returncode").InnerText;
                        model.F_returnmsg = newNode.SelectSingleNode("returnmsg").InnerText;
                    }
                }



                // Every new header starts with VatState 0, which is the state that GetList's
                // vatState '1' and '2' filters select.
                model.VatState = 0;
                model.VatDate = DateTime.Now;
                // The GUID id is kept in a local so that each detail line can point at this header
                // through Pid.
                string id = Guid.NewGuid().ToString();
                model.Id = id;
                model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                Bll_Tb_Bill_ValueAddedTax bll = new Bll_Tb_Bill_ValueAddedTax();
                int returnint = 0;
                bll.Add(model, ref returnint);
                // Detail lines are saved only when Add reports a positive count through returnint.
                // Otherwise they are skipped, but the bill-use step below still runs.
                if (returnint > 0)
                {
                    string taxDetail = "";
                    if (Data.Columns.Contains("TaxDetail"))
                    {
                        taxDetail = dr["TaxDetail"].ToString();
                    }
                    if (!string.IsNullOrEmpty(taxDetail))
                    {
                        // TaxDetail is JSON turned into a table. Each row becomes one detail with
                        // its own GUID, the header id as Pid and the login community. The
                        // copy-when-present rule applies to each cell.
                        DataTable taxDetailData = JSONHelper.JsonToDataTable(taxDetail);
                        foreach (DataRow item in taxDetailData.Rows)
                        {
                            ELBELIA.Model.Bill.Tb_Bill_ValueAddedTaxDetail modelDetail = new ELBELIA.Model.Bill.Tb_Bill_ValueAddedTaxDetail();
                            modelDetail.Id = Guid.NewGuid().ToString();
                            modelDetail.Pid = id;
                            // Details take CommID from the login, the same source the header uses,
                            // so a header and its lines share one community.
                            modelDetail.CommID = AppGlobal.StrToInt(Bp.LoginCommID);

                            if (taxDetailData.Columns.Contains("spmc") && !string.IsNullOrEmpty(item["spmc"].ToString()))
                            {
                                modelDetail.Spmc = item["spmc"].ToString();
                            }
                            if (taxDetailData.Columns.Contains("spsm") && !string.IsNullOrEmpty(item["spsm"].ToString()))
                            {
                                modelDetail.Spsm = item["spsm"].ToString();
                            }
                            if (taxDetailData.Columns.Contains("ggxh") && !string.IsNullOrEmpty(item["ggxh"].ToString()))
                            {
                                modelDetail.Ggxh = item["ggxh"].ToString();
                            }
                            if (taxDetailData.Columns.Contains("dw") && !string.IsNullOrEmpty(item["dw"].ToString()))
                            {
                                modelDetail.Dw = item["dw"].ToString();
                            }
                            if (taxDetailData.Columns.Contains("spsl") && !string.IsNullOrEmpty(item["spsl"].ToString()))
                            {
                                modelDetail.Spsl = AppGlobal.StrToDec(item["spsl"].ToString());
                            }
                            if (taxDetailData.Columns.Contains("dj") && !string.IsNullOrEmpty(item["dj"].ToString()))
                            {
                                modelDetail.Dj = AppGlobal.StrToDec(item["dj"].ToString());
                            }
                            if (taxDetailData.Columns.Contains("je") && !string.IsNullOrEmpty(item["je"].ToString()))
                            {
                                modelDetail.Je = AppGlobal.StrToDec(item["je"].ToString());
                            }
                            if (taxDetailData.Columns.Contains("sl") && !string.IsNullOrEmpty(item["sl"].ToString()))
                            {
                                modelDetail.Sl = AppGlobal.StrToDec(item["sl"].ToString());
                            }
                            if (taxDetailData.Columns.Contains("se") && !string.IsNullOrEmpty(item["se"].ToString()))
                            {
                                modelDetail.Se = AppGlobal.StrToDec(item["se"].ToString());
                            }
                            if (taxDetailData.Columns.Contains("hsbz") && !string.IsNullOrEmpty(item["hsbz"].ToString()))
                            {
                                modelDetail.Hsbz = AppGlobal.StrToInt(item["hsbz"].ToString());
                            }
                            if (taxDetailData.Columns.Contains("zhsl") && !string.IsNullOrEmpty(item["zhsl"].ToString()))
                            {
                                modelDetail.Zhsl = AppGlobal.StrToInt(item["zhsl"].ToString());
                            }
                            // OnlineInvoiceType from the detail row goes into DataSource, and
                            // RecdID goes into PreCostRecdID. FeesID and RecdID are both converted
                            // with StrToInt.
                            if (taxDetailData.Columns.Contains("OnlineInvoiceType") && !string.IsNullOrEmpty(item["OnlineInvoiceType"].ToString()))
                            {
                                modelDetail.DataSource = item["OnlineInvoiceType"].ToString();
                            }
                            if (taxDetailData.Columns.Contains("FeesID") && !string.IsNullOrEmpty(item["FeesID"].ToString()))
                            {
                                modelDetail.FeesId = AppGlobal.StrToInt(item["FeesID"].ToString());
                            }
                            if (taxDetailData.Columns.Contains("RecdID") && !string.IsNullOrEmpty(item["RecdID"].ToString()))
                            {
                                modelDetail.PreCostRecdID = AppGlobal.StrToInt(item["RecdID"].ToString());
                            }
                            bll.Add(modelDetail);
                        }
                    }
                }
                // A bill-use record with case 3 is written on every pass that reaches this point,
                // whether or not the header insert counted rows. PaidAmount comes from the raw
                // alljs string, which stays empty when that column is missing. BillTypeID and
                // BillsSign are set only when supplied.
                TbHSPRBillUse billUse = new TbHSPRBillUse();
                if (Data.Columns.Contains("BillTypeID") && !string.IsNullOrEmpty(dr["BillTypeID"].ToString()))
                {
                    billUse.BillTypeID = AppGlobal.StrToLong(dr["BillTypeID"].ToString());
                }
                // CommID comes from the login, not from the request, so the record always belongs
                // to the caller's own community.
                billUse.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                if (Data.Columns.Contains("BillsSign") && !string.IsNullOrEmpty(dr["BillsSign"].ToString()))
                {
                    billUse.BillsSign = dr["BillsSign"].ToString();
                }
                billUse.PaidAmount = AppGlobal.StrToDec(alljs);
                billUse.UserCode = Bp.LoginUserCode;
                // BillUseDate is the server's current date, formatted as yyyy-MM-dd text.
                billUse.BillUseDate = DateTime.Now.ToString("yyyy-MM-dd");
                billUse.BillMemo = "";
                billUse.BillUseCase = 3;
                VelneRo twb = new VelneRo(Bp.LoginSQLConnStr);
                // billUse is passed by ref, so the update can write values back into it. This
                // method does not read them afterwards.
                twb.HSPR_BillUse_Base_Update(ref billUse);
                result = "true";
            }
            catch (Exception e)
            {
                string errmsg = e.ToString();
                result = "false";
            }
            return result;
        }

        /// <summary>
        /// 调用：9983
        /// 描述：发票退回修改增值税已开票状态
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string UpdateVat(DataTable Data)
        {
            // Sets the state of the invoice with the given id and, when the new state is 1, also
            // writes a bill-use record. id and vatState are read without column checks, so a
            // request lacking either throws and returns 'false'.
            string result = "";
            try
            {
                DataRow dr = Data.Rows[0];
                Bll_Tb_Bill_ValueAddedTax bll = new Bll_Tb_Bill_ValueAddedTax();
                string id = dr["id"].ToString();
                int vatState = AppGlobal.StrToInt(dr["vatState"].ToString());
                // The state change is written before the bill-use record. If the second write
                // throws, the state change stays, yet the caller receives 'false'.
                bll.UpdateVat(id, vatState);
                if (vatState == 1)
                {
                    TbHSPRBillUse billUse = new TbHSPRBillUse();
                    if (Data.Columns.Contains("BillTypeID") && !string.IsNullOrEmpty(dr["BillTypeID"].ToString()))
                    {
                        billUse.BillTypeID = AppGlobal.StrToLong(dr["BillTypeID"].ToString());
                    }
                    billUse.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                    if (Data.Columns.Contains("BillsSign") && !string.IsNullOrEmpty(dr["BillsSign"].ToString()))
                    {
                        billUse.BillsSign = dr["BillsSign"].ToString();
                    }
                    // InsertValueAddedTax logs case 3 with the invoice total, but this record uses
                    // case -1 and a zero amount. Any other state, such as 0, writes no bill-use
                    // record.
                    billUse.PaidAmount = decimal.Zero;
                    billUse.UserCode = Bp.LoginUserCode;
                    billUse.BillUseDate = DateTime.Now.ToString("yyyy-MM-dd");
                    billUse.BillMemo = "";
                    billUse.BillUseCase = -1;
                    VelneRo twb = new VelneRo(Bp.LoginSQLConnStr);
                    twb.HSPR_BillUse_Base_Update(ref billUse);
                }
                result = "true";
            }
            catch
            {
                // The exception is discarded, so the caller sees only 'false' and no detail of the
                // cause.
                result = "false";
            }
            return result;
        }
    }
}
