/*
 * Three status bar behaviors; members take default values 0, 1 and 2 in declaration order, so
 * reordering them changes their numbers.
 */
using UnityEngine;

namespace ChartboostSDK
{
    public enum CBStatusBarBehavior
    {
        Ignore,                     // 0                                           
        RespectButtons,             // 1                                          
        Respect                     // 2                                         
    }
}
