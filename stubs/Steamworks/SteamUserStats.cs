// Stand-in for Steamworks.NET's SteamUserStats (namespace Steamworks): the user's stats and
// achievements, kept in memory; each StoreStats writes them to the console. No network.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Steamworks
{
    public static class SteamUserStats
    {
        static readonly Dictionary<string, int> stats = new Dictionary<string, int>();
        static readonly SortedSet<string> achievements = new SortedSet<string>(StringComparer.Ordinal);

        // A stat never set reads 0.
        public static bool GetStat(string pchName, out int pData)
        {
            stats.TryGetValue(pchName, out pData);
            return true;
        }

        public static bool SetStat(string pchName, int nData)
        {
            stats[pchName] = nData;
            return true;
        }

        public static bool SetAchievement(string pchName)
        {
            achievements.Add(pchName);
            return true;
        }

        public static bool StoreStats()
        {
            Console.WriteLine("steam store stats: " + string.Join(" ", stats.OrderBy(s => s.Key, StringComparer.Ordinal).Select(s => s.Key + "=" + s.Value))
                + " achievements: " + string.Join(" ", achievements));
            return true;
        }
    }
}
