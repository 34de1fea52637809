/*
 * Lazily created plain C# singleton holding values shared between scenes: item choices, selection
 * and loading names, counters, and reward flags.
 */
using UnityEngine;

   /// <summary>
   /// Because it is not a MonoBehaviour, the first access to Instance creates it and it then
   /// persists across scene loads.
   /// </summary>
   public  class GameManager2   {
	private static GameManager2 instance;
	public bool check;
	public bool b_isRateCall = false;
	public int Baryani_value;
	public int cut_value;
	public int coins_total_revenue;



	public string cap1;
	public string cap2;
	public string cap3;

	public string sticker1;
	public string sticker2;
	public string sticker3;

	public string toy1;
	public string toy2;
	public string toy3;

	public string bottle1;
	public string bottle2;
	public string bottle3;

	public string filler;
    
	/// <summary>
	/// Starts as "MainMenu". GetName overwrites it with the name of each clicked object.
	/// </summary>
	public string selection_name = "MainMenu";
	public string ItemName = string.Empty;
	public string toping_fruit_item = string.Empty;
	public string loadingname = string.Empty;
	public bool direct ;

	/// <summary>
	/// The counters start at zero, while DailyReward and dailyIndicator start true the first time
	/// Instance is read.
	/// </summary>
	public int loading_counter = 0;
    public int sceneCounter = 0;
    public string CurrIceCreamSceneName = string.Empty;
    public bool  DailyReward = true;
    public bool dailyIndicator = true;

	private GameManager2()
	{

	}
	public static GameManager2 Instance
	{
		get
		{
			if(instance == null)
			{
				instance = new GameManager2();
			}
			return instance;
		}
	}

	
}
