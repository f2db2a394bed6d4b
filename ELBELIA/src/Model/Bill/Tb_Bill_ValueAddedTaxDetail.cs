// ELBELIA Model class: a row of Tb_Bill_ValueAddedTaxDetail
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Bill
{
    /// <summary>Row of table Tb_Bill_ValueAddedTaxDetail.</summary>
    [Serializable]
    public class Tb_Bill_ValueAddedTaxDetail
    {
        public int CommID { get; set; }
        public string DataSource { get; set; }
        /// <summary>
        /// Dj, Je, Se, Sl and Spsl are decimals that default to 0, so an unset amount cannot be
        /// told apart from a stored zero.
        /// </summary>
        public decimal Dj { get; set; }
        public string Dw { get; set; }
        public int FeesId { get; set; }
        public string Ggxh { get; set; }
        /// <summary>
        /// Hsbz and Zhsl are ints with no range check here, and both read 0 when not set.
        /// </summary>
        public int Hsbz { get; set; }
        public string Id { get; set; }
        public decimal Je { get; set; }
        public string Pid { get; set; }
        /// <summary>
        /// FeesId and PreCostRecdID are non-nullable ints, so a detail row without either holds 0
        /// rather than null.
        /// </summary>
        public int PreCostRecdID { get; set; }
        public decimal Se { get; set; }
        public decimal Sl { get; set; }
        public string Spmc { get; set; }
        public decimal Spsl { get; set; }
        public string Spsm { get; set; }
        public int Zhsl { get; set; }
    }
}
