using System;

namespace Fenrorix
{
	/// <summary>
	/// Process-wide static options: zero or false until Load runs.
	/// </summary>
	public class FenrorixConfiguration
	{
		private static int _MaximumSsnRequests;
		private static int _EreExpiration;
		private static int _EreExpiration2;
		private static bool _ShowRefreshDownloadsLink;
		private static bool _UpdateEre;
		
		static FenrorixConfiguration()
		{
			// Starting false makes the first GetNextEreExpiration call return EreExpiration.
			_UpdateEre = 0 != 0;
		}
		
		public static int MaximumSsnRequests
		{
			get
			{
				return _MaximumSsnRequests;
			}
			set
			{
				_MaximumSsnRequests=value;
			}
		}

		public static int  EreExpiration
		{
			get
			{
				return _EreExpiration;
			}
			set
			{
				_EreExpiration=value;
			}
		}
		
		public static int EreExpiration2
		{
			get
			{
				return _EreExpiration2;
			}
			set
			{
				_EreExpiration2=value;
			}
		}

		public static bool ShowRefreshDownloadsLink
		{
			get
			{
				return _ShowRefreshDownloadsLink;
			}
			set
			{
				_ShowRefreshDownloadsLink = value;
			}
		}

		/// <summary>
		/// Options are set in order, so text that Int32.Parse or Boolean.Parse rejects throws and
		/// leaves the later options unset.
		/// </summary>
		public static void Load()
		{
			using(RegistrySettings settings = RegistrySettings.RootUser())
			{
				FenrorixConfiguration.MaximumSsnRequests = Int32.Parse(settings.GetValue(Locale.Format(29724), Locale.Format(29725)));
				FenrorixConfiguration.EreExpiration = Int32.Parse(settings.GetValue(Locale.Format(29726), Locale.Format(29727)));
				FenrorixConfiguration.EreExpiration2 = settings.GetValue(Locale.Format(29728), FenrorixConfiguration.EreExpiration2);
				FenrorixConfiguration.ShowRefreshDownloadsLink = Boolean.Parse(settings.GetValue(Locale.Format(29729), Locale.Format(29730)));
			}
		}
		/// <summary>
		/// Alternates on each call: calls 1, 3, 5 return EreExpiration and calls 2, 4 return
		/// EreExpiration2.
		/// </summary>
		public static int GetNextEreExpiration()
		{
			bool update = _UpdateEre;
			_UpdateEre = !_UpdateEre;
			if(!update)
			{
				return FenrorixConfiguration.EreExpiration;
			}
			return FenrorixConfiguration.EreExpiration2;		 
		}
	}
}
