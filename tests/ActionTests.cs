/*
 * Checks the menu screens, their buttons and the action system by driving scenes through Host and
 * Game.Load: Host.Step advances frames (30 make the 0.5 s actions below), Host.Wait advances
 * seconds, and Host.Click or Host.Send deliver mouse messages. Positions and colours are compared
 * through ToString, which rounds to two or three decimals. Item builds a bare screen and item for
 * the action tests. The Menu on an item counts its running actions, and zero marks an entry, exit
 * or action as over.
 */
using System;
using UnityEngine;
using Xunit;

public class ActionTests
{
	// a menu item with the object it animates: actions made under it report to its Menu
	static GameObject Item(out GameObject screen)
	{
		Host.Reset();
		screen = new GameObject("Screen");
		screen.AddComponent<MenuItemManager>();
		var item = new GameObject("Item");
		item.transform.parent = screen.transform;
		item.AddComponent<Menu>();
		return item;
	}

	/// <summary>
	/// Works on any object carrying a Menu, such as Item's objects and menu items like Title.
	/// </summary>
	static int Count(GameObject item) => item.GetComponent<Menu>().GetActionCount();

	[Fact]
	public void TheMenuEntersAnimatedThenItsPlayButtonLeavesForTheGameplay()
	{
		Game.Load("menu");
		Host.Wait(0.5f);
		// This click comes during the entry, which lasts about 1.5 s by the next test; the checks
		// after the wait show the menu still in place, so the click was ignored.
		Host.Click("Play");
		Host.Wait(1);
		Transform title = Host.Find("Title").transform, play = Host.Find("Play").transform;
		Assert.Equal(new Vector3(0, -2, 0).ToString(), play.position.ToString());
		Assert.Equal(1, play.localScale.x, 3);
		Assert.Equal(Color.white.ToString(), play.GetComponent<SpriteRenderer>().color.ToString());
		Assert.Equal(new Vector3(0, 0, 0).ToString(), title.position.ToString());
		Assert.Equal(0.5f, title.localScale.x, 3);
		Host.Click("Play");
		Host.Wait(0.3f);
		// At 0.3 s into the exit the items are leaving, but the gameplay screen, made about 29
		// frames after the click, is not there yet; by 0.6 s it has replaced the menu.
		Assert.True(play.position.y < -4 && title.position.y > 3);
		Assert.Null(Host.Find("GameplayHandler(Clone)"));
		Host.Wait(0.3f);
		Assert.Null(Host.Find("Menu(Clone)"));
		Assert.NotNull(Host.Find("GameplayHandler(Clone)"));
		Assert.NotNull(Host.Find("Player1(Clone)"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AnItemsCountIsBackAtZeroOnlyWhenItsEntryOrExitIsOver()
	{
		Game.Load("menu");
		Host.Step();
		GameObject title = Host.Find("Title");
		int frames = 0;
		// Steps until Title's Menu reports no running actions: about 90 frames (±1), or 1.5 s,
		// after which its scale has settled at 0.5.
		for (; Count(title) > 0; frames++) Host.Step();
		Assert.Equal(90, frames, 1.0);
		Assert.Equal(0.5f, title.transform.localScale.x, 3);
		Host.Wait(0.1f);
		Host.Click("Play");
		// About 29 frames pass from the click to the gameplay screen, and only one gameplay screen
		// is made.
		for (frames = 0; Host.Find("GameplayHandler(Clone)") == null; frames++) Host.Step();
		Assert.Equal(29, frames, 1.0);
		Assert.Single(Host.Objects(), go => go.name == "GameplayHandler(Clone)");
	}

	[Fact]
	public void AMenuButtonShowsItsSpritesAsTheMouseGoesDownLeavesComesBackAndGoesUp()
	{
		Game.Load("menu");
		Host.Wait(2);
		GameObject play = Host.Find("Play");
		var button = play.GetComponent<MenuButton>();
		var sprite = play.GetComponent<SpriteRenderer>();
		Host.Send(play, "OnMouseDown");
		Assert.Equal("play pressed", sprite.sprite.name);
		Assert.Equal(0.7f, sprite.color.a, 3);
		Host.Send(play, "OnMouseExit");
		Assert.Equal(ButtonState.BUTTON_EXITED, button.eButtonState);
		Assert.Equal("play", sprite.sprite.name);
		Host.Send(play, "OnMouseEnter");
		Assert.Equal("play pressed", sprite.sprite.name);
		// Releasing over the button restores the plain sprite and state and counts as a click,
		// which opens the gameplay screen within a second.
		Host.Send(play, "OnMouseUp");
		Assert.Equal("play", sprite.sprite.name);
		Assert.Equal(ButtonState.BUTTON_ENABLED, button.eButtonState);
		Host.Wait(1);
		Assert.NotNull(Host.Find("GameplayHandler(Clone)"));

		Game.Load("menu");
		Host.Wait(2);
		button = Host.Find("Play").GetComponent<MenuButton>();
		// A disabled button shows its disabled sprite on a click and leaves the menu in place.
		button.SetButtonEnabled(false);
		Host.Click("Play");
		Assert.Equal("play disabled", button.GetComponent<SpriteRenderer>().sprite.name);
		Host.Wait(1);
		Assert.NotNull(Host.Find("Menu(Clone)"));
		Assert.Null(Host.Find("GameplayHandler(Clone)"));
	}

	[Fact]
	public void PushScreenAddsAScreenAndPopScreenTakesOneAway()
	{
		Game.Load("menu");
		Host.Wait(2);
		MenuScreenManager.Instance.PushScreen("GameplayHandler");
		Host.Step();
		Assert.Equal(2, MenuScreenManager.Instance.mgoUIList.Count);
		Assert.NotNull(Host.Find("Menu(Clone)"));
		MenuScreenManager.Instance.PopScreen("Menu");
		Host.Wait(1);
		Assert.Null(Host.Find("Menu(Clone)"));
		Assert.NotNull(Host.Find("GameplayHandler(Clone)"));
		Assert.Single(MenuScreenManager.Instance.mgoUIList);
	}

	[Fact]
	public void PopScreenTakesTheTopScreenOfItsNameAndBringsBackNoScreenLoadedBefore()
	{
		Game.Load("menu");
		Host.Wait(2);
		Host.Click("Play");
		Host.Wait(1);
		var screens = MenuScreenManager.Instance.mgoUIList;
		GameObject gameplay = Assert.Single(screens);
		MenuScreenManager.Instance.PushScreen("Menu");
		MenuScreenManager.Instance.PushScreen("Menu");
		// screens[1] is the first pushed menu: popping must remove the top one, screens[2], keep
		// the order and load no new gameplay screen.
		GameObject lower = screens[1];
		Host.Wait(2);
		MenuScreenManager.Instance.PopScreen("Menu");
		Host.Wait(1);
		Assert.Equal(new[] { gameplay, lower }, screens);
		Assert.Equal(1, Game.Count("GameplayHandler(Clone)"));
	}

	[Fact]
	public void ItemsAreFittedToTheScreenOnceAndPlacedFromTheirScreen()
	{
		Game.Load("menu");
		GameObject prefab = Host.Find("MenuScreenManager").GetComponent<MenuScreenManager>()._arrUIMenuScreen[0];
		prefab.transform.position = new Vector3(3, 1, 0);
		foreach (Transform item in prefab.transform)
			if (item.name == "Title")
			{
				var fitted = item.GetComponent<MenuEntryAnimOverwite>();
				fitted._bAdjustSizeAccordingToScreen = fitted._bAdjustPositionAccordingToScreen = true;
				fitted._vStartPos = new Vector3(1.5f, 6, 0);
			}
		Host.Wait(2);
		// 1280 x 720 is a third wider than 4:3
		Transform title = Host.Find("Title").transform, play = Host.Find("Play").transform;
		// Fitting multiplies the resting scale 0.5 by 4/3 to about 0.667; calling EntryAnim again
		// snaps it to 4/3.
		Assert.Equal(0.5f * 4 / 3, title.localScale.x, 3);
		title.GetComponent<MenuEntryAnimOverwite>().EntryAnim();
		Assert.Equal(4 / 3f, title.localScale.x, 3);
		// The start (1.5, 6, 0) has its x widened by 4/3 to 2 and its y kept, then the screen's
		// (3, 1, 0) is added, giving (5, 7, 0).
		Assert.Equal("(5.00, 7.00, 0.00)", title.position.ToString());
		play.GetComponent<MenuEntryAnimation>().EntryAnim();
		// Play is not fitted, so only the screen's (3, 1, 0) is added: the start (0, -6, 0) gives
		// (3, -5, 0), and the resting (0, -2, 0) from the first test gives (3, -1, 0).
		Assert.Equal("(3.00, -5.00, 0.00)", play.position.ToString());
		Host.Wait(1);
		Assert.Equal("(3.00, -1.00, 0.00)", play.position.ToString());
		play.GetComponent<MenuExitAnimation>().ExitAnim();
		Assert.Equal("(3.00, -1.00, 0.00)", play.position.ToString());
	}

	// where the eased move is after a number of frames (15 is half its time): cubic is t^3, elastic swings with its period
	[Theory]
	[InlineData("None", ActionEaseType.ActionEaseIn, 5, 5)]
	[InlineData("Cubic", ActionEaseType.ActionEaseIn, 1.2f, 1.3f)]
	[InlineData("Cubic", ActionEaseType.ActionEaseOut, 8.7f, 8.8f)]
	[InlineData("Cubic", ActionEaseType.ActionEaseInOut, 0.7f, 0.8f, 8)]
	[InlineData("Expontential", ActionEaseType.ActionEaseIn, 0, 1)]
	[InlineData("Expontential", ActionEaseType.ActionEaseOut, 9, 10)]
	[InlineData("Expontential", ActionEaseType.ActionEaseInOut, 4, 6)]
	[InlineData("Elastic", ActionEaseType.ActionEaseIn, 6, 6.2f, 29)]
	[InlineData("Elastic", ActionEaseType.ActionEaseOut, 13.6f, 13.9f, 4)]
	[InlineData("Elastic", ActionEaseType.ActionEaseInOut, 4.9f, 5.1f)]
	public void AnEaseShapesTheActionItWrapsAndEndsItAtItsDuration(string ease, ActionEaseType type, float low, float high, int frames = 15)
	{
		GameObject item = Item(out _);
		ActionMoveTo move = ActionMoveTo.create(item, item, new Vector3(10, 0, 0), 0.5f);
		Func<GameObject, ActionBase, ActionEaseType, ActionBase> create = ease switch
		{
			"None" => ActionEaseNone.create,
			"Cubic" => ActionEaseCubic.create,
			"Expontential" => ActionEaseExpontential.create,
			_ => ActionEaseElastic.create,
		};
		// Only the ease is started; it drives the move it wraps.
		create(item, move, type).startAction();
		Host.Step(frames);
		// The move goes from 0 to 10 over 30 frames. At frame 15, linear gives 5, cubic in gives
		// 0.125 × 10 = 1.25 and cubic out gives 8.75; cubic in-out at frame 8 gives (2·8/30)³/2 ×
		// 10 ≈ 0.76. Elastic out above 10 at frame 4 is an overshoot.
		Assert.InRange(item.transform.position.x, low, high);
		Host.Step(29 - frames);
		Assert.NotEqual(10, item.transform.position.x);
		Assert.True(Count(item) > 0);
		// The 30th step, exactly 0.5 s, lands the move on 10 and the count drops to zero; one step
		// earlier neither had happened.
		Host.Step();
		Assert.Equal(10, item.transform.position.x, 3);
		Assert.Equal(0, Count(item));
	}

	[Fact]
	public void ASequenceRunsItsActionsInTurnAndASpawnTogetherEachCompletingOnceAfterItsLast()
	{
		GameObject item = Item(out _);
		int done = 0;
		var first = ActionMoveTo.create(item, item, new Vector3(10, 0, 0), 0.25f);
		var second = ActionScaleTo.create(item, item, new Vector3(3, 3, 3), 0.25f);
		ActionSequence sequence = ActionSequence.create(item, first, second);
		sequence.ActionCompleteCallback = () => done++;
		sequence.startAction();
		Host.Step(15);
		Assert.Equal(10, item.transform.position.x, 3);
		// Each part takes 15 frames: the move is done, the scale from 1 to 3 has only begun, and
		// the callback waits for it.
		Assert.InRange(item.transform.localScale.x, 1, 1.2f);
		Assert.Equal(0, done);
		Host.Step(15);
		Assert.Equal(3, item.transform.localScale.x, 3);
		Assert.Equal(1, done);
		Host.Step(30);
		Assert.Equal(1, done);
		Assert.Equal(0, Count(item));

		var moveBack = ActionMoveBy.create(item, item, new Vector3(-10, 0, 0), 0.25f);
		var turn = ActionRotateBy.create(item, item, new Vector3(0, 0, 90), 0.5f);
		ActionSpawn spawn = ActionSpawn.create(item, moveBack, turn);
		spawn.ActionCompleteCallback = () => done++;
		spawn.startAction();
		Host.Step(15);
		Assert.Equal(0, item.transform.position.x, 3);
		// At 15 frames the 0.25 s move is over and the 0.5 s turn is halfway at 45°, but the
		// spawn's callback waits for the turn.
		Assert.Equal(45, item.transform.eulerAngles.z, 1);
		Assert.Equal(1, done);
		Host.Step(15);
		Assert.Equal(90, item.transform.eulerAngles.z, 1);
		Assert.Equal(2, done);
		Host.Step(30);
		Assert.Equal(2, done);
		Assert.Equal(0, Count(item));
		Assert.DoesNotContain(Host.Objects(), go => go.name.StartsWith("Action"));
	}

	[Fact]
	public void PausedActionsHoldAndResumeFromWhereTheyWere()
	{
		GameObject item = Item(out _);
		var move = ActionMoveTo.create(item, item, new Vector3(10, 0, 0), 0.5f);
		var color = ActionChangeColorTo.create(item, item, new Color(255, 0, 0, 255), 0.5f);
		item.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
		ActionSpawn spawn = ActionSpawn.create(item, ActionSequence.create(item, move), color);
		spawn.startAction();
		Host.Step(15);
		spawn.pauseAction();
		// Paused for 30 steps, nothing moves: x stays at 5 and green stays at 0.5, halfway from 1
		// to 0.
		Host.Step(30);
		Assert.Equal(5, item.transform.position.x, 3);
		Assert.Equal(0.5f, item.GetComponent<SpriteRenderer>().color.g, 3);
		spawn.resumeAction();
		Host.Step(15);
		Assert.Equal(10, item.transform.position.x, 3);
		// The target's 255 channels end as Color.red's 1, so 255 counts as a full channel.
		Assert.Equal(Color.red.ToString(), item.GetComponent<SpriteRenderer>().color.ToString());
		Assert.Equal(0, Count(item));
	}

	[Fact]
	public void MenuEditCopiesTheObjectsPlaceRotationScaleAndColourIntoItsAnimations()
	{
		Game.Load("menu");
		Host.Wait(2);
		GameObject title = Host.Find("Title");
		var edit = title.GetComponent<MenuEdit>();
		title.transform.localPosition = new Vector3(1, 2, 3);
		title.transform.localEulerAngles = new Vector3(0, 0, 30);
		title.transform.localScale = new Vector3(2, 2, 2);
		title.GetComponent<TextMesh>().color = Color.red;
		edit._bSetPos = edit._bSetRotation = edit._bSetScale = edit._bSetColor = true;
		// One step copies each flagged value into the entry and exit animations and clears the
		// flags.
		Host.Step();
		var entry = title.GetComponent<MenuEntryAnimation>();
		var exit = title.GetComponent<MenuExitAnimation>();
		Assert.Equal("(1.00, 2.00, 3.00)", entry._vStartPos.ToString());
		Assert.Equal(entry._vStartPos.ToString(), exit._vEndPos.ToString());
		Assert.Equal(30, exit._vEndRotation.z, 3);
		Assert.Equal(2, entry._vEndScale.x);
		Assert.Equal(Color.red.ToString(), exit._colStartColor.ToString());
		Assert.False(edit._bSetPos || edit._bSetRotation || edit._bSetScale || edit._bSetColor);
	}
}
