using UnityEngine;

//The run's score, on the object tagged "GUI"
[System.Serializable]
public class Score : MonoBehaviour
{
public int curScore;
public int bestScore;
public bool[] completedOnGame; //missions done in this run
public MissionOnLevel mission;
}
