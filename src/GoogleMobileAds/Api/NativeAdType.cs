/*
 * Enumerates native ad types; CustomTemplate is the only value defined.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    }
}
