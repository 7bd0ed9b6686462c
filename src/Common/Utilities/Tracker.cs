/*
 * Records analytics events. Initiate keeps the key and the url until the returned handle ends
 * tracking. RecordCustomEvent posts the event's name and the key to the url as a form on a
 * background task, so the caller never waits, and a failed post is logged as a warning.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Threading.Tasks;

namespace TalvaVel.Common.Utilities;

static class Tracker
{
    private static string _key;
    private static string _url;

    public static IDisposable Initiate(string key, string url, PreferencesBase preferences)
    {
        _key = key;
        _url = url;
        return new Disposer(() => _url = null);
    }

    public static void RecordCustomEvent(string name)
    {
        string url = _url;
        if (url == null)
        {
            return;
        }

        var values = new NameValueCollection { { "name", name }, { "key", _key } };
        Task.Run(() =>
        {
            try
            {
                using (var client = new WebClient())
                {
                    client.UploadValues(url, values);
                }
            }
            catch (Exception ex)
            {
                Logger.Warning(ex);
            }
        });
    }
}
