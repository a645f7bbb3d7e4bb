/*
 * Tests three puzzle pieces and a debug label after the game has entered room "1": the knob
 * machine, the page-turning book, and a rail switch kept in the scene save. The builders assemble
 * each piece from empty objects, enable it and run one frame so its start-up code has run before
 * the test acts.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class PuzzleTests : GameTest
{
	public PuzzleTests()
	{
		Boot();
		Enter("1", 0);
	}

	static s14_machineBig Machine()
	{
		s14_machineBig machine = Make<s14_machineBig>();
		machine.gameObject.AddComponent<AudioSource>();
		machine._knob = new int[6];
		machine._successShowObject = Hidden("success");
		Add("chooseArrow", machine.gameObject, 0, 0);
		Add("close", machine.gameObject, 0, 0);
		GameObject knobs = Add("knob", machine.gameObject, 0, 0);
		for (int i = 0; i < 6; i++)
		{
			// Six knobs in two columns and three rows: knob i sits at (i % 2, -i / 2), so knob 3
			// is at (1, -1).
			Add(i.ToString(), knobs, i % 2, -i / 2, typeof(s14_machineBigClick));
		}
		machine.gameObject.SetActive(true);
		Engine.Frame(1 / 60f);
		return machine;
	}

	/// <summary>
	/// Each click is followed by 0.25 s so the quarter turn finishes before the next click.
	/// </summary>
	static void Turn(s14_machineBig machine, int knob, int times)
	{
		for (int i = 0; i < times; i++)
		{
			machine.transform.Find("knob/" + knob).gameObject.SendMessage("OnMouseDown");
			Engine.Run(0.25f);
		}
	}

	[Fact]
	public void KnobsTurnAQuarterAndTheRightSettingOpensTheMachine()
	{
		s14_machineBig machine = Machine();
		Turn(machine, 0, 3);
		// Three clicks rotate knob 0 to -270 degrees. A fourth wraps its count back to 0.
		Assert.Equal(Quaternion.Euler(0, 0, -270), machine.transform.Find("knob/0").rotation);
		Turn(machine, 0, 1);
		Assert.Equal(0, machine._knob[0]);
		// A second click during a turn is ignored, so knob 1 counts only 1.
		machine.transform.Find("knob/1").gameObject.SendMessage("OnMouseDown");
		machine.transform.Find("knob/1").gameObject.SendMessage("OnMouseDown");
		Assert.Equal(1, machine._knob[1]);
		Engine.Run(0.25f);
		// The winning setting is knobs 0 to 5 at 3, 2, 1, 0, 3, 1. Once it is reached, the success
		// object shows, close hides, and further clicks no longer count.
		Turn(machine, 0, 3);
		Turn(machine, 1, 1);
		Turn(machine, 2, 1);
		Turn(machine, 4, 3);
		Assert.False(machine._successShowObject.activeSelf);
		Turn(machine, 5, 1);
		Assert.True(machine._successShowObject.activeSelf);
		Assert.False(machine.transform.Find("close").gameObject.activeSelf);
		Turn(machine, 5, 1);
		Assert.Equal(1, machine._knob[5]);
	}

	[Fact]
	public void TheGamepadArrowWalksThroughTheKnobs()
	{
		gm._controlType = 1;
		s14_machineBig machine = Machine();
		Transform arrow = machine.transform.Find("chooseArrow");
		// The arrow starts 0.8 above knob 0. Left and right step the index with wrap-around (0
		// left gives 5, 5 right gives 0), and up and down move by two. Down from the bottom row is
		// ignored, so 5 goes up to 3 and then right to 4.
		Assert.Equal(new Vector3(0, 0.8f, 0), arrow.position);
		Move("Horizontal", -1);
		Assert.Equal(5, machine._nowChooseKnob);
		Move("Vertical", -1);
		Assert.Equal(5, machine._nowChooseKnob);
		Move("Vertical", 1);
		Move("Horizontal", 1);
		Assert.Equal(4, machine._nowChooseKnob);
		Move("Horizontal", 1);
		Assert.Equal(5, machine._nowChooseKnob);
		Move("Horizontal", 1);
		Assert.Equal(0, machine._nowChooseKnob);
		// A turns the chosen knob, giving knob 0 one quarter turn.
		Press(KeyCode.Joystick1Button0);
		Assert.Equal(1, machine._knob[0]);
	}

	static sc10_book Book()
	{
		// One placeholder page under each stack and three sprites. Enabling the book builds the
		// right stack out to three pages.
		sc10_book book = Make<sc10_book>();
		book._bookCover = Add("cover", book.gameObject, 0, 0, typeof(Animator));
		book._bookPage = Add("page", book.gameObject, 0, 0, typeof(Animator));
		book._bookPageRPic = Add("pageRPic", book.gameObject, 0, 0, typeof(SpriteRenderer));
		book._pic = Add("pic", book.gameObject, 0, 0, typeof(SpriteRenderer));
		book._pageR = Add("pageR", book.gameObject, 0, 0);
		book._pageL = Add("pageL", book.gameObject, 0, 0);
		Add("0", book._pageR, 0, 0);
		Add("0", book._pageL, 0, 0);
		book._close = Add("close", book.gameObject, 0, 0);
		book._picGroup = new[] { Resources.Load<Sprite>("a"), Resources.Load<Sprite>("b"), Resources.Load<Sprite>("c") };
		GameObject right = Add("right", book.gameObject, 0, 0, typeof(sc10_bookClick));
		right.GetComponent<sc10_bookClick>()._right = true;
		right.GetComponent<sc10_bookClick>()._book = book.gameObject;
		book.gameObject.SetActive(true);
		Engine.Frame(1 / 60f);
		return book;
	}

	/// <summary>
	/// Counts the active pages in a stack.
	/// </summary>
	static int Shown(GameObject stack)
	{
		int shown = 0;
		foreach (Transform page in stack.transform)
		{
			shown += page.gameObject.activeSelf ? 1 : 0;
		}
		return shown;
	}

	[Fact]
	public void PagesTurnWithTheirPicturesAndLockForASecond()
	{
		sc10_book book = Book();
		Assert.Equal(3, book._pageR.transform.childCount);
		Assert.Equal(new Vector3(0, -0.04f, 0.02f), book._pageR.transform.GetChild(2).localPosition);
		// The first right-edge click only opens the cover (animator state "1"); page turns go
		// through _void_pageR.
		book.transform.Find("right").gameObject.SendMessage("OnMouseDown");
		Assert.Equal("1", book._bookCover.GetComponent<Animator>().state);
		book._void_pageR();
		Assert.Equal(1, book._nowPage);
		// Close stays hidden for the one-second turn lock.
		Assert.False(book._close.activeSelf);
		Engine.Run(1f);
		Assert.True(book._close.activeSelf);
		book._void_pageR();
		Engine.Run(1f);
		// After two turns the big picture is b and the right page shows a, with one page moved to
		// the left stack.
		Assert.Equal("b", book._pic.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("a", book._bookPageRPic.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(1, Shown(book._pageL));
		Assert.Equal(2, Shown(book._pageR));
		// Turning left plays state "2". After a second it empties the left stack and restores
		// picture a.
		book._void_pageL();
		Assert.Equal("2", book._bookPage.GetComponent<Animator>().state);
		Engine.Run(1f);
		Assert.Equal(0, Shown(book._pageL));
		Assert.Equal("a", book._pic.GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void TheBookStopsAtItsFirstAndLastPage()
	{
		sc10_book book = Book();
		// Left on page 0 is ignored, and the fourth right turn stops at page 3, which shows
		// picture c.
		book._void_pageL();
		Assert.Equal(0, book._nowPage);
		for (int i = 0; i < 4; i++)
		{
			book._void_pageR();
			Engine.Run(1f);
		}
		Assert.Equal(3, book._nowPage);
		Assert.Equal("c", book._pic.GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void ARailSwitchStepsItsSavedStateOnEachEnable()
	{
		// Each enable steps scene slot 23 through 1, 2, 3 and back to 0.
		GameObject rail = Make<sc10_rail>(Add("3", null, 0, 0)).gameObject;
		for (int i = 1; i <= 4; i++)
		{
			rail.SetActive(true);
			rail.SetActive(false);
			Assert.Equal(i % 4, gm._save_scene[23]);
		}
	}

	[Fact]
	public void TheDebugLabelWritesSceneAndDoorAndItsButtonsStepTheBuildList()
	{
		gm._doorNum = 1;
		test label = Make<test>();
		label.gameObject.AddComponent<Text>();
		label.gameObject.SetActive(true);
		// After about a second, the label writes the scene name and door number as two lines of
		// t.txt and shows the scene name.
		Engine.Run(1.1f);
		Assert.Equal(new[] { "1", "1" }, File.ReadAllLines(Application.persistentDataPath + "/t.txt"));
		Assert.Equal("1", label.GetComponent<Text>().text);
		// From start, test_lastScene steps back one build index to "0" and clears the action flag.
		// test_nextScene steps forward again.
		Enter("start", 0);
		gm._playerInAction = true;
		UI_Button button = Make<UI_Button>();
		button._buttonName = "test_lastScene";
		button._mouseDown();
		Engine.Frame(1 / 60f);
		Assert.Equal("0", SceneManager.GetActiveScene().name);
		Assert.False(gm._playerInAction);
		button = Make<UI_Button>();
		button._buttonName = "test_nextScene";
		button._mouseDown();
		Engine.Frame(1 / 60f);
		Assert.Equal("start", SceneManager.GetActiveScene().name);
	}
}
