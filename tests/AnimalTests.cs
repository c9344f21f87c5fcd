/*
 * Plays the in-game animals with typed commands after tapping Play, and checks their setup, AI
 * switching, hits, deaths, respawns, eating, attacks on the player, regeneration, joining the clan
 * and calls. Each test gets a fresh scene and reset UserPrefs from GameTest's constructor. Tests
 * that set IsTutorialFinished before Play skip the tutorial, while the others run inside it. Game
 * time is moved on with "wait" commands, which is how tests get past the one-second hit guard and
 * the removal and respawn delays.
 */
using System.Collections.Generic;
using System.Linq;
using BehaviorDesigner.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using UnityStandardAssets.Utility;
using Xunit;

public class AnimalTests : GameTest
{
	[Fact]
	public void SetUpCopiesTheValuesAimsTheTreesAndLeavesTheAiOff()
	{
		Play();
		Charactor deer = Get<Charactor>("Deer");
		BehaviorTree tree = Get<BehaviorTree>("Deer");
		// A fresh deer starts with full health of 1 and one spare health pack.
		Assert.Equal((1f, 1), (deer.getHealth(), deer.getHealthPack()));
		Assert.Equal(Find("Player"), tree.GetVariable("PlayerTarget").GetValue());
		Assert.Equal(new[] { "DeerArea", "Cube" }, ((List<GameObject>)tree.GetVariable("WalkArea").GetValue()).Select(g => g.name));
		// The behaviour tree, animator and navigation agent all start switched off.
		Assert.False(tree.enabled || Get<Animator>("Deer").enabled || Get<NavMeshAgent>("Deer").enabled);
		Assert.Equal(Find("Player"), Get<Charactor>("Lion").EnemeyAI.GetVariable("PlayerTarget").GetValue());
	}

	[Fact]
	public void PlayerInRangeSwitchesTheAiOnAndLeavingSwitchesItOff()
	{
		Play();
		Charactor deer = Get<Charactor>("Deer");
		Run("enter Deer Player");
		Assert.True(deer.IsAiActive && Get<BehaviorTree>("Deer").enabled && Get<Animator>("Deer").enabled && Get<NavMeshAgent>("Deer").enabled);
		Run("exit Deer Player");
		Assert.False(deer.IsAiActive || Get<BehaviorTree>("Deer").enabled || Get<Animator>("Deer").enabled || Get<NavMeshAgent>("Deer").enabled);
		// Another animal entering does not count, and once the deer is dead even the player
		// entering leaves its AI off.
		Run("enter Deer Lion", "Deer QuickDeath", "enter Deer Player");
		Assert.False(deer.IsAiActive);
	}

	[Fact]
	public void HitTakesHealthOnceASecondGivesXpAndSparePacksRefill()
	{
		Play();
		Charactor deer = Get<Charactor>("Deer");
		Run("Deer gethit 0.25");
		Assert.Equal(0.75f, deer.getHealth());
		Assert.InRange(UserPrefs.CurrentLevelXP, 3, 6);
		Assert.Equal(0.875f, Get<Image>("Bar").fillAmount);
		// With no wait in between, this hit falls inside the one-second guard and takes nothing.
		Run("Deer gethit 0.25");
		Assert.Equal(0.75f, deer.getHealth());
		// Once the guard has passed, a full hit empties the 0.75 left, and the spare pack brings
		// it back to 1, leaving no packs and the deer alive.
		Run("wait 1", "Deer gethit 1");
		Assert.Equal((1f, 0, false), (deer.getHealth(), deer.getHealthPack(), deer.IsDeath));
		Run("wait 2");
		Assert.False(Exists("EnemyHealthBar(Clone)"));
	}

	[Fact]
	public void KilledAnimalIsACorpseThatRespawnsAtItsAreaAfterEightSeconds()
	{
		UserPrefs.IsTutorialFinished = true;
		Play();
		// The first full hit is used up by the spare pack; the second, a second later, kills,
		// since no pack is left.
		Run("Deer gethit 1", "wait 1", "Deer gethit 1");
		Assert.Equal("Dead", Find("Deer").tag);
		Assert.True(Get<Rigidbody>("Deer").isKinematic);
		Assert.InRange(UserPrefs.CurrentLevelXP, 26, 32);
		// The corpse stays until eight seconds have passed. Only then does a new deer appear,
		// found as the last object named Deer, untagged and at (10, 0, 10).
		Run("wait 7.9");
		Assert.Single(Engine.Objects, g => g.name == "Deer");
		Run("wait 0.1");
		GameObject newDeer = Engine.Objects.Last(g => g.name == "Deer");
		Assert.Equal(("Untagged", new Vector3(10, 0, 10)), (newDeer.tag, newDeer.transform.position));
	}

	[Fact]
	public void KilledLionMayJoinTheClanButTheBossDiesForTenfoldXp()
	{
		UserPrefs.IsTutorialFinished = true;
		Play();
		// One full hit defeats the lion, which is tagged JoinClan instead of Dead and keeps a
		// non-kinematic body.
		Run("Lion gethit 1");
		Assert.Equal("JoinClan", Find("Lion").tag);
		Assert.False(Get<Rigidbody>("Lion").isKinematic);
		int xp = UserPrefs.CurrentLevelXP;
		// The boss needs two hits of 2 a second apart; its XP gain is measured from xp and checked
		// against a range.
		Run("WolfMaleBoss gethit 2", "wait 1", "WolfMaleBoss gethit 2");
		Assert.Equal("Dead", Find("WolfMaleBoss").tag);
		Assert.InRange(UserPrefs.CurrentLevelXP - xp, 226, 232);
		// A boss kill switches the camera's screen overlay off and zeroes its follow rotation.
		Assert.False(Get<ScreenOverlay>("Main Camera").enabled);
		Assert.Equal(0, Get<SmoothFollow>("Main Camera").RotationY);
		Run("wait 3");
		Assert.False(Exists("WolfMaleBoss"));
	}

	[Fact]
	public void PowerHitsIgnoreTheHitGuardAndKnowTheBossByItsTag()
	{
		UserPrefs.IsTutorialFinished = true;
		Play();
		// Two power hits with no wait both land, unlike gethit.
		Run("Lion getPowerhit 0.5", "Lion getPowerhit 0.5");
		Assert.Equal("JoinClan", Find("Lion").tag);
		Run("WolfMaleBoss getPowerhit 2", "WolfMaleBoss getPowerhit 2");
		Assert.Equal("Dead", Find("WolfMaleBoss").tag);
		Run("wait 0.1");
		Assert.False(Exists("EnemyHealthBar(Clone)"));
	}

	[Fact]
	public void TutorialEndsWithAKillAndAnElectricAttack()
	{
		Play();
		// Without IsTutorialFinished set, the kill advances the tutorial to its electric-attack
		// step, showing 20 XP at level 1.
		Run("Deer gethit 1", "wait 1", "Deer gethit 1");
		Assert.True(UserPrefs.AttackAnimalTutorial);
		Assert.Equal(1, UserPrefs.TutorialQuestNumber);
		Assert.Equal(TutorialManager.TutorialState.UseElectricAttack, Get<TutorialManager>("TutorialManager").Tutorial);
		Assert.Equal(("20", "1"), (Get<Text>("Xp").text, Get<Text>("Level").text));
		Run("Quest SetActive false", "QuestComplete OnButtonPress QuestCompleteCross", "wait 9");
		Assert.True(Find("Quest").activeSelf);
		Assert.Single(Engine.Objects, g => g.name == "Deer");
		Run("Lion QuickDeath");
		Assert.True(UserPrefs.UseElectricAttackTutorial && UserPrefs.IsTutorialFinished);
		Assert.Equal("Dead", Find("Lion").tag);
		// This call throws away earlier output, so the next check sees only what the last button
		// press printed.
		Printed();
		Run("QuestComplete OnButtonPress QuestCompleteCross");
		Assert.Contains("[level] 1 loaded", Printed());
		Assert.Equal(100, UserPrefs.TutorialQuestNumber);
	}

	[Fact]
	public void OnlyACorpseIsEatenAndItGoesWhenUsedUp()
	{
		Play();
		Charactor deer = Get<Charactor>("Deer");
		// Eating a living deer does nothing; after QuickDeath the first bite leaves one dead pack
		// and keeps the Dead tag.
		Run("Deer EatObject", "Deer QuickDeath", "Deer EatObject");
		Assert.Equal(("Dead", 1), (deer.tag, deer.DeadPack));
		Run("Deer EatObject");
		Assert.Equal("Untagged", deer.tag);
		Assert.False(Find("Eat").activeSelf || Find("Grab").activeSelf || Get<Rigidbody>("Deer").isKinematic);
		Run("wait 2");
		// Assert.False works here because a destroyed Object converts to false.
		Assert.False(deer);
	}

	[Fact]
	public void AttacksKillThePlayerAndTheFreeReviveBringsHimBack()
	{
		Play();
		Controller player = Get<Controller>("Player");
		Run("Deer Attack");
		// Each attack takes 10 of the player's 100 health, so ten attacks kill him.
		Assert.Equal(90f, player.getHealth());
		Run(Enumerable.Repeat("Deer Attack", 9).ToArray());
		Assert.Equal("deadPlayer", player.tag);
		Run("Revive resurrectForFree");
		Assert.Equal(("Player", 100f), (player.tag, player.getHealth()));
		Assert.DoesNotContain(Engine.Objects, g => g.CompareTag("PopUp"));
	}

	[Fact]
	public void WoundedAnimalRegeneratesEverySecondUpToItsHealth()
	{
		Play();
		Charactor deer = Get<Charactor>("Deer");
		// No regeneration by 0.9 seconds; by 1.1 seconds one step of 0.01 has been added, and
		// sixty more seconds cap it at 1.
		Run("Deer gethit 0.5", "wait 0.9");
		Assert.Equal(0.5f, deer.getHealth());
		Run("wait 0.2");
		Assert.Equal(0.51f, deer.getHealth(), 3);
		Run("wait 60");
		Assert.Equal(1f, deer.getHealth());
	}

	[Fact]
	public void DefeatedLionJoinsAsASavedPartner()
	{
		UserPrefs.IsTutorialFinished = true;
		Play();
		// The lion is replaced by a female partner named from Constants.Lion_Names and saved as
		// JSON under its DataKey.
		Run("Lion gethit 1", "Lion JoinClan");
		Controller partner = Engine.Objects.Single(g => Constants.Lion_Names.Contains(g.name)).GetComponent<Controller>();
		Assert.Equal((partner.name, true), (partner.Name, partner.isFemale));
		Assert.Equal(partner.Name, JsonUtility.FromJson<PlyerSaveData>(PlayerPrefs.GetString(partner.DataKey)).Name);
		Assert.True(PlayerPrefs.HasKey("Player"));
		Assert.False(Exists("Lion"));
		// Fifteen boss clones joining must give sixteen distinct DataKeys, so no partner's save
		// overwrites another.
		foreach (int i in Enumerable.Range(0, 15))
			((GameObject)Object.Instantiate(Find("WolfMaleBoss"))).GetComponent<Charactor>().JoinClan();
		Assert.Equal(16, Engine.Objects.Where(g => Constants.Lion_Names.Contains(g.name)).Select(g => g.GetComponent<Controller>().DataKey).Distinct().Count());
	}

	[Fact]
	public void AnimalsCallByNameOnceAtATimeAndNotUnderAPopUp()
	{
		Play();
		// A second passes between calls, and Printed() clears earlier output before each check.
		Run("wait 1");
		Printed();
		Run("Deer PlaySound");
		Assert.Contains("[audio] GamePlayEffects plays Deer", Printed());
		Run("wait 1", "Lion PlaySound");
		string printed = Printed();
		Assert.Contains("plays LionRoar", printed);
		Assert.DoesNotContain("plays Lioness", printed);
		// With the Quit pop-up spawned, the deer stays silent.
		Run("wait 1", "spawn UI/Quit", "Deer PlaySound");
		Assert.DoesNotContain("plays Deer", Printed());
	}
}
