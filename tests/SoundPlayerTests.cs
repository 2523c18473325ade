using System.Linq;
using UnityEngine;
using Xunit;

public class SoundPlayerTests
{
	[Fact]
	public void ChannelsPlayInTurnSkipLockedOnesAndPlayAClipOnceAtATime() {
		using (Play p = new Play()) {
			p.Do("wait 0.1");
			IE_SoundPlayer s = IE_SoundPlayer.instance;
			AudioClip a = new AudioClip("a"), b = new AudioClip("b");
			s.channels[2].locked = true;
			s.channels[2].audioLowPassFilter.enabled = true;
			s.playSound(a, 0.5f, null, false, false, false, 1);
			s.playSound(b, 1, Play.Find<Transform>("SL_preloader"), true, true, false, 1.2f);
			s.playSound(a, 1, null, false, false, true, 1);
			s.playSound(b, -1, null, false, false, false, 1);
			Assert.Equal(new[] { "a", "b", null, "b", null }, s.channels.Take(5).Select(c => c.source.clip?.name));
			Assert.True(s.channels[1].locked && s.channels[1].source.loop);
			Assert.Equal(0.5f, s.channels[0].source.volume);
			Assert.Equal(MADmusicPlayer.Instance.maxSFXVolume, s.channels[3].source.volume);
			Assert.True(s.channels[2].audioLowPassFilter.enabled);
			Assert.True(s.isNowPlaying(b));
			s.stopSound(b);
			Assert.False(s.isNowPlaying(b) || s.channels[1].locked);
		}
	}

	[Fact]
	public void AdvancedOptionsSetTheFiltersAndRangesByDistance() {
		using (Play p = new Play()) {
			new GameObject("ears").AddComponent<IE_AudioListener>();
			GameObject source = new GameObject("source");
			source.transform.position = new Vector3(0, 0, 25);
			p.Do("wait 0.1");
			IE_SoundPlayer s = IE_SoundPlayer.instance;
			IE_AudioAdvancedOptions o = new IE_AudioAdvancedOptions { id = "far", minRange = 5, maxRange = 45, reverbFilterEnabled = true,
				dryLevel = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, -2)), reverbLevel = new AnimationCurve(new Keyframe(0, -1), new Keyframe(1, 0)) };
			s.playSound(new AudioClip("far"), 1, source.transform, false, false, false, 1, o);
			audioChannel c = s.channels[0];
			Assert.False(c.audioLowPassFilter.enabled);
			Assert.True(c.audioReverbFilter.enabled);
			Assert.Equal(-1000, c.audioReverbFilter.dryLevel, 1);
			Assert.Equal(-500, c.audioReverbFilter.reverbLevel, 1);
			Assert.Equal(45, c.source.maxDistance);
			Assert.Equal(25, c.source.transform.position.z);
			s.playSound(new AudioClip("near"), 1, null, false, false, false, 1, new IE_AudioAdvancedOptions());
			Assert.False(s.channels[1].audioReverbFilter.enabled);
			Assert.Equal(50, s.channels[1].source.maxDistance);
		}
	}
}
