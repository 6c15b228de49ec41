/*
 * Calls the game's C# from Lua in XLuaManager's LuaEnv and checks both sides: argument and result
 * conversion, fields and static members, constructors, C# exceptions turned into Lua errors, Lua
 * callbacks passed into C#, and reflection access to classes reached through CS.*. NewLua resets
 * the engine, sets Android, and creates the PlatformWrapper object before Init, so
 * CS.PlatformWrapper.Instance resolves to that object; it then returns the shared environment.
 */
using System.Collections.Generic;
using System.Linq;
using MelmeLix;
using UnityEngine;
using UnityEngine.Events;
using XLua;
using Xunit;

/// <summary>Lua scripts calling the game's C# through the generated wraps, in XLuaManager's LuaEnv.</summary>
public class XLuaWrapTests
{
    private static LuaEnv NewLua(out PlatformWrapper pw)
    {
        EngineHost.Reset();
        Application.platform = RuntimePlatform.Android;
        pw = new GameObject("PlatformWrapper").AddComponent<PlatformWrapper>();
        XLuaManager.Instance.Init();
        return XLuaManager.Instance.GetLuaEnv();
    }

    [Fact]
    public void MethodsTakeConvertedArgumentsAndGiveTheirResultsBack()
    {
        LuaEnv lua = NewLua(out PlatformWrapper pw);
        SystemInfo.batteryLevel = 0.5f;
        pw.AddPayOrderList("o1", "v1");
        // The whole script runs as one chunk and leaves its results in globals, which the asserts
        // read back from C#.
        lua.DoString(@"
            local pw = CS.PlatformWrapper.Instance
            same = pw == CS.PlatformWrapper.ins
            pw:SetCacheRoomID('room7')
            room = pw:GetCacheRoomID()
            pw:SetCacheGroupID(nil)
            group = pw:GetCacheGroupID()
            pw:GetQualitySettings(3)
            pw:UmengBuy('gem', 2, 1.5)
            pw:ShareTextureBytes('a\0b', 1)
            pw:OnApplicationPause(true)
            battery = pw:GetBatteryLevel()
            applePay = pw:IsLocalApplePayData()
            parts = pw:GetStringSplit('a!b!c')
            orders = pw:GetPayOrderList()
            qr = pw:GenQrTexture('x')
            login = pw:GetLoginInvoke()
            loginType = type(login)");
        Assert.True(lua.Global.Get<bool>("same"));
        Assert.Equal("room7", lua.Global.Get<string>("room"));
        // Setting the group id to nil from Lua leaves it null on the C# side.
        Assert.Null(lua.Global.Get<string>("group"));
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Assert.Equal(0.5, lua.Global.Get<double>("battery"));
        Assert.False(lua.Global.Get<bool>("applePay"));
        var calls = EngineHost.AndroidCalls;
        Assert.Equal(new object[] { "gem", 2, 1.5 }, calls.Single(c => c.method == "UmengBuy").args);
        // The Lua string with an embedded zero arrives as the byte array {97, 0, 98}, with the
        // zero byte kept.
        Assert.Equal(new object[] { new byte[] { 97, 0, 98 }, 1 }, calls.Single(c => c.method == "ShareTextureBytes").args);
        Assert.Equal(new[] { "a", "b", "c" }, lua.Global.Get<string[]>("parts"));
        // Assert.Same shows the dictionary reaches Lua as the C# object itself, not as a copied
        // table.
        Assert.Same(pw.GetPayOrderList(), lua.Global.Get<Dictionary<string, string>>("orders"));
        Assert.Equal(256, lua.Global.Get<Texture2D>("qr").width);
        // The UnityEvent keeps its identity across the boundary and is a userdata in Lua.
        Assert.Same(pw.GetLoginInvoke(), lua.Global.Get<UnityEvent>("login"));
        Assert.Equal("userdata", lua.Global.Get<string>("loginType"));
    }

    [Fact]
    public void FieldsAndStaticMembersReadAndWriteEachOnItsOwn()
    {
        LuaEnv lua = NewLua(out PlatformWrapper pw);
        lua.DoString(@"
            local pw = CS.PlatformWrapper.Instance
            pw.payKey = 'key1'
            key = pw.payKey
            CS.PlatformWrapper.ins = nil
            CS.PlatformWrapper.StaticUmengOnEvent('ev', 'msg')");
        Assert.Equal("key1", pw.payKey);
        Assert.Equal("key1", lua.Global.Get<string>("key"));
        Assert.Null(PlatformWrapper.ins);
        Assert.Same(pw, PlatformWrapper.Instance);
        // Swapping them the other way shows the same independence in the opposite direction.
        lua.DoString("CS.PlatformWrapper.ins = CS.PlatformWrapper.Instance; CS.PlatformWrapper.Instance = nil");
        Assert.Same(pw, PlatformWrapper.ins);
        Assert.Null(PlatformWrapper.Instance);
        Assert.Equal(new object[] { "ev", "msg" }, EngineHost.AndroidCalls.Single(c => c.method == "UmengOnEvent").args);
    }

    [Fact]
    public void ConstructorsMakeObjectsOrRaiseTheirErrors()
    {
        LuaEnv lua = NewLua(out PlatformWrapper pw);
        lua.DoString(@"
            made = CS.PlatformWrapper()
            local ok, err = pcall(CS.PlatformWrapper, 1)
            withArgs = err
            local names = {}
            for _, cls in ipairs({ CS.DG.Tweening.ShortcutExtensions, CS.DG.Tweening.ShortcutExtensions43,
                                   CS.DG.Tweening.ShortcutExtensions46, CS.DG.Tweening.ShortcutExtensions50 }) do
                local ok2, e = pcall(cls)
                names[#names + 1] = e
            end
            tweens = table.concat(names, '|')");
        PlatformWrapper made = lua.Global.Get<PlatformWrapper>("made");
        Assert.NotNull((object)made);
        Assert.NotSame(pw, made);
        Assert.Equal("invalid arguments to PlatformWrapper constructor!", lua.Global.Get<string>("withArgs"));
        Assert.Equal(string.Join("|", new[] { "", "43", "46", "50" }.Select(n => "DG.Tweening.ShortcutExtensions" + n + " does not have a constructor!")),
            lua.Global.Get<string>("tweens"));
    }

    [Fact]
    public void ACSharpExceptionBecomesACatchableLuaErrorAndLuaGoesOn()
    {
        LuaEnv lua = NewLua(out PlatformWrapper pw);
        lua.DoString(@"
            local pw = CS.PlatformWrapper.Instance
            local ok, err = pcall(pw.GetStringSplit, pw, nil)
            caught = not ok and err
            after = pw:GetStringSplit('x!y')");
        Assert.StartsWith("c# exception:System.NullReferenceException", lua.Global.Get<string>("caught"));
        Assert.Equal(new[] { "x", "y" }, lua.Global.Get<string[]>("after"));
        // Without pcall, the same failure surfaces in C# as a LuaException.
        Assert.Throws<LuaException>(() => lua.DoString("CS.PlatformWrapper.Instance:GetStringSplit(nil)"));

        string logged = null;
        Application.logMessageReceived += (message, stack, type) => logged = message;
        // SafeDoString logs the Lua error with the "xLua exception" prefix instead of throwing,
        // and the environment stays usable afterwards.
        XLuaManager.Instance.SafeDoString("error('lua failed')");
        Assert.StartsWith("xLua exception : [string \"chunk\"]:1: lua failed", logged);
        XLuaManager.Instance.SafeDoString("still = true");
        Assert.True(lua.Global.Get<bool>("still"));
    }

    [Fact]
    public void PayOrderInitCallsTheLuaFunctionWithEachOrder()
    {
        LuaEnv lua = NewLua(out PlatformWrapper pw);
        pw.AddPayOrderList("order1", "10");
        pw.AddPayOrderList("order2", "20");
        lua.DoString(@"
            local seen = {}
            CS.PlatformWrapper.Instance:PayOrderInit(function(k, v) seen[#seen + 1] = k .. '=' .. v end)
            result = table.concat(seen, ',')");
        // The callback sees the orders in the order they were added.
        Assert.Equal("order1=10,order2=20", lua.Global.Get<string>("result"));
    }

    [Fact]
    public void LuaSendsAndHearsChineseTextThroughTheGameAndReachesItsUnwrappedClasses()
    {
        // A World is used because ErrUploader posts to the server, and World.Errors holds what the
        // server received.
        using (var world = new World())
        {
            var pw = new GameObject("PlatformWrapper").AddComponent<PlatformWrapper>();
            XLuaManager.Instance.Init();
            LuaEnv lua = XLuaManager.Instance.GetLuaEnv();
            // Chinese text passes both ways unchanged: into native calls, through string
            // splitting, in device answers and in tokens.
            lua.DoString(@"
                PLAYER_ID = '玩家7'
                local pw = CS.PlatformWrapper.Instance
                pw:UmengOnEvent('事件', '开始')
                local parts = pw:GetStringSplit('牌!局')
                split = parts.Length .. ':' .. parts[0] .. parts[1]
                function PayResultCallBack(json) paid = json end
                pw:GetLoginInvoke():AddListener(function() token = pw:GetToken() end)
                CS.ErrUploader.GetInstance():UploadErrMsg('出错了')");
            GameObject.Find("PlatformWrapper").SendMessage("PayResultCallBack", "支付成功");
            pw.GetTokenFromServer("{\"access_token\":\"令牌\"}");

            Assert.Equal(new object[] { "事件", "开始" }, EngineHost.AndroidCalls.Single(c => c.method == "UmengOnEvent").args);
            Assert.Equal(("2:牌局", "支付成功", "令牌"), (lua.Global.Get<string>("split"), lua.Global.Get<string>("paid"), lua.Global.Get<string>("token")));
            // The upload finishes after the call returns, so the test polls until the server has
            // logged exactly one error.
            Assert.True(EngineHost.RunUntil(() => world.Errors.Length == 1, 3000, 1));
            // The uploaded message is prefixed with the PLAYER_ID global set in Lua.
            Assert.Equal("[Player_ID = 玩家7]  出错了", world.Errors[0]);
        }
    }

    [Fact]
    public void ReflectionReadsWritesCallsAndConstructsAsTheArgumentsFit()
    {
        LuaEnv lua = NewLua(out PlatformWrapper pw);
        pw.AddPayOrderList("o1", "10");
        GameConfig.isopenVideo = false;
        lua.DoString(@"
            local GameConfig = CS.MelmeLix.GameConfig
            GameConfig.isopenVideo = true
            video = GameConfig.isopenVideo
            local go = CS.UnityEngine.GameObject('made')
            go.name = go.name .. '!'
            local parts = CS.PlatformWrapper.Instance:GetStringSplit('a!b')
            parts[1] = 'c'
            joined = parts[0] .. parts[1] .. parts.Length
            local orders = CS.PlatformWrapper.Instance:GetPayOrderList()
            order = orders:get_Item('o1') .. '/' .. orders.Count
            y = CS.UnityEngine.Vector3(1, 2, 3).y
            abs = CS.System.Math.Abs(-2.5) + CS.System.Math.Abs(-2)
            CS.UnityEngine.Application.platform = 8
            nothing = go.NoSuchMember
            local ok, e = pcall(function() go.NoSuchMember = 1 end)
            setError = e
            ok, e = pcall(CS.System.Math.Abs, 'x')
            argError = e
            ok, e = pcall(function() return orders:get_Item('none') end)
            thrown = e");
        Assert.True(GameConfig.isopenVideo);
        Assert.True(lua.Global.Get<bool>("video"));
        Assert.NotNull(GameObject.Find("made!"));
        Assert.Equal("ac2", lua.Global.Get<string>("joined"));
        Assert.Equal("10/1", lua.Global.Get<string>("order"));
        Assert.Equal((2.0, 4.5, RuntimePlatform.IPhonePlayer), (lua.Global.Get<double>("y"), lua.Global.Get<double>("abs"), Application.platform));
        Assert.Null(lua.Global.Get<object>("nothing"));
        Assert.Equal("cannot set NoSuchMember", lua.Global.Get<string>("setError"));
        Assert.Equal("invalid arguments to System.Math.Abs", lua.Global.Get<string>("argError"));
        Assert.StartsWith("c# exception:System.Collections.Generic.KeyNotFoundException", lua.Global.Get<string>("thrown"));
    }
}
