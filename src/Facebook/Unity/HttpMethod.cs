namespace Facebook.Unity
{
    /// <summary>
    /// Http verb to be used in a Graph API call
    /// </summary>
    public enum HttpMethod
    {
        /// <summary>
        /// GET is value 0, so an unset HttpMethod defaults to GET.
        /// </summary>
        GET,
        POST,
        DELETE
    }
}
