namespace Facebook.Unity
{
    using UnityEngine;

    /// <summary>
    /// Result of a share call
    /// </summary>
    public interface IShareResult : IResult 
    {
        /// <summary>
        /// Gets the post ID, null if not available.
        /// </summary>
        string PostId { get; }
    }
}
