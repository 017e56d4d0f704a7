// Stand-in for DOTween's DG.Tweening.Core and plugin namespaces. src's NPCGongLiTest.cs names
// DG.Tweening.Core, .Plugins, .Plugins.Core, .Plugins.Core.PathCore and .Plugins.Options in `using`
// lines; Core and Options hold what the stand-in's shortcuts use, the other three only a marker type
// so that the namespace exists (nothing in src uses them).
using System;

namespace DG.Tweening.Core
{
    /// <summary>A tween of one value: at its end, the setter gets the end value.</summary>
    public sealed class TweenerCore<T> : Tweener
    {
        readonly Action<T> setter;
        readonly T endValue;

        internal TweenerCore(object target, Action<T> setter, T endValue, float duration) : base(target, duration)
        {
            this.setter = setter;
            this.endValue = endValue;
        }

        internal override void ApplyEnd() => setter(endValue);
    }
}

namespace DG.Tweening.Plugins.Options
{
    /// <summary>The axis a single-axis move tween sets.</summary>
    public enum AxisConstraint { X, Y }
}

namespace DG.Tweening.Plugins
{
    /// <summary>Marker: the stand-in has no tween plugins.</summary>
    public static class PluginsNamespace { }
}

namespace DG.Tweening.Plugins.Core
{
    /// <summary>Marker: the stand-in has no tween plugins.</summary>
    public static class PluginsCoreNamespace { }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    /// <summary>Marker: the stand-in has no path tweens.</summary>
    public static class PathCoreNamespace { }
}
