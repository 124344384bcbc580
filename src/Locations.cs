//Locations by number (1 first): the scene of each and its name
public static class Locations
{
	private static string[] scene = {"Level_01", "Level_02", "Level_03", "Level_04", "Level_05", "Level_06", "Level_07", "Level_08", "Level_09", "Level_11", "EditorPlay"};
	private static string[] nameLocation = {"Park", "Forest", "Canyon", "Desert", "Quarry", "City", "Port", "Port 2", "Mountains", "Stadium", "Editor"};

	public static string getNameByNameScene (string nameScene){
		int num = System.Array.IndexOf(scene, nameScene);
		return num < 0 ? string.Empty : nameLocation[num];
	}

	//A scene that is no location (an old save) gets the first location
	public static int getNumByScene (string nameScene){
		int num = System.Array.IndexOf(scene, nameScene);
		return num < 0 ? 1 : num + 1;
	}
}
