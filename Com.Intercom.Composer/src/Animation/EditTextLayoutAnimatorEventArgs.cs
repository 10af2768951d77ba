/*
 * Carries the AnimationStatus passed to a listener callback, exposing it read-only through P0 for
 * EventHandler subscribers.
 */
using System;
using Android.Runtime;
using Com.Intercom.Composer.Animation;

namespace Com.Intercom.Composer.Animation
{
    public class EditTextLayoutAnimatorEventArgs : EventArgs
    {
        public EditTextLayoutAnimatorEventArgs(AnimationStatus p0)
        {
            this.p0 = p0;
        }

        private AnimationStatus p0;
        public AnimationStatus P0
        {
            get
            {
                return p0;
            }
        }
    }
}
