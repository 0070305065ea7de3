/*
 * Declares the contract for components that receive custom audio events by name with an origin
 * point, check their event setup, and register and unregister themselves as receivers.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio {
    public interface ICustomEventReceiver {
        void CheckForIllegalCustomEvents();

        void ReceiveEvent(string customEventName, Vector3 originPoint);

        bool SubscribesToEvent(string customEventName);

        void RegisterReceiver();

        void UnregisterReceiver();

        // ReSharper disable once UnusedMemberInSuper.Global
        IList<AudioEventGroup> GetAllEvents();
    }
}
