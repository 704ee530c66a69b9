// Stand-in for the Firebase Analytics SDK (Firebase.Analytics): nothing is sent; each event prints one line.
using System;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name, string parameterName, float parameterValue)
        {
            Console.WriteLine("Firebase event " + name + " " + parameterName + "=" + parameterValue.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public static void LogEvent(string name, string parameterName, string parameterValue)
        {
            Console.WriteLine("Firebase event " + name + " " + parameterName + "=" + parameterValue);
        }
    }
}
