// Stand-in for Aspose.Words' licence class. The code only sets a licence file before the anonymous-bid check
// (part 004); no Aspose document is opened anywhere, so there is nothing here for a licence to unlock.
namespace Aspose.Words
{
    public class License
    {
        public void SetLicense(string licenseName)
        {
        }
    }
}
