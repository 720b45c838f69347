namespace SimUtil.Localization
{
    public static class Units
    {
        /// <summary>
        /// value * factor when convert is true (English units), else value
        /// </summary>
        public static double Convert(double value, double factor, bool convert)
        {
            // E.g. 1000 with factor 3.28084 gives 3280.84.
            return convert ? value * factor : value;
        }
    }
}
