// Stand-in for Unity Analytics (UnityEngine.Analytics): an event is written to the log, not sent.
namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName) => Debug.Log("Analytics event: " + customEventName);
    }
}
