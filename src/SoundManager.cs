using UnityEngine;

/// <summary>
/// Plays the music and the effects through two AudioSources on its own object, made on first use.
/// Clips are loaded from Resources "Sounds/...".
/// </summary>
public class SoundManager : SingeltonBase<SoundManager> {

	private AudioSource music;
	private AudioSource effects;

	private AudioSource Music {
		get {
			if (music == null) {
				music = gameObject.AddComponent<AudioSource> ();
				music.loop = true;
			}
			return music;
		}
	}

	private AudioSource Effects {
		get {
			if (effects == null) {
				effects = gameObject.AddComponent<AudioSource> ();
			}
			return effects;
		}
	}

	/// <summary>
	/// Starts the looped gameplay music, only when the player's music setting is on.
	/// </summary>
	public void setGameLevelSounds (GameManager.SoundState sound) {
		if (sound != GameManager.SoundState.GAMEPLAYSOUND || !UserPrefs.isMusic) {
			return;
		}
		AudioClip clip = Resources.Load<AudioClip> ("Sounds/GameplayMusic");
		if (clip == null || (Music.isPlaying && Music.clip == clip)) {
			return;
		}
		Music.clip = clip;
		Music.loop = true;
		Music.Play ();
	}

	public void MuteMusic () {
		Music.mute = true;
	}

	public void UnMuteMusic () {
		Music.mute = false;
	}

	public void playButtonClickSound () {
		playEffect ("Sounds/ButtonClick");
	}

	public void playAttackSound () {
		playEffect ("Sounds/PlayerAttack");
	}

	// 0 fire, 1 thunder.
	public void playSpellStartSound (int spellID) {
		if (spellID == 0) {
			playEffect ("Sounds/FireSpell");
		} else if (spellID == 1) {
			playEffect ("Sounds/ThunderSpell");
		}
	}

	public void playOtherSound (int soundID) {
		playEffect ("Sounds/Other" + soundID);
	}

	// 0 dolphin, 1 shark.
	public void playAnimalSound (int animalID) {
		if (animalID == 0) {
			playEffect ("Sounds/Dolphin");
		} else if (animalID == 1) {
			playEffect ("Sounds/Shark");
		}
	}

	public void playCollectibleSound (int soundID) {
		playEffect ("Sounds/Collectible" + soundID);
	}

	private void playEffect (string path) {
		AudioClip clip = Resources.Load<AudioClip> (path);
		if (clip != null) {
			Effects.PlayOneShot (clip);
		}
	}
}
