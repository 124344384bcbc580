using UnityEngine;

[System.Serializable]
public class Mission
{
public string nameTrick;
}

//The level's missions and which of them were done before
[System.Serializable]
public class MissionOnLevel : MonoBehaviour
{
public Mission[] curMission;
public bool[] completedMission;

public void Awake (){
completedMission = new bool[curMission.Length];
for(int i = 0; i < curMission.Length; i ++)
completedMission[i] = PlayerPrefs.GetInt("CompleteMission_"+i+"_"+PlayerPrefs.GetInt("CurrentLevel")) == 1;
}
}
