/*
 * Exposes DG.Tweening.ShortcutExtensions to a Lua state via xLua. No instance members are
 * registered, and the class entry's constructor hook rejects every attempt to construct it with a
 * Lua error.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;

    public class DGTweeningShortcutExtensionsWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            Type classType = typeof(DG.Tweening.ShortcutExtensions);
            Utils.BeginObjectRegister(classType, L, objectTranslator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(classType, L, objectTranslator, null, null, null, null, null);
            Utils.BeginClassRegister(classType, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(classType, L, objectTranslator);
        }

        /// <summary>
        /// The attribute marks this static method as a callback that native Lua code can invoke,
        /// matching the lua_CSFunction delegate signature.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            return LuaDLL.Lua.luaL_error(L, "DG.Tweening.ShortcutExtensions does not have a constructor!");
        }
    }
}
