namespace SparkManager
{
using System;
using System.Xml.Serialization;

    public enum JitterBufferType
    {
        /// <summary>
        /// The member order sets the numeric values 0, 1 and 2; keep it when adding members.
        /// </summary>
        None,            // No Jitter Buffer was configured

        Static,          // Static Jitter Buffer

        Dynamic          // Dynamic Jitter Buffer
    }


}
