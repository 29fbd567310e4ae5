// Stand-in for Android's Animation and AnimationUtils (Android.Views.Animations): an animation from
// the app's Resources/anim that, when started on a view, reports its start and end; nothing moves.
using System;
using Android.Content;
using Android.Content.Res;

namespace Android.Views.Animations
{
    public class Animation : Java.Lang.Object
    {
        public event EventHandler<AnimationStartEventArgs> AnimationStart;

        public event EventHandler<AnimationEndEventArgs> AnimationEnd;

        public long Duration { get; set; }

        internal void Run()
        {
            // Start and end fire back to back as one posted action, whatever the Duration, and the
            // view does not change; on Android the end comes only after the duration has run.
            AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));
            AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
        }

        public class AnimationStartEventArgs : EventArgs
        {
            public AnimationStartEventArgs(Animation animation)
            {
                Animation = animation;
            }

            public Animation Animation { get; }
        }

        public class AnimationEndEventArgs : EventArgs
        {
            public AnimationEndEventArgs(Animation animation)
            {
                Animation = animation;
            }

            public Animation Animation { get; }
        }
    }

    public static class AnimationUtils
    {
        public static Animation LoadAnimation(Context context, int id)
        {
            var duration = (long?) Resources.App.Xml("anim", id).Root.Attribute(System.Xml.Linq.XName.Get("duration", View.AndroidNs));
            return new Animation {Duration = duration ?? 0};
        }
    }
}
