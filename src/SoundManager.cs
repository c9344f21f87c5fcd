/*
 * Central sound player that stays alive across scene loads and is reached through the static
 * Instance of its singleton base. Clips and sources are assigned as public fields: menu music
 * plays on BackgroundSoundSource, one-off effects and animal calls on gamePlayEffectsSource or
 * EffectsSource, and footsteps on RunAudioSource. Mute choices are stored in UserPrefs and
 * reapplied in Start. The AllOtherSoundEffect array is the set that bulk muting and setAllVolume
 * act on, so GetAllOtherSoundEffect must run after new sources appear for them to be included.
 */
using UnityEngine;

public class SoundManager : SingletonForScripts<SoundManager>
{
	// Background Sounds from HomeView
	public AudioClip JungleBGMusic;

	//Animal Sounds
	public AudioClip Attack, Attack2, LionRoar, Elephant, Fox, Lioness, Stag, Rhino, WaterSplash, Zebra, Bee;
	public AudioClip Buffalo;
	public AudioClip Crocodile;
	public AudioClip Eat, Eat1;
	public AudioClip Hyena;
	public AudioClip Leopard;
	public AudioClip Rabbit;
	public AudioClip Run, Run_Grass, Run_Grass2;
	public AudioClip Tiger;
	public AudioClip trot;
	public AudioClip WaterSound;

	//Game Play Effect
	public AudioClip levelUp, QuestComplete, QuestFail, FightSound, Pee, PowerUp, Teleport, Wolf_Attack;
	public AudioClip Dog;
	public AudioClip Goat;
	public AudioClip Deer;

	//menu BG and clicks
	public AudioClip menuBGSound, ButtonPress;

	public AudioSource gamePlayEffectsSource, EffectsSource, RunAudioSource;

	public AudioSource[] AllOtherSoundEffect;

	public AudioSource BackgroundSoundSource;
	public bool isDualSound;
	bool isGamePlaySound;

	/// <summary>
	/// A true UserPrefs.isSound mutes the collected sources and a true isMusic mutes the background
	/// source. Menu music is started in both cases, so only its mute state depends on the saved
	/// flag.
	/// </summary>
	void Start()
	{
		DontDestroyOnLoad(this);
		if (!UserPrefs.isSound)
		{
			AllOtherEffectOn_Off(false);
		}
		else
		{
			AllOtherEffectOn_Off(true);
		}

		// Music starts muted or not, so unmuting later makes it heard.
		if (!UserPrefs.isMusic)
		{
			BackgroundSoundSource.mute = false;
			PlayMenuBGSound();
		}
		else
		{
			BackgroundSoundSource.mute = true;
			PlayMenuBGSound();
		}
	}

	/// <summary>
	/// FindObjectsOfType only returns active sources in loaded scenes. The saved sound flag is
	/// applied again straight away so newly found sources match the current mute state.
	/// </summary>
	public void GetAllOtherSoundEffect()
	{
		AllOtherSoundEffect = GameObject.FindObjectsOfType<AudioSource>();
		AllOtherEffectOn_Off(UserPrefs.isSound);
	}

	/// <summary>
	/// True mutes each listed source and false unmutes it. Sources whose name contains the
	/// background source's name are skipped by substring match: with a background named "BGMusic",
	/// a source named "BGMusic2" is skipped as well.
	/// </summary>
	void AllOtherEffectOn_Off(bool value)
	{
		if (value)
		{
			foreach (AudioSource s in AllOtherSoundEffect)
			{
				if (s.name.Contains(BackgroundSoundSource.name))
				{
					continue;
				}
				s.mute = true;

			}
		}
		else if (!value)
		{
			foreach (AudioSource s in AllOtherSoundEffect)
			{
				if (s.name.Contains(BackgroundSoundSource.name))
				{
					continue;
				}
				s.mute = false;
			}
		}
	}

	/// <summary>
	/// The click is dropped while gamePlayEffectsSource is busy, so it never overlaps a longer
	/// effect already playing there.
	/// </summary>
	public void ButtonPressSound()
	{
		if (!gamePlayEffectsSource.isPlaying)
		{
			gamePlayEffectsSource.PlayOneShot(ButtonPress);
		}
	}

	public void StopGamePlayEffectSource()
	{
		gamePlayEffectsSource.Stop();
	}

	/// <summary>
	/// Maps a string key to a one-shot effect, and unknown keys do nothing. LevelUp plays even if
	/// another sound is running. QuestComplete and QuestFailed play on EffectsSource but are still
	/// held back while gamePlayEffectsSource is playing.
	/// </summary>
	public void playGameEffectSound(string Value)
	{
		switch (Value)
		{
			case "LevelUp":
				gamePlayEffectsSource.PlayOneShot(levelUp);
				break;
			case "QuestComplete":
				if (!gamePlayEffectsSource.isPlaying)
				{
					EffectsSource.PlayOneShot(QuestComplete);
				}
				break;
			case "QuestFailed":
				if (!gamePlayEffectsSource.isPlaying)
				{
					EffectsSource.PlayOneShot(QuestFail);
				}
				break;
			case "Click":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.PlayOneShot(ButtonPress);
				}
				break;
			case "PowerUp":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.PlayOneShot(PowerUp);
				}
				break;
			case "FightEffect":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.PlayOneShot(FightSound);
				}
				break;
		}

	}

	/// <summary>
	/// Most keys swap the clip on gamePlayEffectsSource and call Play, but only when it is idle, so
	/// a running call is never cut off. Eat1 uses PlayOneShot and leaves the assigned clip
	/// unchanged. Footstep keys use RunAudioSource, so they can sound together with an animal call.
	/// </summary>
	public void playAnimalSound(string Value)
	{
		switch (Value)
		{
			case "Attack":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.clip = Attack;
					gamePlayEffectsSource.Play();
				}
				break;
			case "Attack2":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.clip = Attack2;
					gamePlayEffectsSource.Play();
				}
				break;
			case "Elephant":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.clip = Elephant;
					gamePlayEffectsSource.Play();
				}
				break;
			case "Fox":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.clip = Fox;
					gamePlayEffectsSource.Play();
				}
				break;
			case "Lioness":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.clip = Lioness;
					gamePlayEffectsSource.Play();
				}
				break;
			case "Rhino":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.clip = Rhino;
					gamePlayEffectsSource.Play();
				}
				break;
			case "Stag":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.clip = Stag;
					gamePlayEffectsSource.Play();
				}
				break;
			case "Zebra":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.clip = Zebra;
					gamePlayEffectsSource.Play();
				}
				break;
			case "Roar":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.clip = LionRoar;
					gamePlayEffectsSource.Play();
				}
				break;
			case "Water":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.clip = WaterSplash;
					gamePlayEffectsSource.Play();
				}
				break;
			case "Drink":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.clip = WaterSound;
					gamePlayEffectsSource.Play();
				}
				break;
			case "Eat":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.clip = Eat;
					gamePlayEffectsSource.Play();
				}
				break;
			case "Bee":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.clip = Bee;
					gamePlayEffectsSource.Play();
				}
				break;
			case "Eat1":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.PlayOneShot(Eat1);
				}
				break;
			case "Hyena":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.clip = Hyena;
					gamePlayEffectsSource.Play();
				}
				break;
			case "Leopard":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.clip = Leopard;
					gamePlayEffectsSource.Play();
				}
				break;
			case "Rabbit":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.clip = Rabbit;
					gamePlayEffectsSource.Play();
				}
				break;
			case "RunFast":
				if (!RunAudioSource.isPlaying)
				{
					RunAudioSource.clip = Run;
					RunAudioSource.Play();
				}
				break;
			case "Run":
				if (!RunAudioSource.isPlaying)
				{
					RunAudioSource.clip = trot;
					RunAudioSource.Play();
				}
				break;
			// Only clears the footstep clip. The next Run or RunFast assigns its clip once
			// RunAudioSource reports it is not playing.
			case "Stop":
					RunAudioSource.clip = null;
				break;
			case "Pee":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.clip = Pee;
					gamePlayEffectsSource.Play();
				}
				break;
			case "Teleport":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.clip = Teleport;
					gamePlayEffectsSource.Play();
				}
				break;
			case "WolfWild":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.clip = Wolf_Attack;
					gamePlayEffectsSource.Play();
				}
				break;
			case "Buffalo":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.clip = Buffalo;
					gamePlayEffectsSource.Play();
				}
				break;
			case "Goat":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.clip = Goat;
					gamePlayEffectsSource.Play();
				}
				break;
			case "Dog":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.clip = Dog;
					gamePlayEffectsSource.Play();
				}
				break;
			case "Deer":
				if (!gamePlayEffectsSource.isPlaying)
				{
					gamePlayEffectsSource.clip = Deer;
					gamePlayEffectsSource.Play();
				}
				break;
		}
	}

	/// <summary>
	/// A true isSound is stored together with the muted state, and UnMuteSound stores the reverse.
	/// Both save immediately, so Start restores the same state next launch.
	/// </summary>
	public void MuteSound()
	{
		gamePlayEffectsSource.mute = true;
		AllOtherEffectOn_Off(true);
		UserPrefs.isSound = true;
		UserPrefs.Save();
	}

	public void UnMuteSound()
	{
		gamePlayEffectsSource.mute = false;
		AllOtherEffectOn_Off(false);
		UserPrefs.isSound = false;
		UserPrefs.Save();
	}

	/// <summary>
	/// Same pairing for music: a true isMusic is stored with a muted background source.
	/// </summary>
	public void MuteMusic()
	{
		BackgroundSoundSource.mute = true;
		UserPrefs.isMusic = true;
		UserPrefs.Save();
	}

	public void UnMuteMusic()
	{
		BackgroundSoundSource.mute = false;
		UserPrefs.isMusic = false;
		UserPrefs.Save();
	}

	public void PlayMenuBGSound()
	{
		BackgroundSoundSource.clip = menuBGSound;
		BackgroundSoundSource.Play();
	}

	/// <summary>
	/// Sets every listed source, plus the gameplay and footstep sources, to value. Weather sources
	/// (names containing WindSnowSound, WindRainSound or RainSound) keep their own level rules.
	/// Silent ones stay at 0, those below 0.5 take value, and those at 0.5 or more drop to 0.4. For
	/// example, with value 0.8, rain at 0.3 becomes 0.8, rain at 0.6 becomes 0.4, and rain at 0
	/// stays 0.
	/// </summary>
	public void setAllVolume(float value)
	{
		foreach (AudioSource ss in AllOtherSoundEffect)
		{
			if (ss.gameObject.name.Contains("WindSnowSound") || ss.gameObject.name.Contains("WindRainSound") || ss.gameObject.name.Contains("RainSound"))
			{
				if (ss.volume > 0)
				{
					if (ss.volume < 0.5f)
					{
						ss.volume = value;
					}
					else
					{
						ss.volume = 0.4f;
					}
				}
			}
			else
			{
				ss.volume = value;
			}
		}

		gamePlayEffectsSource.volume = value;
		RunAudioSource.volume = value;
	}
}
