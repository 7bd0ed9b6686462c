/*
 * Reports failures to Sentry. Initiate starts the SDK with a DSN and a sample rate and returns the
 * handle whose disposal flushes and closes it; Fatal, Error and Warning report at their level.
 */
using System;
using Sentry;

namespace TalvaVel.Common.Utilities;

static class Logger
{
    public static IDisposable Initiate(string dsn, float rate)
    {
        return SentrySdk.Init(options =>
        {
            options.Dsn = dsn;
            options.SampleRate = rate;
        });
    }

    public static void Fatal(Exception exception)
    {
        Report(exception, SentryLevel.Fatal);
    }

    public static void Fatal(string message)
    {
        SentrySdk.CaptureMessage(message, SentryLevel.Fatal);
    }

    public static void Error(Exception exception)
    {
        Report(exception, SentryLevel.Error);
    }

    public static void Warning(Exception exception)
    {
        Report(exception, SentryLevel.Warning);
    }

    private static void Report(Exception exception, SentryLevel level)
    {
        SentrySdk.CaptureEvent(new SentryEvent(exception) { Level = level });
    }
}
