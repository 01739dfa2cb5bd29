/*
 * Plays a stage-clear celebration. Start registers this instance with BattleFieldHandler, and Open
 * activates the object and calls MyPlay through SendMessage. MyPlay plays a win jingle, pauses
 * background music, starts twelve word animations, then spawns ten random fireworks 0.3 seconds
 * apart.
 */
using UnityEngine;
using System.Collections;

public class Lite_StageClear : MonoBehaviour {

    public ParticleSystem[] myOriginalFireWork= new ParticleSystem[5];
    public Lite_StageClearWords[] myWords= new Lite_StageClearWords[12];

	// Use this for initialization
	void Start () {
        BattleFieldHandler.myLite_StageClear = this;
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void Open() {
        // The object is activated first because a coroutine cannot run on an inactive object.
        gameObject.SetActive(true);
        SendMessage("MyPlay");
    }

    System.Collections.IEnumerator MyPlay() {

        SoundHandler.PlayShortMusic("0501_Win", 1f);
        SoundHandler.PauseBGMusic(true);

        for (int i = 0; i < 12; i++) {
            myWords[i].SendMessage("MyPlay");
        }


        for (int i = 0; i < 10; i++) {

            //ちょっと待つ
            float fStart = Time.realtimeSinceStartup;
            // Waiting on realtime keeps the 0.3-second gap even when Time.timeScale is zero.
            while (Time.realtimeSinceStartup < fStart + 0.3f) {
                yield return null;
            }

            //花火
            ParticleSystem tmpParticleSystem = Instantiate(myOriginalFireWork[Random.Range(0, 5)]) as ParticleSystem;
            tmpParticleSystem.transform.parent = transform;
            // Integer Random.Range excludes its maximum, so x falls in -260..259 and y in 0..259.
            tmpParticleSystem.transform.localPosition = new Vector3(Random.Range(-260, 260), Random.Range(0, 260), 0.0f);
            tmpParticleSystem.transform.localScale = new Vector3(4.8f, 4.8f, 4.8f);

            SoundHandler.PlaySystemSound("1027_Pow", 1f, 1f);

        }

    }

    public void Close()
    {
        // Deactivating stops any running MyPlay coroutine and hides the fireworks parented to this
        // object.
        gameObject.SetActive(false);
    }
}
