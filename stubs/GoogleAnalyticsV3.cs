// Stand-in for the Google Analytics plug-in (not the service): prints each screen and event hit
// with its fields.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    /// <summary>
    /// This only prints the hit, while the real plug-in sends it to Google Analytics.
    /// </summary>
    public void LogScreen(AppViewHitBuilder builder) => Console.WriteLine("Analytics screen " + builder);

    public void LogEvent(EventHitBuilder builder) => Console.WriteLine("Analytics event " + builder);
}

public class HitBuilder<T> where T : HitBuilder<T>
{
    readonly List<string> fields = new List<string>();

    protected T Set(string field, object value)
    {
        fields.Add(field + "=" + value);
        return (T)this;
    }

    public T SetCustomDimension(int index, string value) => Set("dimension" + index, value);

    public override string ToString() => string.Join(", ", fields);
}

public class AppViewHitBuilder : HitBuilder<AppViewHitBuilder>
{
    public AppViewHitBuilder SetScreenName(string screenName) => Set("screen", screenName);
}

public class EventHitBuilder : HitBuilder<EventHitBuilder>
{
    public EventHitBuilder SetEventCategory(string category) => Set("category", category);

    public EventHitBuilder SetEventAction(string action) => Set("action", action);
}
