// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no ad network here; a video is always
// ready and showing it prints one line.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() { return true; }
        public static void Show() { Console.WriteLine("Unity Ads: video shown"); }
    }
}
