// Stand-in for the Muneris SDK. There is no Muneris server: products, cargo and country come from the optional
// muneris.json in AppContext.BaseDirectory (or the file named by MUNERIS_CONFIG); purchases answer unpaid,
// restores find nothing, push registration fails, no message arrives and app events are only recorded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Muneris
{
	public class MunerisException : Exception
	{
		public MunerisException(string message) : base(message) { }
	}

	public class CallbackContext
	{
	}

	public class Request
	{
		readonly Action answer;
		public Request(Action answer) { this.answer = answer; }
		/// <summary>
		/// The answer runs at once on the caller's thread, so every callback fires before execute
		/// returns, unlike a request sent over the network.
		/// </summary>
		public void execute() { answer(); }
	}

	public class JsonObject
	{
		readonly string json;
		public JsonObject(string json) { this.json = json; }
		public override string ToString() { return json; }
	}

	public class GeoIpLocation
	{
		readonly string country;
		public GeoIpLocation(string country) { this.country = country; }
		public string getCountry() { return country; }
	}

	public enum AgeRating { Everyone, Teen, Adult }

	public static class MunerisClient
	{
		public static AgeRating AgeRating { get; private set; }
		/// <summary>
		/// This is always true here, since nothing has to start up first.
		/// </summary>
		public static bool isReady() { return true; }
		public static void setAgeRating(AgeRating rating)
		{
			AgeRating = rating;
			Debug.Log("Muneris age rating: " + rating);
		}
	}

	public class InstallationId
	{
		readonly string id;
		public InstallationId(string id) { this.id = id; }
		public string getId() { return id; }
	}

	public static class DeviceIdentifiers
	{
		/// <summary>
		/// A new random id is made each time the program starts, since it is not stored anywhere.
		/// </summary>
		static readonly InstallationId installationId = new InstallationId(Guid.NewGuid().ToString());
		public static InstallationId getInstallationId() { return installationId; }
	}

	public interface ITakeoverCallback
	{
		void onTakeoverRequestStart(string eventName);
		void onTakeoverRequestEnd(string eventName);
	}

	public class IDetectEnvarsCargoChangeCallbackDelegates
	{
		public delegate void Handler(JsonObject cargo);
		public readonly Handler handler;
		public IDetectEnvarsCargoChangeCallbackDelegates(Handler handler) { this.handler = handler; }
	}

	public class IDetectGeoIpLocationChangeCallbackDelegates
	{
		public delegate void Handler(GeoIpLocation location);
		public readonly Handler handler;
		public IDetectGeoIpLocationChangeCallbackDelegates(Handler handler) { this.handler = handler; }
	}

	public static class Callbacks
	{
		static readonly List<object> registered = new List<object>();

		public static void set(object callback)
		{
			registered.RemoveAll(c => c.GetType() == callback.GetType());
			add(callback);
		}

		public static void add(object callback)
		{
			registered.Add(callback);
			// Registering a cargo or geo-IP callback calls it at once with the configured value,
			// and never again, as nothing here changes that value.
			if (callback is IDetectEnvarsCargoChangeCallbackDelegates cargo && MunerisConfig.Cargo != null)
				cargo.handler(new JsonObject(MunerisConfig.Cargo.ToString(Formatting.None)));
			if (callback is IDetectGeoIpLocationChangeCallbackDelegates geo && MunerisConfig.Country != null)
				geo.handler(new GeoIpLocation(MunerisConfig.Country));
		}

		internal static List<T> Of<T>() { return registered.OfType<T>().ToList(); }
	}

	static class MunerisConfig
	{
		static JObject config;
		static JObject Config
		{
			get
			{
				if (config == null)
				{
					var path = Environment.GetEnvironmentVariable("MUNERIS_CONFIG") ?? Path.Combine(AppContext.BaseDirectory, "muneris.json");
					config = File.Exists(path) ? JObject.Parse(File.ReadAllText(path)) : new JObject();
				}
				return config;
			}
		}
		internal static JObject Cargo { get { return Config["cargo"] as JObject; } }
		internal static string Country { get { return (string)Config["country"]; } }
		internal static IEnumerable<JObject> Products { get { return (Config["products"] as JArray ?? new JArray()).OfType<JObject>(); } }
	}
}

namespace Muneris.Virtualgood
{
	public class VirtualGoodAlreadyOwnedException : MunerisException
	{
		public VirtualGoodAlreadyOwnedException(string message) : base(message) { }
	}

	public class PurchaseCancelledException : MunerisException
	{
		public PurchaseCancelledException(string message) : base(message) { }
	}

	public class PriceAndCurrency
	{
		readonly string price, currency;
		public PriceAndCurrency(string price, string currency) { this.price = price; this.currency = currency; }
		public string getPrice() { return price; }
		public string getCurrency() { return currency; }
		public override string ToString() { return price + " " + currency; }
	}

	public class AppStoreLocalizedData
	{
		readonly PriceAndCurrency priceAndCurrency;
		public AppStoreLocalizedData(PriceAndCurrency priceAndCurrency) { this.priceAndCurrency = priceAndCurrency; }
		public PriceAndCurrency getPriceAndCurrency() { return priceAndCurrency; }
	}

	public class VirtualGood
	{
		readonly string sku, name;
		readonly PriceAndCurrency priceAndCurrency;
		public VirtualGood(string sku, string name, PriceAndCurrency priceAndCurrency) { this.sku = sku; this.name = name; this.priceAndCurrency = priceAndCurrency; }
		public string getSku() { return sku; }
		public string getName() { return name; }
		public PriceAndCurrency getPriceAndCurrency() { return priceAndCurrency; }
		public AppStoreLocalizedData getAppStoreLocalizedData() { return new AppStoreLocalizedData(priceAndCurrency); }
		public Request purchase()
		{
			return new Request(() => { foreach (var c in Callbacks.Of<IPurchaseVirtualGoodCallbackDelegates>()) c.handler(this, new CallbackContext(), new MunerisException("Purchase of " + sku + " was not paid")); });
		}
	}

	public class IFindVirtualGoodsCallbackDelegates
	{
		public delegate void Handler(List<VirtualGood> virtualGoods, CallbackContext callbackContext, MunerisException exception);
		public readonly Handler handler;
		public IFindVirtualGoodsCallbackDelegates(Handler handler) { this.handler = handler; }
	}

	public class IPurchaseVirtualGoodCallbackDelegates
	{
		public delegate void Handler(VirtualGood virtualGood, CallbackContext callbackContext, MunerisException exception);
		public readonly Handler handler;
		public IPurchaseVirtualGoodCallbackDelegates(Handler handler) { this.handler = handler; }
	}

	public class IRestoreVirtualGoodsCallbackDelegates
	{
		public delegate void Handler(List<VirtualGood> virtualGoods, CallbackContext callbackContext, MunerisException exception);
		public readonly Handler handler;
		public IRestoreVirtualGoodsCallbackDelegates(Handler handler) { this.handler = handler; }
	}

	public static class VirtualGoods
	{
		public static FindVirtualGoodsRequest find() { return new FindVirtualGoodsRequest(); }
		public static Request restore()
		{
			return new Request(() => { foreach (var c in Callbacks.Of<IRestoreVirtualGoodsCallbackDelegates>()) c.handler(new List<VirtualGood>(), new CallbackContext(), new MunerisException("no purchases to restore")); });
		}
	}

	public class FindVirtualGoodsRequest
	{
		IFindVirtualGoodsCallbackDelegates callback;
		public FindVirtualGoodsRequest setCallback(IFindVirtualGoodsCallbackDelegates callback) { this.callback = callback; return this; }
		public void execute()
		{
			var goods = MunerisConfig.Products.Select(p => new VirtualGood((string)p["sku"], (string)p["name"], new PriceAndCurrency((string)p["price"], (string)p["currency"]))).ToList();
			foreach (var c in callback != null ? new List<IFindVirtualGoodsCallbackDelegates> { callback } : Callbacks.Of<IFindVirtualGoodsCallbackDelegates>())
				c.handler(goods, new CallbackContext(), null);
		}
	}

}

namespace Muneris.Virtualitem
{
	public class VirtualItem
	{
		readonly string id, name;
		public VirtualItem(string id, string name) { this.id = id; this.name = name; }
		public string getVirtualItemId() { return id; }
		public string getName() { return name; }
	}

	public class VirtualItemAndQuantity
	{
		readonly VirtualItem item;
		readonly int quantity;
		public VirtualItemAndQuantity(VirtualItem item, int quantity) { this.item = item; this.quantity = quantity; }
		public VirtualItem getVirtualItem() { return item; }
		public int getQuantity() { return quantity; }
	}

	public class VirtualItemBundle
	{
		readonly List<VirtualItemAndQuantity> items;
		public VirtualItemBundle(List<VirtualItemAndQuantity> items) { this.items = items; }
		public List<VirtualItemAndQuantity> getVirtualItemAndQuantities() { return items; }
		public override string ToString() { return string.Join(", ", items.Select(i => i.getQuantity() + " x " + i.getVirtualItem().getVirtualItemId())); }
	}
}

namespace Muneris.Messaging
{
	using Muneris.Virtualitem;

	public class SystemSource
	{
		readonly string systemId;
		public SystemSource(string systemId) { this.systemId = systemId; }
		public string getSystemId() { return systemId; }
	}

	public class VirtualItemBundleMessage
	{
		readonly VirtualItemBundle bundle;
		readonly object source;
		readonly string text;
		public VirtualItemBundleMessage(VirtualItemBundle bundle, object source, string text) { this.bundle = bundle; this.source = source; this.text = text; }
		public VirtualItemBundle getVirtualItemBundle() { return bundle; }
		public object getSource() { return source; }
		public string getText() { return text; }
		public Request sendAcknowledgment()
		{
			var ack = new VirtualItemBundleAcknowledgment(this);
			return new Request(() => { foreach (var c in Callbacks.Of<ISendVirtualItemBundleAcknowledgmentCallbackDelegates>()) c.handler(ack, ack, new CallbackContext(), null); });
		}
	}

	public class VirtualItemBundleAcknowledgment
	{
		readonly VirtualItemBundleMessage message;
		public VirtualItemBundleAcknowledgment(VirtualItemBundleMessage message) { this.message = message; }
		public VirtualItemBundleMessage getMessage() { return message; }
	}

	public class IReceiveVirtualItemBundleMessageCallbackDelegates
	{
		public delegate void Handler(VirtualItemBundleMessage message);
		public readonly Handler handler;
		public IReceiveVirtualItemBundleMessageCallbackDelegates(Handler handler) { this.handler = handler; }
	}

	public class ISendVirtualItemBundleAcknowledgmentCallbackDelegates
	{
		public delegate void Handler(VirtualItemBundleAcknowledgment acknowledgment, VirtualItemBundleAcknowledgment outboxAcknowledgment, CallbackContext callbackContext, MunerisException exception);
		public readonly Handler handler;
		public ISendVirtualItemBundleAcknowledgmentCallbackDelegates(Handler handler) { this.handler = handler; }
	}
}

namespace Muneris.Pushnotification
{
	public enum PushNotificationServiceProvider { None }

	public class IRegisterPushNotificationCallbackDelegates
	{
		public delegate void Handler(string registrationId, PushNotificationServiceProvider provider, MunerisException exception);
		public readonly Handler handler;
		public IRegisterPushNotificationCallbackDelegates(Handler handler) { this.handler = handler; }
	}

	public static class PushNotifications
	{
		public static Request registerDevice()
		{
			return new Request(() => { foreach (var c in Callbacks.Of<IRegisterPushNotificationCallbackDelegates>()) c.handler(null, PushNotificationServiceProvider.None, new MunerisException("no push notification service available")); });
		}
	}
}

namespace Muneris.Appevent
{
	public static class AppEvents
	{
		public static readonly List<(string Name, Dictionary<string, string> Parameters)> Reported = new List<(string, Dictionary<string, string>)>();
		public static AppEventRequest report(string name) { return new AppEventRequest(name); }
	}

	public class AppEventRequest
	{
		readonly string name;
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		public AppEventRequest(string name) { this.name = name; }
		public AppEventRequest setParameters(Dictionary<string, string> parameters) { this.parameters = new Dictionary<string, string>(parameters ?? new Dictionary<string, string>()); return this; }
		public void execute()
		{
			AppEvents.Reported.Add((name, parameters));
			Debug.Log("AppEvent: " + name + " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}");
			// Each reported event opens and closes a takeover back to back, so
			// MunerisTakeoverCallbacks.isLoadingTakeover is false again before execute returns.
			foreach (var c in Callbacks.Of<ITakeoverCallback>())
			{
				c.onTakeoverRequestStart(name);
				c.onTakeoverRequestEnd(name);
			}
		}
	}
}
