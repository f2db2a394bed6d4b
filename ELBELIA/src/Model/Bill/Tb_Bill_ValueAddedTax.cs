// ELBELIA Model class: a row of Tb_Bill_ValueAddedTax
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Bill
{
    /// <summary>Row of table Tb_Bill_ValueAddedTax.</summary>
    [Serializable]
    public class Tb_Bill_ValueAddedTax
    {
        /// <summary>
        /// CommID is an int in this row, while most other rows in the document hold CommID or
        /// CommId as a string, so moving values between them needs a conversion.
        /// </summary>
        public int CommID { get; set; }
        public string F_fpdm { get; set; }
        public string F_fphm { get; set; }
        public int F_fplxdm { get; set; }
        /// <summary>
        /// F_hjbhsje, F_hjje and F_hjse are non-nullable decimals that default to 0, so an unset
        /// amount reads the same as a stored zero.
        /// </summary>
        public decimal F_hjbhsje { get; set; }
        public decimal F_hjje { get; set; }
        public decimal F_hjse { get; set; }
        /// <summary>
        /// F_kprq and F_ssyf are plain strings, and this class does no parsing or format check on
        /// them.
        /// </summary>
        public string F_kprq { get; set; }
        public string F_returncode { get; set; }
        public string F_returnmsg { get; set; }
        public string F_skm { get; set; }
        public string F_ssyf { get; set; }
        public int F_xhqdbz { get; set; }
        public string Id { get; set; }
        /// <summary>
        /// VatDate is a non-nullable DateTime, so a row built without it holds DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime VatDate { get; set; }
        /// <summary>
        /// VatState and VatType are ints that default to 0, and no set of allowed values is
        /// enforced here.
        /// </summary>
        public int VatState { get; set; }
        public int VatType { get; set; }
        public string bz { get; set; }
        public string fhr { get; set; }
        public int fphxz { get; set; }
        public string fplxdm { get; set; }
        public int fyxm { get; set; }
        public string ghdwdzdh { get; set; }
        public string ghdwmc { get; set; }
        public string ghdwsbh { get; set; }
        public string ghdwyhzh { get; set; }
        /// <summary>
        /// hjje and hjse are separate decimals from F_hjje and F_hjse, and nothing in this class
        /// keeps the pairs equal.
        /// </summary>
        public decimal hjje { get; set; }
        public decimal hjse { get; set; }
        public string jmbbh { get; set; }
        public decimal jshj { get; set; }
        public string keypwd { get; set; }
        public string kpjh { get; set; }
        public int kplx { get; set; }
        public string kpr { get; set; }
        public string qdbz { get; set; }
        public string qmcs { get; set; }
        public string skpbh { get; set; }
        public string skpkl { get; set; }
        public string skr { get; set; }
        /// <summary>
        /// sl is a decimal rather than an int, so fractional values are kept.
        /// </summary>
        public decimal sl { get; set; }
        public string spsm { get; set; }
        public string ssyf { get; set; }
        public string tspz { get; set; }
        public string tzdbh { get; set; }
        public string xhdwdzdh { get; set; }
        public string xhdwmc { get; set; }
        public string xhdwsbh { get; set; }
        public string xhdwyhzh { get; set; }
        public string yfpdm { get; set; }
        public string yfphm { get; set; }
        public int yylxdm { get; set; }
        public string zyspmc { get; set; }
    }
}
