using UnityEngine;

namespace ChartboostSDK
{
    /// <summary>
    /// Order fixes the numbers in the comments; inserting a member shifts them.
    /// </summary>
    public enum CBClickError
    {
        UriInvalid,                 // 0                                           
        UriUnrecognized,            // 1                                         
        AgeGateFailure,             // 2 (iOS only)
        Internal                    // 3 (iOS only, Android signifies this with null)
    }
}
