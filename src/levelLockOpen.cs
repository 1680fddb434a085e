/*
 * Stores the highest unlocked level as plain text in maxlevel.txt. Awake loads it into static
 * maxLevel, which stays 1 when the file is absent. witefile overwrites the file with a new number.
 */
using UnityEngine;
using System.IO;

public class levelLockOpen : MonoBehaviour {

	public static int maxLevel = 1;

	void Awake () {
		string highscoreFilePath = Application.persistentDataPath + "/maxlevel.txt";
		
		Debug.Log ("debug..." + highscoreFilePath);
		
		if (File.Exists (highscoreFilePath)) {
			readfile ();
		}
	}
	
	
	void Update () {
	}
	
	public static void witefile(int high_score){
		
		
		string highscoreFilePath = Application.persistentDataPath + "/maxlevel.txt";
		
		if (highscoreFilePath != null) {
			// A StreamWriter built from a path replaces any existing content.
			StreamWriter writer = new StreamWriter (highscoreFilePath);
			writer.Write (high_score); 
			
			
			writer.Close ();
		}
	}

	void readfile(){

		string highscoreFilePath = Application.persistentDataPath + "/maxlevel.txt";
		if (highscoreFilePath != null) {
			StreamReader reader = new StreamReader(highscoreFilePath); 
			string line;
			line = reader.ReadLine();
			
			Debug.Log("-" + line + "-");
			
			// An empty file makes ReadLine return null, so maxLevel keeps its current value.
			if (line != null) {
				// A non-numeric line makes int.Parse throw.
				maxLevel = int.Parse(line);
			}
			
			reader.Close();
		}
	}
}
