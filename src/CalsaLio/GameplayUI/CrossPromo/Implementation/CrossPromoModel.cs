/*
 * Holds the promoted game chosen from the config and forwards that game's icon-loaded event to
 * listeners. Setup, run at init and on config change, and SetWatched both choose a game and start
 * its icon load, or clear it when the promo is disabled. Games are taken in list order, wrapping
 * around and skipping this app's own bundle id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalsaLio.GameplayUI.CrossPromo.API;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.GameplayUI.CrossPromo.Implementation
{
	[UsedImplicitly]
	public class CrossPromoModel : ICrossPromo, ICrossPromoSetup
	{
		private CrossPromoConfig crossPromoConfig;
		private CrossPromoGame promoGameData;

		public event UnityAction<CrossPromoGame> OnLoaded;

		public CrossPromoGame GameData
		{
			get => promoGameData;
			// Moves the icon-load subscription from the old game to the new one, so only the
			// current game's load is forwarded.
			private set
			{
				if (promoGameData != null)
				{
					promoGameData.OnLoaded -= OnIconLoaded;
				}
				promoGameData = value;
				if (promoGameData != null)
				{
					promoGameData.OnLoaded += OnIconLoaded;
				}
			}
		}

		public bool IsReady()
		{
			return GameData != null && GameData.IsReady();
		}

		private void OnIconLoaded(CrossPromoGame game)
		{
			OnLoaded.Dispatch(game);
		}

		public void Setup(CrossPromoConfig config)
		{
			crossPromoConfig = config;
			ChooseAndPrepareGame();
		}

		private void ChooseAndPrepareGame()
		{
			if (crossPromoConfig.IsEnabled)
			{
				ChooseGame();
				PrepareGame();	
			}
			else
			{
				// A promo turned off drops its game, so nothing stays ready to show.
				GameData = null;
			}
		}

		private void ChooseGame()
		{
			if (GameData == null)
			{
				// First setup takes the first game that is not this app; null when there is none.
				GameData = crossPromoConfig.Games.FirstOrDefault(game => game.BundleId != Application.identifier);
			}
			else
			{
				GameData = GetNextGame();
			}
		}

		private void PrepareGame()
		{
			if (GameData != null)
			{
				GameData.LoadSpritesForPromoGame();	
			}
			else
			{
				// Reached on an empty list or when the only entries are this app itself.
				Debug.LogWarning(@"CrossPromo Game missing");
			}
		}

		/// <summary>
		/// Steps one past the current game, stepping once more if that lands on this app. With [A,
		/// self, C] and current A, index 0 goes to 1, which is self, so it moves to 2 and returns
		/// C; a current game no longer in the list gives -1 and restarts at 0.
		/// </summary>
		private CrossPromoGame GetNextGame()
		{
			List<CrossPromoGame> games = crossPromoConfig.Games;
			if (games.Count == 0)
			{
				return null;
			}
			int maxIndex = games.Count - 1;
			int index = games.IndexOf(GameData);
			index = NextIndex(index, maxIndex);
			if (games[index].BundleId == Application.identifier)
			{
				if (games.Count == 1)
				{
					return null;
				}
				index = NextIndex(index, maxIndex);
			}
			return games[index];
		}

		/// <summary>
		/// Wraps the last index and the not-found value -1 to 0, otherwise adds one; with maxIndex
		/// 2, 2 maps to 0 and 1 maps to 2.
		/// </summary>
		private static int NextIndex(int index, int maxIndex)
		{
			if (index == maxIndex || index == -1)
			{
				index = 0;
			}
			else
			{
				index++;
			}

			return index;
		}
		
		public void SetWatched()
		{
			ChooseAndPrepareGame();
		}
	}
}
