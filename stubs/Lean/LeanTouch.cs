// Stand-in for Lean Touch (namespace Lean): a LeanTouch component whose Update turns the frame's Input touches
// into its static finger events. Began -> OnFingerDown; Moved with one finger down -> OnSoloDrag with the
// pixels moved since the last frame; Ended/Canceled -> OnFingerUp, then (Ended only) OnFingerTap when the
// finger ended less than TapDistance pixels from where it went down. Nothing is over a GUI.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Lean
{
    public class LeanFinger
    {
        public Vector2 ScreenPosition;
        internal Vector2 m_StartPosition;

        public bool IsOverGui { get { return false; } }
    }

    public class LeanTouch : MonoBehaviour
    {
        const float TapDistance = 10f;

        public static Action<LeanFinger> OnFingerDown;
        public static Action<LeanFinger> OnFingerTap;
        public static Action<LeanFinger> OnFingerUp;
        public static Action<Vector2> OnSoloDrag;

        readonly Dictionary<int, LeanFinger> m_Fingers = new Dictionary<int, LeanFinger>();

        static LeanTouch()
        {
            // Handlers of a finished run (objects gone without OnDisable) must not see the next run's touches.
            Later.OnReset(() =>
            {
                OnFingerDown = null;
                OnFingerTap = null;
                OnFingerUp = null;
                OnSoloDrag = null;
            });
        }

        void Update()
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                LeanFinger finger;
                bool known = m_Fingers.TryGetValue(touch.fingerId, out finger);
                if (touch.phase == TouchPhase.Began || !known)
                {
                    finger = new LeanFinger { ScreenPosition = touch.position, m_StartPosition = touch.position };
                    m_Fingers[touch.fingerId] = finger;
                    if (touch.phase == TouchPhase.Began)
                    {
                        if (OnFingerDown != null) OnFingerDown(finger);
                        continue;
                    }
                }

                Vector2 delta = touch.position - finger.ScreenPosition;
                finger.ScreenPosition = touch.position;
                if (touch.phase == TouchPhase.Moved)
                {
                    if (Input.touchCount == 1 && OnSoloDrag != null) OnSoloDrag(delta);
                }
                else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    m_Fingers.Remove(touch.fingerId);
                    if (OnFingerUp != null) OnFingerUp(finger);
                    bool tap = touch.phase == TouchPhase.Ended && Vector2.Distance(finger.m_StartPosition, finger.ScreenPosition) < TapDistance;
                    if (tap && OnFingerTap != null) OnFingerTap(finger);
                }
            }
        }
    }
}
