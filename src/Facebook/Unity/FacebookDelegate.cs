namespace Facebook.Unity
{
    using UnityEngine;

    /// <summary>
    /// Callback that returns a result
    /// </summary>
    /// <param name="result">Result.</param>
    /// <typeparam name="T">The result type parameter.</typeparam>
    public delegate void FacebookDelegate<T>(T result) 
        where T : IResult;
}
