namespace Facebook.Unity
{
    using UnityEngine;

    /// <summary>
    /// Result of a login call
    /// </summary>
    public interface ILoginResult : IResult
    {
        /// <summary>
        /// Gets an access token, if one was retrieved.
        /// </summary>
        AccessToken AccessToken { get; }
    }
}
