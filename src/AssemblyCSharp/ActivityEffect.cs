/*
 * A thing player for activity effects. It takes frameScript off the default frame timer when
 * built, loads no body and builds no box collider.
 */
using AssemblyCSharp;
using UnityEngine;

namespace AssemblyCSharp
{
    public class ActivityEffect : ThingPlayer
    {
        public ActivityEffect()
        {
            FrameTimerManager.getInstance("default").remove(frameScript);
        }

        public override void loadBodyComplete(LoadParam param)
        {
        }

        protected override void initBoxCollider()
        {
        }

        public virtual void onClick()
        {
        }

        public ActivityData getData()
        {
            // Gives null when data is not an ActivityData.
            return data as ActivityData;
        }
    }
}
