/*
 * Plays the title intro through. It builds the title scene and holds right until the intro writes
 * 1 to its PlayerPrefs key, at most 200 frames. Then it checks that control has passed to the menu
 * and times the logo and menu reveal from that point.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void J02_IntroRunEndsInTitleMenu()
	{
		TitleScene.Build();
		GameObject toby = GameObject.Find("toby"), follow = toby.transform.Find("cameraTobyFollowObject").gameObject;
		EngineHost.Tick();
		// The camera follow object keeps one unit ahead of the player on x.
		Assert.Equal(toby.transform.position.x + 1, follow.transform.position.x, 3);
		Pad.SetAxis("Move Horizontal", 1);
		for (int frame = 0; frame < 200 && PlayerPrefs.GetInt("bb21d725xw7a") == 0; frame++) EngineHost.Tick();
		Assert.Equal(1, PlayerPrefs.GetInt("bb21d725xw7a"));
		Assert.False(toby.GetComponent<PlayerControllerTouchLayer>().enabled);
		Assert.False(follow.GetComponent<cameraTobyPositioning>().enabled);
		Assert.Equal(new Vector3(3, 1, 0), follow.transform.position);
		Assert.NotNull(GameObject.Find("Logo"));
		Assert.Null(GameObject.Find("LogoAndButton"));
		// The camera reaches orthographic size 4 and the menu button is selected by 4.5 s. The
		// logo is clear at 7.5 s and partly visible, between 0.2 and 0.35, by 12.5 s.
		EngineHost.Run(4.5f);
		Assert.Equal(4f, Camera.main.orthographicSize, 2);
		GameObject menu = GameObject.Find("LogoAndButton");
		Assert.True(menu.GetComponent<Button>().selected);
		SpriteRenderer sprite = GameObject.Find("Logo").GetComponent<SpriteRenderer>();
		EngineHost.Run(3f);
		Assert.Equal(0f, sprite.color.a);
		EngineHost.Run(5f);
		Assert.InRange(sprite.color.a, 0.2f, 0.35f);
	}
}
