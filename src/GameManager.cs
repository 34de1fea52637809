/// <summary>
/// Lazily created plain C# singleton holding scene names and flags; it is not a scene object, so
/// its values survive scene loads.
/// </summary>
public class GameManager {
	private static GameManager instance;
	public string Scene_Name = "MainMenu";
	public string Scene_mini;
	public bool check;
	public bool b_isRateCall = false;
	private GameManager()
	{

	}
	public static GameManager Instance
	{
		get
		{
			if(instance == null)
			{
				instance = new GameManager();
			}
			return instance;
		}
	}
}
