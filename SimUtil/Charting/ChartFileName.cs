using System.IO;

namespace SimUtil.Charting
{
    /// <summary>
    /// Names of the chart files that belong to a project's data file
    /// </summary>
    public static class ChartFileName
    {
        public enum ChartType
        {
            SIGNAL_CHART,
            CURRENT_DISTRIBUTION_CHART
        }

        public static string FromDataFileName(string dataFileName, ChartType type)
        {
            return Path.ChangeExtension(dataFileName, type == ChartType.SIGNAL_CHART ? ".sig" : ".cur");
        }
    }
}
