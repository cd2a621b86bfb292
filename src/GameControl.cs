/*
 * Keeps one instance alive across scene loads and stores its level number as a single 32-bit
 * integer in a binary file under the persistent data path.
 */
using UnityEngine;
using System.IO;

public class GameControl : MonoBehaviour {

	public static GameControl instance;

	public int level;

	void Awake() 
	{
		if (instance == null) 
		{
			DontDestroyOnLoad (gameObject);
			instance = this;
		} 
		else if (instance != this) 
		{
			// A later copy, such as one from reloading the starting scene, destroys itself so that
			// instance keeps pointing at the first.
			Destroy (gameObject);
		}
	}

	public void setLevel(int l)
	{
		level = l;
	}

	public void Save()
	{
		PlayerData data = new PlayerData ();
		data.level = level;

		using (FileStream file = File.Create (Application.persistentDataPath + "/playerInfo.bin"))
		using (BinaryWriter writer = new BinaryWriter (file))
		{
			writer.Write (data.level);
		}
	}

	public void Load()
	{
		if(File.Exists(Application.persistentDataPath + "/playerInfo.bin"))
		{
			PlayerData data = new PlayerData ();
			using (FileStream file = File.Open(Application.persistentDataPath + "/playerInfo.bin", FileMode.Open))
			{
				// A file shorter than four bytes leaves level unchanged rather than letting
				// ReadInt32 throw.
				if (file.Length < sizeof(int))
					return;
				using (BinaryReader reader = new BinaryReader (file))
				{
					data.level = reader.ReadInt32 ();
				}
			}

			level = data.level;
		}
	}
}
