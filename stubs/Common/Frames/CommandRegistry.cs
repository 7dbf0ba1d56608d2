// Stand-in for Common's command tables: holds the definitions of one protocol, loads them (lazily from the embedded XML) and creates request/response objects.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Common.Communication
{
    /// <summary>The definitions of one protocol (diagnostic, IPMI or HECI) and the request objects built from them.</summary>
    internal sealed class CommandRegistry<TDef, TReq>
        where TDef : CommandDefinition, new()
        where TReq : Frame
    {
        private readonly object _lock = new object();
        private readonly FrameProtocol _protocol;
        private readonly string _resource;
        private readonly Func<TDef, TReq> _createGeneric;
        private bool _loaded;

        public readonly List<TDef> Main = new List<TDef>();
        public readonly List<TDef> Additional = new List<TDef>();
        public readonly Dictionary<byte, CommandGroup> Groups = new Dictionary<byte, CommandGroup>();
        public readonly List<TReq> AllRequests = new List<TReq>();
        public readonly List<TReq> AdditionalRequests = new List<TReq>();
        private readonly Dictionary<string, TDef> _selected = new Dictionary<string, TDef>();

        /// <summary>The definition a typed request constructor (base(name)) should bind to while AllRequests is being built.</summary>
        [ThreadStatic] private static CommandDefinition _pending;

        public CommandRegistry(FrameProtocol protocol, string resource, Func<TDef, TReq> createGeneric)
        {
            _protocol = protocol;
            _resource = resource;
            _createGeneric = createGeneric;
        }

        /// <summary>Loads the embedded XML when nothing has called Initialize yet.</summary>
        public void EnsureLoaded()
        {
            if (_loaded) return;
            lock (_lock)
            {
                if (_loaded) return;
                XDocument doc = null;
                using (var s = typeof(Frame).Assembly.GetManifestResourceStream(_resource))
                    if (s != null) doc = XDocument.Load(s);
                InitializeCore(doc, null, default(FWFeatures));
            }
        }

        public void Initialize(XDocument doc, PlatformType platform, FWFeatures features)
        {
            lock (_lock) InitializeCore(doc, platform, features);
        }

        private void InitializeCore(XDocument doc, PlatformType platform, FWFeatures features)
        {
            Main.Clear();
            Groups.Clear();
            _selected.Clear();
            Main.AddRange(CommandDefinition.LoadAll<TDef>(doc, _protocol, Groups));
            _loaded = true;
            Select(platform, features);
            AllRequests.Clear();
            foreach (var d in Main) AllRequests.Add(CreateRequest(d));
        }

        public void InitializeAdditional(XDocument doc)
        {
            EnsureLoaded();
            lock (_lock)
            {
                Additional.Clear();
                AdditionalRequests.Clear();
                Additional.AddRange(CommandDefinition.LoadAll<TDef>(doc, _protocol, Groups));
                foreach (var d in Additional) AdditionalRequests.Add(CreateRequest(d));
            }
        }

        /// <summary>For every name, the definition used by typed requests: the first one consistent with the configuration, else the first one.</summary>
        public void Select(PlatformType platform, FWFeatures features)
        {
            _selected.Clear();
            foreach (var d in Main)
            {
                TDef cur;
                if (!_selected.TryGetValue(d.Name, out cur))
                    _selected[d.Name] = d;
                else if (platform != null && !cur.IsConfigurationConsistent(platform, features) && d.IsConfigurationConsistent(platform, features))
                    _selected[d.Name] = d;
            }
        }

        /// <summary>The definition a typed request named <paramref name="name"/> binds to.</summary>
        public TDef Resolve(string name)
        {
            var p = _pending as TDef;
            if (p != null && p.Name == name) return p;
            EnsureLoaded();
            TDef d;
            if (_selected.TryGetValue(name, out d)) return d;
            d = Additional.LastOrDefault(x => x.Name == name);
            if (d != null) return d;
            throw new KeyNotFoundException(string.Format("No {0} command definition named '{1}'.", _protocol, name));
        }

        public IEnumerable<TDef> AllDefinitions
        {
            get { EnsureLoaded(); return Main.Concat(Additional); }
        }

        /// <summary>The definitions of the embedded XML, without the user's additional ones.</summary>
        public IEnumerable<TDef> OwnDefinitions
        {
            get { EnsureLoaded(); return Main; }
        }

        /// <summary>Creates the request object of a definition: the typed class named by its request attribute, else the generic one.</summary>
        public TReq CreateRequest(TDef d)
        {
            var t = FrameTypes.Find(d.RequestClass, typeof(TReq));
            if (t != null && t.GetConstructor(Type.EmptyTypes) != null)
            {
                var saved = _pending;
                _pending = d;
                try { return (TReq)Activator.CreateInstance(t); }
                catch (TargetInvocationException) { }
                finally { _pending = saved; }
            }
            return _createGeneric(d);
        }
    }

    /// <summary>Finds the typed command classes of this assembly by class name.</summary>
    public static class FrameTypes
    {
        private static readonly Dictionary<string, Type> _cache = new Dictionary<string, Type>();
        private static Type[] _all;

        /// <summary>The non-abstract class named <paramref name="className"/> deriving from (or equal to) baseType, or null.</summary>
        public static Type Find(string className, Type baseType)
        {
            if (string.IsNullOrEmpty(className)) return null;
            string key = baseType.FullName + "|" + className;
            lock (_cache)
            {
                Type t;
                if (_cache.TryGetValue(key, out t)) return t;
                if (_all == null)
                {
                    try { _all = typeof(Frame).Assembly.GetTypes(); }
                    catch (ReflectionTypeLoadException e) { _all = e.Types.Where(x => x != null).ToArray(); }
                }
                t = _all.FirstOrDefault(x => x.Name == className && !x.IsAbstract && baseType.IsAssignableFrom(x));
                _cache[key] = t;
                return t;
            }
        }
    }
}
