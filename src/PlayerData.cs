/// <summary>
/// The progress that GameControl saves and loads.
/// </summary>
public class PlayerData {

	public int level;
}
