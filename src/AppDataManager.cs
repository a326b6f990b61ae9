using UnityEngine;

public static class AppDataManager
{
	public static bool IsNetworkReachable { get { return Application.internetReachability != NetworkReachability.NotReachable; } }
}

/// <summary>Set while Android asks the player for a permission; the back button waits meanwhile.</summary>
public static class AndroidPermissionsGetter
{
	public static bool isCheckingPermission;
}
