// Stand-in for the Branch deep-linking SDK. There is no Branch service: links are made locally as
// https://example.invalid/<canonicalIdentifier>?channel=<channel>, sharing just reports the link, and the
// link that opened the app is the canonical identifier in the BRANCH_OPEN_LINK setting (if any).
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

public class BranchUniversalObject
{
	public string canonicalIdentifier;
	public string title;
	public string contentDescription;
	public Dictionary<string, string> metadata = new Dictionary<string, string>();

	public string ToJsonString()
	{
		return JsonConvert.SerializeObject(new Dictionary<string, object>
		{
			{ "$canonical_identifier", canonicalIdentifier },
			{ "$og_title", title },
			{ "$og_description", contentDescription },
			{ "metadata", metadata }
		});
	}
}

public class BranchLinkProperties
{
	public string feature;
	public string channel;
	public Dictionary<string, string> controlParams = new Dictionary<string, string>();

	public string ToJsonString()
	{
		return JsonConvert.SerializeObject(new Dictionary<string, object> { { "feature", feature }, { "channel", channel }, { "controlParams", controlParams } });
	}
}

public static class Branch
{
	public delegate void BranchCallbackWithBranchUniversalObject(BranchUniversalObject universalObject, BranchLinkProperties linkProperties, string error);
	public delegate void BranchCallbackWithParams(Dictionary<string, object> parameters, string error);
	public delegate void BranchCallbackWithUrl(string url, string error);

	static string MakeLink(BranchUniversalObject universalObject, BranchLinkProperties linkProperties)
	{
		return "https://example.invalid/" + Uri.EscapeDataString(universalObject.canonicalIdentifier ?? "") + "?channel=" + linkProperties.channel;
	}

	public static void initSession(BranchCallbackWithBranchUniversalObject callback)
	{
		var universalObject = new BranchUniversalObject();
		var linkProperties = new BranchLinkProperties();
		var openLink = Environment.GetEnvironmentVariable("BRANCH_OPEN_LINK");
		if (!string.IsNullOrEmpty(openLink))
		{
			universalObject.canonicalIdentifier = openLink;
			linkProperties.controlParams["~referring_link"] = MakeLink(universalObject, linkProperties);
		}
		callback(universalObject, linkProperties, null);
	}

	public static void shareLink(BranchUniversalObject universalObject, BranchLinkProperties linkProperties, string message, BranchCallbackWithParams callback)
	{
		var parameters = new Dictionary<string, object> { { "sharedLink", MakeLink(universalObject, linkProperties) }, { "sharedChannel", linkProperties.channel } };
		callback(parameters, null);
	}

	/// <summary>
	/// This answers at once with the local long link and a null error; the real call asks the
	/// Branch service for a short link, so its answer comes later and can fail.
	/// </summary>
	public static void getShortURL(BranchUniversalObject universalObject, BranchLinkProperties linkProperties, BranchCallbackWithUrl callback)
	{
		callback(MakeLink(universalObject, linkProperties), null);
	}
}
