using UnityEngine;

namespace ShadrowNamespace
{
	/// <summary>The device's own country, used for the age rating until the geo-IP country is known.</summary>
	public class GetCountryCodeBridge
	{
		public static readonly GetCountryCodeBridge Instance = new GetCountryCodeBridge();
		public bool CountryCodeFound;

		public void GetCountryCode()
		{
			var country = new AndroidJavaClass("java.util.Locale").CallStatic<AndroidJavaObject>("getDefault").Call<string>("getCountry");
			CountryCodeFound = !string.IsNullOrEmpty(country);
			if (CountryCodeFound && string.IsNullOrEmpty(GameSave.GeoIpLocationCountryCode))
			{
				GameSave.GeoIpLocationCountryCode = country.ToLower();
			}
		}
	}
}
