/*
 * Tests the game world through the GameTest harness, driving objects with text commands passed to
 * Run and checking Printed output, PlayerPrefs, UserPrefs and component state. The tests cover
 * sound muting, volume, boss music, wolf pack setup, XP levelling and quest completion.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BehaviorDesigner.Runtime;
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
	[Fact]
	public void SoundSettingsAreStoredInvertedAndMuteTheirSources()
	{
		SoundManager sound = Get<SoundManager>("SoundManager");
		Run("SoundManager MuteSound", "wait 1");
		Printed();
		Run("SoundManager playAnimalSound Deer");
		Assert.Contains("plays Deer (muted)", Printed());
		// Muting sound leaves isSound at 1, so the stored flag reads inverted.
		Assert.Equal(1, PlayerPrefs.GetInt("isSound"));
		Run("SoundManager UnMuteSound", "SoundManager MuteMusic");
		Assert.Equal((false, true, true), (sound.gamePlayEffectsSource.mute, sound.BackgroundSoundSource.mute, UserPrefs.isMusic));
		Run("SoundManager UnMuteMusic");
		Assert.False(sound.BackgroundSoundSource.mute || UserPrefs.isMusic);
		Run("SoundManager MuteMusic");
		Engine.Clear();
		Scenes.Start();
		Run("SoundManager UnMuteMusic");
		Assert.True(Get<SoundManager>("SoundManager").BackgroundSoundSource.isPlaying);
	}

	[Fact]
	public void VolumeReachesEverySourceButLoudWeatherIsCapped()
	{
		Play();
		UserPrefs.isSound = true;
		Run("SoundManager GetAllOtherSoundEffect");
		Assert.True(Get<AudioSource>("RainSound").mute);
		Assert.False(Get<AudioSource>("BackgroundMusic").mute);
		Run("SoundManager setAllVolume 0.3");
		// At 0.3 rain expects 0.4 while the other sources follow the value; at 0.2 rain follows it
		// too.
		Assert.Equal((0.4f, 0.3f, 0.3f), (Get<AudioSource>("RainSound").volume, Get<AudioSource>("BossArena").volume, Get<AudioSource>("Run").volume));
		Run("SoundManager setAllVolume 0.2");
		Assert.Equal(0.2f, Get<AudioSource>("RainSound").volume);
	}

	[Fact]
	public void BossMusicPlaysWhileThePlayerIsInTheArena()
	{
		Play();
		AudioSource music = Get<AudioSource>("BossArena");
		// Entry by a non-player object must not start the music.
		Run("enter BossArena Deer");
		Assert.False(music.isPlaying);
		Run("enter BossArena Player", "wait 2");
		Assert.True(music.isPlaying);
		Run("exit BossArena Player");
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void WolfPackLeavesTheLeaderAndTheSecondLeadersTreeOutOfItsAgents()
	{
		Play();
		// Reads non-public instance fields of the WolfPack Behaviour through reflection.
		object Field(string name) => typeof(Behaviour).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Get<Behaviour>("WolfPack"));
		Assert.Equal(2, ((BehaviorTree)Field("secondaryLeaderBehaviorTree")).Group);
		// The agents list holds the secondary leader first, then the two ordinary wolves.
		Assert.Equal(new[] { "WolfSecond", "Wolf1", "Wolf2" }, ((List<BehaviorTree>)Field("agents")).Select(tree => tree.name));
		Assert.Equal(2, ((Dictionary<int, BehaviorTree>)Field("agentBehaviorTreeGroup")).Count);
	}

	[Fact]
	public void XpRaisesTheLevelThroughEachThresholdUpToTheLast()
	{
		Play();
		Run("LevelManager IncreaseInXp 99");
		Assert.Equal(0, UserPrefs.CurrentLevel);
		Printed();
		Run("LevelManager IncreaseInXp 151");
		Assert.Equal(2, UserPrefs.CurrentLevel);
		Assert.Contains("plays levelUp", Printed());
		Run("LevelManager IncreaseInXp 5000");
		// The stored XP is cumulative (99 + 151 + 5000 = 5250), while the level stops at 4.
		Assert.Equal((4, 5250), (UserPrefs.CurrentLevel, PlayerPrefs.GetInt("CurrentLevelXP")));
	}

	[Fact]
	public void KillOfTheActivitysAnimalCompletesTheQuest()
	{
		UserPrefs.IsTutorialFinished = true;
		Play();
		UserPrefs.InProcess = true;
		UserPrefs.ActivityName = "Lion";
		// Killing an animal other than ActivityName leaves the quest running.
		Run("Deer QuickDeath");
		Assert.True(UserPrefs.InProcess);
		Assert.False(Exists("QuestComplete(Clone)"));
		Run("Lion QuickDeath");
		Assert.Equal((false, ""), (UserPrefs.InProcess, UserPrefs.ActivityName));
		Assert.True(Exists("QuestComplete(Clone)"));
	}
}
