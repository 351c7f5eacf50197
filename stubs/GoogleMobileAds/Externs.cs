// Stand-in for the Google Mobile Ads plug-in's native iOS calls (GoogleMobileAds.iOS.Externs), which on a phone
// reach the Google Mobile Ads SDK: each request handle keeps what the calls put into it, to be read back.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.iOS
{
	public class Externs
	{
		public class Request
		{
			public List<string> Keywords = new List<string>();
			public List<string> TestDevices = new List<string>();
			public int[] Birthday;
			public int? Gender;
			public bool? ChildDirected;
			public Dictionary<string, string> Extras = new Dictionary<string, string>();
			public string RequestAgent;
		}

		static Dictionary<IntPtr, Request> sRequests = new Dictionary<IntPtr, Request>();

		public static Request GetRequest(IntPtr request) => sRequests[request];

		public static IntPtr GADUCreateRequest()
		{
			var handle = new IntPtr(sRequests.Count + 1);
			sRequests[handle] = new Request();
			return handle;
		}

		public static void GADUAddKeyword(IntPtr request, string keyword) => sRequests[request].Keywords.Add(keyword);
		public static void GADUAddTestDevice(IntPtr request, string deviceId) => sRequests[request].TestDevices.Add(deviceId);
		public static void GADUSetBirthday(IntPtr request, int year, int month, int day) => sRequests[request].Birthday = new[] { year, month, day };
		public static void GADUSetGender(IntPtr request, int genderEnumValue) => sRequests[request].Gender = genderEnumValue;
		public static void GADUTagForChildDirectedTreatment(IntPtr request, bool childDirectedTreatment) => sRequests[request].ChildDirected = childDirectedTreatment;
		public static void GADUSetExtra(IntPtr request, string key, string value) => sRequests[request].Extras[key] = value;
		public static void GADUSetRequestAgent(IntPtr request, string requestAgent) => sRequests[request].RequestAgent = requestAgent;
	}
}
