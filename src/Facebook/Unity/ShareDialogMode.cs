namespace Facebook.Unity
{
    /// <summary>
    /// Different modes for sharing content, either automatically deduced from the content or forcing native or web views.
    /// </summary>
    public enum ShareDialogMode
    {
        /// <summary>
        /// AUTOMATIC is value 0, so an unset mode defaults to automatic.
        /// </summary>
        AUTOMATIC,
        NATIVE,
        WEB,
        FEED
    }
}
