// Stands in for the Google Play Games plugin's GooglePlayGames.BasicApi.SavedGame: the saved-game
// client, its metadata and statuses. Not signed in, so every request answers AuthenticationError.
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
	/// <summary>
	/// Holds only two of the plugin's request statuses; the plugin also has timeout, internal and
	/// bad-input errors.
	/// </summary>
	public enum SavedGameRequestStatus
	{
		Success,
		AuthenticationError
	}

	public enum SelectUIStatus
	{
		SavedGameSelected,
		AuthenticationError
	}

	/// <summary>
	/// The plugin offers several conflict strategies; this stub declares only this one.
	/// </summary>
	public enum ConflictResolutionStrategy
	{
		UseLongestPlaytime
	}

	public interface ISavedGameMetadata
	{
		string Filename { get; }
		string Description { get; }
	}

	// The update is never committed here, so the builder keeps nothing.
	public class SavedGameMetadataUpdate
	{
		public class Builder
		{
			public Builder WithUpdatedPlayedTime(TimeSpan newPlayedTime)
			{
				return this;
			}

			public Builder WithUpdatedDescription(string description)
			{
				return this;
			}

			public Builder WithUpdatedPngCoverImage(byte[] newPngCoverImage)
			{
				return this;
			}

			public SavedGameMetadataUpdate Build()
			{
				return new SavedGameMetadataUpdate();
			}
		}
	}

	public interface ISavedGameClient
	{
		void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback);
		void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
		void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
		void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
	}

	class NotSignedInSavedGameClient : ISavedGameClient
	{
		public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback)
		{
			callback(SelectUIStatus.AuthenticationError, null);
		}

		public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			callback(SavedGameRequestStatus.AuthenticationError, null);
		}

		public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			callback(SavedGameRequestStatus.AuthenticationError, null);
		}

		public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
		{
			completedCallback(SavedGameRequestStatus.AuthenticationError, null);
		}
	}
}
