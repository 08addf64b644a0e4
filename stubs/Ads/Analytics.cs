// Stand-in for the analytics service: it writes to the log the event it was asked to send.
using UnityEngine;

public static class Analytics
{
    public static void LogEvent(string name, string parameter, int value) =>
        Debug.Log("Analytics.LogEvent: " + name + ", " + parameter + ", " + value);
}
