using Holoville.HOTween;
using UnityEngine;
using Xunit;

// The menu widgets that no scene of the game holds yet: ButtonBehaviour, SwitchableMenu and
// SafeTween's turn as SpriteFeature uses it.
public class WidgetTests : GameTest
{
	// RefreshOutward reactivated the children only after OFF, not after the OnEnable reset.
	[Fact]
	public void AButtonTurnedOffAndEnabledInAVisibleStateShowsAgain()
	{
		GameObject go = new GameObject("btn");
		go.AddComponent<BoxCollider>();
		GameObject label = MenuScene.Child(go.transform, "UILabel");
		label.AddComponent<UILabel>();
		MenuScene.Child(go.transform, "UISlicedSprite").AddComponent<UISlicedSprite>();
		ButtonBehaviour button = go.AddComponent<ButtonBehaviour>();
		button.state = ButtonBehaviour.ButtonState.OFF;
		Frames(1);
		Assert.False(label.activeSelf || go.collider.enabled);
		button.enabled = false;
		button.state = ButtonBehaviour.ButtonState.NORMAL;
		button.enabled = true;
		Frames(1);
		Assert.True(label.activeSelf && go.collider.enabled);
	}

	// The groups were made only by MenuSwitcher, so a first Activate threw; and a menu activated
	// in an emptied group faded the menu that had gone, which then could not come back.
	[Fact]
	public void MenusOfAGroupTakeTurnsFromAnEmptyGroup()
	{
		SwitchableMenu first = new GameObject("Menu 1").AddComponent<SwitchableMenu>();
		SwitchableMenu second = new GameObject("Menu 2").AddComponent<SwitchableMenu>();
		Frames(1);
		first.Activate();
		Assert.Equal(SwitchableMenu.States.Appeared, first.state);
		first.Deactivate();
		second.Activate();
		Assert.Equal(SwitchableMenu.States.Disappeared, first.state);
		second.Deactivate();
		first.Activate();
		Assert.Equal(SwitchableMenu.States.Appeared, first.state);
	}

	// A spinning sprite turns again after each whole turn; SafeTween.Rotate's at-rest test was
	// always false, so a call during a turn stacked a second one.
	[Fact]
	public void ATurnStartsOnlyFromRest()
	{
		SpriteFeature star = new GameObject("Star").AddComponent<SpriteFeature>();
		star.type = FeatureType.Rotation;
		star.periodRange = 0f;
		star.minPeriod = 1f;
		star.animationTime = 0.5f;
		int turning = 0;
		for (int i = 0; i < 40; i++) {
			Frames(1);
			if (Quaternion.Angle(star.transform.localRotation, Quaternion.identity) > 1f)
				turning++;
		}
		Assert.True(turning >= 9, "frames turning: " + turning);

		GameObject sprite = new GameObject("Sprite");
		SafeTween.Rotate(sprite, Quaternion.identity, new Vector3(0f, 0f, -90f), 1f, false, false, EaseType.Linear);
		Frames(5);
		SafeTween.Rotate(sprite, Quaternion.identity, new Vector3(0f, 0f, -90f), 1f, false, false, EaseType.Linear);
		Frames(10);
		Assert.True(Quaternion.Euler(0f, 0f, -90f) == sprite.transform.localRotation);
	}
}
