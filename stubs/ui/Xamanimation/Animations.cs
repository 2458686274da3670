// Stands in for Xamanimation: the animations the app's XAML and code name, run with the Xamarin.Forms
// view animations on their Target; a StoryBoard runs its animations one after the other;
// BeginAnimation starts an animation from a trigger.
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamanimation
{
    public abstract class AnimationBase : BindableObject
    {
        public VisualElement Target { get; set; }
        public uint Duration { get; set; } = 1000;
        public Easing Easing { get; set; } = Easing.Linear;

        public Task Begin() => Target == null ? Task.CompletedTask : Run(Target);
        protected abstract Task Run(VisualElement target);
    }

    public class TranslateToAnimation : AnimationBase
    {
        public double TranslateY { get; set; }
        /// <summary>
        /// The horizontal translation always goes back to 0 here. Xamanimation's
        /// TranslateToAnimation also takes a TranslateX.
        /// </summary>
        protected override Task Run(VisualElement target) => target.TranslateTo(0, TranslateY, Duration, Easing);
    }

    public class HeartAnimation : AnimationBase
    {
        protected override async Task Run(VisualElement target)
        {
            for (int i = 0; i < 2; i++)
            {
                await target.ScaleTo(1.2, Duration / 4, Easing);
                await target.ScaleTo(1, Duration / 4, Easing);
            }
        }
    }

    public class ShakeAnimation : AnimationBase
    {
        protected override async Task Run(VisualElement target)
        {
            foreach (var x in new double[] { -15, 15, -10, 10, -5, 5, 0 })
                await target.TranslateTo(x, target.TranslationY, Duration / 7, Easing);
        }
    }

    [ContentProperty(nameof(Animations))]
    public class StoryBoard : AnimationBase
    {
        public List<AnimationBase> Animations { get; } = new List<AnimationBase>();

        protected override async Task Run(VisualElement target)
        {
            foreach (var animation in Animations)
            {
                animation.Target = animation.Target ?? target;
                await animation.Begin();
            }
        }
    }

    public class BeginAnimation : TriggerAction<VisualElement>
    {
        public AnimationBase Animation { get; set; }

        protected override void Invoke(VisualElement sender)
        {
            if (Animation == null)
                return;
            Animation.Target = Animation.Target ?? sender;
            Animation.Begin();
        }
    }

    public static class AnimationExtensions
    {
        public static Task Animate(this VisualElement element, AnimationBase animation)
        {
            animation.Target = element;
            return animation.Begin();
        }
    }
}
