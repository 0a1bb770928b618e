/// <summary>
/// The events GoogleAnalytics logs by name.
/// </summary>
public enum GameAnalytics_Events
{
	InAppPurchased,
	LevelEnded,
	LevelStarted,
	VehicleSelected
}
