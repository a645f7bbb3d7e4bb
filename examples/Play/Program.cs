// The start: boots scene "0" and plays a short game as a player would, printing what each step leaves.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	static GameManager gm { get { return GameManager._gameManager.GetComponent<GameManager>(); } }

	static void Say(string step)
	{
		Console.WriteLine(step + ": scene " + SceneManager.GetActiveScene().name + ", door " + gm._doorNum + ", player at " + GameManager._player.transform.position
			+ (SceneManager.GetActiveScene().name == "start" ? ", continue " + (GameObject.Find("continue") != null ? "shows" : "hidden") : ""));
	}

	public static void Main()
	{
		Scenes.Install();
		SceneManager.LoadScene("0");
		Engine.Run(0.5f);
		Say("boot");

		Scenes.Click("newGame");
		Engine.Run(1.2f);
		Say("new game");
		Console.WriteLine("slot 0 holds scene " + PlayerPrefs.GetString("0sceneName") + ", door " + PlayerPrefs.GetInt("0doorNum"));

		Scenes.Click("tipsKey");
		Engine.Run(0.2f);
		Console.WriteLine("key picked up: item 3 is " + gm._save_items[3] + ", door hint shows: " + (GameObject.Find("tipsDoor") != null));

		Scenes.Click("tipsDoor");
		Console.WriteLine("door hint clicked: bag open " + gm._bagOpen + ", confirm shows: " + (GameObject.Find("confirm") != null));
		Scenes.Click("UI_bag/icon/0");
		Console.WriteLine("item chosen: " + GameManager._UI_bag.transform.Find("itemsDetail/bg/Text").GetComponent<Text>().text);
		Scenes.Click("UI_bag/confirm");
		Console.WriteLine("key used: door open " + (GameObject.Find("doorOpen") != null) + ", item 3 is " + gm._save_items[3] + ", bag open " + gm._bagOpen);

		Scenes.Click("icon_menu");
		Scenes.Click("UI_menu/button/save");
		Scenes.Click("UI_save/icon/1");
		Scenes.Click("UI_save/confirm");
		Console.WriteLine("saved to slot 1: " + GameManager._UI_popupMessage.transform.Find("Text").GetComponent<Text>().text + ", slot 1 holds scene " + PlayerPrefs.GetString("1sceneName"));
		Engine.Run(1f);

		Scenes.Click("icon_menu");
		Scenes.Click("UI_menu/button/exit");
		Engine.Run(0.2f);
		Say("exit");

		Scenes.Click("continue");
		Engine.Run(1.2f);
		Say("continue");
	}
}
