// Stands in for UnityEngine.Analytics: a custom event is printed instead of sent.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult
    {
        Ok
    }

    public static class Analytics
    {
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            string data = eventData == null ? "" : string.Join(", ", eventData.Select(pair => pair.Key + "=" + pair.Value));
            Debug.Log("Analytics.CustomEvent " + customEventName + " {" + data + "}");
            return AnalyticsResult.Ok;
        }
    }
}
