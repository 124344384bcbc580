using UnityEngine;

//A bike in the shop
[System.Serializable]
public class itemBike
{
	public string name;
	public int price;
	public string article;
	public GameObject @object;
	public GameObject deSelect;
	public Transform lookFromOpen;
}
