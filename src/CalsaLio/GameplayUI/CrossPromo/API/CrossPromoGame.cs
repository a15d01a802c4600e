/*
 * Describes one game to promote, builds its store link for the running platform, and loads its
 * icon through an image cache, raising OnLoaded when the sprite arrives. A game counts as ready
 * only when both the link and the icon exist, so an unsupported platform is never ready.
 */
using System;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.GameplayUI.CrossPromo.API
{
	[Serializable]
	public class CrossPromoGame
	{
		[SerializeField]
		private string bundleId;
		[SerializeField]
		private string iOSAppID;
		[SerializeField]
		private string iconUrl;

		/// <summary>
		/// Filled with the platform store id and a name taken from GameName.
		/// </summary>
		private const string APPSFLYER_PROMO_LINK_TEMPLATE = "https://app.appsflyer.com/{0}?pid=Dorrania_{1}";

		public Sprite IconSprite { get; private set; }

		public string BundleId => bundleId;
		public string PromotedUrl => GetStoreUrl();

		public event UnityAction<CrossPromoGame> OnLoaded;

		public bool IsReady()
		{
			return PromotedUrl.IsNotEmpty() && IconSprite != null;
		}

		public void LoadSpritesForPromoGame()
		{
			// With no link or no icon URL nothing is loaded, so this call never leads to OnLoaded.
			if (PromotedUrl.IsNullOrEmpty() || iconUrl.IsNullOrEmpty())
			{
				return;
			}
			ImageCache.Load(iconUrl, PromoIconLoaded);
		}

		private void PromoIconLoaded(Sprite sprite)
		{
			IconSprite = sprite;
			OnLoaded.Dispatch(this);
		}

		private string GetStoreUrl()
		{
			string platformStoreID = GetCurrentPlatformStoreId();
			if (platformStoreID.IsNotEmpty())
			{
				return string.Format(APPSFLYER_PROMO_LINK_TEMPLATE, platformStoreID, GameName.FromBundleID);
			}
			return string.Empty;
		}

		private string GetCurrentPlatformStoreId()
		{
			string storeId = string.Empty;
			// Android uses the bundle id and iOS the App Store id; any other platform yields an
			// empty id and so an empty URL.
			if (ApplicationUtil.Platform == RuntimePlatform.Android)
			{
				storeId = bundleId;
			}
			else if (ApplicationUtil.Platform == RuntimePlatform.IPhonePlayer)
			{
				storeId = GetIOSAppID();
			}
			return storeId;
		}

		private string GetIOSAppID()
		{
			if (iOSAppID.IsNullOrEmpty())
			{
				return string.Empty;
			}
			// Accepts the id with or without the prefix: "12345" becomes "id12345", while
			// "id12345" is kept as is.
			if (iOSAppID.StartsWith("id"))
			{
				return iOSAppID;
			}
			return "id" + iOSAppID;
		}
	}
}
