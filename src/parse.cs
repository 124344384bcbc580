/*
 * Records and replays a per-frame trace of a bike and its camera as space-separated text files
 * under StreamingAssets/LevelsData. Start derives the file names from the loaded scene and, in
 * wrap or hand-set mode, loads the bike trace into result and the camera path into resultCam.
 * Update then places the bike on the recorded frame for the first five frames before enabling the
 * camera, or, while recording, copies the live state of cont.currentFrame into content and
 * contentCam. Holding Y or T writes those arrays out, after which rewrite appends the " !" record
 * markers the readers split on.
 */
using UnityEngine;
using SmartLocalization;
using System;
using System.Globalization;
using System.IO;

[System.Serializable]
public class parse : MonoBehaviour {

	public ControllerStates cont;
	public int lastFrame;
	public string NameBase;
	public string NameCam;
	 public bool handSet;
	 public bool camSet;

	/// <summary>
	/// content and contentCam are filled by save during recording, result and resultCam by read and
	/// readCamData; all are indexed by frame or record number, so each must be longer than the
	/// highest index it meets.
	/// </summary>
	public Data[] content;
	public Data[] result;
	public DataCam[] contentCam;
	public DataCam[] resultCam;

	private int firstUpdate;//поправка на ванонический глюк

	public virtual void Awake () {

		// Zeroes the first 3000 camera entries, so contentCam needs at least 3000 elements; frames
		// save never reaches are later written as zeros by writeCam.
		for(int i=0; i<3000;i++){
			contentCam[i].pos.x=0;
			contentCam[i].pos.y=0;
			contentCam[i].pos.z=0;
			contentCam[i].rot.x=0;
			contentCam[i].rot.y=0;
			contentCam[i].rot.z=0;
		}

	}



	public virtual void Start(){
	
		// The SetFigure scene keeps NameBase and NameCam as they are; every other scene lets cont
		// check the level and derives both names before anything is read.
		if(Application.loadedLevelName!="SetFigure"){
				cont.CheckLevel();
				ChooseFileName();	
			}
	
		// EditorPlay loads the bike trace but no camera path.
		if(cont.Wrap || handSet){
			read();
			if(Application.loadedLevelName!="EditorPlay")
				readCamData();
		}

	}

	

	public virtual void Update () {

		// firstUpdate runs 0 to 4 placing the bike on each of the first five frames, then 5
		// enables the camera once and 6 ends both branches; if cont.Wrap is false the counter
		// stays at 0 and EnableCamera is never called here.
		if(firstUpdate<5 && cont.Wrap){//поправка на ванонический глюк
			StartPositionSet();
			firstUpdate++;
		}
		else if(firstUpdate==5){
			cont.EnableCamera();
			firstUpdate++;
		}
	

		// GetKey is true on every frame the key is held, so the file is rebuilt on each of them;
		// rewrite must follow write because the readers split records on the " !" it appends.
		if (Input.GetKey(KeyCode.Y)){		
			write();
			rewrite();
			Debug.Log("Write"+cont.currentFrame);
		}
		else if(Input.GetKey(KeyCode.T) && !cont.Wrap){		
			writeCam();
			// rewrite always works on NameBase, so the camera name is swapped in for one call and
			// the bike name restored afterwards.
			string traceName = NameBase;
			NameBase = NameCam;
			rewrite();
			NameBase = traceName;
			Debug.Log("WriteCam");
		}
		else if(!cont.Wrap && !handSet && !cont.ScreenShots){
			save();
			lastFrame=cont.currentFrame;			
		}

	}

	/// <summary>
	/// Puts the rigidbody at the pose stored for cont.currentFrame, rebuilding the rotation from
	/// saved Euler angles; the camera pose is applied only when PlayerPrefs "First load level" is
	/// not 1.
	/// </summary>
	public virtual void StartPositionSet (){
		cont.rbody.transform.position = result[cont.currentFrame].bikePos;
		cont.rbody.transform.rotation = Quaternion.Euler(result[cont.currentFrame].bikeRot.x, result[cont.currentFrame].bikeRot.y, result[cont.currentFrame].bikeRot.z);
		if(PlayerPrefs.GetInt("First load level")!=1){
			cont.camView.gameObject.transform.position = resultCam[cont.currentFrame].pos;
			cont.camView.gameObject.transform.rotation = Quaternion.Euler(resultCam[cont.currentFrame].rot.x, resultCam[cont.currentFrame].rot.y, resultCam[cont.currentFrame].rot.z);
		}
		// The second argument grows as the frame time shrinks: at a deltaTime of 0.02 it is 10 /
		// 0.02 = 500.
		cont.tr.def.play(true, 10 / Time.deltaTime, 2);
	}

	/// <summary>
	/// Overwrites the slot for cont.currentFrame in content and contentCam, so each frame number
	/// holds whatever was captured for it last.
	/// </summary>
	public virtual void save () {
		  
			content[cont.currentFrame].trigger = cont.trigger;
			// Grounded state is kept as 1 or 0 so it is written and parsed as an integer.
			if(cont.WheelF.isGrounded) content[cont.currentFrame].WheelFGround = 1; else content[cont.currentFrame].WheelFGround = 0;
			if(cont.WheelR.isGrounded) content[cont.currentFrame].WheelRGround = 1; else content[cont.currentFrame].WheelRGround = 0;
			content [cont.currentFrame].WheelFrpm = cont.WheelF.rpm;
			content [cont.currentFrame].WheelRrpm = cont.WheelR.rpm;
			content[cont.currentFrame].velocity = cont.rbody.GetComponent<Rigidbody>().velocity;
			content[cont.currentFrame].ride = cont.ride;
			content[cont.currentFrame].forkRotZ = cont.tr.fork.transform.localRotation.eulerAngles.z;
			content[cont.currentFrame].bikePos = cont.rbody.transform.position;
			content[cont.currentFrame].bikeRot.x = cont.rbody.transform.rotation.eulerAngles.x;
			content[cont.currentFrame].bikeRot.y = cont.rbody.transform.rotation.eulerAngles.y;
			content[cont.currentFrame].bikeRot.z = cont.rbody.transform.rotation.eulerAngles.z;
			
			contentCam[cont.currentFrame].pos.x = cont.camView.position.x;
			contentCam[cont.currentFrame].pos.y = cont.camView.position.y;
			contentCam[cont.currentFrame].pos.z = cont.camView.position.z;
			contentCam[cont.currentFrame].rot.x = cont.camView.rotation.eulerAngles.x;
			contentCam[cont.currentFrame].rot.y = cont.camView.rotation.eulerAngles.y;
			contentCam[cont.currentFrame].rot.z = cont.camView.rotation.eulerAngles.z;
			
			
	}

	/// <summary>
	/// Maps the scene name to a base name, then derives both file names; Level_07 gives NameCam
	/// "PortCam" and NameBase "Port_MTB". A scene outside the list starts from the current NameBase
	/// value.
	/// </summary>
	public virtual void ChooseFileName(){
		if(Application.loadedLevelName=="Level_01") NameBase="Level1";
			else if(Application.loadedLevelName=="Level_02") NameBase="Level2";
			else if(Application.loadedLevelName=="Level_03") NameBase="Level3";
			else if(Application.loadedLevelName=="Level_04") NameBase="Level4";
			else if(Application.loadedLevelName=="Level_05") NameBase="Level5";
			else if(Application.loadedLevelName=="Level_06") NameBase="Level6";
			else if(Application.loadedLevelName=="Level_07") NameBase="Port";
			else if(Application.loadedLevelName=="Level_08") NameBase="Port2";
			else if(Application.loadedLevelName=="Level_09") NameBase="Level9";
			else if(Application.loadedLevelName=="Level_11") NameBase="Level11";

			NameCam = NameBase+"Cam";
			NameBase = NameBase+"_MTB";
			// EditorPlay replaces only the bike trace name, e.g. Editor_ID 3 gives
			// "EditorTrace_3"; NameCam keeps the value built above.
			if(Application.loadedLevelName=="EditorPlay")
				NameBase = "EditorTrace_"+PlayerPrefs.GetInt("Editor_ID");
			Debug.Log("NAME LOADED LEVEL "+NameBase);
	}

	/// <summary>
	/// Reads NameBase's file back and ends every line with " !", the record separator read and
	/// readCamData split on.
	/// </summary>
	public virtual void rewrite(){
		string path = Application.streamingAssetsPath+"/LevelsData/"+NameBase +".data";
		string[] ar = File.ReadAllLines(path);
		
		for(int i=0; i<ar.Length; i++){
			ar[i] = ar[i] + " !";
		}
				File.WriteAllLines(path, ar);
	}

	public virtual void read(){
		string path = null;
		if(Application.isMobilePlatform) 
			path = Application.streamingAssetsPath+"/LevelsData/"+NameBase +".data"; 
		else
			path="file://" + Application.streamingAssetsPath+"/LevelsData/"+NameBase +".data";

		if(Application.isMobilePlatform && Application.loadedLevelName=="EditorPlay")
			path = Application.persistentDataPath+"/"+NameBase +".data";

		// The empty while loop below waits for the request to finish before its text is used.
		WWW www = new WWW(path); 
		while (!www.isDone);
		// Trimming drops the line break after the last marker; every later entry keeps the line
		// break that preceded it, which ends up in token 0.
		string [] s = www.text.Trim().Split(new string [] {" !"}, StringSplitOptions.RemoveEmptyEntries);
		
		if(Application.loadedLevelName=="EditorPlay") s = File.ReadAllLines(path.Replace("file://", string.Empty));
		
		for(int i=0; i<s.Length; i++){
			string[] splitString = s[i].Split(new string [] {" "}, StringSplitOptions.None);
			// Empty lines, possible in the EditorPlay branch, are skipped but still consume an
			// index, leaving that result slot unchanged.
			if(s[i]!=string.Empty){
				// Token 0, the trigger written by write, is not read back; tokens 1 to 15 follow
				// write's field order, with floats parsed in the invariant culture to match how
				// they were written.
				result[i].WheelFGround = int.Parse(splitString[1]);
				result[i].WheelRGround = int.Parse(splitString[2]);
				result[i].WheelFrpm = float.Parse(splitString[3], CultureInfo.InvariantCulture);
				result[i].WheelRrpm = float.Parse(splitString[4], CultureInfo.InvariantCulture);
				result[i].forkRotZ = float.Parse(splitString[5], CultureInfo.InvariantCulture);
				result[i].ride = int.Parse(splitString[6]);
				result[i].velocity.x = float.Parse(splitString[7], CultureInfo.InvariantCulture);
				result[i].velocity.y = float.Parse(splitString[8], CultureInfo.InvariantCulture);
				result[i].velocity.z = float.Parse(splitString[9], CultureInfo.InvariantCulture);
				result[i].bikePos.x = float.Parse(splitString[10], CultureInfo.InvariantCulture);
				result[i].bikePos.y = float.Parse(splitString[11], CultureInfo.InvariantCulture);
				result[i].bikePos.z = float.Parse(splitString[12], CultureInfo.InvariantCulture);
				result[i].bikeRot.x = float.Parse(splitString[13], CultureInfo.InvariantCulture);
				result[i].bikeRot.y = float.Parse(splitString[14], CultureInfo.InvariantCulture);
				result[i].bikeRot.z = float.Parse(splitString[15], CultureInfo.InvariantCulture);

				// In EditorPlay a fork angle above 100, or NaN, is shifted down by 180, e.g. 270
				// becomes 90.
				if(!(result[i].forkRotZ<=100) && Application.loadedLevelName=="EditorPlay")
					result[i].forkRotZ = result[i].forkRotZ - 180;
			}
		}
		

		

	}

	/// <summary>
	/// Loads NameCam's camera path into resultCam, six tokens per record: position x, y, z then
	/// Euler rotation x, y, z.
	/// </summary>
	public virtual void readCamData(){
		string path = null;

		if(Application.isMobilePlatform) 
			path = Application.streamingAssetsPath+"/LevelsData/"+NameCam +".data"; 
		else
			path="file:///" + Application.streamingAssetsPath+"/LevelsData/"+NameCam +".data";

		Debug.Log("camera file name "+path);
		WWW www = new WWW(path); 
		while (!www.isDone);
		string [] s = www.text.Trim().Split(new string [] {" !"}, StringSplitOptions.RemoveEmptyEntries);
		

		for(int i=0; i<s.Length; i++){
			string[] splitString = s[i].Split(new string [] {" "}, StringSplitOptions.None);
			// Unlike read there is no empty-entry check; the line break left at the start of a
			// record's first token is accepted because float.Parse allows leading white space.
			resultCam[i].pos.x = float.Parse(splitString[0], CultureInfo.InvariantCulture);
			resultCam[i].pos.y = float.Parse(splitString[1], CultureInfo.InvariantCulture);
			resultCam[i].pos.z = float.Parse(splitString[2], CultureInfo.InvariantCulture);
			resultCam[i].rot.x = float.Parse(splitString[3], CultureInfo.InvariantCulture);
			resultCam[i].rot.y = float.Parse(splitString[4], CultureInfo.InvariantCulture);
			resultCam[i].rot.z = float.Parse(splitString[5], CultureInfo.InvariantCulture);
		}

	}

	/// <summary>
	/// Rebuilds NameBase's file from scratch, one line of 16 space-separated fields per array
	/// element in the order read expects; rewrite must run afterwards to add the record markers.
	/// </summary>
	public virtual void write () {
		string path = null;
		path = Application.streamingAssetsPath+"/LevelsData/"+NameBase +".data";
		string[] ar = null; 
		ar = new string[content.Length];

		if(!File.Exists(path)){
			File.Create(path).Close();
		}
		// Every element is written, including frames never recorded, so the file always has
		// content.Length lines.
		for(int i=0; i<content.Length; i++){
				// Hand-set mode saves the loaded result trace; otherwise the fresh content
				// recording.
				if(!handSet){
					ar[i] = string.Empty + content[i].trigger; 
					ar[i] = ar[i] + " " + content[i].WheelFGround;
					ar[i] = ar[i] + " " + content[i].WheelRGround;
					ar[i] = ar[i] + " " + content[i].WheelFrpm.ToString(CultureInfo.InvariantCulture);	
					ar[i] = ar[i] + " " + content[i].WheelRrpm.ToString(CultureInfo.InvariantCulture);	
					ar[i] = ar[i] + " " + content[i].forkRotZ.ToString(CultureInfo.InvariantCulture);
					ar[i] = ar[i] + " " + content[i].ride; 		
					ar[i] = ar[i] + " " + content[i].velocity.x.ToString(CultureInfo.InvariantCulture);
					ar[i] = ar[i] + " " + content[i].velocity.y.ToString(CultureInfo.InvariantCulture);
					ar[i] = ar[i] + " " + content[i].velocity.z.ToString(CultureInfo.InvariantCulture);
					ar[i] = ar[i] + " " + content[i].bikePos.x.ToString(CultureInfo.InvariantCulture);
					ar[i] = ar[i] + " " + content[i].bikePos.y.ToString(CultureInfo.InvariantCulture);
					ar[i] = ar[i] + " " + content[i].bikePos.z.ToString(CultureInfo.InvariantCulture);					
					ar[i] = ar[i] + " " + content[i].bikeRot.x.ToString(CultureInfo.InvariantCulture);
					ar[i] = ar[i] + " " + content[i].bikeRot.y.ToString(CultureInfo.InvariantCulture);
					ar[i] = ar[i] + " " + content[i].bikeRot.z.ToString(CultureInfo.InvariantCulture);
					
				}else{
					ar[i] = string.Empty + result[i].trigger; 
					ar[i] = ar[i] + " " + result[i].WheelFGround;
					ar[i] = ar[i] + " " + result[i].WheelRGround;
					ar[i] = ar[i] + " " + result[i].WheelFrpm.ToString(CultureInfo.InvariantCulture);	
					ar[i] = ar[i] + " " + result[i].WheelRrpm.ToString(CultureInfo.InvariantCulture);	
					ar[i] = ar[i] + " " + result[i].forkRotZ.ToString(CultureInfo.InvariantCulture);
					ar[i] = ar[i] + " " + result[i].ride; 		
					ar[i] = ar[i] + " " + result[i].velocity.x.ToString(CultureInfo.InvariantCulture);
					ar[i] = ar[i] + " " + result[i].velocity.y.ToString(CultureInfo.InvariantCulture);
					ar[i] = ar[i] + " " + result[i].velocity.z.ToString(CultureInfo.InvariantCulture);
					ar[i] = ar[i] + " " + result[i].bikePos.x.ToString(CultureInfo.InvariantCulture);
					ar[i] = ar[i] + " " + result[i].bikePos.y.ToString(CultureInfo.InvariantCulture);
					ar[i] = ar[i] + " " + result[i].bikePos.z.ToString(CultureInfo.InvariantCulture);					
					ar[i] = ar[i] + " " + result[i].bikeRot.x.ToString(CultureInfo.InvariantCulture);
					ar[i] = ar[i] + " " + result[i].bikeRot.y.ToString(CultureInfo.InvariantCulture);
					ar[i] = ar[i] + " " + result[i].bikeRot.z.ToString(CultureInfo.InvariantCulture);
				}
					
				}//for
				File.WriteAllLines(path, ar);
		
	}

	/// <summary>
	/// Same scheme as write for the camera: six invariant-culture floats per line into NameCam's
	/// file, taken from contentCam or, in hand-set mode, resultCam, with contentCam.Length lines
	/// either way.
	/// </summary>
	public virtual void writeCam(){
		string path = null;
		path = Application.streamingAssetsPath+"/LevelsData/"+NameCam +".data";
		string[] ar = null; 
		ar = new string[contentCam.Length];
		
		if(!File.Exists(path)){
			File.Create(path).Close();
		}
		for(int i=0; i<contentCam.Length; i++){

			if(!handSet){
				ar[i] = string.Empty + contentCam[i].pos.x.ToString(CultureInfo.InvariantCulture); 
				ar[i] = ar[i] + " " + contentCam[i].pos.y.ToString(CultureInfo.InvariantCulture); 
				ar[i] = ar[i] + " " + contentCam[i].pos.z.ToString(CultureInfo.InvariantCulture); 
				ar[i] = ar[i] + " " + contentCam[i].rot.x.ToString(CultureInfo.InvariantCulture);
				ar[i] = ar[i] + " " + contentCam[i].rot.y.ToString(CultureInfo.InvariantCulture);	
				ar[i] = ar[i] + " " + contentCam[i].rot.z.ToString(CultureInfo.InvariantCulture);
				
			}else{

				ar[i] = string.Empty + resultCam[i].pos.x.ToString(CultureInfo.InvariantCulture); 
				ar[i] = ar[i] + " " + resultCam[i].pos.y.ToString(CultureInfo.InvariantCulture); 
				ar[i] = ar[i] + " " + resultCam[i].pos.z.ToString(CultureInfo.InvariantCulture); 
				ar[i] = ar[i] + " " + resultCam[i].rot.x.ToString(CultureInfo.InvariantCulture);
				ar[i] = ar[i] + " " + resultCam[i].rot.y.ToString(CultureInfo.InvariantCulture);	
				ar[i] = ar[i] + " " + resultCam[i].rot.z.ToString(CultureInfo.InvariantCulture);
			}
			
		}//for
		File.WriteAllLines(path, ar);
		
	}


}
