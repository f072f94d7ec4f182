namespace Facebook.Unity
{
    using UnityEngine;

    /// <summary>
    /// Result of an access token refresh
    /// </summary>
    public interface IAccessTokenRefreshResult : IResult
    {
        /// <summary>
        /// Gets the fresh AccessToken
        /// </summary>
        AccessToken AccessToken { get; }
    }
}
