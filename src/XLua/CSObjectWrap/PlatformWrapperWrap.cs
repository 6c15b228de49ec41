/*
 * Exposes PlatformWrapper to Lua through xLua. __Register builds two tables: the instance table,
 * with 131 methods plus a payKey getter and setter, and the class table, with a constructor, one
 * static method, and static getters and setters for ins and Instance. Every callback follows the
 * same path. It finds the ObjectTranslator for the Lua state and, for instance members, takes the
 * PlatformWrapper from stack slot 1. It reads the remaining arguments from the following slots
 * with the LuaAPI converter for each parameter type, calls the C# member, pushes any result and
 * returns the count pushed. Any exception thrown along the way becomes a Lua error carrying the
 * exception text, so a C# failure surfaces at the Lua call site.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

using System;
using System.Collections.Generic;
using XLua;
namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Declares no fields, so it holds no state of its own. Every callback rebuilds what it needs
    /// from the Lua stack and the translator on each call, and nothing here needs resetting between
    /// calls or between Lua states.
    /// </summary>
    public class PlatformWrapperWrap
    {
        /// <summary>
        /// Binds every member to one Lua state in two phases. The instance phase fills the tables
        /// Lua consults when indexing a PlatformWrapper object; the class phase fills the table Lua
        /// reaches through the type itself. Each Begin call is closed by its matching End call
        /// before the other phase opens, and Lua code can only reach these members after this
        /// method has run for its state.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// Looks up the translator tied to this Lua state. Every callback repeats this lookup,
			// so objects read or pushed later resolve against the same state that registered them.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(PlatformWrapper);
			// The counts 0, 131, 1 and 1 line up with the registrations that follow: no
			// metamethods, 131 METHOD_IDX entries, one getter and one setter, both for payKey.
			// When a member is added or removed, keep these numbers in step with the calls below.
			Utils.BeginObjectRegister(type, L, translator, 0, 131, 1, 1);
			
			// Lua finds each method by the exact string given here. Renaming the C# method without
			// changing the string keeps the old Lua name, and changing the string breaks existing
			// Lua callers. Instance methods are meant to be called with colon syntax,
			// obj:Name(...), which places the object in stack slot 1 where each callback expects
			// it.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetTokenFromServer", _m_GetTokenFromServer);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RefreshTokenFromServer", _m_RefreshTokenFromServer);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShowUnityAds", _m_ShowUnityAds);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UnityAdsCallBackIOS", _m_UnityAdsCallBackIOS);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UnityAdsCallBackAndroid", _m_UnityAdsCallBackAndroid);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetLatitudeLongitude", _m_GetLatitudeLongitude);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetQualitySettings", _m_GetQualitySettings);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "WeChatLogin", _m_WeChatLogin);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetToken", _m_GetToken);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetOpenId", _m_GetOpenId);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRefreshToken", _m_GetRefreshToken);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetLoginInvoke", _m_GetLoginInvoke);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShareRoom", _m_ShareRoom);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnPurchaseSucc", _m_OnPurchaseSucc);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetUserIdFromLua", _m_GetUserIdFromLua);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "JoinPlayRoom", _m_JoinPlayRoom);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "JoinGameGroup", _m_JoinGameGroup);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Pay", _m_Pay);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PayResultCallBack", _m_PayResultCallBack);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AliPay", _m_AliPay);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AliPayResultCallback", _m_AliPayResultCallback);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShareGame", _m_ShareGame);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShareSuccCallBack", _m_ShareSuccCallBack);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IapProcess", _m_IapProcess);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AppPay", _m_AppPay);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetTransactionId", _m_GetTransactionId);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitApplePurchasingPay", _m_InitApplePurchasingPay);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SendServerApplePayData", _m_SendServerApplePayData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CloseAppleUserDefaults", _m_CloseAppleUserDefaults);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAppleUserDefaults", _m_GetAppleUserDefaults);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsLocalApplePayData", _m_IsLocalApplePayData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsLocalApplePayPayment", _m_IsLocalApplePayPayment);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CloseUserDefaultsPaymentData", _m_CloseUserDefaultsPaymentData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetApplePayCredentials", _m_GetApplePayCredentials);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetApplePayCancel", _m_GetApplePayCancel);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetIphonePayFinish", _m_GetIphonePayFinish);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAppleIDFA", _m_GetAppleIDFA);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAppleorderNumber", _m_GetAppleorderNumber);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetBatteryLevel", _m_GetBatteryLevel);
			// The Lua-visible name is this literal text, letter for letter. Lua callers must spell
			// it exactly the same way to reach the callback, because the lookup is by string.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnUploadReccordFileComplete", _m_OnUploadReccordFileComplete);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDownloadRecordFileComplete", _m_OnDownloadRecordFileComplete);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnPlayRecordFileComplete", _m_OnPlayRecordFileComplete);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnApplicationPause", _m_OnApplicationPause);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetCacheRoomID", _m_GetCacheRoomID);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetCacheRoomID", _m_SetCacheRoomID);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetCacheGroupID", _m_GetCacheGroupID);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetCacheGroupID", _m_SetCacheGroupID);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShareGameScreen", _m_ShareGameScreen);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Test_SELF", _m_Test_SELF);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetLocationInfo", _m_GetLocationInfo);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "BackKeyDown", _m_BackKeyDown);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CaptureScreenshot", _m_CaptureScreenshot);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CaptureCamreaTextureInShare", _m_CaptureCamreaTextureInShare);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CaptureCamreaTextureInSave", _m_CaptureCamreaTextureInSave);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SaveCameraTextureAlbum", _m_SaveCameraTextureAlbum);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetChannelName", _m_GetChannelName);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartLocationService", _m_StartLocationService);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GenQrTexture", _m_GenQrTexture);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetContentFromQr", _m_GetContentFromQr);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShareTextureBytes", _m_ShareTextureBytes);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShareWebUrl", _m_ShareWebUrl);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UploadPlayerZzImag", _m_UploadPlayerZzImag);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SelectLocalImage", _m_SelectLocalImage);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetZZImgData", _m_GetZZImgData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HaveChooseZziMg", _m_HaveChooseZziMg);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CopyToClipBoard", _m_CopyToClipBoard);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UmengOnEvent", _m_UmengOnEvent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UmengOnEventObject", _m_UmengOnEventObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UmengSetFirstLaunchEvent", _m_UmengSetFirstLaunchEvent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UmengStartLevel", _m_UmengStartLevel);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UmengFailLevel", _m_UmengFailLevel);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UmengFinishLevel", _m_UmengFinishLevel);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UmengBuy", _m_UmengBuy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UmengPay", _m_UmengPay);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UmengUse", _m_UmengUse);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UmengBonus", _m_UmengBonus);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "VivoLogin", _m_VivoLogin);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetVivoToken", _m_GetVivoToken);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "VivoPay", _m_VivoPay);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ExitVivoLogin", _m_ExitVivoLogin);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpLoadVivoUserInfo", _m_UpLoadVivoUserInfo);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OppoLogin", _m_OppoLogin);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetOppoToken", _m_GetOppoToken);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OppoPay", _m_OppoPay);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ExitOppoLogin", _m_ExitOppoLogin);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OPPOisLoadGameName", _m_OPPOisLoadGameName);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetCertificationInfo", _m_GetCertificationInfo);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HuaweiLogin", _m_HuaweiLogin);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetHuaweiToken", _m_GetHuaweiToken);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HuaweiPay", _m_HuaweiPay);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetYinLianVersion", _m_GetYinLianVersion);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "YinLinaAliPay", _m_YinLinaAliPay);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "YinLianWeChatPay", _m_YinLianWeChatPay);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsPlatform", _m_IsPlatform);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetQQPlatformAppVersion", _m_GetQQPlatformAppVersion);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetWXPlatformAppVersion", _m_GetWXPlatformAppVersion);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetysdkPlatformAppVersion", _m_GetysdkPlatformAppVersion);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetChannelPlatform", _m_GetChannelPlatform);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetPf", _m_GetPf);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "YSDKQQLogin", _m_YSDKQQLogin);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "YSDKQQToken", _m_YSDKQQToken);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "YSDKWeChatLogin", _m_YSDKWeChatLogin);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "YSDKWeChatToken", _m_YSDKWeChatToken);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetStringSplit", _m_GetStringSplit);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "YSDKPay", _m_YSDKPay);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "YSDKlogout", _m_YSDKlogout);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SendYSDKPayData", _m_SendYSDKPayData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "YSDKGameStart", _m_YSDKGameStart);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "YSDKGameEnd", _m_YSDKGameEnd);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "YSDKLimitNotify", _m_YSDKLimitNotify);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "XiaoMiLogin", _m_XiaoMiLogin);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "XiaoMiPay", _m_XiaoMiPay);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetMiToken", _m_GetMiToken);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PayOrderInit", _m_PayOrderInit);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetPayOrderList", _m_GetPayOrderList);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddPayOrderList", _m_AddPayOrderList);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DeletePlayOrderList", _m_DeletePlayOrderList);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayPangolinAD", _m_PlayPangolinAD);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAppleLogin", _m_GetAppleLogin);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAppleLoginToken", _m_GetAppleLoginToken);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAppleLoginInfo", _m_GetAppleLoginInfo);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetIsWeChatLogin", _m_GetIsWeChatLogin);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAccountLogin", _m_GetAccountLogin);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAppleAccountLoginToken", _m_GetAppleAccountLoginToken);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetIsAppleLogin", _m_GetIsAppleLogin);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAndroidYoujiuLogin", _m_GetAndroidYoujiuLogin);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetYoujiuToken", _m_GetYoujiuToken);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAndroidYoujiuPay", _m_GetAndroidYoujiuPay);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAndroidYoujiuUserCenter", _m_GetAndroidYoujiuUserCenter);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAndroidYoujiuCreateRole", _m_GetAndroidYoujiuCreateRole);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAndroidYoujiuEnterGame", _m_GetAndroidYoujiuEnterGame);
			
			// Getters live in a separate table from methods. In Lua, obj.payKey therefore
			// evaluates to the field value produced by _g_get_payKey rather than to a function.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "payKey", _g_get_payKey);
            
			// The setter is registered under the same name as the getter. An assignment obj.payKey
			// = v in Lua is routed here instead, so reads and writes of one name use different
			// callbacks.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "payKey", _s_set_payKey);
			
			
			// All five trailing arguments are null. No custom indexer, new-index handler, base
			// type or array indexers are attached, so member lookups on an instance rely only on
			// the tables filled above.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // Opens the class-level table with __CreateInstance as the constructor. The last two
		    // counts, 2 and 2, match the static getters and setters registered below: one of each
		    // for ins and one of each for Instance.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 2, 2, 2);
			// A static method is stored on the class table and called with dot syntax and no
			// object. That is why its callback reads its first argument from slot 1 instead of
			// slot 2.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "StaticUmengOnEvent", _m_StaticUmengOnEvent_xlua_st_);
            // Static getters let Lua read ins and Instance straight from the type, without first
            // holding a PlatformWrapper.
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "ins", _g_get_ins);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "Instance", _g_get_Instance);
            
			// Static setters write the static members directly. A value assigned from Lua is what
			// every later reader of ins or Instance sees, on both the Lua and the C# side.
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "ins", _s_set_ins);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "Instance", _s_set_Instance);
            
			// Closes the class phase. Only after this call is the type table complete for Lua.
			Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// Runs when Lua calls the type as a function. Slot 1 holds the type table itself, so a
        /// stack top of 1 means Lua passed no arguments. For example, calling it with no arguments
        /// gives top 1 and a new object; calling it with one argument gives top 2, skips the branch
        /// and ends in the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Only a parameterless constructor is exposed. Any other argument count falls
                // through to the error at the end rather than silently ignoring the extra values.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    PlatformWrapper __cl_gen_ret = new PlatformWrapper();
                    // Pushes the new object through the translator, so Lua gets a reference to
                    // this C# instance. The return value of 1 tells Lua that one result sits on
                    // the stack.
                    translator.Push(L, __cl_gen_ret);
                    return 1;
                }
                
            }
            catch (Exception __gen_e)
            {
                // Exceptions from the constructor become Lua errors. The message carries the full
                // exception text, including type and stack trace, because string concatenation
                // calls Exception.ToString.
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            // Reached only when the argument count did not match. It raises a Lua error with this
            // fixed message at the caller's site.
            return LuaAPI.luaL_error(L, "invalid arguments to PlatformWrapper constructor!");
        }
        
        
        /// <summary>
        /// Lua calls obj:GetTokenFromServer(json): slot 1 holds the object and slot 2 the string.
        /// lua_tostring turns a Lua number into its text form and yields null for nil, booleans or
        /// tables, so calling with no argument hands null to the C# method. The callback returns 0
        /// because nothing is pushed back.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetTokenFromServer(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                // FastGetCSObj resolves slot 1 to the C# object. A dot-syntax call such as
                // obj.GetTokenFromServer(json) leaves the JSON string in slot 1 instead, so the
                // cast or the method call throws, and the catch reports it as a Lua error.
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _jsonData = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.GetTokenFromServer( _jsonData );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                // Converting the exception into a Lua error keeps it from propagating across the
                // boundary into the Lua runtime. Lua sees the exception text prefixed with "c#
                // exception:" and can catch it with pcall.
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Follows the same shape as GetTokenFromServer: one string from slot 2 and no result. A
        /// third Lua argument is never read, so extra arguments are silently dropped rather than
        /// rejected.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_RefreshTokenFromServer(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _jsonData = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.RefreshTokenFromServer( _jsonData );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads nothing past slot 1, so any Lua arguments are ignored. It returns 0, which means
        /// the Lua expression obj:ShowUnityAds() evaluates to nothing and cannot report an outcome.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ShowUnityAds(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                __cl_gen_to_be_invoked.ShowUnityAds(  );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Forwards a message string from slot 2 unchanged; the callback does no parsing or
        /// validation. A number passed from Lua arrives as its decimal text, and nil arrives as
        /// null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UnityAdsCallBackIOS(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.UnityAdsCallBackIOS( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Uses the same marshalling as UnityAdsCallBackIOS: object in slot 1, message in slot 2,
        /// no results. Nothing in this callback checks the running platform, so Lua decides which
        /// of the two variants to call.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UnityAdsCallBackAndroid(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.UnityAdsCallBackAndroid( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Although the name starts with Get, the C# method returns void. The callback pushes
        /// nothing, so Lua receives no value from this call; the JSON string in slot 2 is the only
        /// data passed in.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetLatitudeLongitude(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _jsonData = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.GetLatitudeLongitude( _jsonData );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads the level with xlua_tointeger, with no type check in the callback, so Lua is
        /// expected to pass a number. Nothing is pushed back, so a Lua caller assigning the result
        /// gets nil.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetQualitySettings(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                // Parameter type Int32 is why this converter is used instead of lua_tostring. The
                // value goes to the C# method with no range check here.
                System.Int32 _level = LuaAPI.xlua_tointeger(L, 2);
                
                __cl_gen_to_be_invoked.GetQualitySettings( _level );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Forwards one string from slot 2 and returns no values, so any login outcome must reach
        /// Lua by a route other than this return. A Lua number becomes text; a table or boolean
        /// becomes null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_WeChatLogin(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _json = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.WeChatLogin( _json );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// A string getter with no arguments after the object. The C# result is pushed with
        /// lua_pushstring, and returning 1 makes local t = obj:GetToken() receive exactly that
        /// value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetToken(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                System.String __cl_gen_ret = __cl_gen_to_be_invoked.GetToken(  );
                LuaAPI.lua_pushstring(L, __cl_gen_ret);
                
                
                
                // The count returned must equal the number of values pushed above. Lua takes that
                // many values from the top of the stack as the call's results.
                return 1;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Same string-getter pattern: no inputs, one string result. The callback caches nothing,
        /// so each call asks the C# object again.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetOpenId(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                System.String __cl_gen_ret = __cl_gen_to_be_invoked.GetOpenId(  );
                LuaAPI.lua_pushstring(L, __cl_gen_ret);
                
                
                
                return 1;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Same string-getter pattern as GetToken. Calling it twice queries the object twice, so
        /// the two results differ if the C# side changed its value in between.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetRefreshToken(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                System.String __cl_gen_ret = __cl_gen_to_be_invoked.GetRefreshToken(  );
                LuaAPI.lua_pushstring(L, __cl_gen_ret);
                
                
                
                return 1;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// The result is a UnityEvent, which is pushed through the translator as a C# object, not
        /// as a Lua value. Lua receives one value through which it can call the event's members.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetLoginInvoke(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                UnityEngine.Events.UnityEvent __cl_gen_ret = __cl_gen_to_be_invoked.GetLoginInvoke(  );
                // translator.Push is used here instead of a LuaAPI push because the value is a
                // reference-type object rather than a string, number or boolean.
                translator.Push(L, __cl_gen_ret);
                
                
                
                return 1;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Reads two strings positionally: slot 2 becomes the room-share text and slot 3 the invite
        /// text. Nothing checks their content, so swapping the arguments in Lua swaps them in C#,
        /// and a missing second argument arrives as null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ShareRoom(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _roomshareJson = LuaAPI.lua_tostring(L, 2);
                System.String _inviteJsonData = LuaAPI.lua_tostring(L, 3);
                
                __cl_gen_to_be_invoked.ShareRoom( _roomshareJson, _inviteJsonData );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes three strings from slots 2 to 4. The amount is a string parameter, so a Lua number
        /// goes through lua_tostring: the integer 6 arrives as "6", 6.5 arrives as "6.5", and nil
        /// arrives as null rather than "0".
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnPurchaseSucc(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _appPayID = LuaAPI.lua_tostring(L, 2);
                System.String _currencyAmount = LuaAPI.lua_tostring(L, 3);
                System.String _currencyType = LuaAPI.lua_tostring(L, 4);
                
                __cl_gen_to_be_invoked.OnPurchaseSucc( _appPayID, _currencyAmount, _currencyType );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no input beyond the object. It pushes the returned string as its single result, so
        /// Lua reads the value with local id = obj:GetUserIdFromLua().
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetUserIdFromLua(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                System.String __cl_gen_ret = __cl_gen_to_be_invoked.GetUserIdFromLua(  );
                LuaAPI.lua_pushstring(L, __cl_gen_ret);
                
                
                
                return 1;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// The room identifier is taken as a string. A numeric Lua integer such as 123456 is
        /// converted to "123456", so callers may pass either a number or text.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_JoinPlayRoom(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _roomID = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.JoinPlayRoom( _roomID );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Applies the same conversion as JoinPlayRoom to the group id in slot 2. Nothing is pushed
        /// back.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_JoinGameGroup(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _groupID = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.JoinGameGroup( _groupID );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes the message JSON from slot 2 to Pay and returns no values. The payment result
        /// cannot be read from this call's return.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Pay(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _messageJson = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.Pay( _messageJson );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Exposes the result handler to Lua as well, so Lua can feed it a JSON string directly.
        /// The callback neither parses nor validates the text.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PayResultCallBack(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _jsonData = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.PayResultCallBack( _jsonData );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Forwards one JSON string. Any exception thrown while the C# method runs is caught below
        /// and reported as a Lua error instead of propagating out of the callback.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AliPay(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _json = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.AliPay( _json );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes a single JSON string from slot 2 and returns nothing. A non-string, non-number
        /// argument reaches the method as null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AliPayResultCallback(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _json = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.AliPayResultCallback( _json );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads the platform code from slot 2 as an Int32. No range check is done here, so any
        /// integer Lua passes reaches ShareGame unchanged, and ShareGame alone gives it meaning.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ShareGame(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.Int32 _platform_code = LuaAPI.xlua_tointeger(L, 2);
                
                __cl_gen_to_be_invoked.ShareGame( _platform_code );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Receives the message string from slot 2. No value is pushed, so Lua gets nothing back
        /// from this call.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ShareSuccCallBack(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.ShareSuccCallBack( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads three strings positionally: slot 2 is the role id, slot 3 the guid, slot 4 the
        /// pid. Only position matters, so obj:IapProcess(r, g, p) maps r, g and p in that order,
        /// and a numeric id is converted to its text.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IapProcess(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _roleid = LuaAPI.lua_tostring(L, 2);
                System.String _guid = LuaAPI.lua_tostring(L, 3);
                System.String _pid = LuaAPI.lua_tostring(L, 4);
                
                __cl_gen_to_be_invoked.IapProcess( _roleid, _guid, _pid );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Forwards one JSON string to AppPay. The callback returns 0, so Lua gets no result from
        /// it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AppPay(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _json = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.AppPay( _json );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes a JSON string and returns void. Despite the Get prefix, Lua receives nothing from
        /// this call.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetTransactionId(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _json = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.GetTransactionId( _json );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no argument beyond the object and returns no values. Lua arguments after the
        /// object are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitApplePurchasingPay(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                __cl_gen_to_be_invoked.InitApplePurchasingPay(  );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no input and pushes nothing. Whatever data the method sends is read by the C# side
        /// itself, not supplied from Lua here.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SendServerApplePayData(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                __cl_gen_to_be_invoked.SendServerApplePayData(  );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Forwards a JSON string from slot 2. No result is pushed back.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CloseAppleUserDefaults(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _json = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.CloseAppleUserDefaults( _json );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no argument and returns void. A Lua assignment of its result gets nil.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetAppleUserDefaults(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                __cl_gen_to_be_invoked.GetAppleUserDefaults(  );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Pushes the returned bool with lua_pushboolean, so Lua receives true or false and can
        /// test it directly in an if.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IsLocalApplePayData(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                System.Boolean __cl_gen_ret = __cl_gen_to_be_invoked.IsLocalApplePayData(  );
                LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                
                
                
                return 1;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// This method returns a string, not a boolean. In Lua every string, including "false" and
        /// "", is truthy, so a test like if obj:IsLocalApplePayPayment() then passes whenever a
        /// string comes back; callers must compare the text instead.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IsLocalApplePayPayment(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                System.String __cl_gen_ret = __cl_gen_to_be_invoked.IsLocalApplePayPayment(  );
                LuaAPI.lua_pushstring(L, __cl_gen_ret);
                
                
                
                return 1;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no argument and pushes nothing. It returns 0 values to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CloseUserDefaultsPaymentData(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                __cl_gen_to_be_invoked.CloseUserDefaultsPaymentData(  );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Forwards the callback message string from slot 2. Lua gets no result back.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetApplePayCredentials(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _callbackMessage = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.GetApplePayCredentials( _callbackMessage );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Same shape as GetApplePayCredentials: one string from slot 2, no result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetApplePayCancel(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _callbackMessage = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.GetApplePayCancel( _callbackMessage );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Same one-string, no-result shape. A missing argument reaches the method as null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetIphonePayFinish(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _callbackMessage = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.GetIphonePayFinish( _callbackMessage );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// A string getter: no inputs and one string pushed. Returns 1.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetAppleIDFA(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                System.String __cl_gen_ret = __cl_gen_to_be_invoked.GetAppleIDFA(  );
                LuaAPI.lua_pushstring(L, __cl_gen_ret);
                
                
                
                return 1;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Despite the Get prefix, it takes the order number as input from slot 2 and returns
        /// nothing. A numeric order number is converted to its text before the call.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetAppleorderNumber(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _ordernumber = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.GetAppleorderNumber( _ordernumber );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// The C# result is a Single, widened to a Lua number. The widening shows float rounding,
        /// for example 0.85f arrives in Lua as 0.8500000238418579, so Lua code comparing it with an
        /// exact decimal literal should round first.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetBatteryLevel(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                System.Single __cl_gen_ret = __cl_gen_to_be_invoked.GetBatteryLevel(  );
                // lua_pushnumber takes a double, so the float is converted implicitly before being
                // pushed.
                LuaAPI.lua_pushnumber(L, __cl_gen_ret);
                
                
                
                return 1;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads two strings: the JSON data from slot 2 and the metadata from slot 3. No result is
        /// pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnUploadReccordFileComplete(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _jsonData = LuaAPI.lua_tostring(L, 2);
                System.String _metaData = LuaAPI.lua_tostring(L, 3);
                
                __cl_gen_to_be_invoked.OnUploadReccordFileComplete( _jsonData, _metaData );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads a single JSON string from slot 2. Nothing is returned to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnDownloadRecordFileComplete(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _jsonData_ = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.OnDownloadRecordFileComplete( _jsonData_ );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Same shape as OnDownloadRecordFileComplete: one string in, no values out.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnPlayRecordFileComplete(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _jsonData_ = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.OnPlayRecordFileComplete( _jsonData_ );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads the flag with Lua truthiness, where only nil and false count as false.
        /// obj:OnApplicationPause(0) therefore passes true, and calling it with no argument passes
        /// false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnApplicationPause(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                // lua_toboolean never fails on a type mismatch; every value maps to true or false
                // by the rule above.
                System.Boolean _isPause = LuaAPI.lua_toboolean(L, 2);
                
                __cl_gen_to_be_invoked.OnApplicationPause( _isPause );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Pushes the returned string as the single result. Lua always receives a string here, or
        /// whatever lua_pushstring makes of the C# value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetCacheRoomID(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                System.String __cl_gen_ret = __cl_gen_to_be_invoked.GetCacheRoomID(  );
                LuaAPI.lua_pushstring(L, __cl_gen_ret);
                
                
                
                return 1;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes the room id as a string. GetCacheRoomID's callback pushes a string, so a value set
        /// from a Lua number is later read back as text, not as a number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetCacheRoomID(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _roomid = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.SetCacheRoomID( _roomid );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// A string getter with the same shape as GetCacheRoomID. Returns 1.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetCacheGroupID(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                System.String __cl_gen_ret = __cl_gen_to_be_invoked.GetCacheGroupID(  );
                LuaAPI.lua_pushstring(L, __cl_gen_ret);
                
                
                
                return 1;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes the group id from slot 2 as a string. A numeric id is converted to its text before
        /// the call.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetCacheGroupID(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _groupid = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.SetCacheGroupID( _groupid );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Mixes types: slot 2 is read as a string title and slot 3 as an Int32 mode. Each slot
        /// uses the converter for its own parameter type, so argument order in Lua must match
        /// exactly.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ShareGameScreen(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _title = LuaAPI.lua_tostring(L, 2);
                System.Int32 _mode = LuaAPI.xlua_tointeger(L, 3);
                
                __cl_gen_to_be_invoked.ShareGameScreen( _title, _mode );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no argument beyond the object and pushes nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Test_SELF(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                __cl_gen_to_be_invoked.Test_SELF(  );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// A string getter: no inputs, one string pushed, returns 1.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetLocationInfo(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                System.String __cl_gen_ret = __cl_gen_to_be_invoked.GetLocationInfo(  );
                LuaAPI.lua_pushstring(L, __cl_gen_ret);
                
                
                
                return 1;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no input and returns 0 values. Lua arguments after the object are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_BackKeyDown(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                __cl_gen_to_be_invoked.BackKeyDown(  );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no argument and returns nothing. Any capture result does not come back through
        /// this call.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CaptureScreenshot(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                __cl_gen_to_be_invoked.CaptureScreenshot(  );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Lua must pass the Camera object itself in slot 2. The translator converts the value and
        /// the callback casts it to Camera; a value of another C# type fails the cast, and the
        /// catch turns that into a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CaptureCamreaTextureInShare(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                // translator.GetObject is used because Camera is a C# object, not a primitive that
                // a LuaAPI converter can read.
                UnityEngine.Camera _cam = (UnityEngine.Camera)translator.GetObject(L, 2, typeof(UnityEngine.Camera));
                
                __cl_gen_to_be_invoked.CaptureCamreaTextureInShare( _cam );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Uses the same Camera conversion as CaptureCamreaTextureInShare. No result is pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CaptureCamreaTextureInSave(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                UnityEngine.Camera _cam = (UnityEngine.Camera)translator.GetObject(L, 2, typeof(UnityEngine.Camera));
                
                __cl_gen_to_be_invoked.CaptureCamreaTextureInSave( _cam );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Both arguments are strings, so the callback is named by text in slot 3 rather than
        /// passed as a function. Passing a Lua function there gives null, because lua_tostring
        /// yields null for functions.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SaveCameraTextureAlbum(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _path = LuaAPI.lua_tostring(L, 2);
                System.String _luaCallBackName = LuaAPI.lua_tostring(L, 3);
                
                __cl_gen_to_be_invoked.SaveCameraTextureAlbum( _path, _luaCallBackName );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// A string getter: no inputs, one string result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetChannelName(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                System.String __cl_gen_ret = __cl_gen_to_be_invoked.GetChannelName(  );
                LuaAPI.lua_pushstring(L, __cl_gen_ret);
                
                
                
                return 1;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no input and returns no values. Lua cannot tell from the return whether the
        /// service started.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StartLocationService(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                __cl_gen_to_be_invoked.StartLocationService(  );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Converts slot 2 to a string and pushes the returned Texture2D through the translator as
        /// a C# object. Lua receives one value referring to that texture.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GenQrTexture(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _content = LuaAPI.lua_tostring(L, 2);
                
                UnityEngine.Texture2D __cl_gen_ret = __cl_gen_to_be_invoked.GenQrTexture( _content );
                translator.Push(L, __cl_gen_ret);
                
                
                
                return 1;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// The Image comes from slot 2 through translator.GetObject and a cast, and the decoded
        /// content is pushed as a string. A value that is not an Image fails the cast and ends as a
        /// Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetContentFromQr(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                UnityEngine.UI.Image _image = (UnityEngine.UI.Image)translator.GetObject(L, 2, typeof(UnityEngine.UI.Image));
                
                System.String __cl_gen_ret = __cl_gen_to_be_invoked.GetContentFromQr( _image );
                LuaAPI.lua_pushstring(L, __cl_gen_ret);
                
                
                
                return 1;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// The texture data comes from slot 2 as a byte array rather than text, so it is not
        /// decoded as a string on the way in. The share type is an Int32 from slot 3.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ShareTextureBytes(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                // lua_tobytes is the byte-array counterpart of lua_tostring; the parameter type
                // byte[] selects it.
                System.Byte[] _textureData = LuaAPI.lua_tobytes(L, 2);
                System.Int32 _share_type = LuaAPI.xlua_tointeger(L, 3);
                
                __cl_gen_to_be_invoked.ShareTextureBytes( _textureData, _share_type );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads four arguments: url, title and description as strings from slots 2 to 4, then the
        /// type as an Int32 from slot 5. For example, obj:ShareWebUrl(u, t, d, 1) passes type 1;
        /// leaving out the description shifts nothing, but that slot then reads nil as null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ShareWebUrl(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _url = LuaAPI.lua_tostring(L, 2);
                System.String _title = LuaAPI.lua_tostring(L, 3);
                System.String _dec = LuaAPI.lua_tostring(L, 4);
                System.Int32 _type = LuaAPI.xlua_tointeger(L, 5);
                
                __cl_gen_to_be_invoked.ShareWebUrl( _url, _title, _dec, _type );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads the role name as a string from slot 2 and the image as bytes from slot 3. Swapping
        /// their order in Lua sends the wrong type into each converter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UploadPlayerZzImag(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _rolename = LuaAPI.lua_tostring(L, 2);
                System.Byte[] _imgByte = LuaAPI.lua_tobytes(L, 3);
                
                __cl_gen_to_be_invoked.UploadPlayerZzImag( _rolename, _imgByte );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads the source selector as an Int32 from slot 2. Its meaning is decided inside
        /// SelectLocalImage, and no range check is done here.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SelectLocalImage(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.Int32 _source = LuaAPI.xlua_tointeger(L, 2);
                
                __cl_gen_to_be_invoked.SelectLocalImage( _source );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes the JSON string from slot 2 and returns no values, despite the Get prefix.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetZZImgData(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _jsonData = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.GetZZImgData( _jsonData );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Forwards one string from slot 2 and pushes nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_HaveChooseZziMg(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _data = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.HaveChooseZziMg( _data );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Slot 2 is the text to copy and slot 3 an Int32 platform code. A Lua number in slot 2 is
        /// copied as its decimal text.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CopyToClipBoard(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _str = LuaAPI.lua_tostring(L, 2);
                System.Int32 _platform_code = LuaAPI.xlua_tointeger(L, 3);
                
                __cl_gen_to_be_invoked.CopyToClipBoard( _str, _platform_code );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// The static counterpart of UmengOnEvent. There is no object, so the key is in slot 1 and
        /// the message in slot 2, and no translator is fetched because nothing is read or pushed as
        /// a C# object. Called as CS.PlatformWrapper.StaticUmengOnEvent(k, m).
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StaticUmengOnEvent_xlua_st_(RealStatePtr L)
        {
            try {
            
            
            
                System.String _key = LuaAPI.lua_tostring(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                // Calls the static method directly on the type, so it works before any
                // PlatformWrapper instance exists.
                PlatformWrapper.StaticUmengOnEvent( _key, _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// The instance form of the key/message call. Its arguments sit one slot later than in the
        /// static version because slot 1 holds the object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UmengOnEvent(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _key = LuaAPI.lua_tostring(L, 2);
                System.String _message = LuaAPI.lua_tostring(L, 3);
                
                __cl_gen_to_be_invoked.UmengOnEvent( _key, _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Same two-string shape as UmengOnEvent: key from slot 2, message from slot 3. Nothing is
        /// returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UmengOnEventObject(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _key = LuaAPI.lua_tostring(L, 2);
                System.String _message = LuaAPI.lua_tostring(L, 3);
                
                __cl_gen_to_be_invoked.UmengOnEventObject( _key, _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes one message string from slot 2. No values are pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UmengSetFirstLaunchEvent(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.UmengSetFirstLaunchEvent( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// The level is a string parameter, so a Lua integer level such as 3 arrives as "3".
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UmengStartLevel(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _level = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.UmengStartLevel( _level );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Same conversion as UmengStartLevel for the level in slot 2. No result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UmengFailLevel(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _level = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.UmengFailLevel( _level );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Same one-string shape as the other level calls. Returns 0 values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UmengFinishLevel(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _level = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.UmengFinishLevel( _level );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads three differently typed values: item as a string from slot 2, amount as an Int32
        /// from slot 3, and price as a Double from slot 4. For example, obj:UmengBuy("gem", 10,
        /// 0.99) reaches C# as "gem", 10 and 0.99.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UmengBuy(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _item = LuaAPI.lua_tostring(L, 2);
                System.Int32 _amount = LuaAPI.xlua_tointeger(L, 3);
                // lua_tonumber keeps fractional prices intact, whereas the Int32 amount above uses
                // the integer converter.
                System.Double _price = LuaAPI.lua_tonumber(L, 4);
                
                __cl_gen_to_be_invoked.UmengBuy( _item, _amount, _price );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Amount and coin are both Doubles from slots 2 and 3, and source is an Int32 from slot 4.
        /// Fractional values survive for the first two but not for the last.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UmengPay(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.Double _amount = LuaAPI.lua_tonumber(L, 2);
                System.Double _coin = LuaAPI.lua_tonumber(L, 3);
                System.Int32 _source = LuaAPI.xlua_tointeger(L, 4);
                
                __cl_gen_to_be_invoked.UmengPay( _amount, _coin, _source );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Same argument types and order as UmengBuy: string item, Int32 amount, Double price.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UmengUse(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _item = LuaAPI.lua_tostring(L, 2);
                System.Int32 _amount = LuaAPI.xlua_tointeger(L, 3);
                System.Double _price = LuaAPI.lua_tonumber(L, 4);
                
                __cl_gen_to_be_invoked.UmengUse( _item, _amount, _price );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Coin is a Double from slot 2 and source an Int32 from slot 3. No values are returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UmengBonus(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.Double _coin = LuaAPI.lua_tonumber(L, 2);
                System.Int32 _source = LuaAPI.xlua_tointeger(L, 3);
                
                __cl_gen_to_be_invoked.UmengBonus( _coin, _source );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Forwards one message string from slot 2 and returns nothing. The login result cannot be
        /// read from this call.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_VivoLogin(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.VivoLogin( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Despite the Get prefix, it takes a message string as input and returns void, so Lua
        /// receives nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetVivoToken(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.GetVivoToken( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Forwards one string from slot 2. A table argument reaches the method as null, not as
        /// serialized text.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_VivoPay(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.VivoPay( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no argument beyond the object and pushes nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ExitVivoLogin(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                __cl_gen_to_be_invoked.ExitVivoLogin(  );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads three strings positionally: message from slot 2, server id from slot 3, role id
        /// from slot 4. Numeric ids are converted to text.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UpLoadVivoUserInfo(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                System.String _server_id = LuaAPI.lua_tostring(L, 3);
                System.String _role_id = LuaAPI.lua_tostring(L, 4);
                
                __cl_gen_to_be_invoked.UpLoadVivoUserInfo( _message, _server_id, _role_id );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Forwards one message string and returns no values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OppoLogin(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.OppoLogin( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes the message as input and returns void. Despite its name, Lua gets no token back
        /// from this call.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetOppoToken(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.GetOppoToken( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes one string from slot 2; nil arrives as null. Returns 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OppoPay(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.OppoPay( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no input and returns nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ExitOppoLogin(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                __cl_gen_to_be_invoked.ExitOppoLogin(  );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no argument and returns void. Lua receives nothing, so the call cannot be used as
        /// a condition.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OPPOisLoadGameName(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                __cl_gen_to_be_invoked.OPPOisLoadGameName(  );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no input and pushes nothing, despite the Get prefix.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetCertificationInfo(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                __cl_gen_to_be_invoked.GetCertificationInfo(  );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Forwards one message string from slot 2 and returns no values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_HuaweiLogin(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.HuaweiLogin( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes a message string and returns void. Lua gets nothing back from this call.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetHuaweiToken(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.GetHuaweiToken( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes one string from slot 2. Any exception in the C# call is reported to Lua as an
        /// error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_HuaweiPay(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.HuaweiPay( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// A string getter: no inputs, one string pushed, returns 1.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetYinLianVersion(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                System.String __cl_gen_ret = __cl_gen_to_be_invoked.GetYinLianVersion(  );
                LuaAPI.lua_pushstring(L, __cl_gen_ret);
                
                
                
                return 1;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Forwards one message string from slot 2. Nothing is returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_YinLinaAliPay(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.YinLinaAliPay( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Same one-string, no-result shape as YinLinaAliPay.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_YinLianWeChatPay(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.YinLianWeChatPay( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// The C# method's value is not pushed, so obj:IsPlatform() evaluates to nothing in Lua. A
        /// test such as if obj:IsPlatform() then never takes its branch.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IsPlatform(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                __cl_gen_to_be_invoked.IsPlatform(  );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// A string getter: no inputs, one string result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetQQPlatformAppVersion(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                System.String __cl_gen_ret = __cl_gen_to_be_invoked.GetQQPlatformAppVersion(  );
                LuaAPI.lua_pushstring(L, __cl_gen_ret);
                
                
                
                return 1;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Same string-getter shape as GetQQPlatformAppVersion. Returns 1.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetWXPlatformAppVersion(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                System.String __cl_gen_ret = __cl_gen_to_be_invoked.GetWXPlatformAppVersion(  );
                LuaAPI.lua_pushstring(L, __cl_gen_ret);
                
                
                
                return 1;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// One string pushed as the single result, read in Lua as local v =
        /// obj:GetysdkPlatformAppVersion().
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetysdkPlatformAppVersion(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                System.String __cl_gen_ret = __cl_gen_to_be_invoked.GetysdkPlatformAppVersion(  );
                LuaAPI.lua_pushstring(L, __cl_gen_ret);
                
                
                
                return 1;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// A string getter with no inputs. The result comes from the C# object on each call.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetChannelPlatform(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                System.String __cl_gen_ret = __cl_gen_to_be_invoked.GetChannelPlatform(  );
                LuaAPI.lua_pushstring(L, __cl_gen_ret);
                
                
                
                return 1;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// A string getter: no inputs, one string pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetPf(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                System.String __cl_gen_ret = __cl_gen_to_be_invoked.GetPf(  );
                LuaAPI.lua_pushstring(L, __cl_gen_ret);
                
                
                
                return 1;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Forwards one message string from slot 2 and returns nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_YSDKQQLogin(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.YSDKQQLogin( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes a message string and returns void. No token is returned to Lua from this call.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_YSDKQQToken(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.YSDKQQToken( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Same one-string, no-result shape as YSDKQQLogin.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_YSDKWeChatLogin(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.YSDKWeChatLogin( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes a message string from slot 2 and pushes nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_YSDKWeChatToken(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.YSDKWeChatToken( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Converts slot 2 to a string and pushes the returned string array through the translator
        /// as one value. Lua gets a single result however many pieces the split produced, not one
        /// result per piece.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetStringSplit(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _str = LuaAPI.lua_tostring(L, 2);
                
                System.String[] __cl_gen_ret = __cl_gen_to_be_invoked.GetStringSplit( _str );
                translator.Push(L, __cl_gen_ret);
                
                
                
                return 1;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Forwards one message string and returns no values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_YSDKPay(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.YSDKPay( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no argument beyond the object and pushes nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_YSDKlogout(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                __cl_gen_to_be_invoked.YSDKlogout(  );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes the JSON string from slot 2; nil reaches the method as null. Returns 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SendYSDKPayData(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _jsonData = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.SendYSDKPayData( _jsonData );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no input and returns nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_YSDKGameStart(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                __cl_gen_to_be_invoked.YSDKGameStart(  );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no input and returns 0 values. It has the same shape as YSDKGameStart.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_YSDKGameEnd(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                __cl_gen_to_be_invoked.YSDKGameEnd(  );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Forwards one message string from slot 2. No result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_YSDKLimitNotify(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.YSDKLimitNotify( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no argument and returns nothing. The login outcome does not come back through this
        /// call.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_XiaoMiLogin(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                __cl_gen_to_be_invoked.XiaoMiLogin(  );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Forwards one message string from slot 2 and pushes nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_XiaoMiPay(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.XiaoMiPay( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Despite the Get prefix, it takes a message and returns void, so Lua receives no token
        /// here.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetMiToken(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.GetMiToken( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Slot 2 must hold a Lua function. The translator wraps it as an Action taking two
        /// strings, which the C# side can invoke later, so the Lua function is called back with two
        /// string arguments whenever that happens.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PayOrderInit(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                // GetDelegate is used because the parameter is a delegate type; the translator
                // builds the bridge from the Lua value in slot 2.
                System.Action<string, string> _callback = translator.GetDelegate<System.Action<string, string>>(L, 2);
                
                __cl_gen_to_be_invoked.PayOrderInit( _callback );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no input and pushes the returned dictionary through the translator as one C#
        /// object. Lua receives a single value referring to the dictionary, not a Lua table.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetPayOrderList(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                System.Collections.Generic.Dictionary<string, string> __cl_gen_ret = __cl_gen_to_be_invoked.GetPayOrderList(  );
                translator.Push(L, __cl_gen_ret);
                
                
                
                return 1;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes a key from slot 2 and a value from slot 3, both as strings. Numeric keys are
        /// converted to text, so the Lua integer 42 is stored under "42".
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AddPayOrderList(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _key = LuaAPI.lua_tostring(L, 2);
                System.String _value = LuaAPI.lua_tostring(L, 3);
                
                __cl_gen_to_be_invoked.AddPayOrderList( _key, _value );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes the key as a string from slot 2. A numeric key is converted to its text first,
        /// which matches the text form AddPayOrderList would have stored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DeletePlayOrderList(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _key = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.DeletePlayOrderList( _key );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads three strings positionally: object name from slot 2, method name from slot 3, JSON
        /// from slot 4. No values are pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PlayPangolinAD(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _objectName = LuaAPI.lua_tostring(L, 2);
                System.String _methodName = LuaAPI.lua_tostring(L, 3);
                System.String _json = LuaAPI.lua_tostring(L, 4);
                
                __cl_gen_to_be_invoked.PlayPangolinAD( _objectName, _methodName, _json );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no argument beyond the object and returns nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetAppleLogin(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                __cl_gen_to_be_invoked.GetAppleLogin(  );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes the message string as input and returns void. No token comes back to Lua from this
        /// call.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetAppleLoginToken(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.GetAppleLoginToken( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Forwards one message string from slot 2. Nothing is pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetAppleLoginInfo(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.GetAppleLoginInfo( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes a string and returns void, so despite its name Lua receives no boolean. A
        /// condition built on this call always sees nil.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetIsWeChatLogin(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.GetIsWeChatLogin( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no input and returns 0 values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetAccountLogin(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                __cl_gen_to_be_invoked.GetAccountLogin(  );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Forwards the message string from slot 2 and returns nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetAppleAccountLoginToken(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.GetAppleAccountLoginToken( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes a string and returns void, like GetIsWeChatLogin. Lua gets no value to test.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetIsAppleLogin(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.GetIsAppleLogin( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no argument beyond the object and pushes nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetAndroidYoujiuLogin(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                __cl_gen_to_be_invoked.GetAndroidYoujiuLogin(  );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes the message string from slot 2 as input and returns void. No token is pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetYoujiuToken(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.GetYoujiuToken( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Forwards one message string from slot 2. Returns 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetAndroidYoujiuPay(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                
                __cl_gen_to_be_invoked.GetAndroidYoujiuPay( _message );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no input and returns no values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetAndroidYoujiuUserCenter(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                __cl_gen_to_be_invoked.GetAndroidYoujiuUserCenter(  );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads two strings: the message from slot 2 and the game role id from slot 3. A numeric
        /// role id becomes its text.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetAndroidYoujiuCreateRole(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                System.String _message = LuaAPI.lua_tostring(L, 2);
                System.String _gameRoleId = LuaAPI.lua_tostring(L, 3);
                
                __cl_gen_to_be_invoked.GetAndroidYoujiuCreateRole( _message, _gameRoleId );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no argument beyond the object and pushes nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetAndroidYoujiuEnterGame(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                PlatformWrapper __cl_gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                
                __cl_gen_to_be_invoked.GetAndroidYoujiuEnterGame(  );
                
                
                
                return 0;
            } catch (System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        
        /// <summary>
        /// Static getter: there is no object slot, so nothing is read from the stack. The value is
        /// pushed through the translator, and the return of 1 after the try block runs only when no
        /// exception occurred.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ins(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                translator.Push(L, PlatformWrapper.ins);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the static Instance member. It is registered separately from ins, and this
        /// callback reads only Instance.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Instance(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                translator.Push(L, PlatformWrapper.Instance);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Instance getter: the object is in slot 1, and its payKey is pushed as a string as the
        /// single result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_payKey(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                PlatformWrapper gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.payKey);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// For a static setter the new value is in slot 1, because no object precedes it. The
        /// translator converts the value and the callback casts it to PlatformWrapper; a value of
        /// another C# type fails the cast and ends as a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ins(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                PlatformWrapper.ins = (PlatformWrapper)translator.GetObject(L, 1, typeof(PlatformWrapper));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Same conversion as the ins setter, but it writes the Instance static member instead.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Instance(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                PlatformWrapper.Instance = (PlatformWrapper)translator.GetObject(L, 1, typeof(PlatformWrapper));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Instance setter: the object is in slot 1 and the new value in slot 2. lua_tostring turns
        /// a number into text and nil into null, so obj.payKey = nil stores null and obj.payKey = 7
        /// stores "7".
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_payKey(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                PlatformWrapper gen_to_be_invoked = (PlatformWrapper)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.payKey = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
}
