/*
 * Sits on an animator's object and bridges reload animation events to delegates. The Start
 * coroutine waits for a controller. It then gives the first clip whose name contains "reload_loop"
 * an OnReloadLoopEnd event, and the first containing "reload_out" an OnReloadOutEnd event, each at
 * 90% of the clip length. When the animation reaches those events, the matching method raises
 * onLoopEnd or onLoopOutEnd, which the pump-action shooter assigns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class XPumpActionReceiver : MonoBehaviour
{
    public System.Action onLoopEnd;
    public System.Action onLoopOutEnd;

    IEnumerator Start() {
        var animator = GetComponent<Animator>();
        if (animator == null) {
            yield break;
        }

        // Waits one frame at a time; without a controller the coroutine keeps waiting.
        while (animator.runtimeAnimatorController == null) {
            yield return null;
        }
        var clips = animator.runtimeAnimatorController.animationClips;
        bool isInitLoop = false;
        bool isInitOut = false;
        for (int i = 0; i < clips.Length; ++i) {
            if (!isInitLoop && clips[i].name.Contains("reload_loop")) {
                bool findAni = false;
                var events = clips[i].events;
                for (int j = 0; j < events.Length; ++j) {
                    // A clip that already has the event isn't given a second one, so the callback
                    // fires once per loop.
                    if (string.Equals(events[j].functionName, "OnReloadLoopEnd")) {
                        findAni = true;
                        break;
                    }
                }
                if (!findAni) {
                    AnimationEvent evt = new AnimationEvent();
                    evt.functionName = "OnReloadLoopEnd";
                    // For example, a 1.2 second clip gets its event at 1.08 seconds.
                    evt.time = clips[i].length * 0.9f;
                    // No error is raised if no component on the object has the method.
                    evt.messageOptions = SendMessageOptions.DontRequireReceiver;
                    clips[i].AddEvent(evt);
                }

                isInitLoop = true;
            }
            else if (!isInitOut && clips[i].name.Contains("reload_out")) {
                bool findAni = false;
                var events = clips[i].events;
                for (int j = 0; j < events.Length; ++j) {
                    if (string.Equals(events[j].functionName, "OnReloadOutEnd")) {
                        findAni = true;
                        break;
                    }
                }
                if (!findAni) {
                    AnimationEvent evt = new AnimationEvent();
                    evt.functionName = "OnReloadOutEnd";
                    evt.time = clips[i].length * 0.9f;
                    evt.messageOptions = SendMessageOptions.DontRequireReceiver;
                    clips[i].AddEvent(evt);
                }

                isInitOut = true;
            }

            // Stops scanning once both clips have been handled.
            if (isInitLoop && isInitOut) {
                break;
            }
        }
    }

    /// <summary>
    /// Raised once per reload_loop cycle; nothing happens while no delegate is set.
    /// </summary>
    public void OnReloadLoopEnd() {
        if (onLoopEnd != null) {
            onLoopEnd();
        }
    }

    public void OnReloadOutEnd() {
        if (onLoopOutEnd != null) {
            onLoopOutEnd();
        }
    }
}
