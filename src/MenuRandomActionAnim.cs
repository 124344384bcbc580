using UnityEngine;

[System.Serializable]
public class MenuRandomActionAnim : MonoBehaviour
{
//Animator for character
public Animator anim;
//Variable for random function
private int numEnded;
/// <summary>
/// Random.Range(1,3) on ints returns 1 or 2, so after each action the next one fires on every or
/// every second ended idle loop.
/// </summary>
private int randomValue = 2;

//Call if ended idle anim
public void EndIdleAnim (){
numEnded ++;
if(numEnded % randomValue == 0){
RandomAnim();
}
}
//Random when will we play the animation
public void RandomAnim (){
// Integer Random.Range excludes the max, so actionAnim is 1, 2 or 3; 0 means no action.
anim.SetInteger("actionAnim", Random.Range(1,4));
randomValue = Random.Range(1,3);
}

//When we ended action anim
public void EndActionAnim (){
anim.SetInteger("actionAnim", 0);
}
}
