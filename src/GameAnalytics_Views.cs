/// <summary>
/// The screens GoogleAnalytics logs by name.
/// </summary>
public enum GameAnalytics_Views
{
	Main_Menu,
	Level_Selection,
	Mode_Selection,
	Vehicle_Selection,
	Game_Play,
	Game_Over
}
