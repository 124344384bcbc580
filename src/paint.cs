/*
 * Serializable data for one paint item: its lock, buy and select objects, price, name, article,
 * image, file name and texture.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class paint
{
	public GameObject @lock;
	public GameObject buy;
	public string price;
	public string name;
	public GameObject select;
	public string article;
	public Sprite imageItem;
	public string filename;
	public Texture texture;
	
}
