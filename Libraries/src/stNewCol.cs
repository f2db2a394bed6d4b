/*
 * Groups three strings: colsign, colformat and colval, without behaviour.
 */
namespace Libraries {
    internal struct stNewCol{
        public string colsign;
        public string colformat;
        public string colval;
    }
}
