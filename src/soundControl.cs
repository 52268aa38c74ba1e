/*
 * Holds seven AudioSources, one per sound, with a method to play each of them and to stop three of
 * them: the menu background, speed-up and slow-down. Other scripts reach it through the static set
 * in Awake or through getInstance.
 */
using UnityEngine;

/// <summary>
/// One AudioSource a sound: play… plays it, closed… stops it.
/// </summary>
public class soundControl : MonoBehaviour {
	public static soundControl m_soundCountrol;
	public AudioSource menuBackgroundSound;
	public AudioSource crossedCarSound;
	public AudioSource carHurtSound;
	public AudioSource getCoinSound;
	public AudioSource magnetPropsSound;
	public AudioSource speedUpAreaSound;
	public AudioSource slowDownAreaSound;

	void Awake () {
		m_soundCountrol = this;
	}

	/// <summary>
	/// The menu background starts with the scene and plays until closedMenuBackgroundSound stops
	/// it.
	/// </summary>
	void Start () {
		menuBackgroundSound.Play();
	}

	public static soundControl getInstance()
	{
		return m_soundCountrol;
	}

	public void closedMenuBackgroundSound() { menuBackgroundSound.Stop(); }
	public void playCrossedCarSound() { crossedCarSound.Play(); }
	public void playCarHurtSound() { carHurtSound.Play(); }
	public void playGetCoinSound() { getCoinSound.Play(); }
	public void playMagnetProps() { magnetPropsSound.Play(); }
	public void playSpeedUpArea() { speedUpAreaSound.Play(); }
	public void closedSpeedUpArea() { speedUpAreaSound.Stop(); }
	public void playSlowDownArea() { slowDownAreaSound.Play(); }
	public void closedSlowDownArea() { slowDownAreaSound.Stop(); }
}
