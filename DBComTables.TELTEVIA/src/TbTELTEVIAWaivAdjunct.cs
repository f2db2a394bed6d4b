/*
 * Inherits every TbHSPRWaivAdjunct property unchanged and adds only the two constructors, so the
 * type differs while the keys stay the same.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbTELTEVIAWaivAdjunct : TbHSPRWaivAdjunct
    {
        public TbTELTEVIAWaivAdjunct()
        {
        }

        public TbTELTEVIAWaivAdjunct(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }
    }
}
