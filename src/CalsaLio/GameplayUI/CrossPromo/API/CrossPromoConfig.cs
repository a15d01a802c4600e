/*
 * Unity asset holding cross-promo settings: an on/off switch, the games to promote, and a minimum
 * count of played games.
 */
using System.Collections.Generic;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.GameplayUI.CrossPromo.API
{
	[CreateAssetMenu(fileName = "CrossPromoConfig", menuName = "CalsaLio/Redirect/CrossPromoConfig")]
	public class CrossPromoConfig : AbstractConfig
	{
		[SerializeField]
		private bool isEnabled;
		[SerializeField]
		private List<CrossPromoGame> games = new List<CrossPromoGame>();
		/// <summary>
		/// The mediator allows the promo once the session's games played count is at least this
		/// value, so 0 allows it at once.
		/// </summary>
		[SerializeField]
		private int gameplaysToSkip;

		public bool IsEnabled => isEnabled;
		public List<CrossPromoGame> Games => games;
		public int GameplaysToSkip => gameplaysToSkip;
	}
}
