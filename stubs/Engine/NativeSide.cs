// Stand-in for the device's native side and its sign-in services (Google, Facebook, Calraro): a sign-in
// answers the account signed in on this machine, and the system language is the machine's culture.
using System;
using System.Globalization;

public static class NativeSide
{
    /// <summary>The account signed in on the device; null means no one is, and every sign-in is refused.</summary>
    public static string SignedInAccount = Environment.UserName;

    public const string FacebookAppId = "local-app";

    /// <summary>The signed-in account's id at that provider, or null.</summary>
    public static string SignIn(string provider)
    {
        return SignedInAccount == null ? null : provider + ":" + SignedInAccount;
    }

    public static string SystemLanguage()
    {
        return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
    }
}
