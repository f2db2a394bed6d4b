/*
 * Serializable Tb_Mt_ParameterPurchase row holding paired False_ and Ture_ string settings for
 * four price-update steps, plus two nullable int settings.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_ParameterPurchase.</summary>
    [Serializable]
    public class Tb_Mt_ParameterPurchase
    {
        public string Id { get; set; }
        /// <summary>
        /// Each False_ property has a Ture_ counterpart with the same suffix; both are plain
        /// strings and no link between them is enforced.
        /// </summary>
        public string False_Plan_Check_UpdatePrice { get; set; }
        public string False_Purchase_Check_UpdatePrice { get; set; }
        public string False_Purchase_UpdatePrice { get; set; }
        public string False_Storage_UpdatePrice { get; set; }
        /// <summary>
        /// Nullable int; null when unset.
        /// </summary>
        public int? PandianDay { get; set; }
        public int? PandianQuarter { get; set; }
        public string Ture_Plan_Check_UpdatePrice { get; set; }
        public string Ture_Purchase_Check_UpdatePrice { get; set; }
        public string Ture_Purchase_UpdatePrice { get; set; }
        public string Ture_Storage_UpdatePrice { get; set; }
    }
}
