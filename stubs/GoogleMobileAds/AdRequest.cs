// Plain stand-in for Google Mobile Ads' AdRequest and its Builder (an ad service): a request carries nothing here.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        private AdRequest()
        {
        }

        public class Builder
        {
            /// <summary>Marks a test device; it only changes which ads the real service serves.</summary>
            public Builder AddTestDevice(string deviceId)
            {
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }
}
