using UnityEngine;
using SmartLocalization;
using System.IO;

//name -> name in the game menu
//price -> price to buy
//prefab -> link to gameobject
//access -> can we play this item ?
//count -> item count in level
[System.Serializable]
public class figure
{
public string name;
public int price;
public GameObject prefab;
public bool access;
public int count;
}

[System.Serializable]
public class LevelEditor : MonoBehaviour
{
public figure[] parts; //prefabs array
public GameObject mover; //main gameobject
private Vector3 newPos; // new Pos after click
private bool move; //true if mover in moving
/// <summary>
/// Each entry is one prefab index; a saved map is these indices joined by "|" on a single line,
/// e.g. "0|3|3|1".
/// </summary>
public UnityScript.Lang.Array figureOnLocation = new UnityScript.Lang.Array();
public Transform rootObject; //parent
public GameObject currentObject; //link to current created item
public int NumberOfLastFigure; //number of figure before this
public int NumberOfCurrentOb = 0; //current item number 
private string LocationData; //information about level
public bool build; //true if we build level, false if we edit them;
public float deltaPos; //delta of creating object

//load first object
public void Start (){

// Building starts with prefab 0 on the mover; otherwise map "1" is rebuilt from its file.
if(build)
createMoverObject(0,false,false);
else
loadMap("1");

newPos.y = mover.transform.position.y;
newPos.z = mover.transform.position.z;
}

private void loadAvailibleFigures(){
}

//move camera
public void Update (){
if(move){
if(mover.transform.position != newPos){
// Lerp by half each frame closes half the gap per frame; the exact != test ends the move only once
// the position compares equal.
mover.transform.position = Vector3.Lerp(mover.transform.position, newPos, 0.5f);
}else {
move = false;
}
}
}
//if Application.persistentDataPath/L(id).kod = null return;
//load map from file
public System.Object loadMap (string id){

// With no file nothing is created and null is returned.
if(File.Exists(Application.persistentDataPath + "/L"+id+".kod")){

string[] objects = System.IO.File.ReadAllLines(Application.persistentDataPath + "/L"+id+".kod");
// Only the first line is read; the split character is '|', and each piece must parse as an int
// within parts, or Parse or the array index throws.
string[] CreatingObject = (objects[0].Split("|"[0]));
 for(int i=0;i<CreatingObject.Length;i++){
 // Loading shifts the mover by deltaPos at once per object, so pieces land one step apart without
 // animation.
 NumberOfCurrentOb = int.Parse(CreatingObject[i]);
 createMoverObject(NumberOfCurrentOb,false,true);
 
 dropObject(false);
 }
}
return null;
}
//save map in Application.persistentDataPath/L(id).kod
public void saveMap (int id){

var path = new string[1];
path[0] = LocationData;

// The whole map is written as one line, overwriting any earlier L(id).kod.
File.WriteAllLines(Application.persistentDataPath + "/L"+id+".kod", path);
}
//Call, if we drop item
public void dropObject (bool getNew){
currentObject.transform.SetParent(rootObject.transform,true);
// NumberOfLastFigure reaches 1 after the first created object, so only the first drop gets no
// leading "|".
if(NumberOfLastFigure == 1)
LocationData += string.Empty + NumberOfCurrentOb;
else
LocationData += "|" + NumberOfCurrentOb;
if(getNew)
createMoverObject(NumberOfCurrentOb, true,false);
}
//if we dont drop object and choose new
public void chooseObject (int num){
deleteObject();
createMoverObject(num, false,false);
NumberOfCurrentOb = num;
}
//for delete object
private void deleteObject (){
Destroy(currentObject);
NumberOfLastFigure --;
}
//create item
public void createMoverObject (int id, bool moveCurrent, bool loadingMap){

 bool itWaitTime = true;
 currentObject = Instantiate(parts[id].prefab);
 currentObject.transform.SetParent(mover.transform,true);
 currentObject.transform.localPosition = new Vector3(0,0,0);
 
 //if we load level - not create delay
  if(loadingMap){
  Vector3 moverPos = mover.gameObject.transform.position;
  moverPos.x -= deltaPos;
  mover.gameObject.transform.position = moverPos;
  	}
 
 //if we not load level -> create delay
  else if(moveCurrent == itWaitTime){
  newPos.x = mover.gameObject.transform.position.x - deltaPos;
  move = true;
  }
 NumberOfLastFigure ++;
}
}
