/*
 * Holds a room's player list. Slot 0 shows the local Player.login, add fills the following slots
 * in order, and open clears every other slot and resets the counter.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class player
{
	
	public UnityEngine.UI.Text login;
	public string deviceID;
	public GameObject go;
	
}


[System.SerializableAttribute()]
public class UICreateRoomGOB : MonoBehaviour
{
	
	public player[] players;
	public int lastNum;
	
	
	
	public virtual void Start (  )  
	{
		players[0].login.text = Player.login;
		lastNum = 0;
	}
	
	public virtual void open (  )  
	{
		players[0].login.text = Player.login;
		gameObject.active = true;
		
		clearPlayerList();
		lastNum = 0;
		
	}
	
	private void  clearPlayerList (  )  
	{
		for(int i = 1; i < players.Length; i ++)
		{
			players[i].login.text = string.Empty;
			players[i].deviceID = string.Empty;
			players[i].go.active = false;
			
		}
	}
	
	public virtual void  add ( string login, string deviceID )  
	{
		// lastNum counts added players. Adding five writes up to slot 5, so players needs at least
		// six entries.
		if ( lastNum < 5)
		{
			players[lastNum+1].login.text = login;
			players[lastNum+1].deviceID = deviceID;
			players[lastNum+1].go.active = true;
			lastNum++;
		}
	}
	
	/// <summary>
	/// Matches against the displayed texts, including the local login in slot 0 and the empty text
	/// of cleared slots.
	/// </summary>
	public virtual bool checkLogin ( string login )  
	{
		for(int i = 0; i < players.Length; i ++)
		{
			if (players[i].login.text == login)
			{
				return true;	
			}
			
		}
		
		return false;
	}
	
	public virtual void Update (  )  
	{
		
		
	}
	
	public virtual void Main (  )  
	{
	}
	
	
}
