/// <summary>
/// Saved progress, shared through the Singleton base as GameManager is. GameDataHelper loads and
/// saves it.
/// </summary>
public class GameSaveData : Singleton<GameSaveData>
{
	public int Stars;
	public int unlockLevel = 1;
	public int vehicleOne;
	public int vehicleTwo;
	public int vehicleThree;

	public GameSaveData()
	{
		this.CreateSignleton();
	}
}
