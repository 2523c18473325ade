using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	const string MainMenu = "[button] newGame\n[button] Extras\n[button] Options\n[button] Credits\n[button] Leave";

	[Fact]
	public void StartUpLoadsTheMenuAfterOneSecondWritesDefaultsAndPlaysMusicSetZero() {
		using (Play p = new Play()) {
			Assert.DoesNotContain("scene: SL_menu", p.Do("wait 0.9"));
			Assert.Equal("normal", p.Pref("DFCT"));
			Assert.Equal("1", p.Pref("DOF"));
			Assert.Equal("1920", p.Pref("resX"));
			Assert.Contains("scene: SL_menu", p.Do("wait 0.2"));
			string screen = p.Do("wait 1.1; look").Replace("\r", "");
			Assert.Contains(MainMenu, screen);
			Assert.Contains("[sound] menuIdle", screen);
			Assert.Contains("[sound] menuAmbient", screen);
		}
	}

	[Fact]
	public void SavedSettingsAreKeptOnTheNextRunAndAToggleIsSaved() {
		using (Play p = new Play("DOF=0", "DFCT=hard", "RESSET=1", "resX=1280", "resY=720")) {
			p.Do("wait 0.1");
			Assert.False(SL_master.instance.DOF);
			Assert.True(SL_master.instance.BLOOM);
			Assert.Equal(1280, Screen.width);
			Assert.Equal("hard", p.Pref("DFCT"));
			SL_master.instance.changeVariable("BLOOM");
			Assert.Equal("0", p.Pref("BLOOM"));
			Assert.Equal("0", p.Pref("DOF"));
		}
	}

	[Theory]
	[InlineData("NOOB", "easy")]
	[InlineData("GAMER", "normal")]
	[InlineData("PARANORMAL", "hard")]
	public void NewGameSetsTheDifficultyAndGoesThroughTheIntroToTheLevel(string button, string difficulty) {
		using (Play p = new Play()) {
			Assert.Contains("[box] Who are you?\n[button] NOOB\n[button] GAMER\n[button] PARANORMAL", p.Do("wait 2; click newGame; look").Replace("\r", ""));
			Assert.Contains("scene: SL_intro", p.Do("click " + button));
			Assert.Equal(difficulty, p.Pref("DFCT"));
			p.Do("wait 3.9");
			Assert.True(Play.Find<Renderer>("fadePlane").material.color.a < 0.1f);
			Assert.DoesNotContain("scene: slender_clone", p.Do("wait 4"));
			Assert.True(Play.Find<Renderer>("fadePlane").material.color.a > 0.9f);
			Assert.Contains("scene: slender_clone", p.Do("wait 0.2"));
		}
	}

	[Fact]
	public void OptionsAreSavedAcrossRunsAndAppliedWhenTheLevelLoads() {
		string[] prefs;
		using (Play p = new Play()) {
			p.Do("wait 2; click Options; click 1280x720; click DoF: ON; click Bloom: ON; click Shadows: soft; click Shadows resolution: high");
			p.Do("click Textures quality: high; click Textures quality: medium; click Anisotropic filtering: true; slide 0.4; click <BACK");
			Assert.Equal("720", p.Pref("resY"));
			Assert.Equal("0.4", p.Pref("VOLUME"));
			prefs = System.IO.File.ReadAllLines(p.prefs);
		}
		using (Play p = new Play(prefs)) {
			string screen = p.Do("wait 2; click Options; look");
			Assert.Contains("[button] DoF: OFF", screen);
			Assert.Contains("[button] SSAO: ON", screen);
			Assert.Contains("[button] Shadows: hard", screen);
			Assert.Contains("[slider] 0.4", screen);
			Assert.Equal(1280, Screen.width);
			p.Do("click <BACK; click newGame; click GAMER; wait 9");
			Camera cam = Camera.main;
			Assert.False(cam.GetComponent<DepthOfField34>().enabled);
			Assert.False(cam.GetComponent<BloomAndLensFlares>().enabled);
			Assert.True(cam.GetComponent<SSAOEffect>().enabled);
			Assert.False(cam.GetComponent<GrayscaleEffect>().enabled);
			Assert.Equal(7, QualitySettings.GetQualityLevel());
			Assert.Equal(2, QualitySettings.masterTextureLimit);
			Assert.Equal(AnisotropicFiltering.Disable, QualitySettings.anisotropicFiltering);
			Assert.Equal(LightShadows.Hard, Play.Find<Light>("flashlight").shadows);
			Assert.Equal(0.4f, AudioListener.volume);
		}
	}

	[Fact]
	public void ControlsListTheKeysAndBackReturnsToTheScreenTheyCameFrom() {
		using (Play p = new Play()) {
			string controls = p.Do("wait 2; click Options; click VIEW CONTROLS; look");
			Assert.Contains("[box] Move: WASD/Arrows", controls);
			Assert.Contains("[box] Folder view: Tab", controls);
			Assert.Contains("[box] Options", p.Do("click <BACK; look"));
			Assert.Contains("[box] Who are you?", p.Do("click <BACK; click newGame; click VIEW CONTROLS; click <BACK; look"));
		}
	}

	[Fact]
	public void ExtrasStayLockedUntilEarnedThenToggleAndShowTheFoundPhotos() {
		using (Play p = new Play()) {
			string locked = p.Do("wait 2; click Extras");
			Assert.Equal(3, locked.Split('\n').Count(l => l.StartsWith("[button] ???")));
			Assert.Equal(6, locked.Split('\n').Count(l => l.StartsWith("[button] noPhoto")));
		}
		using (Play p = new Play("EXTRAS_hud=1", "EXTRAS_blackwhite=2", "EXTRAS_lamp=1", "photo02=1")) {
			string open = p.Do("wait 2; click Extras; click HUD: OFF; look");
			Assert.Contains("[button] HUD: ON\n[button] Black&White Filter: ON\n[button] Oil lamp: OFF\n[button] noPhoto\n[button] photo02\n", open.Replace("\r", ""));
			Assert.Equal("2", p.Pref("EXTRAS_hud"));
			Assert.Contains("no button photo01", p.Do("click photo01"));
			string photo = p.Do("click photo02; look");
			Assert.Contains("[box] photo02\n[button] <BACK", photo.Replace("\r", ""));
			Assert.Contains("[button] HUD: ON", p.Do("click <BACK; look"));
		}
	}

	[Fact]
	public void CreditsAndLeaveGoBackAndLeavingAnywayQuits() {
		using (Play p = new Play()) {
			Assert.Contains("[box] STUDIO TEAM", p.Do("wait 2; click Credits; look"));
			Assert.Contains(MainMenu, p.Do("click <BACK; look").Replace("\r", ""));
			Assert.Contains("[box] It's not so simple...", p.Do("click Leave; look"));
			Assert.Contains(MainMenu, p.Do("click <BACK; look").Replace("\r", ""));
			Assert.False(Engine.quit);
			Assert.Contains("quit", p.Do("click Leave; click I want to leave anyway..."));
		}
	}

	[Fact]
	public void TheMenuDrawsTheCustomCursorAtTheMouse() {
		using (Play p = new Play()) {
			Assert.Contains("[texture] cursor at 512, 696", p.Do("wait 2; look"));
			Assert.Contains("[texture] cursor at 542, 656", p.Do("mouse 30 40; look"));
			Assert.True(Screen.showCursor);
		}
	}
}
