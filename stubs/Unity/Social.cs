// Stand-in for Unity's Social API (sign-in and leaderboard scores) and PlayerPrefs. Sign-in always
// succeeds; PlayerPrefs keeps its table in PlayerPrefs.txt in the current folder.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class LocalUser
    {
        public bool authenticated { get; internal set; }
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }

    public static class Social
    {
        internal static Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();
        public static LocalUser localUser { get; private set; }

        static Social() { Reset(); }
        internal static void Reset()
        {
            localUser = new LocalUser();
            scores.Clear();
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (localUser.authenticated)
            {
                if (!scores.ContainsKey(board))
                    scores[board] = new List<long>();
                scores[board].Add(score);
            }
            callback(localUser.authenticated);
        }
    }

    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> table;

        static Dictionary<string, int> Table()
        {
            if (table == null)
            {
                table = new Dictionary<string, int>();
                if (System.IO.File.Exists(FileName))
                    foreach (string line in System.IO.File.ReadAllLines(FileName))
                    {
                        string[] pair = line.Split('=');
                        table[pair[0]] = int.Parse(pair[1]);
                    }
            }
            return table;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return Table().TryGetValue(key, out value) ? value : defaultValue;
        }
        public static void SetInt(string key, int value) { Table()[key] = value; }
        public static void DeleteAll() { Table().Clear(); }

        /// <summary>
        /// Only this call writes the file. Unity also saves prefs by itself when the application
        /// quits.
        /// </summary>
        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in Table())
                lines.Add(pair.Key + "=" + pair.Value);
            System.IO.File.WriteAllLines(FileName, lines);
        }
    }
}
