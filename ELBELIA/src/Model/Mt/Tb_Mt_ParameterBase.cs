/*
 * Serializable Tb_Mt_ParameterBase row whose settings are all strings.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_ParameterBase.</summary>
    [Serializable]
    public class Tb_Mt_ParameterBase
    {
        public string Id { get; set; }
        public string CheckOutModel { get; set; }
        /// <summary>
        /// Text, not an int, so any use as a count must parse it first.
        /// </summary>
        public string DecimalNum { get; set; }
        public string MoneyNum { get; set; }
    }
}
