using UnityEngine;
using System.IO;
 
public static class Config {
 
    // Call this function to save the reached level to the game config file.
 
    public static void Save(int level) {
        // The file holds only the level number as text and is overwritten whole on each save.
        string filePath = Application.persistentDataPath + "/data.dat";
        using (StreamWriter streamWriter = File.CreateText(filePath)) {
            streamWriter.Write(level.ToString()); // my score is int value so need to convert in into string
            streamWriter.Close();
        }
    }
 
    // Call this function to load the reached level from the game config file.
 
    public static int Load() {
        int loadedlevel = 1;
        string filePath = Application.persistentDataPath + "/data.dat";
        if (!File.Exists(filePath)) { // check if file is exist
            return 1;
        }
        using (StreamReader streamReader = File.OpenText(filePath)) {
            // Only the first line is read. When no file exists yet, the method returns 1 before
            // reaching this line.
            loadedlevel = int.Parse(streamReader.ReadLine()); // then convert it into numbers
            streamReader.Close();
        }
        return loadedlevel;
    }
}
