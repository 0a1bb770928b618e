/// <summary>
/// The state GameManager.gameOverState holds; nothing names a value.
/// </summary>
public enum GameOverState
{
}
