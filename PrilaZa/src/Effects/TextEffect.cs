using Xamarin.Forms;

namespace PrilaZa.Effects
{
    public class LabelSizeFontToFit : RoutingEffect
    {
        /// <summary>
        /// The string must match a platform effect registered under the "PrilaZa" resolution group
        /// with the name LabelSizeFontToFit, or the effect does nothing.
        /// </summary>
        public LabelSizeFontToFit() : base("PrilaZa.LabelSizeFontToFit")
        {
        }
    }

    public class UnderlineTextEffect : RoutingEffect
    {
        /// <summary>
        /// The string must match a platform effect registered as PrilaZa.UnderlineTextEffect.
        /// </summary>
        public UnderlineTextEffect() : base("PrilaZa.UnderlineTextEffect")

        {
        }
    }
}
