// Stand-in for Unity's Java bridge (AndroidJavaClass, AndroidJavaObject) and for the game's Android
// activity behind it. The activity keeps and prints each call the game makes: GameStart, GameFinish,
// Quit (ends the run, as the activity's finish does), PlayAd (the ad plays to its end, then the
// activity sends OnAdPlayed to the object named "AndroidInterface", as UnitySendMessage does) and
// ContactUsControl, which answers the host's setting.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public virtual void Call(string methodName, params object[] args)
        {
            throw new NotSupportedException("no Java object behind " + methodName);
        }

        public virtual T Call<T>(string methodName, params object[] args)
        {
            throw new NotSupportedException("no Java object behind " + methodName);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly string className;
        public AndroidJavaClass(string className) { this.className = className; }

        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity") return (T)(object)AndroidActivity.Current;
            throw new NotSupportedException(className + "." + fieldName);
        }
    }

    /// <summary>The game's Android activity, as the host plays it.</summary>
    public sealed class AndroidActivity : AndroidJavaObject
    {
        internal static readonly AndroidActivity Current = new AndroidActivity();
        /// <summary>Every call the game made, in order.</summary>
        public static readonly List<string> Calls = new List<string>();
        /// <summary>What ContactUsControl answers; the host sets it.</summary>
        public static bool ContactUsControl;

        public override void Call(string methodName, params object[] args)
        {
            Calls.Add(methodName);
            Debug.Log("[activity] " + methodName);
            if (methodName == "Quit") Engine.End();
            if (methodName == "PlayAd") Engine.SendNextFrame("AndroidInterface", "OnAdPlayed");
        }

        public override T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            if (methodName == "ContactUsControl") return (T)(object)ContactUsControl;
            throw new NotSupportedException(methodName);
        }
    }
}
