/*
 * Checks the small trigger and display helpers one at a time. Each is built inactive with Make,
 * given its fields, then enabled so that its enable-time code sees them. The constructor boots and
 * enters room "1" so the GameManager, its UI and the player exist. Triggers are driven by
 * SendMessage with the player's collider, timers by Engine.Run and gamepad buttons by Press.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class HelperTests : GameTest
{
	public HelperTests()
	{
		Boot();
		Enter("1", 0);
	}

	/// <summary>
	/// Passed as the argument of the trigger messages, so the helpers see the player's own
	/// collider.
	/// </summary>
	static Collider2D player { get { return GameManager._player.GetComponent<BoxCollider2D>(); } }

	[Fact]
	public void PromptsShowWhileThePlayerIsInsideAndTheColliderParksWhileHeCannotMove()
	{
		colliderForPlayerLoad trigger = Make<colliderForPlayerLoad>();
		trigger.gameObject.AddComponent<BoxCollider2D>();
		trigger._object1 = Hidden("prompt");
		trigger.gameObject.SetActive(true);
		trigger.gameObject.SendMessage("OnTriggerEnter2D", player);
		Assert.True(trigger._object1.activeSelf);
		trigger.gameObject.SendMessage("OnTriggerExit2D", player);
		Assert.False(trigger._object1.activeSelf);
		// While the player is in an action, the trigger's collider offset is parked at (0, 100).
		// It returns to (0, 0) once he can act again, within 0.4 s.
		gm._playerInAction = true;
		Engine.Run(0.5f);
		Assert.Equal(new Vector2(0, 100), trigger.GetComponent<BoxCollider2D>().offset);
		gm._playerInAction = false;
		Engine.Run(0.4f);
		Assert.Equal(new Vector2(0, 0), trigger.GetComponent<BoxCollider2D>().offset);
		// With the big picture open, entering shows no prompt and the collider is parked again.
		gm._bigPicOpen = true;
		trigger.gameObject.SendMessage("OnTriggerEnter2D", player);
		Assert.False(trigger._object1.activeSelf);
		Engine.Run(0.3f);
		Assert.Equal(new Vector2(0, 100), trigger.GetComponent<BoxCollider2D>().offset);
	}

	/// <summary>
	/// Each row compares scene slot 30 with a target of 2. Saved 2 equal, 3 greater and 1 less all
	/// show; the opposite rows hide.
	/// </summary>
	[Theory]
	[InlineData(colliderForPlayer.option3.equal, 2, 2, true)]
	[InlineData(colliderForPlayer.option3.equal, 3, 2, false)]
	[InlineData(colliderForPlayer.option3.greater, 3, 2, true)]
	[InlineData(colliderForPlayer.option3.greater, 2, 2, false)]
	[InlineData(colliderForPlayer.option3.less, 1, 2, true)]
	[InlineData(colliderForPlayer.option3.less, 2, 2, false)]
	public void ASavedValueDecidesWhetherThePromptShows(colliderForPlayer.option3 test, int saved, int value, bool shows)
	{
		colliderForPlayer trigger = Make<colliderForPlayer>();
		trigger.gameObject.AddComponent<BoxCollider2D>();
		trigger._object1 = Hidden("prompt");
		// _loadGm with option2.scene makes the trigger read the scene save rather than the items.
		trigger._loadGm = true;
		trigger._load = colliderForPlayer.option2.scene;
		trigger._number = 30;
		trigger._equalGreaterLess = test;
		trigger._value = value;
		gm._save_scene[30] = saved;
		trigger.gameObject.SetActive(true);
		trigger.gameObject.SendMessage("OnTriggerEnter2D", player);
		Assert.Equal(shows, trigger._object1.activeSelf);
		en_GmShowObject shown = Make<en_GmShowObject>();
		shown._object = Add("shown", null, 0, 0);
		shown._ifFalseHideOrShow = true;
		shown._number = 30;
		shown._load = en_GmShowObject.option2.scene;
		// The comparison is cast by value from colliderForPlayer.option3, so the two enums must
		// keep matching member values for the rows to agree.
		shown._equalGreaterLess = (en_GmShowObject.option3)test;
		shown._value = value;
		shown.gameObject.SetActive(true);
		Assert.Equal(shows, shown._object.activeSelf);
	}

	[Fact]
	public void SaveDrivenObjectsFollowTheirValueWhenPolled()
	{
		en_GmShowObject shown = Make<en_GmShowObject>();
		shown._object = Add("shown", null, 0, 0);
		shown._number = 4;
		shown._value = 1;
		// _update makes the helper check again later. After item 4 reaches 1 and _showOrHide turns
		// false, the object is hidden within 0.6 s.
		shown._update = true;
		shown.gameObject.SetActive(true);
		Assert.True(shown._object.activeSelf);
		gm._save_items[4] = 1;
		shown._showOrHide = false;
		Engine.Run(0.6f);
		Assert.False(shown._object.activeSelf);
	}

	[Fact]
	public void PopupsCloseAfterTheirReadingTime()
	{
		showPopupMessage show = Make<showPopupMessage>();
		show._num = "10";
		show.gameObject.SetActive(true);
		Assert.Equal("门锁上了。", UI("UI_popupMessage/Text").GetComponent<Text>().text);
		Assert.Equal(new Vector2(150, 67), UI("UI_popupMessage/bg").GetComponent<RectTransform>().sizeDelta);
		// The popup object hides after 1 s, but the open flag clears only about 0.2 s later. In
		// English (language 1) the text stays up between 1.5 and 1.6 s.
		Engine.Run(1f);
		Assert.False(show.gameObject.activeSelf);
		Assert.True(gm._popupMessageOpen);
		Engine.Run(0.2f);
		Assert.False(gm._popupMessageOpen);
		gm._language = 1;
		show.gameObject.SetActive(true);
		Engine.Run(1.5f);
		Assert.True(gm._popupMessageOpen);
		Engine.Run(0.1f);
		Assert.False(gm._popupMessageOpen);
	}

	/// <summary>
	/// Builds a showChat for a text key, runs for the given time and returns the first row's
	/// TextMesh inside the cloned chat prefab.
	/// </summary>
	static TextMesh Chat(string key, float seconds)
	{
		showChat chat = Make<showChat>();
		chat._num = key;
		chat.gameObject.SetActive(true);
		Engine.Run(seconds);
		return chat.transform.Find("chat(Clone)/0/Text").GetComponent<TextMesh>();
	}

	/// <summary>
	/// Height of the bubble background, which grows with the row count: two rows give 0.9 and three
	/// give 1.2.
	/// </summary>
	static float Height(TextMesh text) { return text.transform.parent.Find("bg").GetComponent<SpriteRenderer>().size.y; }

	[Fact]
	public void ChatWrapsItsRowAndClosesOnConfirmAfterASecond()
	{
		TextMesh text = Chat("2", 0.5f);
		// The line is cut after its fifteenth character, giving two rows.
		Assert.Equal("这扇门锁着，也许附近有钥匙可以\n打开它吧。", text.text);
		Assert.Equal(0.9f, Height(text));
		GameObject chat = text.transform.parent.parent.parent.gameObject;
		// A confirm before a second has passed is ignored. After another 0.5 s the same button
		// closes the chat.
		Press(KeyCode.Joystick1Button0);
		Assert.True(chat.activeSelf);
		Engine.Run(0.5f);
		Press(KeyCode.Joystick1Button0);
		Assert.False(chat.activeSelf);
		// An unknown key gives an empty row, and after 1.1 s a mouse click closes the bubble.
		TextMesh none = Chat("no row", 1.1f);
		Assert.Equal("", none.text);
		Input.SetMouseButton(0, true);
		Engine.Frame(1 / 60f);
		Assert.False(none.transform.parent.parent.parent.gameObject.activeSelf);
	}

	[Fact]
	public void EnglishChatWrapsAtWordEnds()
	{
		gm._language = 1;
		TextMesh text = Chat("2", 0.1f);
		// English wraps only at spaces and keeps each space at the row end, giving three rows. A
		// short line stays on one row.
		Assert.Equal("The door is locked. Maybe there \nis a key somewhere nearby that \nopens it.", text.text);
		Assert.Equal(1.2f, Height(text));
		Assert.Equal("Hello.", Chat("1", 0.1f).text);
	}

	[Fact]
	public void APictureBubbleShowsForItsTime()
	{
		en_showChatPic pic = Make<en_showChatPic>();
		pic._picName = "Key";
		pic._waitingTime = 1;
		pic.gameObject.SetActive(true);
		// The picture name selects which cloned picture is placed in the popup. With a waiting
		// time of 1, the helper hides between 0.9 and 1.1 s.
		Assert.NotNull(pic.transform.Find("chatPopup(Clone)/0/chatPicKey(Clone)"));
		Engine.Run(0.9f);
		Assert.True(pic.gameObject.activeSelf);
		Engine.Run(0.2f);
		Assert.False(pic.gameObject.activeSelf);
	}

	[Fact]
	public void ShowHideHelpersActAfterTheirWaitAndWhenDisabled()
	{
		en_showHide en = Make<en_showHide>();
		showHide plain = Make<showHide>();
		en._waitingTime = plain._waitingTime = 0.5f;
		en._hideSelf = plain._hideSelf = true;
		en._enShow = Hidden("enShow");
		en._enHide = Add("enHide", null, 0, 0);
		en._disShow = Hidden("disShow");
		plain._enShow = Hidden("plainShow");
		plain._disHide = Add("plainDisHide", null, 0, 0);
		en.gameObject.SetActive(true);
		plain.gameObject.SetActive(true);
		// Both helpers wait 0.5 s, so nothing changes by 0.4 s. By 0.6 s the show targets are on,
		// the hide targets are off and each helper has hidden itself. en._disShow shows and
		// plain._disHide hides because that self-hiding disables them.
		Engine.Run(0.4f);
		Assert.False(en._enShow.activeSelf || plain._enShow.activeSelf);
		Engine.Run(0.2f);
		Assert.True(en._enShow.activeSelf && plain._enShow.activeSelf && en._disShow.activeSelf);
		Assert.False(en._enHide.activeSelf || plain._disHide.activeSelf || en.gameObject.activeSelf || plain.gameObject.activeSelf);
	}

	[Fact]
	public void ChildHelpersHideAllOrShowOneOrOneByOne()
	{
		showAllChild all = Make<showAllChild>();
		en_hideAllChild none = Make<en_hideAllChild>();
		randomShowChild one = Make<randomShowChild>();
		all._waitingTime = 0.2f;
		foreach (Component c in new Component[] { all, none, one })
		{
			Add("a", c.gameObject, 0, 0);
			Add("b", c.gameObject, 0, 0);
			c.gameObject.SetActive(true);
		}
		// On enable, showAllChild and en_hideAllChild hide their children at once, and
		// randomShowChild shows exactly one, which the XOR checks.
		Assert.False(all.transform.GetChild(0).gameObject.activeSelf || none.transform.GetChild(0).gameObject.activeSelf || none.transform.GetChild(1).gameObject.activeSelf);
		Assert.True(one.transform.GetChild(0).gameObject.activeSelf ^ one.transform.GetChild(1).gameObject.activeSelf);
		// showAllChild then shows one child per 0.2 s wait: child 0 by 0.25 s, and child 1 only by
		// 0.45 s.
		Engine.Run(0.25f);
		Assert.True(all.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(all.transform.GetChild(1).gameObject.activeSelf);
		Engine.Run(0.2f);
		Assert.True(all.transform.GetChild(1).gameObject.activeSelf);
	}

	[Fact]
	public void RandomTimeShowShowsItsObjectAgainWithinItsTimes()
	{
		randomTimeshow show = Make<randomTimeshow>();
		show._object = Hidden("shown");
		show._randomTime = new Vector2(0.2f, 0.4f);
		show.gameObject.SetActive(true);
		// With a wait between 0.2 and 0.4 s, the object is still hidden at 0.15 s and shown by
		// 0.45 s. Hidden again, it reappears within another 0.45 s, so the helper repeats.
		Engine.Run(0.15f);
		Assert.False(show._object.activeSelf);
		Engine.Run(0.3f);
		Assert.True(show._object.activeSelf);
		show._object.SetActive(false);
		Engine.Run(0.45f);
		Assert.True(show._object.activeSelf);
	}

	[Fact]
	public void GamepadButtonsShowObjectsUnlessTheBagOrMenuIsOpen()
	{
		handle_showHide handle = Make<handle_showHide>();
		handle.gameObject.AddComponent<SpriteRenderer>();
		handle._handleName = "X";
		handle._object = Hidden("shown");
		handle._whenBagOpenCant = handle._whenMenuOpenCant = true;
		handle.gameObject.SetActive(true);
		Engine.Frame(1 / 60f);
		// X is Joystick1Button2. A press while the menu or bag is open does nothing, and with the
		// bag open the button's sprite is hidden. B does nothing either, and X with both closed
		// shows the object and the sprite.
		gm._menuOpen = true;
		Press(KeyCode.Joystick1Button2);
		Assert.False(handle._object.activeSelf);
		gm._menuOpen = false;
		gm._bagOpen = true;
		Press(KeyCode.Joystick1Button2);
		Assert.False(handle._object.activeSelf);
		Assert.False(handle.GetComponent<SpriteRenderer>().enabled);
		gm._bagOpen = false;
		Press(KeyCode.Joystick1Button1);
		Assert.False(handle._object.activeSelf);
		Press(KeyCode.Joystick1Button2);
		Assert.True(handle._object.activeSelf && handle.GetComponent<SpriteRenderer>().enabled);
	}

	[Theory]
	[InlineData("A", KeyCode.Joystick1Button0)]
	[InlineData("B", KeyCode.Joystick1Button1)]
	[InlineData("X", KeyCode.Joystick1Button2)]
	[InlineData("Y", KeyCode.Joystick1Button3)]
	[InlineData("LB", KeyCode.Joystick1Button4)]
	[InlineData("RB", KeyCode.Joystick1Button5)]
	public void EachGamepadButtonNameHasItsButton(string name, KeyCode key)
	{
		handle_showHide handle = Make<handle_showHide>();
		handle._handleName = name;
		handle._object = Add("shown", null, 0, 0);
		// With _showOrHide false, the press hides an object that starts shown.
		handle._showOrHide = false;
		handle.gameObject.SetActive(true);
		Engine.Frame(1 / 60f);
		Press(key);
		Assert.False(handle._object.activeSelf);
	}

	[Fact]
	public void TheBigPictureFlagFollowsItsObject()
	{
		UI_bigPicOpen big = Make<UI_bigPicOpen>();
		// Enabling the object sets gm._bigPicOpen, and disabling it clears it.
		big.gameObject.SetActive(true);
		Assert.True(gm._bigPicOpen);
		big.gameObject.SetActive(false);
		Assert.False(gm._bigPicOpen);
	}

	[Fact]
	public void FadesInWaitsFadesOutAndHidesOverSpritesImagesAndTexts()
	{
		en_alphaShowHide fade = Make<en_alphaShowHide>();
		fade.gameObject.AddComponent<SpriteRenderer>();
		// An Image holding a Text, so the fade must reach nested graphics as well as the root
		// sprite.
		Add("text", Add("image", fade.gameObject, 0, 0, typeof(Image)), 0, 0, typeof(Text));
		fade._show = fade._hide = fade._hideGameObject = true;
		fade._speed = 0.25f;
		fade._showWaiting = 0.5f;
		fade.gameObject.SetActive(true);
		// All graphics start at alpha 0 and reach 1 within 0.3 s. They hold 0.5 s, fade back to 0,
		// and then the object hides.
		Assert.Equal(0f, fade.transform.Find("image/text").GetComponent<Text>().color.a);
		Engine.Run(0.3f);
		Assert.Equal(1f, fade.GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(1f, fade.transform.Find("image").GetComponent<Image>().color.a);
		Assert.Equal(1f, fade.transform.Find("image/text").GetComponent<Text>().color.a);
		Engine.Run(0.8f);
		Assert.Equal(0f, fade.transform.Find("image/text").GetComponent<Text>().color.a);
		Assert.False(fade.gameObject.activeSelf);
		fade._hideGameObject = false;
		// With _loop and no hiding, alpha is above 0 again after 1.1 s.
		fade._loop = true;
		fade.gameObject.SetActive(true);
		Engine.Run(1.1f);
		Assert.True(fade.GetComponent<SpriteRenderer>().color.a > 0);
	}
}
