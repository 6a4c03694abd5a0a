namespace Utility
{
    public class CommonUtility
    {
        /// <summary>
        /// Counts k-element subsets of n by Pascal's rule. For example, C(4,2) = C(3,1) + C(3,2) =
        /// 3 + 3 = 6. Out-of-range k returns 0.
        /// </summary>
        public static int Combination(int n, int k)
        {
            if (k < 0 || k > n)
                return 0;
            if (k == 0 || k == n)
                return 1;
            return Combination(n - 1, k - 1) + Combination(n - 1, k);
        }

    }
}
