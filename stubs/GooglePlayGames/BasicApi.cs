// Stands in for the Google Play Games plugin's GooglePlayGames.BasicApi: the client configuration
// (nothing to configure here) and the data source of saved-game reads.
namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public Builder EnableSavedGames()
			{
				return this;
			}

			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration();
			}
		}
	}

	public enum DataSource
	{
		ReadCacheOrNetwork
	}
}
