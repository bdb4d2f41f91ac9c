// The host side of the Unity stand-in, not Unity's API: it does the engine's part for the example and
// the tests. It registers the scene builders in build order, runs frames (Start, Update, coroutines,
// tweens, then a pending scene load), holds and releases keys, and resets the whole world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using ChartboostSDK;
using GameAnalyticsSDK;
using Assets.SimpleAndroidNotifications;

namespace StandIn
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static Scene activeScene;
        static int pendingScene = -1;
        static double time;
        static int frameCount;

        public static IReadOnlyList<GameObject> Objects => objects;

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        /// <summary>Loads a scene at once, as the player does with the first scene.</summary>
        public static void Load(string name)
        {
            SceneManager.LoadScene(name);
            LoadPending();
        }

        internal static void RequestLoad(int buildIndex) => pendingScene = buildIndex;
        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

        /// <summary>The key goes down; GetKeyDown sees it on the next frame.</summary>
        public static void Hold(KeyCode key) => pressed.Add(key);

        public static void Release(KeyCode key) => released.Add(key);

        /// <summary>Runs one frame of the given length in seconds.</summary>
        public static void Frame(float seconds = 0.02f)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            for (int i = 0; i < behaviours.Count; i++)
            {
                var b = behaviours[i];
                if (!b.started && b && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Invoke(b, "Start", null);
                }
            }
            foreach (var b in behaviours.ToList())
                if (b.started && b && b.enabled && b.gameObject.activeInHierarchy) Invoke(b, "Update", null);
            foreach (var c in coroutines.ToList())
            {
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (coroutines.Contains(c) && c.frame < frameCount && time >= c.resumeAt) Step(c);
            }
            LeanTween.Update(Time.deltaTime);
            pressed.Clear();
            released.Clear();
            LoadPending();
            behaviours.RemoveAll(b => !b);
        }

        /// <summary>Runs frames for the given time.</summary>
        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds; t += 0.02f) Frame();
        }

        public static void Reset()
        {
            foreach (var go in objects.ToList()) UnityEngine.Object.Remove(go);
            behaviours.Clear();
            coroutines.Clear();
            pressed.Clear();
            released.Clear();
            scenes.Clear();
            activeScene = default;
            pendingScene = -1;
            time = 0;
            frameCount = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            PlayerPrefs.prefs.Clear();
            Application.openedURLs.Clear();
            Social.scores.Clear();
            Social.leaderboardShown = 0;
            Gizmos.cubes.Clear();
            Advertisement.isInitialized = false;
            Advertisement.shown.Clear();
            Advertisement.result = ShowResult.Finished;
            InterstitialAd.shown = 0;
            Chartboost.cached.Clear();
            Chartboost.shown.Clear();
            GameAnalytics.events.Clear();
            NotificationManager.sent.Clear();
            LeanTween.tweens.Clear();
            RCC_Settings.instance = null;
        }

        static void LoadPending()
        {
            if (pendingScene < 0) return;
            int index = pendingScene;
            pendingScene = -1;
            foreach (var go in objects.ToList())
                if (go.transform.parent == null && !go.kept) UnityEngine.Object.Remove(go);
            activeScene = new Scene { name = scenes[index].name, buildIndex = index };
            Console.WriteLine("[Unity] scene " + activeScene.name);
            scenes[index].build();
        }

        internal static void Invoke(MonoBehaviour b, string method, object value)
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            var result = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null);
            if (result is IEnumerator routine) StartCoroutine(b, routine);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                coroutines.Remove(c);
                return;
            }
            c.frame = frameCount;
            // Any yielded value other than WaitForSeconds, including a nested coroutine, resumes
            // on the next frame. Unity would instead wait for a yielded coroutine to finish.
            c.resumeAt = time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
        }
    }
}
