namespace Facebook.Unity
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Result from an app request call
    /// </summary>
    public interface IAppRequestResult : IResult 
    {
        /// <summary>
        /// Gets a request ID
        /// </summary>
        string RequestID { get; }

        /// <summary>
        /// Gets a list of to corresponding to user identifiers
        /// </summary>
        IEnumerable<string> To { get; }
    }
}
