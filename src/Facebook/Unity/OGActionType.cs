namespace Facebook.Unity
{
    /// <summary>
    /// Open graph action type
    /// </summary>
    public enum OGActionType
    {
        /// <summary>
        /// SEND is value 0, so an unset action type defaults to SEND.
        /// </summary>
        SEND,
        ASKFOR,
        TURN
    }
}
