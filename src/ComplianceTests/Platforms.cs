using System.Collections.Generic;
using System.Linq;
using Common;

namespace BELBERIA.ComplianceTests.ComplianceParameter
{
    /// <summary>
    /// Names a test's platform list when it covers a whole group of server segments.
    /// </summary>
    public static class Platforms
    {
        /// <summary>
        /// "All platforms" when the list holds every known segment, otherwise null.
        /// </summary>
        public static string GetGroup(this List<ServerSegment> platforms)
        {
            if (platforms != null && PlatformType.All.All(platforms.Contains))
                return "All platforms";
            return null;
        }
    }
}
