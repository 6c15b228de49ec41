// Stand-in for xLua's runtime (namespaces XLua and XLua.LuaDLL), running real Lua 5.4 through the
// KeraLua package. A C# function never raises a Lua error itself: luaL_error hands the message
// back behind a marker, and the Lua wrapper put around every registered function raises it.
// Strings cross as UTF-8. Types and objects with no generated wrap are reached by reflection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using KeraLua;
using State = KeraLua.Lua;

namespace XLua.LuaDLL
{
    public delegate int lua_CSFunction(IntPtr L);

    public static class Lua
    {
        internal const string ErrorMarker = "xlua.error";
        private static State S(IntPtr L) { return State.FromIntPtr(L); }
        public static int lua_gettop(IntPtr L) { return S(L).GetTop(); }
        public static void lua_pushstring(IntPtr L, string s) { if (s == null) S(L).PushNil(); else S(L).PushString(s); }
        public static void lua_pushboolean(IntPtr L, bool b) { S(L).PushBoolean(b); }
        public static void lua_pushnumber(IntPtr L, double n) { S(L).PushNumber(n); }
        public static bool lua_toboolean(IntPtr L, int index) { return S(L).ToBoolean(index); }
        public static double lua_tonumber(IntPtr L, int index) { return S(L).ToNumber(index); }
        /// <summary>
        /// Reads the value as a double and truncates it, so 2.5 gives 2; xLua's xlua_tointeger goes
        /// through lua_tointeger, which gives 0 for a float with a fractional part.
        /// </summary>
        public static int xlua_tointeger(IntPtr L, int index) { return (int)S(L).ToNumber(index); }
        public static string lua_tostring(IntPtr L, int index) { return S(L).ToString(index, false); }
        public static byte[] lua_tobytes(IntPtr L, int index) { return S(L).ToBuffer(index, false); }
        /// <summary>Returns the marker and the message; the function's Lua wrapper raises it.</summary>
        public static int luaL_error(IntPtr L, string message)
        {
            State s = S(L);
            s.GetField(LuaRegistry.Index, ErrorMarker);
            s.PushString(message);
            return 2;
        }
    }
}

namespace XLua
{
    public class HotfixAttribute : Attribute { }
    public enum GenFlag { No = 0, GCOptimize = 1 }
    public class LuaCallCSharpAttribute : Attribute
    {
        public LuaCallCSharpAttribute(GenFlag flag = GenFlag.No) { }
    }
    public class CSharpCallLuaAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute { public MonoPInvokeCallbackAttribute(Type type) { } }

    public class LuaException : Exception { public LuaException(string message) : base(message) { } }

    public class LuaEnv : IDisposable
    {
        public delegate byte[] CustomLoader(ref string filepath);

        private static readonly List<Action<LuaEnv, ObjectTranslator>> initers = new List<Action<LuaEnv, ObjectTranslator>>();
        /// <summary>Generated code registers here what it tells each new translator.</summary>
        public static void AddIniter(Action<LuaEnv, ObjectTranslator> initer) { initers.Add(initer); }

        private const string Setup = @"
local marker, import, searcher, get, set, call = ...
local function check(...)
  if select('#', ...) > 0 and rawequal((...), marker) then error((select(2, ...)), 0) end
  return ...
end
local reg = { classes = {} }
function reg.wrap(f) return function(...) return check(f(...)) end end
function reg.endobj(meta, methods, getters, setters)
  meta.__index = function(o, k)
    local m = methods[k]
    if m ~= nil then return m end
    local g = getters[k]
    if g then return g(o) end
  end
  meta.__newindex = function(o, k, v)
    local s = setters[k]
    if not s then error('cannot set ' .. tostring(k), 2) end
    s(o, v)
  end
end
function reg.endcls(cls, meta, getters, setters)
  meta.__index = function(t, k) local g = getters[k] if g then return g() end end
  meta.__newindex = function(t, k, v) local s = setters[k] if s then s(v) else rawset(t, k, v) end end
  setmetatable(cls, meta)
end
import, get, set, call = reg.wrap(import), reg.wrap(get), reg.wrap(set), reg.wrap(call)
-- Members found by reflection: of the object indexed, or static ones of the type T.
function reg.members(meta, T)
  local methods = {}
  meta.__index = function(o, k)
    local m = methods[k]
    if m ~= nil then return m end
    local isMethod, v = get(T or o, k, T ~= nil)
    if not isMethod then return v end
    if T then m = function(...) return call(T, k, true, ...) end
    else m = function(self, ...) return call(self, k, false, ...) end end
    methods[k] = m
    return m
  end
  meta.__newindex = function(o, k, v) set(T or o, k, v, T ~= nil) end
end
local function class(T)
  local meta = { __call = function(_, ...) return call(T, '.ctor', true, ...) end }
  reg.members(meta, T)
  return setmetatable({}, meta)
end
local function namespace(path)
  return setmetatable({}, { __index = function(t, k)
    local name = path and (path .. '.' .. k) or k
    local found, T = import(name)
    local v = reg.classes[name]
    if v == nil and T ~= nil then v = class(T) end
    if v == nil and found then v = namespace(name) end
    if v ~= nil then rawset(t, k, v) end
    return v
  end })
end
CS = namespace(nil)
table.insert(package.searchers, 2, reg.wrap(searcher))
return reg";

        internal readonly State state;
        internal readonly ObjectTranslator translator;
        private readonly List<CustomLoader> loaders = new List<CustomLoader>();
        public IntPtr L { get { return state.Handle; } }
        public LuaTable Global { get; }

        public LuaEnv()
        {
            state = new State(true);
            state.Encoding = System.Text.Encoding.UTF8;
            translator = new ObjectTranslator(this, state);
            ObjectTranslatorPool.Instance.Add(state.Handle, translator);
            state.NewTable();
            state.SetField((int)LuaRegistry.Index, LuaDLL.Lua.ErrorMarker);
            if (state.LoadString(Setup, "xlua") != LuaStatus.OK) throw new LuaException(state.ToString(-1, false));
            state.GetField(LuaRegistry.Index, LuaDLL.Lua.ErrorMarker);
            Utils.PushRaw(state, translator.Import);
            Utils.PushRaw(state, Searcher);
            Utils.PushRaw(state, translator.ReflectGet);
            Utils.PushRaw(state, translator.ReflectSet);
            Utils.PushRaw(state, translator.ReflectCall);
            if (state.PCall(6, 1, 0) != LuaStatus.OK) throw new LuaException(state.ToString(-1, false));
            state.SetField((int)LuaRegistry.Index, Utils.RegKey);
            translator.CreateMetatables();
            state.PushGlobalTable();
            Global = new LuaTable(this, state.Ref(LuaRegistry.Index));
            foreach (var initer in initers) initer(this, translator);
        }

        public void AddLoader(CustomLoader loader) { loaders.Add(loader); }

        private int Searcher(IntPtr L)
        {
            try
            {
                State s = State.FromIntPtr(L);
                string name = s.ToString(1, false);
                foreach (CustomLoader loader in loaders)
                {
                    string path = name;
                    byte[] bytes = loader(ref path);
                    if (bytes == null) continue;
                    if (s.LoadBuffer(bytes, "@" + path) != LuaStatus.OK)
                        return LuaDLL.Lua.luaL_error(L, "error loading module '" + name + "' from " + path + ":\n\t" + s.ToString(-1, false));
                    s.PushString(path);
                    return 2;
                }
                s.PushString("\n\tno file '" + name + "' in the custom loaders");
                return 1;
            }
            catch (Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
        }

        /// <summary>
        /// The env argument is ignored here, so the chunk always runs with the global table as its
        /// environment; xLua's LuaEnv.DoString makes a given env table the chunk's environment.
        /// </summary>
        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
        {
            int top = state.GetTop();
            if (state.LoadString(chunk, chunkName) != LuaStatus.OK) throw Fail(top);
            return translator.Call(top, 0);
        }

        internal LuaException Fail(int top)
        {
            string message = state.ToString(-1, false) ?? "unknown error";
            state.SetTop(top);
            return new LuaException(message);
        }

        public void Dispose()
        {
            ObjectTranslatorPool.Instance.Remove(state.Handle);
            state.Close();
        }
    }

    /// <summary>
    /// Unlike xLua's LuaBase, this one has no Dispose, so the registry reference taken for each
    /// LuaTable or LuaFunction is never released while the state lives.
    /// </summary>
    public class LuaBase
    {
        protected readonly LuaEnv env;
        internal readonly int reference;
        internal LuaBase(LuaEnv env, int reference) { this.env = env; this.reference = reference; }
        internal void Push(State s) { s.RawGetInteger(LuaRegistry.Index, reference); }
    }

    public class LuaTable : LuaBase
    {
        internal LuaTable(LuaEnv env, int reference) : base(env, reference) { }
        public T Get<T>(string key)
        {
            State s = env.state;
            Push(s);
            s.GetField(-1, key);
            object value = env.translator.GetObject(s.Handle, -1, typeof(T));
            s.Pop(2);
            return value == null ? default(T) : (T)value;
        }
    }

    public class LuaFunction : LuaBase
    {
        internal LuaFunction(LuaEnv env, int reference) : base(env, reference) { }
        public object[] Call(params object[] args)
        {
            State s = env.state;
            int top = s.GetTop();
            Push(s);
            foreach (object a in args ?? new object[] { null }) env.translator.Push(s.Handle, a);
            return env.translator.Call(top, args?.Length ?? 1);
        }

        /// <summary>A delegate of the given type that calls this function.</summary>
        internal Delegate Cast(Type delegateType)
        {
            MethodInfo invoke = delegateType.GetMethod("Invoke");
            ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression args = Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object))));
            Expression call = Expression.Call(Expression.Constant(this), typeof(LuaFunction).GetMethod(nameof(Invoke), BindingFlags.Instance | BindingFlags.NonPublic),
                args, Expression.Constant(invoke.ReturnType, typeof(Type)));
            Expression body = invoke.ReturnType == typeof(void) ? call : Expression.Convert(call, invoke.ReturnType);
            return Expression.Lambda(delegateType, body, ps).Compile();
        }

        private object Invoke(object[] args, Type returnType)
        {
            object[] results = Call(args);
            if (returnType == typeof(void)) return null;
            object r = results.Length > 0 ? ObjectTranslator.Convert(results[0], returnType) : null;
            return r ?? (returnType.IsValueType ? Activator.CreateInstance(returnType) : null);
        }
    }

    public class ObjectTranslatorPool
    {
        public static ObjectTranslatorPool Instance { get; } = new ObjectTranslatorPool();
        private readonly Dictionary<IntPtr, ObjectTranslator> translators = new Dictionary<IntPtr, ObjectTranslator>();
        internal void Add(IntPtr L, ObjectTranslator t) { translators[L] = t; }
        internal void Remove(IntPtr L) { translators.Remove(L); }
        public ObjectTranslator Find(IntPtr L)
        {
            if (translators.TryGetValue(L, out ObjectTranslator t)) return t;
            return translators[State.FromIntPtr(L).MainThread.Handle];
        }
    }

    /// <summary>Moves values between C# and Lua; C# objects live in Lua as userdata holding an id.</summary>
    public class ObjectTranslator
    {
        private readonly LuaEnv env;
        private readonly State state;
        private readonly Dictionary<int, object> objects = new Dictionary<int, object>();
        private readonly Dictionary<object, int> ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        private readonly Dictionary<Type, Action<IntPtr>> loaders = new Dictionary<Type, Action<IntPtr>>();
        private readonly Dictionary<Type, int> metatables = new Dictionary<Type, int>();
        private int nextId, cache, plainMeta;

        internal ObjectTranslator(LuaEnv env, State state) { this.env = env; this.state = state; }

        /// <summary>The wrap that builds a type's Lua tables, run the first time Lua needs the type.</summary>
        public void DelayWrapLoader(Type type, Action<IntPtr> loader) { loaders[type] = loader; }

        internal void CreateMetatables()
        {
            state.DoString("return setmetatable({}, { __mode = 'v' })");
            cache = state.Ref(LuaRegistry.Index);
            state.NewTable();
            AddObjectMetamethods(state, -1);
            plainMeta = state.Ref(LuaRegistry.Index);
        }

        internal void AddObjectMetamethods(State s, int index)
        {
            index = s.AbsIndex(index);
            Utils.PushRaw(s, Collect);
            s.SetField(index, "__gc");
            Utils.PushRaw(s, ToLuaString);
            s.SetField(index, "__tostring");
        }

        internal void SetMetatable(Type type, int reference) { metatables[type] = reference; }

        private int Collect(IntPtr L)
        {
            IntPtr p = State.FromIntPtr(L).ToUserData(1);
            if (p != IntPtr.Zero && objects.TryGetValue(Marshal.ReadInt32(p), out object o))
            {
                objects.Remove(Marshal.ReadInt32(p));
                ids.Remove(o);
            }
            return 0;
        }

        private int ToLuaString(IntPtr L)
        {
            object o = FastGetCSObj(L, 1);
            State.FromIntPtr(L).PushString(o == null ? "nil" : o.ToString());
            return 1;
        }

        internal int Import(IntPtr L)
        {
            try
            {
                State s = State.FromIntPtr(L);
                string name = s.ToString(1, false);
                Type type = loaders.Keys.FirstOrDefault(t => t.FullName == name);
                if (type != null) LoadType(L, type);
                Type reflected = type == null ? AllTypes().FirstOrDefault(t => t.FullName == name) : null;
                s.PushBoolean(type != null || reflected != null || AllTypes().Any(t => t.Namespace != null
                    && (t.Namespace == name || t.Namespace.StartsWith(name + ".", StringComparison.Ordinal))));
                if (reflected == null) return 1;
                Push(L, reflected);
                return 2;
            }
            catch (Exception e) { return Error(L, e); }
        }

        private static IEnumerable<Type> AllTypes()
        {
            return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a =>
            {
                try { return a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
            });
        }

        private static int Error(IntPtr L, Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
        }

        /// <summary>The target of a reflected access: (object, its type), or (null, the type) for statics.</summary>
        private (object, Type) Target(IntPtr L, bool isStatic)
        {
            object o = FastGetCSObj(L, 1);
            return isStatic ? (null, (Type)o) : (o, o.GetType());
        }

        private static MemberInfo Member(State s, Type type, bool isStatic)
        {
            if (s.Type(2) != LuaType.String) return null;
            return type.GetMember(s.ToString(2, false), BindingFlags.Public | BindingFlags.FlattenHierarchy
                | (isStatic ? BindingFlags.Static : BindingFlags.Instance)).FirstOrDefault();
        }

        /// <summary>get(target, key, isStatic): true for a method, else false and the value.</summary>
        internal int ReflectGet(IntPtr L)
        {
            try
            {
                State s = State.FromIntPtr(L);
                var (target, type) = Target(L, s.ToBoolean(3));
                MemberInfo member = Member(s, type, target == null);
                s.PushBoolean(member is MethodInfo);
                if (target is Array array && s.IsInteger(2)) Push(L, array.GetValue(s.ToInteger(2)));
                else if (member is FieldInfo f) Push(L, f.GetValue(target));
                else if (member is PropertyInfo p && p.GetIndexParameters().Length == 0) Push(L, p.GetValue(target));
                else s.PushNil();
                return 2;
            }
            catch (Exception e) { return Error(L, e); }
        }

        /// <summary>set(target, key, value, isStatic).</summary>
        internal int ReflectSet(IntPtr L)
        {
            try
            {
                State s = State.FromIntPtr(L);
                var (target, type) = Target(L, s.ToBoolean(4));
                MemberInfo member = Member(s, type, target == null);
                if (target is Array array && s.IsInteger(2)) array.SetValue(GetObject(L, 3, type.GetElementType()), s.ToInteger(2));
                else if (member is FieldInfo f) f.SetValue(target, GetObject(L, 3, f.FieldType));
                else if (member is PropertyInfo p && p.CanWrite) p.SetValue(target, GetObject(L, 3, p.PropertyType));
                else return LuaDLL.Lua.luaL_error(L, "cannot set " + s.ToString(2, false));
                return 0;
            }
            catch (Exception e) { return Error(L, e); }
        }

        /// <summary>call(target, name, isStatic, args...): the first overload the Lua arguments fit; ".ctor" constructs.</summary>
        internal int ReflectCall(IntPtr L)
        {
            try
            {
                State s = State.FromIntPtr(L);
                string name = s.ToString(2, false);
                var (target, type) = Target(L, s.ToBoolean(3));
                int count = s.GetTop() - 3;
                IEnumerable<MethodBase> candidates = name == ".ctor" ? type.GetConstructors()
                    : type.GetMethods(BindingFlags.Public | BindingFlags.FlattenHierarchy | (target == null ? BindingFlags.Static : BindingFlags.Instance))
                        .Where(m => m.Name == name && !m.ContainsGenericParameters);
                foreach (MethodBase m in candidates)
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length != count || ps.Where((p, i) => !Fits(L, i + 4, p.ParameterType)).Any()) continue;
                    object[] args = ps.Select((p, i) => GetObject(L, i + 4, p.ParameterType)).ToArray();
                    object result = m is ConstructorInfo c ? c.Invoke(args) : m.Invoke(target, args);
                    if ((m as MethodInfo)?.ReturnType == typeof(void)) return 0;
                    Push(L, result);
                    return 1;
                }
                if (name == ".ctor" && type.IsValueType && count == 0) { Push(L, Activator.CreateInstance(type)); return 1; }
                return LuaDLL.Lua.luaL_error(L, "invalid arguments to " + type.FullName + "." + name);
            }
            catch (Exception e) { return Error(L, e); }
        }

        private bool Fits(IntPtr L, int index, Type type)
        {
            State s = State.FromIntPtr(L);
            switch (s.Type(index))
            {
                case LuaType.Nil: return !type.IsValueType;
                case LuaType.Boolean: return type.IsAssignableFrom(typeof(bool));
                case LuaType.Number:
                    if (!s.IsInteger(index)) return type == typeof(double) || type == typeof(float) || type == typeof(object);
                    return (type.IsPrimitive && type != typeof(bool)) || type.IsEnum || type == typeof(object);
                case LuaType.String: return type == typeof(string) || type == typeof(byte[]) || type == typeof(object);
                case LuaType.Function: return typeof(Delegate).IsAssignableFrom(type) || type.IsAssignableFrom(typeof(LuaFunction));
                case LuaType.Table: return type.IsAssignableFrom(typeof(LuaTable));
                case LuaType.UserData: return type.IsInstanceOfType(FastGetCSObj(L, index));
                default: return false;
            }
        }

        private void LoadType(IntPtr L, Type type)
        {
            if (metatables.ContainsKey(type)) return;
            Action<IntPtr> loader = loaders[type];
            metatables[type] = plainMeta;
            loader(L);
        }

        /// <summary>The wrap's metatable of the type or its nearest base, else one reaching the type by reflection.</summary>
        private int MetatableFor(IntPtr L, Type type)
        {
            for (Type t = type; t != null; t = t.BaseType)
                if (loaders.ContainsKey(t)) { LoadType(L, t); return metatables[t]; }
            if (metatables.TryGetValue(type, out int reference)) return reference;
            State s = State.FromIntPtr(L);
            s.NewTable();
            AddObjectMetamethods(s, -1);
            s.PushCopy(-1);
            Utils.CallReg(s, "members", 1);
            s.Pop(1);
            return metatables[type] = s.Ref(LuaRegistry.Index);
        }

        public void Push(IntPtr L, object o)
        {
            State s = State.FromIntPtr(L);
            switch (o)
            {
                case null: s.PushNil(); return;
                case string str: s.PushString(str); return;
                case bool b: s.PushBoolean(b); return;
                case byte[] bytes: s.PushBuffer(bytes); return;
                case LuaBase lb: lb.Push(s); return;
                case Enum e: s.PushInteger(System.Convert.ToInt64(e)); return;
                case double _: case float _: case decimal _: s.PushNumber(System.Convert.ToDouble(o)); return;
                case IConvertible _ when o.GetType().IsPrimitive: s.PushInteger(System.Convert.ToInt64(o)); return;
            }
            if (!ids.TryGetValue(o, out int id))
            {
                id = ++nextId;
                ids[o] = id;
                objects[id] = o;
            }
            s.RawGetInteger(LuaRegistry.Index, cache);
            if (s.RawGetInteger(-1, id) == LuaType.UserData) { s.Remove(-2); return; }
            s.Pop(1);
            int meta = MetatableFor(L, o.GetType());
            Marshal.WriteInt32(s.NewUserData(4), id);
            s.RawGetInteger(LuaRegistry.Index, meta);
            s.SetMetaTable(-2);
            s.PushCopy(-1);
            s.RawSetInteger(-3, id);
            s.Remove(-2);
        }

        public object FastGetCSObj(IntPtr L, int index)
        {
            State s = State.FromIntPtr(L);
            if (s.Type(index) != LuaType.UserData) return null;
            IntPtr p = s.ToUserData(index);
            return objects.TryGetValue(Marshal.ReadInt32(p), out object o) ? o : null;
        }

        public object GetObject(IntPtr L, int index, Type type)
        {
            State s = State.FromIntPtr(L);
            switch (s.Type(index))
            {
                case LuaType.String:
                    return type == typeof(byte[]) ? s.ToBuffer(index, false) : Convert(s.ToString(index, false), type);
                case LuaType.Number:
                    if (type == typeof(string)) return s.ToString(index, false);
                    return Convert(s.IsInteger(index) ? (object)s.ToInteger(index) : s.ToNumber(index), type);
                case LuaType.Boolean: return s.ToBoolean(index);
                case LuaType.UserData: return FastGetCSObj(L, index);
                case LuaType.Function:
                    s.PushCopy(index);
                    var f = new LuaFunction(env, s.Ref(LuaRegistry.Index));
                    return typeof(Delegate).IsAssignableFrom(type) ? f.Cast(type) : f;
                case LuaType.Table:
                    s.PushCopy(index);
                    return new LuaTable(env, s.Ref(LuaRegistry.Index));
                default: return null;
            }
        }

        public T GetDelegate<T>(IntPtr L, int index) where T : class
        {
            return State.FromIntPtr(L).Type(index) == LuaType.Function ? GetObject(L, index, typeof(T)) as T : null;
        }

        internal static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            if (type.IsEnum && value is IConvertible) return Enum.ToObject(type, System.Convert.ToInt64(value));
            if (value is IConvertible && (type.IsPrimitive || type == typeof(string))) return System.Convert.ChangeType(value, type);
            return type == typeof(object) ? value : null;
        }

        /// <summary>Calls the function pushed above top with its arguments; all results come back.</summary>
        internal object[] Call(int top, int argCount)
        {
            if (state.PCall(argCount, -1, 0) != LuaStatus.OK) throw env.Fail(top);
            var results = new object[state.GetTop() - top];
            for (int i = 0; i < results.Length; i++) results[i] = GetObject(state.Handle, top + 1 + i, typeof(object));
            state.SetTop(top);
            return results;
        }
    }

    public static class Utils
    {
        internal const string RegKey = "xlua.reg";
        public const int OBJ_META_IDX = -4, METHOD_IDX = -3, GETTER_IDX = -2, SETTER_IDX = -1;
        public const int CLS_IDX = -4, CLS_META_IDX = -3, CLS_GETTER_IDX = -2, CLS_SETTER_IDX = -1;
        private static readonly Dictionary<Delegate, KeraLua.LuaFunction> alive = new Dictionary<Delegate, KeraLua.LuaFunction>();

        /// <summary>Pushes a C# function as it is, kept alive for as long as the process runs.</summary>
        internal static void PushRaw(State s, LuaDLL.lua_CSFunction f)
        {
            KeraLua.LuaFunction native;
            lock (alive)
                if (!alive.TryGetValue(f, out native))
                    alive[f] = native = new KeraLua.LuaFunction(f);
            s.PushCFunction(native);
        }

        internal static void CallReg(State s, string name, int argCount)
        {
            s.GetField(LuaRegistry.Index, RegKey);
            s.GetField(-1, name);
            s.Remove(-2);
            s.Insert(-argCount - 1);
            if (s.PCall(argCount, 1, 0) != LuaStatus.OK) throw new LuaException(s.ToString(-1, false));
        }

        /// <summary>Runs a Lua helper over the four tables on top of the stack, leaving them there.</summary>
        private static void CallRegOnTables(State s, string name)
        {
            for (int i = 0; i < 4; i++) s.PushCopy(-4);
            CallReg(s, name, 4);
            s.Pop(1);
        }

        /// <summary>Pushes the function inside the Lua wrapper that raises what luaL_error hands back.</summary>
        internal static void PushWrapped(State s, LuaDLL.lua_CSFunction f)
        {
            PushRaw(s, f);
            CallReg(s, "wrap", 1);
        }

        public static void RegisterFunc(IntPtr L, int idx, string name, LuaDLL.lua_CSFunction func)
        {
            State s = State.FromIntPtr(L);
            PushWrapped(s, func);
            s.SetField(idx - 1, name);
        }

        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count,
            int getter_count, int setter_count, int type_id = -1)
        {
            State s = State.FromIntPtr(L);
            for (int i = 0; i < 4; i++) s.NewTable();
        }

        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, LuaDLL.lua_CSFunction csIndexer,
            LuaDLL.lua_CSFunction csNewIndexer, Type base_type, LuaDLL.lua_CSFunction arrayIndexer, LuaDLL.lua_CSFunction arrayNewIndexer)
        {
            State s = State.FromIntPtr(L);
            // The csIndexer, csNewIndexer, base_type, arrayIndexer and arrayNewIndexer arguments
            // are ignored, so a key found in neither the methods nor the getters table reads as
            // nil and setting an unknown key raises "cannot set". xLua's EndObjectRegister falls
            // back to those indexers and to the base type's members.
            CallRegOnTables(s, "endobj");
            translator.AddObjectMetamethods(s, OBJ_META_IDX);
            s.PushCopy(OBJ_META_IDX);
            translator.SetMetatable(type, s.Ref(LuaRegistry.Index));
            s.Pop(4);
        }

        public static void BeginClassRegister(Type type, IntPtr L, LuaDLL.lua_CSFunction creator, int class_field_count,
            int static_getter_count, int static_setter_count)
        {
            State s = State.FromIntPtr(L);
            for (int i = 0; i < 4; i++) s.NewTable();
            PushWrapped(s, creator);
            s.SetField(CLS_META_IDX - 1, "__call");
        }

        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
            State s = State.FromIntPtr(L);
            CallRegOnTables(s, "endcls");
            s.GetField(LuaRegistry.Index, RegKey);
            s.GetField(-1, "classes");
            s.PushCopy(CLS_IDX - 2);
            s.SetField(-2, type.FullName);
            s.Pop(6);
        }
    }
}
