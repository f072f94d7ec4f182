namespace Facebook.Unity
{
    using UnityEngine;

    /// <summary>
    /// Callback for Init
    /// </summary>
    public delegate void InitDelegate();
}
