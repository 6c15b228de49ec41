/*
 * Registers DG.Tweening.ShortcutExtensions43 with an xLua state. The translator for that state is
 * looked up, object metadata is registered before class metadata, and constructing the type from
 * Lua raises an error.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;

    public class DGTweeningShortcutExtensions43Wrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            Type classType = typeof(DG.Tweening.ShortcutExtensions43);
            // The member counts here are all zero, and the matching End call gets null tables, so
            // no instance members are exposed.
            Utils.BeginObjectRegister(classType, L, objectTranslator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(classType, L, objectTranslator, null, null, null, null, null);
            Utils.BeginClassRegister(classType, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(classType, L, objectTranslator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            return LuaDLL.Lua.luaL_error(L, "DG.Tweening.ShortcutExtensions43 does not have a constructor!");
        }
    }
}
