/*
 * Registers DG.Tweening.ShortcutExtensions50 on an xLua state in two Begin/End pairs, object side
 * then class side, both using the translator tied to that state.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;

    public class DGTweeningShortcutExtensions50Wrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            Type classType = typeof(DG.Tweening.ShortcutExtensions50);
            Utils.BeginObjectRegister(classType, L, objectTranslator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(classType, L, objectTranslator, null, null, null, null, null);
            // __CreateInstance is passed in as the class's constructor hook, so calling the class
            // from Lua reaches that method and gets an error.
            Utils.BeginClassRegister(classType, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(classType, L, objectTranslator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            return LuaDLL.Lua.luaL_error(L, "DG.Tweening.ShortcutExtensions50 does not have a constructor!");
        }
    }
}
