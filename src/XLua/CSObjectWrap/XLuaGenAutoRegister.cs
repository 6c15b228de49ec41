namespace XLua.CSObjectWrap
{
    using System;
    using XLua;

    /// <summary>
    /// Generated registration: tells each new translator which wrap loads which type. It hooks
    /// itself into LuaEnv when this assembly loads.
    /// </summary>
    public class XLuaGenAutoRegister
    {
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init()
        {
            LuaEnv.AddIniter(Register);
        }

        private static void Register(LuaEnv luaEnv, ObjectTranslator translator)
        {
            translator.DelayWrapLoader(typeof(PlatformWrapper), PlatformWrapperWrap.__Register);
            translator.DelayWrapLoader(typeof(DG.Tweening.ShortcutExtensions), DGTweeningShortcutExtensionsWrap.__Register);
            translator.DelayWrapLoader(typeof(DG.Tweening.ShortcutExtensions43), DGTweeningShortcutExtensions43Wrap.__Register);
            translator.DelayWrapLoader(typeof(DG.Tweening.ShortcutExtensions46), DGTweeningShortcutExtensions46Wrap.__Register);
            translator.DelayWrapLoader(typeof(DG.Tweening.ShortcutExtensions50), DGTweeningShortcutExtensions50Wrap.__Register);
        }
    }
}
