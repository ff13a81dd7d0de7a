// Plain stand-in for MonoMod's generated hook On.RoR2.SurvivorCatalog.Init (HookGen is not to be had here).
using System;

namespace On.RoR2
{
    public static class SurvivorCatalog
    {
        public delegate void orig_Init();
        public delegate void hook_Init(orig_Init orig);
        public static event hook_Init Init;

        // Each hook is handed the one added before it as orig; the last added runs first.
        internal static void Run(orig_Init original)
        {
            foreach (hook_Init hook in Init?.GetInvocationList() ?? new Delegate[0])
            {
                var inner = original;
                original = () => hook(inner);
            }
            original();
        }
    }
}
