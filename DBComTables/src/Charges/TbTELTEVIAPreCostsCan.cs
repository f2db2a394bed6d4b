/*
 * Adds no members of its own to TbHSPRPreCostsCan; it only supplies constructors.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbTELTEVIAPreCostsCan : TbHSPRPreCostsCan
    {
        public TbTELTEVIAPreCostsCan()
        {
        }

        /// <summary>
        /// The base parameterless constructor runs implicitly, then the inherited Deserialize
        /// restores the state.
        /// </summary>
        public TbTELTEVIAPreCostsCan(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }
    }
}
