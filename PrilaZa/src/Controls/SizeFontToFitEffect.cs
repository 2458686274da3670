/*
 * Declares SizeFontToFitEffect as a plain class with only a parameterless constructor.
 */
namespace PrilaZa.Controls
{
    public class SizeFontToFitEffect
    {
        public SizeFontToFitEffect()
        {
        }
    }
}
