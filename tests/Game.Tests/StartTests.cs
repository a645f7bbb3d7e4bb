/*
 * Checks the boot and title flow: Boot starts the game, Enter and Scenes.Click change scenes,
 * Engine.Run advances time, and assertions read the active scene, GameManager fields through gm,
 * and PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void BootGoesOnToTheTitleKeepingGameManager()
	{
		Boot();
		GameObject manager = GameManager._gameManager;
		Assert.Equal("start", SceneManager.GetActiveScene().name);
		Enter("1", 0);
		Assert.Equal("1", SceneManager.GetActiveScene().name);
		Assert.True(manager == GameObject.Find("GameManager"));
	}

	[Fact]
	public void ARoomOpenedWithoutGameManagerLoadsSceneZero()
	{
		List<string> loaded = new List<string>();
		// Recording each sceneLoaded name gives the load order, so the assertion can show the room
		// redirecting to scene zero and then to the title.
		SceneManager.sceneLoaded += (scene, mode) => loaded.Add(scene.name);
		SceneManager.LoadScene("1");
		Engine.Run(0.1f);
		Assert.Equal(new[] { "1", "0", "start" }, loaded);
	}

	[Fact]
	public void ContinueShowsOnceARoomWasEnteredAndBringsItBack()
	{
		Boot();
		Assert.Null(GameObject.Find("continue"));
		gm._save_scene[7] = 3;
		Enter("1", 1);
		Enter("start", 0);
		// Engine.Reset followed by Scenes.Install and Boot starts over, so the asserts below test
		// what survives that restart.
		Engine.Reset();
		Scenes.Install();
		Boot();
		Assert.Equal(3, gm._save_scene[7]);
		Scenes.Click(GameObject.Find("continue"));
		// 1.2 seconds of engine time lets the continue flow reach the room before the checks.
		Engine.Run(1.2f);
		Assert.Equal("1", SceneManager.GetActiveScene().name);
		Assert.Equal(1, gm._doorNum);
		Assert.Equal(new Vector3(5, -1, 0), GameManager._player.transform.position);
	}

	[Fact]
	public void NewGameResetsProgressAndStartsRoomOneThroughLoad()
	{
		Boot();
		gm._save_items[3] = 1;
		gm._doorNum = 1;
		List<string> loaded = new List<string>();
		SceneManager.sceneLoaded += (scene, mode) => loaded.Add(scene.name);
		Scenes.Click(GameObject.Find("newGame"));
		Engine.Run(0.1f);
		// A new game goes through the load scene before room one.
		Assert.Equal(new[] { "load", "1" }, loaded);
		Assert.Equal(0, gm._doorNum);
		Assert.Equal(0, gm._save_items[3]);
	}

	[Fact]
	public void RoomEntryPlacesThePlayerSavesSlotZeroAndEndsTheChangeAfterASecond()
	{
		Boot();
		gm._bigPicOpen = true;
		gm._nextScene = "1";
		gm._doorNum = 1;
		SceneManager.LoadScene("load");
		Engine.Run(0.1f);
		Assert.Equal(new Vector3(5, -1, 0), GameManager._player.transform.position);
		Assert.True(GameObject.Find("doors").transform.GetChild(1).gameObject.activeSelf);
		Assert.False(gm._bigPicOpen);
		Assert.True(gm._changingScene);
		Assert.Equal("1", PlayerPrefs.GetString("0sceneName"));
		Assert.Equal(1, PlayerPrefs.GetInt("0doorNum"));
		// One more second ends the change begun on room entry and fades the black mask almost
		// fully out.
		Engine.Run(1f);
		Assert.False(gm._changingScene);
		Assert.True(GameManager._blackMask.GetComponent<SpriteRenderer>().color.a < 0.01f);
	}
}
