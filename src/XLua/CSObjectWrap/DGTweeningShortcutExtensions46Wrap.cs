/*
 * Makes DG.Tweening.ShortcutExtensions46 visible to Lua through xLua. It uses the translator found
 * for the given state to register object metadata first and class metadata second.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;

    public class DGTweeningShortcutExtensions46Wrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            Type classType = typeof(DG.Tweening.ShortcutExtensions46);
            Utils.BeginObjectRegister(classType, L, objectTranslator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(classType, L, objectTranslator, null, null, null, null, null);
            Utils.BeginClassRegister(classType, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(classType, L, objectTranslator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            // luaL_error raises a Lua error carrying this text, so a constructor call from Lua
            // fails instead of returning an object.
            return LuaDLL.Lua.luaL_error(L, "DG.Tweening.ShortcutExtensions46 does not have a constructor!");
        }
    }
}
