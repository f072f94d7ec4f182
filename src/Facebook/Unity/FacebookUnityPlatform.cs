/*
 * Lists platform kinds for the Facebook Unity SDK, with Unknown first.
 */
namespace Facebook.Unity
{
    public enum FacebookUnityPlatform
    {
        Unknown,
        Android,
        IOS,
        WebGL,
        WebPlayer
    }
}
