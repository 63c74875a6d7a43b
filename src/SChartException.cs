using System;

namespace SimpleCharting
{
    /// <summary>
    /// Summary description for SChartException.
    /// </summary>
    public class SChartException : Exception
    {
        /// <summary>
        /// Carries only a message; every validation failure in this library is reported through
        /// this type.
        /// </summary>
        public SChartException(string msg)
            : base(msg)
        {
        }
    }
}
