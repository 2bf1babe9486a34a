/*
 * Defines notification keys, and a pairing of a registering object with its object-taking
 * callback.
 */
using System;
using UnityEngine;

namespace Norvario.SDK
{
    public enum NotificationName
    {
        RefreshGlod,
        RefreshLanguage,
    }
    public struct NotCenterStruct
    {
        public object regTaget;
        public System.Action<object> action;
    }
}
