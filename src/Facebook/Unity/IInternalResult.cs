namespace Facebook.Unity
{
    /// <summary>
    /// An IResult with an additional callback id field
    /// </summary>
    internal interface IInternalResult : IResult
    {
        /// <summary>
        /// The callback id
        /// </summary>
        string CallbackId { get; }
    }
}
