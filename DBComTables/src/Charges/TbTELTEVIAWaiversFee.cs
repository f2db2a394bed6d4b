/*
 * Adds no members of its own to TbHSPRWaiversFee; it only supplies constructors.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbTELTEVIAWaiversFee : TbHSPRWaiversFee
    {
        public TbTELTEVIAWaiversFee()
        {
        }

        /// <summary>
        /// The base parameterless constructor runs implicitly, then the inherited Deserialize
        /// restores the state.
        /// </summary>
        public TbTELTEVIAWaiversFee(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }
    }
}
