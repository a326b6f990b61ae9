// Stand-in for the Facebook and Twitter SDKs: no account is signed in on this machine, so every
// share answers that it failed with "not signed in".
using System;

public static class SocialNetworks
{
	public static void Share(string network, string text, string imagePath, Action<bool, string> callback) { callback(false, "not signed in"); }
}
