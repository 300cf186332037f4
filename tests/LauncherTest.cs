using System;
using System.IO;
using System.Reflection;
using System.Threading;
using JaldeNia;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JaldeNia.Tests
{
    public abstract class LauncherTest
    {
        // Nothing listens here: the news requests of tests that do not serve a feed fail at once.
        protected const string ClosedNewsUrl = "http://127.0.0.1:9/news.json";

        protected readonly StringWriter m_log = new StringWriter();

        protected LauncherTest()
        {
            EngineHost.Reset();
            NewsManager.OnNewsArticleDownloaded = null;
            NewsController.OnNewsArticleDownloaded = null;
            PlayfabManager.OnRegisterResult = null;
            Console.SetOut(m_log);
        }

        protected static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);

        // Runs frames for that much frame time, or until the condition holds.
        protected static void Run(float seconds, float deltaTime = 0.1f, Func<bool> until = null)
        {
            for (float time = 0; time < seconds - 0.001f && until?.Invoke() != true; time += deltaTime)
            {
                EngineHost.Frame(deltaTime);
                Thread.Sleep(2);
            }
        }
    }
}
