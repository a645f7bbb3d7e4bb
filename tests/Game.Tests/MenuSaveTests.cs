/*
 * Tests the in-game menu and save screen from room "1" at door 1: opening the menu, the gamepad
 * cursor, leaving to the title, and saving and loading slots kept in PlayerPrefs. Slot data is
 * stored under keys led by the slot number, such as "2sceneName".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class MenuSaveTests : GameTest
{
	public MenuSaveTests()
	{
		Boot();
		Enter("1", 1);
	}

	[Fact]
	public void MenuIconOpensTheMenuOnlyWhileThePlayerCanMove()
	{
		Click("icon_menu");
		Assert.True(gm._menuOpen);
		Click("icon_menu");
		Assert.False(UI("UI_menu").activeSelf);
		// While the player is in an action, the menu icon does nothing.
		gm._playerInAction = true;
		Click("icon_menu");
		Assert.False(gm._menuOpen);
	}

	[Fact]
	public void GamepadCursorStopsAtTheEndsAndConfirmPressesTheButtonUnderIt()
	{
		gm._controlType = 1;
		Click("icon_menu");
		Transform cursor = UI("UI_menu/buttonChoose").transform;
		// Up stays on save, at the top. Three pushes down stop at exit but the sound plays only
		// twice, so a push against the end is silent.
		Move("Vertical", 1);
		Assert.Equal(UI("UI_menu/button/save").transform.position, cursor.position);
		for (int i = 0; i < 3; i++)
		{
			Move("Vertical", -1);
		}
		Assert.Equal(UI("UI_menu/button/exit").transform.position, cursor.position);
		Assert.Equal(2, UI("UI_menu").GetComponent<AudioSource>().plays);
		Move("Vertical", 1);
		Press(KeyCode.Joystick1Button0);
		Assert.True(gm._saveOpen);
		Assert.False(UI("UI_save").GetComponent<UI_save>()._SaveOrLoad);
		// B first closes the save screen back to the menu, and a second B closes the menu.
		Press(KeyCode.Joystick1Button1);
		Assert.False(gm._saveOpen);
		Assert.True(gm._menuOpen);
		Press(KeyCode.Joystick1Button1);
		Assert.False(gm._menuOpen);
	}

	[Fact]
	public void ExitFadesAndReturnsToTheTitleThroughLoad()
	{
		List<string> loaded = new List<string>();
		// Records scene names as they load. Exit puts the black mask at full alpha, then passes
		// through load to start within 0.1 s.
		SceneManager.sceneLoaded += (scene, mode) => loaded.Add(scene.name);
		Click("icon_menu");
		Click(UI("UI_menu/button/exit"));
		Assert.Equal(1f, GameManager._blackMask.GetComponent<SpriteRenderer>().color.a);
		Engine.Run(0.1f);
		Assert.Equal(new[] { "load", "start" }, loaded);
	}

	[Fact]
	public void ConfirmSavesTheChosenSlotAndPopsUpTheSavedText()
	{
		Click("icon_menu");
		Click("UI_menu/button/save");
		// An empty slot shows picture 0, and a saved slot shows picture 1.
		Assert.Equal("UI/savePic/0", UI("UI_save/icon/2/pic").GetComponent<Image>().sprite.name);
		Click("UI_save/icon/2");
		Transform slot = UI("UI_save/icon/2").transform, confirm = UI("UI_save/confirm").transform;
		Assert.True(confirm.GetChild(0).gameObject.activeSelf);
		Assert.False(confirm.GetChild(1).gameObject.activeSelf);
		// The confirm button sits 1.5 below the chosen slot, and the chooser frame moves onto the
		// slot.
		Assert.Equal(slot.position + new Vector3(0, -1.5f, 0), confirm.position);
		Assert.Equal(slot.localPosition, UI("UI_save/choose").transform.localPosition);
		Click(confirm.gameObject);
		Assert.False(gm._saveOpen || gm._menuOpen);
		Assert.Equal("已存档", UI("UI_popupMessage/Text").GetComponent<Text>().text);
		// Three characters at 40 each give a width of 120.
		Assert.Equal(new Vector2(3 * 40, 67), UI("UI_popupMessage/bg").GetComponent<RectTransform>().sizeDelta);
		Assert.Equal("1", PlayerPrefs.GetString("2sceneName"));
		Engine.Run(1f);
		Click("icon_menu");
		Click("UI_menu/button/load");
		Assert.Equal("UI/savePic/1", UI("UI_save/icon/2/pic").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void LoadingASlotBringsBackItsRoomDoorAndProgress()
	{
		// Slot 3 is written directly with item 5 owned at door 1. The state is then changed before
		// the slot is loaded back.
		gm._save_items[5] = 1;
		gm._void_save("3");
		Enter("1", 0);
		gm._save_items[5] = 0;
		Click("icon_menu");
		Click("UI_menu/button/load");
		Click("UI_save/icon/3");
		Assert.True(UI("UI_save/confirm/load").activeSelf);
		Assert.False(UI("UI_save/confirm/save").activeSelf);
		Click("UI_save/confirm");
		Assert.False(gm._saveOpen || gm._menuOpen);
		Engine.Run(1f);
		Assert.Equal(1, gm._doorNum);
		Assert.Equal(1, gm._save_items[5]);
		// Loading restores door 1, item 5 and that door's position (5, -1).
		Assert.Equal(new Vector3(5, -1, 0), GameManager._player.transform.position);
	}

	[Fact]
	public void SlotZeroIsNeverConfirmedAndAnEmptySlotLoadsNothing()
	{
		List<string> loaded = new List<string>();
		SceneManager.sceneLoaded += (scene, mode) => loaded.Add(scene.name);
		Click("icon_menu");
		Click("UI_menu/button/save");
		// Confirming with nothing chosen (slot 0) does nothing, and confirming empty slot 4 keeps
		// the screen open and loads no scene.
		Click("UI_save/confirm");
		Assert.False(gm._popupMessageOpen);
		Assert.True(gm._saveOpen);
		Click("UI_menu/button/load");
		Click("UI_save/icon/4");
		Click("UI_save/confirm");
		Assert.True(gm._saveOpen);
		Assert.Empty(loaded);
	}

	[Fact]
	public void GamepadMovesBetweenSlotsAndBCloses()
	{
		Click("icon_menu");
		Click("UI_menu/button/save");
		UI_save save = UI("UI_save").GetComponent<UI_save>();
		// Slots form rows of four: left stops at 0, down from 2 gives 6, and right does not move
		// past slot 8.
		Move("Horizontal", -1);
		Assert.Equal(0, save._choose);
		Move("Horizontal", 1);
		Move("Horizontal", 1);
		Assert.Equal(2, save._choose);
		Move("Vertical", -1);
		Assert.Equal(6, save._choose);
		Move("Vertical", 1);
		Assert.Equal(2, save._choose);
		Click("UI_save/icon/8");
		Move("Horizontal", 1);
		Assert.Equal(8, save._choose);
		Press(KeyCode.Joystick1Button1);
		Assert.False(gm._saveOpen);
	}
}
