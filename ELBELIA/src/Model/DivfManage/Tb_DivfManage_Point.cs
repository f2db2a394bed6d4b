// ELBELIA Model class: a row of Tb_DivfManage_Point
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.DivfManage
{
    /// <summary>Row of table Tb_DivfManage_Point.</summary>
    [Serializable]
    public class Tb_DivfManage_Point
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string Area { get; set; }
        /// <summary>
        /// ChangeID and ChangeType are strings with no link or allowed values enforced here.
        /// </summary>
        public string ChangeID { get; set; }
        public string ChangeType { get; set; }
        public string CommID { get; set; }
        public string ID { get; set; }
        /// <summary>
        /// IsHistory is a string flag while IsDelete is an int?, so they are tested differently.
        /// </summary>
        public string IsHistory { get; set; }
        /// <summary>
        /// Number and OptNumber are both strings, so numeric ordering needs a parse: "10" precedes
        /// "9" as text.
        /// </summary>
        public string Number { get; set; }
        public string OrganCode { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// CategoryID and RegionID have the same string type as the ID keys of
        /// Tb_DivfManage_Category and Tb_DivfManage_Region.
        /// </summary>
        public string CategoryID { get; set; }
        public string RegionID { get; set; }
        public string OptNumber { get; set; }
        public string Name { get; set; }
        public string Position { get; set; }
        /// <summary>
        /// StoreyLayer is stored beside its build, unit and floor parts; nothing here keeps the
        /// combined text in step with the three parts.
        /// </summary>
        public string StoreyLayer { get; set; }
        public string StoreyLayer_BuildSNum { get; set; }
        public string StoreyLayer_UnitSNum { get; set; }
        public string StoreyLayer_FloorSNum { get; set; }
        /// <summary>
        /// Length, width and height are decimal?, so any one can be null; multiplying them yields
        /// null if any is null, e.g. 2 x null x 3 gives null.
        /// </summary>
        public decimal? SizeLength { get; set; }
        public decimal? SizeWidth { get; set; }
        public decimal? SizeHeight { get; set; }
        /// <summary>
        /// IsInstall and IsDisable are string flags, unlike the int? IsDelete.
        /// </summary>
        public string IsInstall { get; set; }
        public string IsDisable { get; set; }
        public string Remark { get; set; }
        public string TradePlanID { get; set; }
        /// <summary>
        /// CalculateCostUnit and PriceUnit are text next to the decimal? Price; the class does no
        /// unit conversion.
        /// </summary>
        public string CalculateCostUnit { get; set; }
        /// <summary>
        /// Nullable, so an unset price is null rather than 0.
        /// </summary>
        public decimal? Price { get; set; }
        public string PriceUnit { get; set; }
        public string Sort { get; set; }
        public int? IsDelete { get; set; }
        public string DelUserId { get; set; }
        public DateTime? DelTime { get; set; }
        /// <summary>
        /// GroupName is free text with no link enforced here.
        /// </summary>
        public string GroupName { get; set; }
    }
}
