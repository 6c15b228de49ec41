// Stand-in for DOTween's shortcut classes (namespace DG.Tweening): the generated wraps expose no
// members of them, so they are empty.
namespace DG.Tweening
{
    public static class ShortcutExtensions { }
    public static class ShortcutExtensions43 { }
    public static class ShortcutExtensions46 { }
    public static class ShortcutExtensions50 { }
}
