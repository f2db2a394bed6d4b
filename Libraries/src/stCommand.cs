/*
 * Pairs a string value with an IsFoot flag, nothing more.
 */
namespace Libraries
{
    internal struct stCommand{
        public string val;
        public bool IsFoot;
    }
}
