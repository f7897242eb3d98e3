using System;

namespace FenraRo.Finance.OpenData.Core.Models.Eetaa.Statistics
{
    /// <summary>
    /// EX is 0, which is the default value, so an unset field reads as an expense.
    /// </summary>
    [Serializable]
    public enum TRANS_TYPES
    {
        /// <summary>
        /// Έξοδα
        /// </summary>
        EX = 0,

        /// <summary>
        /// Έσοδα
        /// </summary>
        IN = 1
    }
}
