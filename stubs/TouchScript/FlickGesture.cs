// Small replacement for TouchScript's FlickGesture: not TouchScript's code. The input side calls
// Flick when the player flicks the object, and the gesture raises Flicked.
using System;
using UnityEngine;

namespace TouchScript.Gestures
{
    public class FlickGesture : Component
    {
        public event EventHandler<EventArgs> Flicked;

        public void Flick()
        {
            if (gameObject.activeInHierarchy)
            {
                Flicked?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
