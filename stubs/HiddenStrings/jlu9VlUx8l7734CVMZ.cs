// Stand-in for the obfuscator's string decoder that the parts call as a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(n).
// The real decoder and its data are not in this repository; this one decodes nothing and returns "".
namespace a
{
    public static class jlu9VlUx8l7734CVMZ
    {
        public static string ZZjUuhaX4(int n)
        {
            return string.Empty;
        }
    }
}
