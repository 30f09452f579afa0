// Stand-in for the Flurry analytics SDK: it records the events it is sent.
using System.Collections.Generic;
using UnityEngine;

namespace Flurry
{
    public static class FlurryAgent
    {
        public static readonly List<string> Events = new List<string>();

        public static void LogEvent(string eventName, Dictionary<string, string> parameters)
        {
            string line = eventName;
            foreach (KeyValuePair<string, string> p in parameters) line += " " + p.Key + "=" + p.Value;
            Events.Add(line);
            Debug.Log("Flurry " + line);
        }
    }
}
