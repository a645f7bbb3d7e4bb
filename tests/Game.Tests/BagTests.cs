/*
 * Runs the bag through a booted game that has been walked through the load scene into room "1" at
 * door 0. Each test sets item counts in gm._save_items, drives the UI with Click and Move, then
 * checks icons, detail text, selection indices and the room objects that items act on. Boot has to
 * come first because Enter writes through gm, which reads GameManager._gameManager. Item values
 * read as 1 for owned and 2 for used, as the door and puppet tests show.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class BagTests : GameTest
{
	public BagTests()
	{
		Boot();
		Enter("1", 0);
	}

	/// <summary>
	/// Looked up by name on each use, so it follows whichever room1 the latest scene load built.
	/// </summary>
	static Transform room { get { return GameObject.Find("room1").transform; } }

	static string Detail() { return UI("UI_bag/itemsDetail/bg/Text").GetComponent<Text>().text; }

	[Fact]
	public void BagIconOpensTheOwnedItemsWithoutConfirmAndStopsThePlayer()
	{
		// Items 3 and 5 are owned and item 7 is already used, so only two cells fill, and cell 1
		// is expected to hold item 5.
		gm._save_items[3] = 1;
		gm._save_items[5] = 1;
		gm._save_items[7] = 2;
		// The player is given a walking state, a moving body and a far destination, so opening the
		// bag has to halt all three.
		GameManager._playerAnimator.SetInteger("int", 1);
		GameManager._player.GetComponent<Rigidbody2D>().velocity = new Vector2(1, 0);
		GameManager._player.GetComponent<PolyNavAgent>().SetDestination(new Vector2(9, 9));
		Click("icon_bag");
		Assert.False(UI("UI_bag/confirm").activeSelf);
		Assert.True(UI("UI_bag/icon/1").activeSelf);
		Assert.False(UI("UI_bag/icon/2").activeSelf);
		Assert.Equal("UI/itemsIcon/5(Clone)", UI("UI_bag/icon/1").GetComponent<Image>().sprite.name);
		// Half a second later the position must be unchanged, which means the bag cleared both the
		// nav destination and the velocity.
		Vector3 stopped = GameManager._player.transform.position;
		Engine.Run(0.5f);
		Assert.Equal(stopped, GameManager._player.transform.position);
		Assert.Equal(0, GameManager._playerAnimator.GetInteger("int"));
		// Choosing cell 1 shows that item's description and lights the cell's background; a second
		// icon click closes the bag.
		Click("UI_bag/icon/1");
		Assert.Equal("一根长绳子。", Detail());
		Assert.True(UI("UI_bag/iconBG/1").activeSelf);
		Click("icon_bag");
		Assert.False(gm._bagOpen);
	}

	[Fact]
	public void TheSecondPageHoldsTheItemsPastNineAndCellsPastTheListStayUnchosen()
	{
		// Twelve owned items fill page 0's nine cells and three cells of page 1.
		for (int i = 0; i < 12; i++)
		{
			gm._save_items[i] = 1;
		}
		gm._controlType = 1;
		Click("icon_bag");
		UI_bag bag = UI("UI_bag").GetComponent<UI_bag>();
		Assert.Equal(0, bag._itemChoose);
		// From cell 0, two pushes reach the last column and the third crosses onto page 1 at item
		// 9. Move waits out the stick lock between pushes.
		Move("Horizontal", 1);
		Move("Horizontal", 1);
		Move("Horizontal", 1);
		Assert.Equal(1, bag._nowPage);
		Assert.Equal(9, bag._itemChoose);
		Assert.True(UI("UI_bag/icon/2").activeSelf);
		Assert.False(UI("UI_bag/icon/3").activeSelf);
		// With the grid cursor put on cell 5, past page 1's three filled cells, moving down must
		// leave the chosen item at 9 rather than pick an empty cell.
		bag._3x3(5);
		Move("Vertical", -1);
		Assert.Equal(9, bag._itemChoose);
		// One push left returns to page 0 with grid cell 2 chosen, and a push down from there
		// selects item 5 in the cell below it.
		Move("Horizontal", -1);
		Assert.Equal(0, bag._nowPage);
		Assert.Equal(2, bag._3x3choose);
		Assert.True(UI("UI_bag/icon/8").activeSelf);
		Move("Vertical", -1);
		Assert.Equal(5, bag._itemChoose);
	}

	[Fact]
	public void TheFittingItemOpensTheDoorAndIsUsed()
	{
		gm._save_items[3] = 1;
		GameObject tipsDoor = room.Find("tipsDoor").gameObject;
		tipsDoor.SetActive(true);
		Engine.Run(0.2f);
		// Clicking the door prompt records it as the chosen prompt, hides it and the key prompt,
		// asks for item 3 and opens the bag in confirm mode.
		Click("tipsDoor");
		Assert.Equal(tipsDoor, gm._chooseTips);
		Assert.False(GameObject.Find("tipsKey") != null || tipsDoor.activeSelf);
		Assert.Equal(3, gm._useItemsNum);
		Assert.True(UI("UI_bag/confirm").activeSelf);
		// Cell 0 holds item 3. Confirming it opens the door, plays the success sound once, marks
		// the item used (2) and closes the bag.
		Click("UI_bag/icon/0");
		Click("UI_bag/confirm");
		Assert.True(room.Find("doorOpen").gameObject.activeSelf);
		Assert.Equal(1, UI("UI_sound/success").GetComponent<AudioSource>().plays);
		Assert.Equal(2, gm._save_items[3]);
		Assert.False(gm._bagOpen);
	}

	[Fact]
	public void AnItemThatDoesNotFitPopsUpAReplyAndClosingTheHintClosesTheBag()
	{
		// Item 5 is owned, but the door asks for item 3.
		gm._save_items[5] = 1;
		Transform tipsDoor = room.Find("tipsDoor");
		tipsDoor.gameObject.SetActive(true);
		Click("tipsDoor");
		Click("UI_bag/icon/0");
		Click("UI_bag/confirm");
		string reply = UI("UI_popupMessage/Text").GetComponent<Text>().text;
		// The reply may be any of four lines, so any of them passes.
		Assert.Contains(reply, new[] { "这样不行。", "好像没有用。", "换个东西试试吧。", "不合适。" });
		// Width is 40 per character of this reply. A five-character reply gives 200 by 67.
		Assert.Equal(new Vector2(reply.Length * 40, 67), UI("UI_popupMessage/bg").GetComponent<RectTransform>().sizeDelta);
		Assert.False(room.Find("doorOpen").gameObject.activeSelf);
		Assert.Equal(1, gm._save_items[5]);
		Assert.False(gm._bagOpen);
		// Showing the bag again and then hiding the door's use object must leave the bag flag
		// false.
		GameManager._UI_bag.SetActive(true);
		room.Find("useOnDoor").gameObject.SetActive(false);
		Assert.False(gm._bagOpen);
	}

	[Fact]
	public void APickedUpItemFliesToTheBagAndIsOwned()
	{
		GameObject key = GameObject.Find("key");
		// The key is moved to (-2, 1) before its prompt is clicked.
		key.transform.position = new Vector3(-2, 1, 0);
		Click("tipsKey");
		Engine.Run(0.2f);
		// After 0.2 s the key is drawn on the UI layer and has grown past scale 1. It has been
		// hidden within 0.5 of the bag icon, the door prompt is shown and item 3 is owned.
		Assert.Equal("UI", key.GetComponent<SpriteRenderer>().sortingLayerName);
		Assert.Equal(1, UI("UI_sound/getItems").GetComponent<AudioSource>().plays);
		Assert.True(key.transform.localScale.x > 1);
		Assert.False(key.activeSelf);
		Assert.True(((Vector2)(GameManager._icon_bag.transform.position - key.transform.position)).magnitude <= 0.5f);
		Assert.True(room.Find("tipsDoor").gameObject.activeSelf);
		Assert.Equal(1, gm._save_items[3]);
	}

	/// <summary>
	/// Sets up an s17_puppet's three children while it is inactive, then enables it and runs one
	/// frame so its start-up reads the current save.
	/// </summary>
	static s17_puppet Puppet()
	{
		s17_puppet script = Make<s17_puppet>();
		script._move = Hidden("move", script.gameObject);
		script._collider = Add("collider", script.gameObject, 0, 0);
		script._changePuppetPosition = Hidden("moved", script.gameObject);
		script.gameObject.SetActive(true);
		Engine.Frame(1 / 60f);
		return script;
	}

	[Fact]
	public void ThePuppetMovesOnceItsSevenPartsAreUsedAndStaysMoved()
	{
		s17_puppet puppet = Puppet();
		// Items 23 to 28 are marked used, six of seven parts, which is not enough: scene slot 50
		// stays 0 after a second.
		for (int i = 23; i < 29; i++)
		{
			gm._save_items[i] = 2;
		}
		Engine.Run(1f);
		Assert.Equal(0, gm._save_scene[50]);
		// Using item 29 completes the set. Within half a second slot 50 becomes 1, the move object
		// shows and the collider hides.
		gm._save_items[29] = 2;
		Engine.Run(0.5f);
		Assert.Equal(1, gm._save_scene[50]);
		Assert.True(puppet._move.activeSelf);
		Assert.False(puppet._collider.activeSelf);
		// A freshly built puppet reads slot 50 and starts in its moved position with no collider.
		puppet = Puppet();
		Assert.True(puppet._changePuppetPosition.activeSelf);
		Assert.False(puppet._collider.activeSelf);
	}
}
