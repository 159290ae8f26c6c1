// Stand-in for the OpenCA certificate library (a sign-in service): no CA site is present here.
namespace OpenCA.Models
{
    public static class OpenCAMgr
    {
        /// <summary>Whether the bid-cost CA site is in use; without the CA service it is not.</summary>
        public static bool bidCostSite()
        {
            return false;
        }
    }
}
