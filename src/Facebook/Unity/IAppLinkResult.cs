namespace Facebook.Unity
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Result of app link invocation
    /// </summary>
    public interface IAppLinkResult : IResult 
    {
        /// <summary>
        /// Gets the URL that was returned
        /// </summary>
        string Url { get; }

        /// <summary>
        /// Gets the target URL as per https://developers.facebook.com/docs/applinks/building-structure
        /// </summary>
        string TargetUrl { get; }

        /// <summary>
        /// Gets the ref value as per https://developers.facebook.com/docs/applinks/building-structure
        /// </summary>
        string Ref { get; }

        /// <summary>
        /// Gets the map of extras as per https://developers.facebook.com/docs/applinks/building-structure
        /// </summary>
        IDictionary<string, object> Extras { get; }
    }
}
