// Stand-in for a native share plugin (SocialNetworks): no share sheet here; a share prints one line.
using System;

public static class SocialNetworks
{
    public static void ShareURL(string text, string url) { Console.WriteLine("Share \"" + text + "\" " + url); }
}
