using System.Linq;
using UnityEngine;
using Xunit;

public class StoryTests
{
	const string ToThePhotos = "mouse -6 0; hold W 1.6; mouse 6 0; ";

	static bool Holds(string key) { return SL_Game.instance.itemsList.Any(i => i.name == key); }

	[Fact]
	public void ThePagesTakenInTurnMoveTheStoryOnToTheExitAndTheUnlocks() {
		using (Play p = Play.Level("GAMER")) {
			Assert.Contains("[text] \"Let's see what is on the other side of the gate.\"", p.Pages(1) + p.Do("wait 0.5; look"));
			Assert.True(SL_fileBook.instance.bookAvailable);
			Assert.True(Holds("beginKey") && GameObject.Find("beginKey") != null);
			Assert.Equal(1, SL_Game.instance.ambiTracks[0].volume);
			Assert.Equal("page02", SL_Game.instance.sharedPageMaterial.mainTexture.name);
			Assert.Contains("lottery: ", p.Do("wait 1.1"));
			p.Pages(9);
			Assert.True(Holds("powerStationKey"));
			Assert.NotNull(GameObject.Find("powerStationFlare"));
			Assert.Null(GameObject.Find("exit"));
			p.Pages(2);
			Assert.True(Holds("exitKey"));
			Assert.NotNull(GameObject.Find("exit"));
			Assert.NotNull(GameObject.Find("endGameLights"));
			Assert.True(Play.Find<AudioSource>("endGameSong").isPlaying);
			Assert.Equal("0", p.Pref("EXTRAS_hud"));
			p.Pages(3);
			p.Do("wait 0.1");
			Assert.Equal(13, SL_Game.instance.goalsFound);
			Assert.Equal("page13", SL_Game.instance.bookPageMaterial.mainTexture.name);
			Assert.Equal("1", p.Pref("EXTRAS_hud"));
			Assert.Equal("1", p.Pref("EXTRAS_blackwhite"));
			SL_weatherMaster weather = SL_weatherMaster.instance;
			Assert.Equal(weather.nightSkyColor + "", weather.skyMaterial.GetColor("_Tint") + "");
			Assert.Contains("[button] HUD: OFF\n[button] Black&White Filter: OFF", p.Do("key Escape; click GiveUp; click Extras; look").Replace("\r", ""));
		}
	}

	[Fact]
	public void TheKeysFromThePagesOpenTheirDoors() {
		using (Play p = Play.Level("GAMER")) {
			p.Pages(10);
			p.Do("mouse 6 0; hold W 1.6; mouse 6 0; hold W 2.4; key E");
			Assert.True(Play.Find<SL_doorsState>("powerStationDoor").opened);
			p.Do("hold W 4; key E");
			Assert.True(Play.Find<SL_doorsState>("firstDoors").opened);
		}
	}

	[Fact]
	public void ThePhotosFoundShowInExtrasAndAllSixUnlockTheOilLamp() {
		using (Play p = Play.Level("GAMER")) {
			p.Do(ToThePhotos);
			p.Pages(2);
			Assert.Equal("1", p.Pref("photo02"));
			Assert.Equal(0, SL_Game.instance.goalsFound);
			string extras = p.Do("key Escape; click GiveUp; click Extras; look");
			Assert.Contains("[button] photo01\n[button] photo02\n[button] noPhoto", extras.Replace("\r", ""));
			Assert.Contains("[button] ???\n[button] ???\n[button] ???", extras.Replace("\r", ""));
			p.Do("click <BACK; click newGame; click GAMER; wait 9; " + ToThePhotos);
			p.Pages(6);
			Assert.Null(GameObject.Find("photo03"));
			extras = p.Do("key Escape; click GiveUp; click Extras; look");
			Assert.Contains("[button] Oil lamp: OFF", extras);
			Assert.Contains("[button] photo06", extras);
		}
	}

	[Fact]
	public void WalkingIntoTheExitEndsTheGameAndLoadsTheIntroWithTheDifficultyBackToNormal() {
		using (Play p = Play.Level("PARANORMAL")) {
			p.Pages(12);
			p.Do("mouse 12 0; hold W 9.6; mouse 6 0; hold W 6");
			Assert.True(SL_Game.instance.gameEnded);
			Assert.False(SL_Game.instance.alive);
			Assert.True(SL_GUI.instance.fadingBlack);
			Assert.Equal("hard", p.Pref("DFCT"));
			Assert.Contains("scene: SL_intro", p.Do("wait 10"));
			Assert.Equal("normal", p.Pref("DFCT"));
		}
	}

	[Fact]
	public void OnNoobThereAreNoPhotosTheEveningStaysAndOnlyTheHudUnlocks() {
		using (Play p = Play.Level("NOOB")) {
			Assert.Null(GameObject.Find("photo01"));
			p.Pages(15);
			SL_weatherMaster weather = SL_weatherMaster.instance;
			Assert.True(weather.weather < 0.1f);
			Assert.Equal(weather.eveningSkyColor + "", weather.skyMaterial.GetColor("_Tint") + "");
			Assert.Equal("1", p.Pref("EXTRAS_hud"));
			Assert.Equal("0", p.Pref("EXTRAS_blackwhite"));
		}
	}

	[Fact]
	public void ThePage12TakenAfterThe60SecondCountStillOpensTheExitAndSlenderFacesThePlayer() {
		using (Play p = Play.Level("GAMER")) {
			p.Pages(11);
			p.Do("wait 59.8");
			Assert.True(SL_Game.instance.lastPagePickedOnTime);
			p.Do("wait 0.3");
			Assert.False(SL_Game.instance.lastPagePickedOnTime);
			Assert.Equal(100, SL_slender.instance.agro);
			Assert.Contains("executing haunt: FACE", p.Output);
			p.Pages(1);
			Assert.Equal(12, SL_Game.instance.goalsFound);
			Assert.NotNull(GameObject.Find("exit"));
		}
	}
}
