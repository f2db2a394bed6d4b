/*
 * Holds a cell's row, column, string value and IsFoot flag.
 */
namespace Libraries {
    internal struct stCell{
        public int row;
        public int col;
        public string val;
        public bool IsFoot;
    }
}
