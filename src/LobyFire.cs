/*
 * A clickable lobby fire: Play and Stop switch its flame, looping sound and collider together, and
 * a click puts it out by spawning an ice effect at its spot.
 */
using UnityEngine;

public class LobyFire : MonoBehaviour
{
    public ParticleSystem myFire;
    public BoxCollider myBoxCollider;
    public ParticleSystem myOriginalIce;
    public AudioSource myAudioSource;

	// Use this for initialization
	void Start()
    {
		SoundHandler.ModifyVolume(myAudioSource);
    }
	
	// Update is called once per frame
	void Update()
    {
	
	}

    private void OnClick()
    {
		SoundHandler.PlayEffectSound("1528_Fire_Iced", 1.0f, 1.0f);
        ParticleSystem tempIce = Instantiate(myOriginalIce) as ParticleSystem;
        tempIce.transform.position = transform.position;
        myFire.Stop();
        myAudioSource.Stop();
        // Turning the collider off keeps the fire from being clicked again until Play re-enables
        // it.
        myBoxCollider.enabled = false;
    }

    public void Play()
    {
        myBoxCollider.enabled = true;
        myFire.Play();
        myAudioSource.Play();
    }

    public void Stop()
    {
        myBoxCollider.enabled = false;
        myFire.Stop();
        myAudioSource.Stop();
    }
}
