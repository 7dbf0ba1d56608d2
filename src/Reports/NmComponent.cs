using System.Collections.Generic;

namespace BELBERIA.Reports
{
    /// <summary>
    /// One Node Manager firmware component of the extended NM report: its name and the variables
    /// (NmComponentData) read from it, in the order added.
    /// </summary>
    class NmComponent
    {
        private readonly List<NmComponentData> _data = new List<NmComponentData>();

        public string Name { get; private set; }

        public IEnumerable<NmComponentData> Data
        {
            get { return _data; }
        }

        public NmComponent(string name)
        {
            Name = name;
        }

        public void AddData(NmComponentData data)
        {
            _data.Add(data);
        }
    }
}
