// Stand-ins for two outside SDKs that no registry serves: TalkingData's game analytics
// (TalkingDataGA, TDGAAccount), which keeps the session's app id, channel and account and prints
// them, and the Bugly crash reporter (BuglyAgent), which keeps its app id and, once its handler is
// enabled, prints every unhandled exception that the engine reports.
using System;
using UnityEngine;

public static class TalkingDataGA
{
    static string appid;
    static string channel;

    public static void OnStart(string appId, string channelId)
    {
        appid = appId;
        channel = channelId;
        Debug.Log("TalkingDataGA: session of app " + appid + " on channel " + channel);
    }

    /// <summary>This machine's own name stands for the device id.</summary>
    public static string GetDeviceId()
    {
        return Environment.MachineName;
    }
}

public class TDGAAccount
{
    readonly string account;

    TDGAAccount(string accountId)
    {
        account = accountId;
        Debug.Log("TDGAAccount: account " + account);
    }

    public static TDGAAccount SetAccount(string accountId)
    {
        return new TDGAAccount(accountId);
    }
}

public static class BuglyAgent
{
    static bool debugmode;
    static string appid;

    public static void ConfigDebugMode(bool enable)
    {
        debugmode = enable;
    }

    public static void InitWithAppId(string appId)
    {
        appid = appId;
        Debug.Log("BuglyAgent: crash reports for app " + appid);
    }

    public static void EnableExceptionHandler()
    {
        Application.exceptionReported = e =>
            Debug.Log("BuglyAgent [" + appid + "]: " + (debugmode ? e.ToString() : e.GetType().Name + ": " + e.Message));
    }
}
