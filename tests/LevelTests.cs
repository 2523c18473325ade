using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	const string ToTheDoors = "mouse 6 0; hold W 1.6; mouse -6 0; ";

	[Fact]
	public void WalkingMovesThePlayerWhereItFacesTheMouseTurnsItAndSprintingSpeedsTheFootsteps() {
		using (Play p = Play.Level("GAMER")) {
			p.Do("look; hold W 3");
			Assert.Equal(15, Play.At("PLAYER").z, 1);
			int walking = p.Played("footstepDirt");
			p.Do("mouse 6 0; hold Right+Shift 3");
			Play.Near(0, -15, Play.At("PLAYER"));
			Assert.InRange(p.Played("footstepDirt"), walking + 2, 100);
			Assert.Equal(characterMovementState.idle, player.instance._state);
		}
	}

	[Fact]
	public void EscapeStopsTimeShowsPauseAndItsButtonsAndPlaysMusicUntilResumed() {
		using (Play p = Play.Level("GAMER")) {
			string paused = p.Do("key Escape; look");
			int seconds = SL_Game.instance.actualSeconds;
			paused += p.Do("wait 3; look");
			Assert.Contains("[button] Resume\n[button] GiveUp\n[button] (SYSTEM)", paused.Replace("\r", ""));
			Assert.Contains("[text] PAUSE", paused);
			Assert.Contains("[sound] menuIdle", paused);
			Assert.Equal(seconds, SL_Game.instance.actualSeconds);
			Assert.False(Play.Find<MouseLook>("PLAYER").enabled);
			p.Do("click Resume; wait 2");
			Assert.Equal(seconds + 2, SL_Game.instance.actualSeconds);
			Assert.True(Play.Find<MouseLook>("PLAYER").enabled);
			Assert.InRange(Play.Find<AudioSource>("sourceA").volume, 0, 0.9f);
			p.Do("key Escape; key Escape");
			Assert.Equal(1, Time.timeScale);
			Assert.Contains("scene: SL_menu", p.Do("key Escape; click GiveUp"));
			p.Do("click newGame; click GAMER; wait 9");
			Assert.Contains("quit", p.Do("key Escape; click (SYSTEM)"));
		}
	}

	[Fact]
	public void FTogglesTheFlashlightTheWheelSetsItsStrengthAndOnGamerItsBatteryRunsDownAndDims() {
		using (Play p = Play.Level("GAMER")) {
			Light light = Play.Find<Light>("flashlight");
			SL_flashLight flashlight = SL_flashLight.instance;
			p.Do("wait 0.5; key F");
			float full = light.intensity;
			Assert.False(light.enabled);
			int energy = flashlight.energy;
			p.Do("wait 2");
			Assert.Equal(energy, flashlight.energy);
			p.Do("key F; wait 2");
			Assert.True(light.enabled);
			Assert.InRange(flashlight.energy, energy - 18, energy - 14);
			p.Do("scroll -0.5; wait 0.3");
			Assert.Equal(full / 2, light.intensity, 3);
			flashlight.energy = 50;
			p.Do("wait 0.3");
			Assert.Equal(full / 2 * flashlight.energy * 0.01f, light.intensity, 3);
		}
	}

	[Fact]
	public void OnNoobTheFlashlightNeverDims() {
		using (Play p = Play.Level("NOOB")) {
			p.Do("wait 0.5");
			float full = Play.Find<Light>("flashlight").intensity;
			SL_flashLight.instance.energy = 50;
			p.Do("wait 1");
			Assert.Equal(full, Play.Find<Light>("flashlight").intensity);
		}
	}

	[Fact]
	public void WithTheOilLampOnTheFlashlightIsABlinkingLamp() {
		using (Play p = Play.Level("GAMER", "EXTRAS_lamp=2")) {
			Light light = Play.Find<Light>("flashlight");
			Assert.Equal(LightType.Point, light.type);
			Assert.Equal(15, light.range);
			Assert.True(Play.Find<SL_lightBlinker>("flashlight").enabled);
			float[] seen = Enumerable.Range(0, 10).Select(i => { p.Do("wait 0.02"); return light.intensity; }).ToArray();
			Assert.True(seen.Distinct().Count() > 1);
		}
	}

	[Fact]
	public void TabOpensTheBookOnceAvailableAndTheWheelTurnsWithinTheFoundPages() {
		using (Play p = Play.Level("GAMER")) {
			SL_fileBook book = SL_fileBook.instance;
			p.Do("key Tab");
			Assert.False(book.opened);
			p.Pages(3);
			Assert.True(book.opened);
			p.Do("key Tab; wait 1");
			Assert.False(book.opened);
			Assert.InRange(book.animation["close"].normalizedTime, 1, 1.1f);
			p.Do("key Tab; scroll -1");
			Assert.Equal("page02", SL_Game.instance.bookPageMaterial.mainTexture.name);
			p.Do("scroll -1; scroll -1");
			Assert.Equal(0, SL_Game.instance.currentPage);
			p.Do("scroll 1; scroll 1; scroll 1");
			Assert.Equal("page03", SL_Game.instance.bookPageMaterial.mainTexture.name);
		}
	}

	[Fact]
	public void TheFirstDoorsSayTheCarLineUntilTheKeyIsHeldThenOpenAndClose3SecondsAfterThePlayerLeaves() {
		using (Play p = Play.Level("GAMER")) {
			SL_doorsState door = Play.Find<SL_doorsState>("firstDoors");
			string locked = p.Do(ToTheDoors + "hold W 1.6; key E; wait 0.5; look");
			Assert.Contains("[text] \"I should inspect the car before entering this place...\"", locked);
			Assert.False(door.opened);
			SL_Game.instance.addItem(new item { name = "beginKey", pawnName = "beginKey" });
			p.Do("key E; wait 1.1");
			Assert.True(door.opened);
			Assert.InRange(door.animation["doorOpen"].normalizedTime, 1, 1.1f);
			p.Do("hold S 1; wait 2.2");
			Assert.InRange(door.animation["doorOpen"].normalizedTime, 1, 1.1f);
			p.Do("wait 1.3");
			Assert.InRange(door.animation["doorOpen"].normalizedTime, -0.1f, 0);
			p.Do("hold W 1; key E; hold S 1; hold W 1; key E; wait 3.5");
			Assert.True(door.opened);
			Assert.InRange(door.animation["doorOpen"].normalizedTime, 1, 1.1f);
		}
	}

	[Fact]
	public void APlainDoorOpensWithoutAKeyAndThePowerStationDoorIsLocked() {
		using (Play p = Play.Level("GAMER")) {
			p.Do(ToTheDoors + "hold W 3.6; key E");
			Assert.True(Play.Find<SL_doorsState>("door").opened);
			Assert.Contains("[text] Locked...", p.Do("hold W 2; key E; wait 0.5; look"));
			Assert.False(Play.Find<SL_doorsState>("powerStationDoor").opened);
		}
	}

	[Fact]
	public void SlenderChasesWhenSeenNearTheNoiseGrowsAndHisTouchKillsAndBringsTheMenu8SecondsLater() {
		using (Play p = Play.Level("GAMER")) {
			DistortionAndNoise noise = Camera.main.GetComponent<DistortionAndNoise>();
			p.Do("hold W+Shift 7.5; wait 2.9");
			Assert.Equal(100, Play.At("SLENDER").z);
			float far = noise.grainIntensityMax;
			p.Do("wait 1");
			Assert.InRange(Play.At("SLENDER").z, 80, 99);
			Assert.True(noise.grainIntensityMax > far);
			p.Do("wait 2.5");
			Assert.False(SL_Game.instance.alive);
			Assert.Contains("[played] catchSound", p.Do("wait 1; look"));
			Assert.Equal(9, Camera.main.fieldOfView);
			Assert.True(Vector3.Angle(Camera.main.transform.forward, Play.At("head") - Camera.main.transform.position) < 5);
			Assert.Contains("scene: SL_menu", p.Do("wait 7"));
		}
	}

	[Fact]
	public void SlenderComesFromBehindWhenTheCameraTurnsAwayFromHim() {
		using (Play p = Play.Level("GAMER")) {
			p.Do("hold W+Shift 7.5; wait 1; mouse 12 0; wait 1.2");
			Play.Near(0, 77, Play.At("SLENDER"));
		}
	}

	[Fact]
	public void SlenderHauntsByLotteryOnTheKeyAndHidesSpiesTricksAndFaces() {
		using (Play p = Play.Level("GAMER")) {
			Play.Near(0, 100, Play.At("SLENDER"));
			Assert.Contains("lottery haunt", p.Do("key SLENDER"));
			SL_slender slender = SL_slender.instance;
			DistortionAndNoise noise = Camera.main.GetComponent<DistortionAndNoise>();
			slender.haunt("SPY");
			Play.Near(0, -10, Play.At("SLENDER"));
			slender.haunt("TRICK");
			Assert.Equal(10, noise.grainIntensityMax);
			p.Do("wait 1.1");
			Assert.True(noise.grainIntensityMax < 1);
			slender.haunt("FACE");
			Play.Near(0, 30, Play.At("SLENDER"));
			p.Do("hold W 0.2");
			slender.haunt("HIDE");
			Assert.Contains("Im visible for player - cant trick!", p.Output);
			Assert.Equal(30, Play.At("SLENDER").z);
		}
		using (Play p = Play.Level("GAMER")) {
			p.Pages(1);
			UnityEngine.Random.seed = 27;
			Assert.Contains("lottery haunt", p.Do("wait 10"));
		}
	}

	[Fact]
	public void InsideABuildingSlenderTakesAnUnseenSpot() {
		using (Play p = Play.Level("GAMER")) {
			p.Do(ToTheDoors + "hold W 8");
			SL_slender.instance.haunt("SPY");
			Assert.Equal(100, Play.At("SLENDER").z);
			SL_slender.instance.agro = 20;
			SL_slender.instance.haunt("SPY");
			Play.Near(Play.At("SLENDER").x < 8 ? 6 : 10, 44, Play.At("SLENDER"));
			SL_homeSlenderSpot[] spots = GameObject.Find("buildingSpots").GetComponentsInChildren<SL_homeSlenderSpot>();
			spots[0].transform.position = spots[1].transform.position = new Vector3(8, 0, 60);
			spots[2].transform.position = new Vector3(8, 0, 30);
			for (int i = 0; i < 5; i++) SL_slender.instance.haunt("SPY");
			Play.Near(8, 30, Play.At("SLENDER"));
		}
	}

	[Fact]
	public void TheDeathTriggerShowsItsMessageFadesToBlackAndReturnsToTheMenu() {
		using (Play p = Play.Level("GAMER")) {
			string fall = p.Do("mouse 6 0; hold W 6; wait 1; look");
			Assert.Contains("[text] You felt to deatH", fall);
			Assert.Contains("[played] dieFX", fall);
			Assert.False(SL_Game.instance.alive);
			Assert.Equal(60, Camera.main.fieldOfView);
			Play.Near(1, 0, Camera.main.transform.forward);
			Assert.DoesNotContain("scene: SL_menu", p.Do("wait 7.5"));
			Assert.True(Play.Find<Renderer>("darkScreen").material.color.a > 0.9f);
			Assert.Contains("scene: SL_menu", p.Do("wait 1.5"));
		}
	}

	[Fact]
	public void GamerBeginsInTheRainyEveningWithLightningAndParanormalAtNightWithNone() {
		using (Play p = Play.Level("GAMER")) {
			SL_weatherMaster weather = SL_weatherMaster.instance;
			Assert.Equal(weather.eveningSkyColor + "", weather.skyMaterial.GetColor("_Tint") + "");
			Assert.Equal(1000, Play.Find<ParticleSystem>("rain").emissionRate);
			Assert.Equal(1, weather.rainAmbient.volume);
			Assert.Equal(0.15f, weather.suns.sunShaftIntensity);
			UnityEngine.Random.seed = 4;
			p.Do("wait 20");
			Assert.Equal(4, Play.Find<Light>("lightning").intensity);
		}
		using (Play p = Play.Level("PARANORMAL")) {
			SL_weatherMaster weather = SL_weatherMaster.instance;
			Assert.Equal(weather.nightSkyColor + "", weather.skyMaterial.GetColor("_Tint") + "");
			Assert.Equal(weather.nightTerrainColor + "", weather.CTS.rimColor + "");
			Assert.Equal(0, Play.Find<ParticleSystem>("rain").emissionRate);
			Assert.Equal(1, weather.forestAmbient.volume);
			p.Do("wait 20");
			Assert.Equal(1, Play.Find<Light>("lightning").intensity);
		}
	}

	[Fact]
	public void ABuildingZoneChangesFootstepsAmbienceAndSpotsAndItsResetZoneUndoesThat() {
		using (Play p = Play.Level("GAMER")) {
			p.Do(ToTheDoors + "hold W 8");
			Assert.True(SL_Player.instance.insideBuilding);
			Assert.Equal(2000, Play.Find<AudioLowPassFilter>("sourceC").cutoffFrequency);
			Assert.NotNull(GameObject.Find("spot"));
			Assert.NotNull(GameObject.Find("buildingLight"));
			Assert.Equal(0, Play.Find<ParticleSystem>("rain").emissionRate);
			p.Do("look; hold W 1.5");
			Assert.True(p.Played("footstepWood") > 0);
			p.Do("hold W 0.5");
			Assert.False(SL_Player.instance.insideBuilding);
			Assert.Equal(22000, Play.Find<AudioLowPassFilter>("sourceC").cutoffFrequency);
			Assert.Null(GameObject.Find("spot"));
			Assert.Equal("footstepDirt", SL_Player.instance.footstepDirt.name);
		}
	}

	[Fact]
	public void WithTheHudOnTheTimerCountsAndTheBatteryFollowsTheEnergyElseItIsRemoved() {
		using (Play p = Play.Level("GAMER", "EXTRAS_hud=2", "EXTRAS_blackwhite=2")) {
			Assert.True(Camera.main.GetComponent<GrayscaleEffect>().enabled);
			Assert.Contains("[text] 0:3 [Playing]", p.Do("wait 1.9; look"));
			Assert.Contains("[text] 0:3 [Paused] < >", p.Do("key Escape; wait 2; look"));
			Assert.Equal("battery03", Play.Find<Renderer>("battery").material.mainTexture.name);
			SL_flashLight.instance.energy = 4500;
			p.Do("wait 0.1");
			Assert.Equal("battery01", Play.Find<Renderer>("battery").material.mainTexture.name);
			Assert.Contains("[text] 1:0 [Playing]", p.Do("key Escape; wait 57; look"));
		}
		using (Play p = Play.Level("GAMER", "EXTRAS_hud=1")) {
			Assert.Null(GameObject.Find("extrasGUI"));
		}
	}

	[Fact]
	public void TheLampFlickersWithSparksAndSoundAndMayBurnOutWhenPassed() {
		using (Play p = Play.Level("GAMER")) {
			SL_dynamicLight lamp = Play.Find<SL_dynamicLight>("lamp");
			Light light = lamp._light;
			Color[] seen = Enumerable.Range(0, 20).Select(i => { p.Do("wait 0.02"); return light.color; }).ToArray();
			Assert.Equal(new[] { Color.white, lamp.lowEnergyColor }, seen.Distinct().OrderBy(c => -c.r));
			Assert.True(lamp.sparkles.particleCount > 0);
			Assert.True(p.Played("sparks") > 5);
			lamp.burnChance = 100;
			p.Do(ToTheDoors + "hold W 11");
			Assert.Equal(10, light.intensity);
			p.Do("wait 0.4");
			Assert.Null(GameObject.Find("lampLight"));
			Assert.True(p.Played("lampBurn") == 1);
		}
	}

	[Fact]
	public void TheRandomGoalKeepsOneOfItsPages() {
		using (Play p = Play.Level("GAMER")) {
			Assert.Single(new[] { "page13a", "page13b", "page13c" }.Where(n => GameObject.Find(n) != null));
		}
	}

	[Fact]
	public void MessagesFadeInAndOutAndTheScreenFadesFromBlackAndDimsWhilePaused() {
		using (Play p = Play.Level("GAMER")) {
			Assert.True(Play.Find<Renderer>("darkScreen").material.color.a > 0.3f);
			p.Do("wait 5");
			Assert.True(Play.Find<Renderer>("darkScreen").material.color.a < 0.05f);
			p.Pages(1);
			p.Do("wait 0.1");
			Color line = Play.Find<Renderer>("characterText").material.color;
			Assert.InRange(line.a, 0.01f, 0.5f);
			p.Do("wait 5");
			Assert.Equal(1, Play.Find<Renderer>("characterText").material.color.a, 2);
			Assert.DoesNotContain("[text] \"Let's see", p.Do("wait 4; look"));
			p.Do("key Escape; wait 2");
			Assert.True(Play.Find<Renderer>("pauseBG").material.color.a > 0.3f);
			p.Do("key Escape; wait 4");
			Assert.True(Play.Find<Renderer>("pauseBG").material.color.a < 0.1f);
		}
	}
}
