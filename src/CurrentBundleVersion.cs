/*
 * Holds the app's bundle version string and build number as fixed values.
 */
using UnityEngine;

public static class CurrentBundleVersion {
    public static readonly string version = "1.0.0";
    public static readonly string buildNumber = "27";
}
