/*
 * Fights between the player's bike and a bot, with checks on damage, sounds, sparks, pushes,
 * knockouts and the windows and scene loads that follow. Duel builds the two bikes, either bare or
 * from the Game scene. It puts the bot one unit to the player's right, runs a frame and fills the
 * player and bot fields that every helper and assertion reads. Strike imitates an animation's
 * event pair on the rider, with one frame between Start and End, so a hit can be detected while
 * the limb is active. Tests that subscribe to GameEventManager remove their handler before
 * asserting.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CombatTests : EngineTest
{
	MotoController player, bot;

	/// <summary>The player's bike with a bot 1 to its right: the player's right limbs reach the bot's chest, the bot's left limbs the player's.</summary>
	void Duel(bool game = false)
	{
		if (game)
			Load("Game");
		else
			Engine.Build(() => { Scenes.Bike("Player", Vector3.zero, false); Scenes.Bike("Bot", Vector3.zero, true); });
		player = Find<UserController>();
		bot = Find<BotController>();
		// The bot is placed after both bikes exist, so it sits 1 unit right of the player whatever
		// position the scene gave it.
		bot.transform.position = player.transform.position + Vector3.right;
		Engine.Step();
	}

	static GameObject Rider(MotoController m) { return m.transform.Find("Rider").gameObject; }

	static HealthStatus Health(MotoController m) { return m.GetComponent<HealthStatus>(); }

	/// <summary>A strike as the animation sends it: the limb's Start event, a frame, its End event.</summary>
	static void Strike(MotoController m, string limb)
	{
		Rider(m).SendMessage(limb + "Start");
		Engine.Step();
		Rider(m).SendMessage(limb + "End");
	}

	static int State(MotoController m) { return Rider(m).GetComponent<Animator>().GetInteger("State"); }

	[Fact]
	public void BikesWithinReachAttackTowardEachOther()
	{
		Duel(true);
		Engine.RunFrames(2);
		// Each side is accepted in either of two states, so the check does not hang on which exact
		// frame the attack has reached.
		Assert.Contains(State(player), new[] { -2, 6 });
		Assert.Contains(State(bot), new[] { -1, 5 });
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void KickHurtsSoundsSparksAndPushesTheVictimAway()
	{
		Duel();
		Strike(player, "RightKick");
		Engine.RunFrames(10);
		// Health starts at 1 here and a kick takes 0.3, giving 0.7, compared to four decimal
		// places.
		Assert.Equal(0.7f, Health(bot).health, 4);
		Assert.Single(Rider(bot).transform.Find("Chest").GetComponent<AudioSource>().played);
		Assert.Equal(1, player.GetComponent<HitParticles>()._particleSystem.plays);
		// The bot started at x = 1, so x > 2 means the kick pushed it more than a further unit
		// away from the player.
		Assert.True(bot.transform.position.x > 2);
	}

	[Fact]
	public void CollisionWithAChestSparksOnlyAboveAFifthOfTopSpeedAndOnce()
	{
		Duel(true);
		Rigidbody spine = Health(bot).ragdollActivator.bones[0];
		spine.tag = "chest_bot";
		spine.gameObject.AddComponent<BoxCollider>();
		ParticleSystem sparks = player.GetComponent<HitParticles>()._particleSystem;
		// Bump sets the player's speed and puts the bot 0.6 to the right for one frame of contact.
		// It then moves the bot 5 further away for a frame, so the next Bump is a fresh contact.
		void Bump(float speed)
		{
			player.GetComponent<RMCRealisticMotorcycleController>().Speed = speed;
			bot.transform.position = player.transform.position + Vector3.right * 0.6f;
			Engine.Step();
			bot.transform.position += Vector3.right * 5;
			Engine.Step();
		}
		// At speed 15 no sparks play. Of the two bumps at 30, only the first adds a play.
		Bump(15);
		Assert.Equal(0, sparks.plays);
		Bump(30);
		Bump(30);
		Assert.Equal(1, sparks.plays);
	}

	[Fact]
	public void HitsInsideTwoSecondsOfAHitAreIgnored()
	{
		Duel();
		Strike(player, "RightPunch");
		// The kick comes about 1.9 s after the punch, inside the two-second window, and is
		// ignored, so health stays 0.8. After 0.1 s more the next punch takes another 0.2, giving
		// 0.6.
		Engine.RunSeconds(1.9f);
		Strike(player, "RightKick");
		Assert.Equal(0.8f, Health(bot).health, 4);
		Engine.RunSeconds(0.1f);
		Strike(player, "RightPunch");
		Assert.Equal(0.6f, Health(bot).health, 4);
	}

	[Fact]
	public void BotKnockedOutOnceRagdollsTopplesScreamsAndCountsAsDefeated()
	{
		Duel();
		int defeated = 0;
		GameEventManager.Alert count = () => defeated++;
		GameEventManager.enemyDefeated += count;
		// A punch takes 0.2, more than the 0.1 left, so the first strike knocks the bot out. The
		// second, 2 s later, must not count it as defeated again.
		Health(bot).health = 0.1f;
		Strike(player, "RightPunch");
		Engine.RunSeconds(2);
		Strike(player, "RightPunch");
		GameEventManager.enemyDefeated -= count;
		Assert.Equal(1, defeated);
		var rmc = bot.GetComponent<RMCRealisticMotorcycleController>();
		Assert.False(Rider(bot).GetComponent<Animator>().enabled || Health(bot).ragdollActivator.bones[0].isKinematic || rmc.enabled);
		// Knocked out, the bike loses its rotation locks and its centre of mass moves 10 to the
		// right, which tips it over.
		Assert.Equal(RigidbodyConstraints.None, rmc.rigid.constraints);
		Assert.Equal(Vector3.right * 10, rmc.COM.localPosition);
		// Exactly one clip plays on the bot's own source, although it was struck twice.
		Assert.Single(bot.GetComponent<AudioSource>().played);
	}

	[Fact]
	public void PlayerKnockedOutSendsResultZeroThenTheLoseWindowCloses()
	{
		Duel(true);
		int result = -1;
		GameEventManager.IntDelegate onResult = r => result = r;
		GameEventManager.finishResult += onResult;
		Health(player).health = 0.1f;
		// The bot's left punch reaches the player one unit to its left. Losing the last 0.1 health
		// sends finish result 0.
		Strike(bot, "LeftPunch");
		GameEventManager.finishResult -= onResult;
		Assert.Equal(0, result);
		LosePanelController lose = Find<LosePanelController>();
		// At 5.9 s the lose window's first door is still parked 1000 up. By 7.1 s every door and
		// button part sits at zero, and the only interface sound is the lose window closing.
		Engine.RunSeconds(5.9f);
		Assert.Equal(new Vector3(0, 1000, 0), lose.animators[0].transform.localPosition);
		Engine.RunSeconds(1.2f);
		Assert.True(lose.animators.Concat(lose.butAnimators).All(d => d.transform.localPosition == Vector3.zero));
		Assert.Equal(InterfaceSound.instance.loseWindowClose, InterfaceSound.instance.GetComponent<AudioSource>().played.Single());
	}

	[Fact]
	public void FinishWindowClosesItsDoorsAndALoseAfterItShowsNothing()
	{
		Load("Game");
		// A lose sent right after a finish shows nothing. Only the finish window closes, and the
		// lose window stays parked at 1000 up.
		GameEventManager.SendShowFinish();
		GameEventManager.SendShowLose();
		Engine.RunSeconds(5);
		FinishPanelController finish = Find<FinishPanelController>();
		Assert.True(finish.animators.Concat(finish.butAnimators).All(d => d.transform.localPosition == Vector3.zero));
		Assert.Equal(new Vector3(0, 1000, 0), Find<LosePanelController>().animators[0].transform.localPosition);
		Assert.Equal(InterfaceSound.instance.finishWindowClose, InterfaceSound.instance.GetComponent<AudioSource>().played.Single());
	}

	[Fact]
	public void RestartReloadsTheGameThroughLoadingAndNextStopsTheMusicForMenu()
	{
		Load("Game");
		// Restart first activates the Loading scene, and Game is active again within 3 s.
		Find<LoseRestartBut>().SendMessage("OnClick");
		Assert.Equal("Loading", SceneManager.GetActiveScene().name);
		Engine.RunSeconds(3);
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
		AudioSource music = Find<GameMusicPlayer>().GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		// The music source found after the reload is the one that Next stops on the way to Menu.
		Find<FinishNextBut>().SendMessage("OnClick");
		Engine.RunSeconds(3);
		Assert.False(music.isPlaying);
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);
	}
}
