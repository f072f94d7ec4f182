namespace Facebook.Unity
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// A standard result
    /// </summary>
    public interface IResult
    {
        /// <summary>
        /// Gets an error message, null if no error occured
        /// </summary>
        string Error { get; }

        /// <summary>
        /// Gets a value indicating whether the call was cancelled
        /// </summary>
        bool Cancelled { get; }

        /// <summary>
        /// Gets the dictionary of result values
        /// </summary>
        IDictionary<string, object> ResultDictionary { get; }

        /// <summary>
        /// Gets the raw json result
        /// </summary>
        string RawResult { get; }
    }
}
