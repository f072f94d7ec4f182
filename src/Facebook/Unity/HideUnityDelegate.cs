namespace Facebook.Unity
{
    using UnityEngine;

    /// <summary>
    /// Callback delegate for when the Unity game should be hidden
    /// </summary>
    /// <param name="isUnityShown">True if Unity is being shown, false if not</param>
    public delegate void HideUnityDelegate(bool isUnityShown);
}
