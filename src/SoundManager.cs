/*
 * Plays background music, short jingles and one-shot sounds from clip arrays, picking a clip by
 * name through fixed switch tables. One-shots rotate through four AudioSources via
 * targetSoundEffect, so up to four can overlap. Each one-shot gets a volume scaled by
 * soundVolumeScale and, by default, a slightly random pitch. The object survives scene loads and
 * registers itself with SoundHandler in Awake, which is how other code reaches it. Music volume is
 * stored unscaled, so a later change to musicVolumeScale can rescale the track that is playing.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	/// <summary>
	/// Pool of sources used round-robin by PlaySoundShots; its wrap-around at 4 relies on this
	/// length.
	/// </summary>
	public AudioSource[] mySoundEffect = new AudioSource[4];

	public AudioSource myMusicBGStart;

	public AudioSource myMusicBG;

	public AudioSource myMusicShort;

	public AudioClip[] myBGStart = new AudioClip[4];

	public AudioClip[] myBG = new AudioClip[4];

	public AudioClip[] myShort = new AudioClip[2];

	public AudioClip[] mySystem = new AudioClip[50];

	public AudioClip[] myEffect = new AudioClip[100];

	/// <summary>
	/// Index of the source the next one-shot will use, cycling from 0 to 3.
	/// </summary>
	private int targetSoundEffect;

	/// <summary>
	/// The caller's volume for the current background track before musicVolumeScale is applied,
	/// kept for RefreshPlayingBgMusic.
	/// </summary>
	private float m_myMusicBgVolume;

	/// <summary>
	/// Both scales stay 0 until the Set methods run, so anything played earlier is silent.
	/// </summary>
	public float musicVolumeScale { get; private set; }

	public float soundVolumeScale { get; private set; }

	private void Awake()
	{
		// Keeps the manager, and the reference SoundHandler holds to it, alive across scene
		// changes.
		Object.DontDestroyOnLoad(base.gameObject);
		SoundHandler.mySoundManager = this;
	}

	private void Start()
	{
		targetSoundEffect = 0;
	}

	public void BGPause(bool goPause)
	{
		if (goPause)
		{
			myMusicBG.Pause();
		}
		else
		{
			myMusicBG.Play();
		}
	}

	public void BGMusicSwitch(string audioName, float volumeScale)
	{
		// Stores the unscaled value before scaling so a later volume change can recompute from it;
		// for example, 0.8 at a music scale of 0.5 plays at 0.4.
		m_myMusicBgVolume = volumeScale;
		volumeScale *= musicVolumeScale;
		switch (audioName)
		{
		case "Village":
			myMusicBG.clip = myBG[0];
			break;
		case "Battle_Normal":
			myMusicBG.clip = myBG[1];
			break;
		case "Battle_Boss":
			myMusicBG.clip = myBG[2];
			break;
		case "Battle_SoonWin":
			myMusicBG.clip = myBG[3];
			break;
		default:
			Debug.Log("ShortMusicSwitch : None");
			break;
		}
		// An unknown name leaves the previous clip assigned, so this check still passes and that
		// clip restarts from the beginning. Any short jingle still playing is stopped.
		if (myMusicBG.clip)
		{
			myMusicBG.volume = volumeScale;
			myMusicBG.time = 0f;
			myMusicBG.Play();
			if (myMusicShort.isPlaying)
			{
				myMusicShort.Stop();
			}
		}
	}

	public void ShortMusicSwitch(string audioName, float volumeScale)
	{
		// Jingles use the sound-effect scale, not the music scale.
		volumeScale *= soundVolumeScale;
		switch (audioName)
		{
		case "0501_Win":
			myMusicShort.clip = myShort[0];
			break;
		case "0502_Lose":
			myMusicShort.clip = myShort[1];
			break;
		case "0503_CollectStar":
			myMusicShort.clip = myShort[2];
			break;
		default:
			Debug.Log("ShortMusicSwitch : None");
			break;
		}
		if (myMusicShort.clip)
		{
			myMusicShort.volume = volumeScale;
			myMusicShort.time = 0f;
			myMusicShort.Play();
		}
	}

	/// <summary>
	/// Each name plays a fixed index of mySystem at the caller's volume times soundVolumeScale; an
	/// unknown name only logs.
	/// </summary>
	public void SystemSoundSwitch(string audioName, float volumeScale, float pitch)
	{
		volumeScale *= soundVolumeScale;
		switch (audioName)
		{
		// A pitch of 0 asks PlaySoundShots for a random pitch. Only 1006 passes the caller's
		// pitch, while 1031 and 1033 pass 1 for a fixed pitch.
		case "1001_Click":
			PlaySoundShots(mySystem[1], volumeScale, 0f);
			break;
		case "1002_Confirm":
			PlaySoundShots(mySystem[2], volumeScale, 0f);
			break;
		case "1003_Back":
			PlaySoundShots(mySystem[3], volumeScale, 0f);
			break;
		case "1004_Select":
			PlaySoundShots(mySystem[4], volumeScale, 0f);
			break;
		case "1005_Deselect":
			PlaySoundShots(mySystem[5], volumeScale, 0f);
			break;
		case "1006_UIChange":
			PlaySoundShots(mySystem[6], volumeScale, pitch);
			break;
		case "1007_LevelUP":
			PlaySoundShots(mySystem[7], volumeScale, 0f);
			break;
		case "1008_SkillUP":
			PlaySoundShots(mySystem[8], volumeScale, 0f);
			break;
		case "1009_Strengthen":
			PlaySoundShots(mySystem[9], volumeScale, 0f);
			break;
		case "1010_Reward":
			PlaySoundShots(mySystem[10], volumeScale, 0f);
			break;
		case "1011_Buy":
			PlaySoundShots(mySystem[11], volumeScale, 0f);
			break;
		case "1012_Hero_Go":
			PlaySoundShots(mySystem[12], volumeScale, 0f);
			break;
		case "1013_Hero_Attack":
			// Layers two one-shots: index 19 at 70% volume, plus one of 22 to 25 chosen with equal
			// 25% odds from a roll of 0 to 99. This case therefore uses two of the four sources.
			PlaySoundShots(mySystem[19], 0.7f * volumeScale, 0f);
			int attackRoll = Random.Range(0, 100);
			if (attackRoll < 25)
			{
				PlaySoundShots(mySystem[22], volumeScale, 0f);
			}
			else if (attackRoll < 50)
			{
				PlaySoundShots(mySystem[23], volumeScale, 0f);
			}
			else if (attackRoll < 75)
			{
				PlaySoundShots(mySystem[24], volumeScale, 0f);
			}
			else
			{
				PlaySoundShots(mySystem[25], volumeScale, 0f);
			}
			break;
		case "1014_Hero_Critical":
			PlaySoundShots(mySystem[19], volumeScale, 0f);
			int criticalRoll = Random.Range(0, 100);
			// Rolls 0 to 49 pick 20 and rolls 50 to 99 pick 21, an even split.
			if (criticalRoll < 50)
			{
				PlaySoundShots(mySystem[20], volumeScale, 0f);
			}
			else
			{
				PlaySoundShots(mySystem[21], volumeScale, 0f);
			}
			break;
		case "1015_GetArtifact":
			PlaySoundShots(mySystem[15], volumeScale, 0f);
			break;
		case "1016_Evolve":
			PlaySoundShots(mySystem[16], volumeScale, 0f);
			break;
		case "1017_Revive":
			PlaySoundShots(mySystem[17], volumeScale, 0f);
			break;
		case "1018_Warning":
			PlaySoundShots(mySystem[18], volumeScale, 0f);
			break;
		case "1019_coin":
			PlaySoundShots(mySystem[19], volumeScale, 0f);
			break;
		case "1026_NewHero":
			PlaySoundShots(mySystem[26], volumeScale, 0f);
			break;
		case "1027_Pow":
		{
			int powRoll = Random.Range(0, 100);
			// Rolls 0 to 32 and 33 to 65 give 33% each to 27 and 28, leaving 34% for 29.
			if (powRoll < 33)
			{
				PlaySoundShots(mySystem[27], volumeScale, 0f);
			}
			else if (powRoll < 66)
			{
				PlaySoundShots(mySystem[28], volumeScale, 0f);
			}
			else
			{
				PlaySoundShots(mySystem[29], volumeScale, 0f);
			}
			break;
		}
		case "1028_BossAttack":
		{
			int bossAttackRoll = Random.Range(0, 100);
			// The same even split between 20 and 21 as the critical hit, without the layered 19.
			if (bossAttackRoll < 50)
			{
				PlaySoundShots(mySystem[20], volumeScale, 0f);
			}
			else
			{
				PlaySoundShots(mySystem[21], volumeScale, 0f);
			}
			break;
		}
		case "1029_MonAttack":
		{
			int monsterAttackRoll = Random.Range(0, 100);
			if (monsterAttackRoll < 25)
			{
				PlaySoundShots(mySystem[22], volumeScale, 0f);
			}
			else if (monsterAttackRoll < 50)
			{
				PlaySoundShots(mySystem[23], volumeScale, 0f);
			}
			else if (monsterAttackRoll < 75)
			{
				PlaySoundShots(mySystem[24], volumeScale, 0f);
			}
			else
			{
				PlaySoundShots(mySystem[25], volumeScale, 0f);
			}
			break;
		}
		case "1031_Pop":
			PlaySoundShots(mySystem[31], volumeScale, 1f);
			break;
		case "1032_Star":
			PlaySoundShots(mySystem[32], volumeScale, 0f);
			break;
		case "1033_CountGold":
			PlaySoundShots(mySystem[33], volumeScale, 1f);
			break;
		case "1034_UIStretch":
			PlaySoundShots(mySystem[34], volumeScale, 0f);
			break;
		default:
			Debug.Log("SystemSoundSwitch : None");
			break;
		}
	}

	public void EffectSoundSwitch(string audioName, float volumeScale, float pitch = 1f)
	{
		// Only 1501, 1528 and 1554 pass the caller's pitch; every other case passes 0 for a random
		// pitch.
		volumeScale *= soundVolumeScale;
		switch (audioName)
		{
		case "1501_Stone_Move":
			PlaySoundShots(myEffect[1], volumeScale, pitch);
			break;
		case "1502_Stone_Hit":
			PlaySoundShots(myEffect[2], volumeScale, 0f);
			break;
		case "1503_Stone_Die":
			PlaySoundShots(myEffect[3], volumeScale, 0f);
			break;
		case "1504_Stone_Roll":
			PlaySoundShots(myEffect[4], volumeScale, 0f);
			break;
		case "1505_Stone_Explode":
			PlaySoundShots(myEffect[5], volumeScale, 0f);
			break;
		case "1506_Stone_Fall":
			PlaySoundShots(myEffect[6], volumeScale, 0f);
			break;
		case "1507_Wood_Hit":
			PlaySoundShots(myEffect[7], volumeScale, 0f);
			break;
		case "1508_Wood_Die":
			PlaySoundShots(myEffect[8], volumeScale, 0f);
			break;
		case "1509_Wood_Fill":
			PlaySoundShots(myEffect[9], volumeScale, 0f);
			break;
		case "1510_Door_Open":
			PlaySoundShots(myEffect[10], volumeScale, 0f);
			break;
		case "1511_Spike_Attack":
			PlaySoundShots(myEffect[11], volumeScale, 0f);
			break;
		case "1512_Saw_Loop":
			PlaySoundShots(myEffect[12], volumeScale, 0f);
			break;
		case "1513_Saw_Stuck":
			PlaySoundShots(myEffect[13], volumeScale, 0f);
			break;
		case "1514_Cage_Break":
			PlaySoundShots(myEffect[14], volumeScale, 0f);
			break;
		case "1515_Cage_Hit":
			PlaySoundShots(myEffect[15], volumeScale, 0f);
			break;
		case "1516_Cage_Fall":
			PlaySoundShots(myEffect[16], volumeScale, 0f);
			break;
		case "1517_Gear_Action":
			PlaySoundShots(myEffect[17], volumeScale, 0f);
			break;
		case "1518_Turret_Fight":
			PlaySoundShots(myEffect[18], volumeScale, 0f);
			break;
		case "1519_Bullet_Break":
			PlaySoundShots(myEffect[19], volumeScale, 0f);
			break;
		case "1520_Hero_Shield":
			PlaySoundShots(myEffect[20], volumeScale, 0f);
			break;
		case "1521_Hero_Crush":
			PlaySoundShots(myEffect[21], volumeScale, 0f);
			break;
		case "1522_Hero_Fall":
			PlaySoundShots(myEffect[22], volumeScale, 0f);
			break;
		case "1523_Hero_Question":
			PlaySoundShots(myEffect[23], volumeScale, 0f);
			break;
		case "1524_Hero_Cut":
			PlaySoundShots(myEffect[24], volumeScale, 0f);
			break;
		case "1525_Treasure_Open":
			PlaySoundShots(myEffect[25], volumeScale, 0f);
			break;
		case "1526_Fire_Burn":
			PlaySoundShots(myEffect[26], volumeScale, 0f);
			break;
		case "1527_Hero_OnFire":
			PlaySoundShots(myEffect[27], volumeScale, 0f);
			break;
		case "1528_Fire_Iced":
			PlaySoundShots(myEffect[28], volumeScale, pitch);
			break;
		case "1529_Lighting_Loop":
			PlaySoundShots(myEffect[29], volumeScale, 0f);
			break;
		case "1530_Hero_Lighting":
			PlaySoundShots(myEffect[30], volumeScale, 0f);
			break;
		case "1531_Hero_Shock":
			PlaySoundShots(myEffect[31], volumeScale, 0f);
			break;
		case "1532_Mushroom_Loop":
			PlaySoundShots(myEffect[32], volumeScale, 0f);
			break;
		case "1533_Beast_Remove":
			PlaySoundShots(myEffect[33], volumeScale, 0f);
			break;
		case "1534_Hero_Bite":
			PlaySoundShots(myEffect[34], volumeScale, 0f);
			break;
		case "1535_Mushroom_Attack":
			PlaySoundShots(myEffect[35], volumeScale, 0f);
			break;
		case "1536_Hero_Poision":
			PlaySoundShots(myEffect[36], volumeScale, 0f);
			break;
		case "1537_Mushroom_Hit":
			PlaySoundShots(myEffect[37], volumeScale, 0f);
			break;
		case "1538_Mushroom_Die":
			PlaySoundShots(myEffect[38], volumeScale, 0f);
			break;
		case "1539_Poision_Die":
			PlaySoundShots(myEffect[39], volumeScale, 0f);
			break;
		case "1540_Cage_Corrosion":
			PlaySoundShots(myEffect[40], volumeScale, 0f);
			break;
		case "1541_Lava_loop":
			PlaySoundShots(myEffect[41], volumeScale, 0f);
			break;
		case "1542_Hero_LavaBurn":
			PlaySoundShots(myEffect[42], volumeScale, 0f);
			break;
		case "1543_Lava_MetalMove":
			PlaySoundShots(myEffect[43], volumeScale, 0f);
			break;
		case "1544_Fog_Die":
			PlaySoundShots(myEffect[44], volumeScale, 0f);
			break;
		case "1545_Hero_Explode":
			PlaySoundShots(myEffect[45], volumeScale, 0f);
			break;
		case "1546_Hero_Stick":
			PlaySoundShots(myEffect[46], volumeScale, 0f);
			break;
		case "1547_Path":
			PlaySoundShots(myEffect[47], volumeScale, 0f);
			break;
		case "1548_SpeedArrow1":
			PlaySoundShots(myEffect[48], volumeScale, 0f);
			break;
		case "1549_SpeedArrow2":
			PlaySoundShots(myEffect[49], volumeScale, 0f);
			break;
		// The position of default inside a C# switch has no effect; the cases after it are still
		// matched.
		default:
			Debug.Log("EffectSoundSwitch : None");
			break;
		case "1550_FlipPage":
			PlaySoundShots(myEffect[50], volumeScale, 0f);
			break;
		case "1552_Slash":
			PlaySoundShots(myEffect[52], volumeScale, 0f);
			break;
		case "1553_Watering":
			PlaySoundShots(myEffect[53], volumeScale, 0f);
			break;
		case "1554_Gasp":
			PlaySoundShots(myEffect[54], volumeScale, pitch);
			break;
		case "1555_ThiefHurt":
		{
			// Four equal 25% bands over 0 to 99 choose among 55 to 58.
			int hurtRoll = Random.Range(0, 100);
			if (hurtRoll < 25)
			{
				PlaySoundShots(myEffect[55], volumeScale, 0f);
			}
			else if (hurtRoll < 50)
			{
				PlaySoundShots(myEffect[56], volumeScale, 0f);
			}
			else if (hurtRoll < 75)
			{
				PlaySoundShots(myEffect[57], volumeScale, 0f);
			}
			else
			{
				PlaySoundShots(myEffect[58], volumeScale, 0f);
			}
			break;
		}
		case "1559_Bomb":
			PlaySoundShots(myEffect[59], volumeScale, 0f);
			break;
		case "1560_Collapse":
			PlaySoundShots(myEffect[60], volumeScale, 0f);
			break;
		}
	}

	/// <summary>
	/// scale goes to PlayOneShot as a volume multiplier on top of the source's own volume.
	/// </summary>
	public void PlaySoundShots(AudioClip myClip, float scale, float pitch = 0f)
	{
		// A pitch of 0 signals a random pitch between 0.95 and 1.05, so repeated plays of one clip
		// vary slightly.
		if (pitch == 0f)
		{
			pitch = Random.Range(0.95f, 1.05f);
		}
		// Pitch is set on the whole source, so it also changes any earlier one-shot still playing
		// on that source.
		mySoundEffect[targetSoundEffect].pitch = pitch;
		mySoundEffect[targetSoundEffect].PlayOneShot(myClip, scale);
		// Advances and wraps to 0 after 3, so five quick sounds use sources 0, 1, 2, 3, 0 and the
		// fifth shares a source with the first.
		targetSoundEffect++;
		if (targetSoundEffect >= 4)
		{
			targetSoundEffect = 0;
		}
	}

	public void SetMusicVolumeScale(float volumeScale)
	{
		// Clamped to the range 0 to 1; a value of 1.5 is stored as 1.
		volumeScale = Mathf.Clamp(volumeScale, 0f, 1f);
		musicVolumeScale = volumeScale;
		// Only a playing track is rescaled; a paused or stopped track keeps its old volume until
		// BGMusicSwitch sets it again.
		RefreshPlayingBgMusic();
	}

	public void SetSoundVolumeScale(float volumeScale)
	{
		volumeScale = Mathf.Clamp(volumeScale, 0f, 1f);
		// Unlike the music scale, this affects only sounds started afterwards; one-shots already
		// playing keep their volume.
		soundVolumeScale = volumeScale;
	}

	private void RefreshPlayingBgMusic()
	{
		if (myMusicBG.isPlaying)
		{
			myMusicBG.volume = m_myMusicBgVolume * musicVolumeScale;
		}
	}
}
