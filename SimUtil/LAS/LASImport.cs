using System.Collections.Generic;

namespace SimUtil.LAS
{
    /// <summary>
    /// Depth and resistivity of the rows imported from a LAS file
    /// </summary>
    public class LASImport
    {
        /// <summary>
        /// Entry i pairs with entry i of Resistivity, one pair per imported row.
        /// </summary>
        public List<double> Depth = new List<double>();
        public List<double> Resistivity = new List<double>();
    }
}
