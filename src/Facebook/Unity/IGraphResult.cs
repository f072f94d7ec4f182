namespace Facebook.Unity
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Result from any graph call
    /// </summary>
    public interface IGraphResult : IResult 
    {
        /// <summary>
        /// Gets the result list if the result is a list, otherwise null.
        /// </summary>
        IList<object> ResultList { get; }

        /// <summary>
        /// Gets the texture if the call was made with scope=me/picture.
        /// </summary>
        Texture2D Texture { get; }
    }
}
