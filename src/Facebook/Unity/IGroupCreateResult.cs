namespace Facebook.Unity
{
    using UnityEngine;

    /// <summary>
    /// Result of a group creation call
    /// </summary>
    public interface IGroupCreateResult : IResult
    {
        /// <summary>
        /// Gets the group ID of the new group.
        /// </summary>
        string GroupId { get; }
    }
}
