/*
 * Serializable description of a request kind: its name, the platforms it is for, its field bytes,
 * command type and required firmware features. The constructor stores the list and array as given,
 * without copying them, and ToString yields the name.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.Communication;
using Common.Communication.HECI;

namespace BELBERIA
{
    [Serializable]
    public class FrameBasicInfo
    {
        public string Name;

        public List<ServerSegment> PlatformMask;

        public Byte[] Fields;

        public CommandType Type;

        public FWFeatures FeaturesRequired;

        public FrameBasicInfo(string name, List<ServerSegment> platformMask, Byte[] fields, CommandType type, FWFeatures featuresRequired)
        {
            Name = name;
            PlatformMask = platformMask;
            Fields = fields;
            Type = type;
            FeaturesRequired = featuresRequired;
        }

        /// <summary>
        /// Report how this kind of request should be displayed on the GUI.
        /// </summary>
        /// <returns>Its name.</returns>
        public override string ToString()
        {
            return Name;
        }


    }
}
