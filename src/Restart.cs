using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class Restart : MonoBehaviour
{
//back to the menu through the loading screen
public void BackInMenu (){
PlayerPrefs.SetString("LevelForLoad", "Level_00");
SceneManager.LoadSceneAsync("Splash");
}
}
