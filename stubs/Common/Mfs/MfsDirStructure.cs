// Stands in for the MFS directory model of the maker's Common library: one enumerated MFS entry (MfsDirRespCtx) and the tree of entries a report has listed, with ids for its links.
using System.Collections.Generic;

namespace Common.Communication.MFS
{
    /// <summary>One entry of an MFS directory as MFSGetFirst/MFSGetNext return it.</summary>
    public struct MfsDirRespCtx
    {
        public byte LogicalPartition;
        public uint FileName;
        public string FileNameAscii;
        public ushort Attribs;
        public uint EnumCtx;
        public ushort Length;
        public string DirPath;
    }

    /// <summary>
    /// A directory (or file) of the listed MFS tree. Children get ids 1, 2, ... counted over the whole
    /// tree from its root, so a report line's "\\id" link finds its entry again.
    /// </summary>
    public class MfsDirStructure
    {
        /// <summary>Attribute bits of an MFS entry: the type field and its directory value (as a Unix mode).</summary>
        public const ushort TypeMask = 0xF000;
        public const ushort DirectoryType = 0x4000;

        private readonly MfsDirStructure _root;
        private readonly List<MfsDirStructure> _children = new List<MfsDirStructure>();
        private readonly Dictionary<int, MfsDirStructure> _byId;
        private int _lastId;
        private bool _skipEmpty;

        public MfsDirStructure(string path)
        {
            _root = this;
            _byId = new Dictionary<int, MfsDirStructure>();
            FilePath = path;
        }

        private MfsDirStructure(MfsDirStructure parent, MfsDirRespCtx description, int id)
        {
            _root = parent._root;
            Description = description;
            Id = id;
            Level = parent.Level + 1;
            FilePath = parent.FilePath.TrimEnd('/') + "/" + description.FileNameAscii;
        }

        public string FilePath { get; private set; }
        public MfsDirRespCtx Description { get; private set; }
        public int Id { get; private set; }
        public int Level { get; private set; }
        public IEnumerable<MfsDirStructure> Children { get { return _children; } }

        /// <summary>Whether empty entries are left out; one setting for the whole tree.</summary>
        public bool SkipEmpty
        {
            get { return _root._skipEmpty; }
            set { _root._skipEmpty = value; }
        }

        public static bool IsDirectory(MfsDirRespCtx entry)
        {
            return (entry.Attribs & TypeMask) == DirectoryType;
        }

        public MfsDirStructure AddChild(MfsDirRespCtx entry)
        {
            lock (_root._byId)
            {
                var child = new MfsDirStructure(this, entry, ++_root._lastId);
                _children.Add(child);
                _root._byId[child.Id] = child;
                return child;
            }
        }

        public bool Contains(int id)
        {
            lock (_root._byId) return _root._byId.ContainsKey(id);
        }

        /// <summary>The entry with that id, or null.</summary>
        public MfsDirStructure Get(int id)
        {
            MfsDirStructure entry;
            lock (_root._byId) return _root._byId.TryGetValue(id, out entry) ? entry : null;
        }

        public void Clear()
        {
            lock (_root._byId)
            {
                _children.Clear();
                if (this == _root)
                {
                    _byId.Clear();
                    _lastId = 0;
                }
            }
        }
    }
}
