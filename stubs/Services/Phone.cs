// Stand-in for the phone's Java side of the game (com.unity3d.player.UnityPlayer and its activity):
// the Android version, local notifications, the Unity Ads video (it plays and finishes) and the billing, which answers
// unpaid unless a test sets Billing.Pay. Answers reach the game as UnitySendMessage does: on a later frame.
using System.Collections.Generic;
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static readonly GameActivity currentActivity = new GameActivity();

        public static void UnitySendMessage(string gameObject, string method, string message)
        {
            PhoneMessages.Post(0f, gameObject, method, message);
        }
    }

    public class GameActivity
    {
        public const float VideoSeconds = 15f;

        public GameActivity()
        {
            PhoneMessages.Post(0.5f, "UnityAdsHelper", "UnityAdsReady", "rewardedVideo");
        }

        public readonly List<string> Toasts = new List<string>();

        public int getAndroidVersion()
        {
            return 23;
        }

        public bool isUnityAdsReady()
        {
            return !PhoneMessages.Playing;
        }

        public void showUnityAds()
        {
            if (PhoneMessages.Playing) return;
            PhoneMessages.Playing = true;
            UnityPlayer.UnitySendMessage("UnityAdsHelper", "UnityAdsStart", "rewardedVideo");
            PhoneMessages.Post(VideoSeconds, "UnityAdsHelper", "UnityAdsFinish", "Completed");
        }

        public void showUnityAdsText()
        {
            Toasts.Add("Video is not ready yet, please try again later.");
        }

        public readonly Dictionary<string, string> Notifications = new Dictionary<string, string>();

        public void setNotification(string key, string text, long ticks)
        {
            Notifications[key] = new System.DateTime(ticks).ToString("u") + " " + text;
        }

        public void cancelNotification(string key)
        {
            Notifications.Remove(key);
        }

        public void purchase(int id)
        {
            if (Billing.Pay) UnityPlayer.UnitySendMessage("UnityHandler", "PurchaseSuccess", id.ToString());
            Billing.Requests.Add(id);
        }
    }

    /// <summary>The store's billing: every purchase is unpaid unless a test sets Pay.</summary>
    public static class Billing
    {
        public static bool Pay;
        public static readonly List<int> Requests = new List<int>();
    }

    public class PhoneMessages : MonoBehaviour
    {
        class Pending { public float at; public string target, method, message; }

        static readonly List<Pending> queue = new List<Pending>();
        static PhoneMessages runner;

        public static bool Playing;

        public static void Post(float delay, string target, string method, string message)
        {
            if (runner == null)
            {
                GameObject go = new GameObject("PhoneMessages");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<PhoneMessages>();
            }
            queue.Add(new Pending { at = Time.realtimeSinceStartup + delay, target = target, method = method, message = message });
        }

        void Update()
        {
            foreach (Pending p in queue.ToArray())
            {
                if (p.at > Time.realtimeSinceStartup) continue;
                queue.Remove(p);
                if (p.method == "UnityAdsFinish") Playing = false;
                GameObject go = GameObject.Find(p.target);
                if (go != null) go.SendMessage(p.method, p.message);
            }
        }
    }
}
