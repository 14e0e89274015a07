/// <summary>
/// Mutable record of a game's ID, name and three integer values.
/// </summary>
public class GameData
{
	public GameData ()
	{
	  
	}
	
	public int GameID {get; set;}
	public int Islive {get; set;}
	public string Name {get; set;}
 	public int Chartboost { get;set;}
	public int Leadbolt { get;set;}
}
