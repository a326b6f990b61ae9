using Muneris;

/// <summary>Tells whether a takeover (a page the service shows over the game) is loading, so no second one is asked for meanwhile.</summary>
public class MunerisTakeoverCallbacks : ITakeoverCallback
{
	public static bool isLoadingTakeover;

	public void onTakeoverRequestStart(string eventName)
	{
		isLoadingTakeover = true;
	}

	public void onTakeoverRequestEnd(string eventName)
	{
		isLoadingTakeover = false;
	}
}
