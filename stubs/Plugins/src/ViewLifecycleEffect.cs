// Stand-in for XFLifecycle (ViewLifecycleEffect; not served by the registry): an effect that raises Loaded
// when its element is loaded, that is when the platform attaches the element's effects (a platform sets
// Element.EffectControlProvider when it makes the element's native view).
using System;
using Xamarin.Forms;

namespace XFLifecycle.Effects
{
    public class ViewLifecycleEffect : PlatformEffect<object, object>
    {
        /// <summary>Raised with the element as sender.</summary>
        public event EventHandler Loaded;

        protected override void OnAttached()
        {
            Loaded?.Invoke(Element, EventArgs.Empty);
        }

        protected override void OnDetached()
        {
        }
    }
}
