/*
 * An empty class with only a parameterless constructor and no members.
 */
using Common;

namespace Libraries
{
    public class qjdj
    {
        public qjdj()
        {
        }
    }
}
