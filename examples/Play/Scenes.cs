// The engine's part of the game: what Unity would load from the scene files, built by hand. The
// objects are laid out as the scripts look them up; the art is missing, so nothing draws.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The scene build list, and the objects of scenes "0", "start" and "1" built as each loads.
	/// </summary>
	public static void Install()
	{
		SceneManager.scenesInBuild.AddRange(new[] { "0", "start", "load", "1" });
		SceneManager.sceneLoaded += (scene, mode) =>
		{
			if (scene.name == "0" && GameManager._gameManager == null)
			{
				Boot();
			}
			else if (scene.name == "start")
			{
				Title();
			}
			else if (scene.name == "1")
			{
				Room1();
			}
		};
	}

	/// <summary>
	/// A click as Unity delivers it: the UI's pointer down, and OnMouseDown to the object's scripts.
	/// </summary>
	public static void Click(GameObject target)
	{
		target.GetComponent<IPointerDownHandler>()?.OnPointerDown(new PointerEventData());
		target.SendMessage("OnMouseDown");
	}

	/// <summary>
	/// A click on the GameManager's child at path, or else on the active object of that name; then
	/// 0.3 s of frames.
	/// </summary>
	public static void Click(string path)
	{
		Click(GameManager._gameManager.transform.Find(path)?.gameObject ?? GameObject.Find(path));
		Engine.Run(0.3f);
	}

	// A child of parent (a root when null) with the given components, placed at x, y.
	public static GameObject Add(string name, GameObject parent, float x, float y, params Type[] components)
	{
		GameObject go = new GameObject(name, typeof(RectTransform));
		go.transform.parent = parent?.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		foreach (Type t in components)
		{
			go.AddComponent(t);
		}
		return go;
	}

	static GameObject Button(string name, GameObject parent, float x, float y, string buttonName)
	{
		GameObject go = Add(name, parent, x, y, typeof(Image), typeof(UI_Button));
		go.GetComponent<UI_Button>()._buttonName = buttonName;
		return go;
	}

	static GameObject Root(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	// Scene "0": the GameManager with the player and the shared UI.
	static void Boot()
	{
		GameObject gm = Root("GameManager");
		gm.AddComponent<GameManager>();

		GameObject player = Add("player", gm, 0, 0, typeof(Animator), typeof(Rigidbody2D), typeof(PolyNavAgent), typeof(BoxCollider2D));
		player.tag = "Player";
		player.GetComponent<Rigidbody2D>().gravityScale = 0;
		Add("chatPosition", Add("other", player, 0, 0), 0, 1.5f);

		Button("icon_bag", gm, 8, -4, "bagIcon");
		Button("icon_menu", gm, 8, 4, "menuIcon");

		GameObject bag = Add("UI_bag", gm, 0, 0, typeof(UI_bag));
		bag.SetActive(false);
		Button("confirm", bag, 0, -3, "bagUIConfirm");
		Add("sound1", bag, 0, 0, typeof(AudioSource));
		Button("right", bag, 3, 0, "bagUIRight");
		Button("left", bag, -3, 0, "bagUILeft");
		UI_bag ui_bag = bag.GetComponent<UI_bag>();
		ui_bag._icon = Add("icon", bag, 0, 0);
		ui_bag._iconBG = Add("iconBG", bag, 0, 0);
		for (int i = 0; i < 9; i++)
		{
			Button(i.ToString(), ui_bag._icon, i % 3 - 1, 1 - i / 3, "bagUIItemIcon");
			Add(i.ToString(), ui_bag._iconBG, i % 3 - 1, 1 - i / 3, typeof(Image));
		}
		ui_bag._itemsDetail = Add("itemsDetail", bag, 0, -2);
		Add("Text", Add("bg", ui_bag._itemsDetail, 0, 0), 0, 0, typeof(Text));

		GameObject menu = Add("UI_menu", gm, 0, 0, typeof(UI_menu), typeof(AudioSource));
		menu.SetActive(false);
		GameObject menuButtons = Add("button", menu, 0, 0);
		Button("save", menuButtons, 0, 1, "menu_save");
		Button("load", menuButtons, 0, 0, "menu_load");
		Button("exit", menuButtons, 0, -1, "menu_exit");
		Add("buttonChoose", menu, 0, 1);

		GameObject save = Add("UI_save", gm, 0, 0, typeof(UI_save), typeof(AudioSource));
		save.SetActive(false);
		GameObject slots = Add("icon", save, 0, 0);
		for (int i = 1; i <= 8; i++)
		{
			GameObject slot = Button(i.ToString(), slots, (i - 1) % 4 * 3 - 4.5f, i <= 4 ? 2 : -2, "saveIcon");
			Add("frame", slot, 0, 0);
			Add("pic", slot, 0, 0, typeof(Image));
		}
		GameObject saveConfirm = Button("confirm", save, 0, 0, "save_confirm");
		Add("save", saveConfirm, 0, 0);
		Add("load", saveConfirm, 0, 0);
		Add("choose", save, 0, 0);

		GameObject popup = Add("UI_popupMessage", gm, 0, 3, typeof(popupMessage));
		popup.SetActive(false);
		Add("bg", popup, 0, 0, typeof(Image));
		popup.GetComponent<popupMessage>()._text = Add("Text", popup, 0, 0, typeof(Text));

		GameObject sound = Add("UI_sound", gm, 0, 0);
		Add("success", sound, 0, 0, typeof(AudioSource));
		Add("getItems", sound, 0, 0, typeof(AudioSource));

		Add("blackMask", gm, 0, 0, typeof(SpriteRenderer), typeof(en_alphaShowHide));
		gm.SetActive(true);
	}

	// Scene "start": continue and new game.
	static void Title()
	{
		GameObject title = Root("title");
		Button("continue", title, 0, 0, "continueGame");
		Button("newGame", title, 0, -1, "newGame");
		title.SetActive(true);
	}

	// Scene "1": two doors, a key to pick up and a locked door to use it on.
	static void Room1()
	{
		GameObject room = Root("room1");
		Add("ifNoGameManager", room, 0, 0, typeof(ifNoGameManagerReturn0));
		GameObject doors = Add("doors", room, 0, 0, typeof(changePStartPosition));
		Add("0", doors, -5, -1).SetActive(false);
		Add("1", doors, 5, -1).SetActive(false);

		GameObject key = Add("key", room, -6, 2, typeof(SpriteRenderer));
		key.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		GameObject tipsDoor = Hint("tipsDoor", room, 5, 0);
		tipsDoor.SetActive(false);
		GameObject getKey = Add("getKey", room, 0, 0, typeof(itemsMoveToUI));
		getKey.SetActive(false);
		itemsMoveToUI move = getKey.GetComponent<itemsMoveToUI>();
		move._object = key;
		move._itemsNum = 3;
		move._whenOverShowObject = tipsDoor;
		Hint("tipsKey", room, -6, 2).GetComponent<tips>()._showObject = getKey;

		GameObject useOnDoor = Add("useOnDoor", room, 0, 0, typeof(openBag), typeof(closeBag));
		useOnDoor.SetActive(false);
		openBag open = useOnDoor.GetComponent<openBag>();
		open._useItemsNum = 3;
		open._useItemsShowObject = Add("doorOpen", room, 5, 0, typeof(SpriteRenderer));
		open._useItemsShowObject.SetActive(false);
		useOnDoor.GetComponent<closeBag>()._disClose = true;
		tipsDoor.GetComponent<tips>()._showObject = useOnDoor;
		room.SetActive(true);
	}

	// A hint with the four levels of first children that tips hides.
	static GameObject Hint(string name, GameObject parent, float x, float y)
	{
		GameObject hint = Add(name, parent, x, y, typeof(tips), typeof(BoxCollider2D));
		Add("0", Add("0", Add("0", Add("0", hint, 0, 0), 0, 0), 0, 0), 0, 0);
		return hint;
	}
}
