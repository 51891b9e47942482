// Stand-in for Anti-Cheat Toolkit's ObscuredPrefs (stored player data): plain Key=Value lines in
// prefs.txt in the working directory, with no obscuring.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    /// <summary>
    /// Reads prefs.txt once, on first use, and keeps the values in memory; each SetInt rewrites the
    /// whole file at once, and DeleteAll empties the values and removes the file.
    /// </summary>
    public static class ObscuredPrefs
    {
        const string FileName = "prefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(FileName)
                        ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1]))
                        : new Dictionary<string, int>();
                }
                return values;
            }
        }

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out var value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(FileName, Values.Select(kv => kv.Key + "=" + kv.Value));
        }

        public static void DeleteAll()
        {
            Values.Clear();
            File.Delete(FileName);
        }
    }
}
