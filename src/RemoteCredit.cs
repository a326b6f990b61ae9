using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>A grant from the store or the server waiting to be paid out by ActionController.CollectRemoteCredits.</summary>
public class RemoteCredit
{
	public string ProductType, Message, Source;
	public int Quantity;

	public RemoteCredit(string productType, string message, int quantity, string source)
	{
		ProductType = productType;
		Message = message;
		Quantity = quantity;
		Source = source;
	}
}

/// <summary>The credits not yet paid out, kept in GameSave.CachedRemoteCredits as the JSON ToString writes.</summary>
public class RemoteCreditCollection
{
	public List<RemoteCredit> RemoteCreditList;

	public RemoteCreditCollection(string saved)
	{
		RemoteCreditList = string.IsNullOrEmpty(saved) ? new List<RemoteCredit>() : JsonConvert.DeserializeObject<List<RemoteCredit>>(saved);
	}

	public override string ToString()
	{
		return JsonConvert.SerializeObject(RemoteCreditList);
	}
}

public enum PurchaseStatus { Waiting, Suceess, Fail }
