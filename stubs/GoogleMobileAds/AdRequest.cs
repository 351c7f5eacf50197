// Stand-in for the Google Mobile Ads plug-in's ad request (GoogleMobileAds.Api.AdRequest and Gender): the members
// that src/GoogleMobileAds/iOS/Utils.cs reads.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public enum Gender { Unknown, Male, Female }

	public class AdRequest
	{
		public HashSet<string> Keywords { get; } = new HashSet<string>();
		public List<string> TestDevices { get; } = new List<string>();
		public DateTime? Birthday { get; set; }
		public Gender? Gender { get; set; }
		public bool? TagForChildDirectedTreatment { get; set; }
		public Dictionary<string, string> Extras { get; } = new Dictionary<string, string>();
	}
}
