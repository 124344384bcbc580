using UnityEngine;
using System.Collections.Generic;

//The saved player: login, cash, gold, owned articles and rating, all kept in PlayerPrefs
public static class Player
{
	public static string login;
	public static int raiting;
	public static List<string> bArticle = new List<string>();

	//Ranks and the rating each one starts at
	private static string[] rankName = {"Newbie", "Amateur", "Rider", "Pro", "Master", "Legend"};
	private static int[] rankFrom = {0, 500, 2000, 5000, 10000, 20000};

	//Load player; on a first start make the login and mark the new user
	public static void check (){
		if(!PlayerPrefs.HasKey("Login")){
			PlayerPrefs.SetString("Login", "Player" + Random.Range(10000, 100000));
			PlayerPrefs.SetInt("new user", 1);
		}
		login = PlayerPrefs.GetString("Login");
		raiting = PlayerPrefs.GetInt("Raiting");
		bArticle = new List<string>(PlayerPrefs.GetString("BArticle").Split(new char[] {'|'}, System.StringSplitOptions.RemoveEmptyEntries));
	}

	//A negative price credits
	public static bool buyItemByCash (int price){
		return buy("Cash", price);
	}

	public static bool buyItemByGold (int price){
		return buy("Gold", price);
	}

	private static bool buy (string money, int price){
		if(PlayerPrefs.GetInt(money) < price){
			PlayerPrefs.SetInt("NoMoney", 1);
			return false;
		}
		PlayerPrefs.SetInt(money, PlayerPrefs.GetInt(money) - price);
		return true;
	}

	public static void addBArticle (string article){
		if(!bArticle.Contains(article)){
			bArticle.Add(article);
			PlayerPrefs.SetString("BArticle", string.Join("|", bArticle.ToArray()));
		}
	}

	public static bool checkBArticle (string article){
		return bArticle.Contains(article);
	}

	//Gains are doubled once "DoubleRaiting" is bought; UICheckNewRaiting shows them
	public static void addRaiting (int score){
		if(PlayerPrefs.HasKey("DoubleRaiting"))
			score *= 2;
		raiting += score;
		PlayerPrefs.SetInt("Raiting", raiting);
		PlayerPrefs.SetInt("UpdateRaiting", PlayerPrefs.GetInt("UpdateRaiting") + score);
	}

	private static int rankNum (){
		int num = 0;
		while(num + 1 < rankFrom.Length && raiting >= rankFrom[num + 1])
			num ++;
		return num;
	}

	public static string getRank (){
		return rankName[rankNum()];
	}

	//0 to 1 toward the next rank
	public static float getDeltaRank (){
		int num = rankNum();
		if(num + 1 == rankFrom.Length)
			return 1;
		return (float)(raiting - rankFrom[num]) / (rankFrom[num + 1] - rankFrom[num]);
	}
}
