/*
 * Holds game settings that outlive scene loads. Awake turns DifficultyCoeff into value ranges and
 * allowed operations, then marks the object to persist. The Get_URL methods expose the private
 * link strings, and ButtonBuy opens the store link and then quits.
 */
using UnityEngine;

public class DataManager : MonoBehaviour {
	
	private string URL_WWW = "http://www.sample-games.example/magicpaint/";
	private string URL_MORE_GAMES = "http://www.sample-games.example/";
	private string URL_STORE = "https://play.google.com/store/apps/details?id=math.magicpaint";
	
	// Difficulty level:
	// 1 - baby
	// 2 - child
	// 3 - student
	// 4 - professor
	public bool isDemo = false;
	/// <summary>
	/// Read only in Awake. Changing it later does not reapply the ranges unless setDifficulty is
	/// called again.
	/// </summary>
	public int DifficultyCoeff = 1;
	public int answerMax = 0; // максимальное значение ответа 
	public int valueMin = 0;  // минимальная граница значения первого и второго чисел
	public int valueMax = 0;  // максимальная граница 
	public int countOperation = 0; // количество произведений в выражении, без учета операци в скобках
	public bool isAdd = false;          // операция сложения
	public bool isSub = false;		    // операция вычитания
	public bool isMult = false;          // операция умножения
    public bool isDiv = false;          // операция деление
	
	
	//Level data
	
	public int minDifficultyValue = 1;
	public int maxDifficultyValue = 10;
	
	public int currentLevel = 1;
	public int maxLevels = 20;
	public int RandomCases = 1;
	
	// 0 = Russian
	// 1 = English
	// 2 - Spain
    //  3 - Netherlands
	//  4 - French
	public int LanguageIndex = 0;
	
	
	public string Get_URL_WWW()
	{		
		return URL_WWW;
	}
	public string Get_URL_STORE()
	{		
		return URL_STORE;
	}
	public string Get_URL_MORE_GAMES()
	{		
		return URL_MORE_GAMES;
	}
	/// <summary>
	/// Fills answerMax, valueMin, valueMax, countOperation and the four operation flags for levels
	/// 2 to 5. Each higher case widens the range or allows another operation; for example, 4 gives
	/// numbers 1 to 20 with add, subtract and multiply. Any other value, including the default 1,
	/// matches no case and leaves the fields as they were.
	/// </summary>
	public void setDifficulty(int diff)
	{
		switch(diff)
		{
		case 2:
		    answerMax = 10; 
		    valueMin = 1;  
		    valueMax = 10;  
		    countOperation = 1; 
		    isAdd = true;         
		    isSub = false;		   
		    isMult = false;       
		    isDiv = false;         
			break;
		case 3:
		    answerMax = 10; 
		    valueMin = 1;  
		    valueMax = 10;  
		    countOperation = 1; 
		    isAdd = true;         
		    isSub = true;		   
		    isMult = false;       
		    isDiv = false;    			
			break;
		case 4:
		    answerMax = 20; 
		    valueMin = 1;  
		    valueMax = 20;  
		    countOperation = 1; 
		    isAdd = true;         
		    isSub = true;		   
		    isMult = true;       
		    isDiv = false;    			
			break;
		case 5:
		    answerMax = 20; 
		    valueMin = 1;  
		    valueMax = 20;  
		    countOperation = 1; 
		    isAdd = true;         
		    isSub = true;		   
		    isMult = true;       
		    isDiv = true;    					
			break;
		}
	}
	/// <summary>
	/// All Awake calls in a scene run before any Start, so other scripts that read the ranges in
	/// Start see them already set.
	/// </summary>
	void Awake()
	{
		setDifficulty(DifficultyCoeff);
		Object.DontDestroyOnLoad(this);
		
	}
	void ButtonBuy()
	{
		Application.OpenURL(URL_STORE);
   		// Quit runs right after OpenURL, so the application closes as soon as the link has been
   		// handed off.
   		Application.Quit();
	}
	
}
