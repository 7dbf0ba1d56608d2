/*
 * Holds a component's name, byte ID and sub-IDs for reports; the properties are set once in the
 * constructor and are read-only from outside.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using Common.Communication;

namespace BELBERIA.Reports
{
    class NmComponentData
    {
        public string Name { get; private set; }
        public byte Id { get; private set; }
        public IEnumerable<int> SubIds { get; private set; }

        public NmComponentData( string name, byte id, IEnumerable<int> subIds )
        {
            Name = name;
            Id = id;
            SubIds = subIds;
        }
    }
}
