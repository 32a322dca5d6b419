// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api), with no network: a requested ad
// loads at once and raises its events, a shown interstitial opens and closes. Each call prints a line.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Bottom }

	public enum Gender { Male }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public readonly List<string> testDevices = new List<string>(), keywords = new List<string>();
		public readonly Dictionary<string, string> extras = new Dictionary<string, string>();
		public Gender? gender;
		public DateTime? birthday;
		public bool? childDirected;

		public class Builder
		{
			readonly AdRequest request = new AdRequest();

			public Builder AddTestDevice(string deviceId) { request.testDevices.Add(deviceId); return this; }
			public Builder AddKeyword(string keyword) { request.keywords.Add(keyword); return this; }
			public Builder SetGender(Gender gender) { request.gender = gender; return this; }
			public Builder SetBirthday(DateTime birthday) { request.birthday = birthday; return this; }
			public Builder TagForChildDirectedTreatment(bool childDirected) { request.childDirected = childDirected; return this; }
			public Builder AddExtra(string key, string value) { request.extras[key] = value; return this; }
			public AdRequest Build() { return request; }
		}
	}

	/// <summary>The events that both ad kinds raise.</summary>
	public class Ad
	{
		protected readonly string adUnitId;

		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		protected Ad(string adUnitId) { this.adUnitId = adUnitId; }

		public virtual void LoadAd(AdRequest request)
		{
			Console.WriteLine("Ads: " + adUnitId + " loaded for " + string.Join(", ", request.keywords));
			// AdLoaded is raised inside this call, and AdFailedToLoad is never raised here; the
			// real plug-in loads over the network and raises one of them later.
			AdLoaded?.Invoke(this, EventArgs.Empty);
		}

		protected void Raise(string what)
		{
			Console.WriteLine("Ads: " + adUnitId + " " + what);
			EventHandler<EventArgs> handler = what == "opened" ? AdOpened : what == "closing" ? AdClosing : AdClosed;
			handler?.Invoke(this, EventArgs.Empty);
		}
	}

	public class BannerView : Ad
	{
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId) { this.position = position; }

		public void Show() { Console.WriteLine("Ads: banner shown at the " + position); }

		public void Hide() { Console.WriteLine("Ads: banner hidden"); }
	}

	public class InterstitialAd : Ad
	{
		bool loaded;

		public InterstitialAd(string adUnitId) : base(adUnitId) { }

		public override void LoadAd(AdRequest request)
		{
			loaded = true;
			base.LoadAd(request);
		}

		public bool IsLoaded() { return loaded; }

		/// <summary>Shown once: it opens, closes and must be loaded again.</summary>
		public void Show()
		{
			loaded = false;
			// Open, closing and closed all fire within this call, unlike the real ad, which stays
			// on screen until the user closes it.
			Raise("opened");
			Raise("closing");
			Raise("closed");
		}
	}
}
