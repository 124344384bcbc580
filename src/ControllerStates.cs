using UnityEngine;
using UnityEngine.UI;

//The bike's trick rig: its trick, the fork and the default animation
[System.Serializable]
public class TrickRig
{
public int trick;
public GameObject fork;
public TrickAnim def = new TrickAnim();
}

[System.Serializable]
public class TrickAnim
{
public Animator anim;

public void play (bool enable, float speed, int numAnim){
anim.enabled = enable;
anim.speed = speed;
anim.SetInteger("Trick", numAnim);
}
}

[System.Serializable]
public class Dead
{
public bool death;
}

//The bike's run state, on the object tagged "GUI"
[System.Serializable]
public class ControllerStates : MonoBehaviour
{
public Button R;
public Button L;
public bool START;
public bool ScreenShots; //frozen frame under a tutorial card
public bool Wrap; //replay of the level's trace
public int currentFrame;
public int num_spin;
public bool spinDeath;
public int num_trick;
public int jPositionTrick;
public int trigger;
public int ride;
public TrickRig tr = new TrickRig();
public Dead dead = new Dead();
public Rigidbody rbody;
public Transform camView;
public WheelCollider WheelF;
public WheelCollider WheelR;

//the run's timeline moves on each physics step
public void FixedUpdate (){
if(START && !ScreenShots)
currentFrame ++;
}

//ready the run for the loaded level; a replay turns its camera on later
public void CheckLevel (){
currentFrame = 0;
camView.GetComponent<Camera>().enabled = !Wrap;
}

public void EnableCamera (){
camView.GetComponent<Camera>().enabled = true;
}
}
