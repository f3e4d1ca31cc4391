namespace XEP_CommonLibrary.Math
{
    public static class XEP_MathUtils
    {
        /// <summary>
        /// True when the two values differ by no more than <paramref name="eps"/>.
        /// </summary>
        public static bool CompareDouble(double a, double b, double eps)
        {
            return System.Math.Abs(a - b) <= eps;
        }
    }
}
