/*
 * Shows one of five gun models and fills five stat sliders with fixed values chosen by the static
 * counter, which the next and back buttons step through. Update reapplies the display every frame
 * and clamps counter to 0..4 afterwards, so an out-of-range step shows nothing for one frame and
 * is corrected on the next. counter is separate from GunSelections.GunCount.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunSelection : MonoBehaviour {

	/// <summary>
	/// Static, so every instance shares it, and each Start resets it to 0.
	/// </summary>
	public static int counter;
	public GameObject[] guns;
	public Text cashText;
	public Slider sl1;
	public Slider sl2;
	public Slider sl3;
	public Slider sl4;
	public Slider sl5;
	void Start () {
		counter = 0;
		// Shows the stored "score" value, read once here, not the "Cash" key used by the shop.
		cashText.text = PlayerPrefs.GetInt ("score").ToString ();
	}
	
	void Update () {
		if(counter == 0)
		{
			guns[0].SetActive(true);
			guns[1].SetActive(false);
			guns[2].SetActive(false);
			guns[3].SetActive(false);
			guns[4].SetActive(false);
			
			// Slider values per gun: gun 0 gets 40/50/50/40/30, rising to 100/90/80/90/90 for gun
			// 4.
			sl1.value = 40f;
			sl2.value = 50f;
			sl3.value = 50f;
			sl4.value = 40f;
			sl5.value = 30f;
		}
		if(counter == 1)
		{
			guns[0].SetActive(false);
			guns[1].SetActive(true);
			guns[2].SetActive(false);
			guns[3].SetActive(false);
			guns[4].SetActive(false);
			
			sl1.value = 50f;
			sl2.value = 60f;
			sl3.value = 60f;
			sl4.value = 50f;
			sl5.value = 40f;
		}
		if(counter == 2)
		{
			guns[0].SetActive(false);
			guns[1].SetActive(false);
			guns[2].SetActive(true);
			guns[3].SetActive(false);
			guns[4].SetActive(false);
			
			sl1.value = 60f;
			sl2.value = 70f;
			sl3.value = 70f;
			sl4.value = 60f;
			sl5.value = 50f;
		}
		if(counter == 3)
		{
			guns[0].SetActive(false);
			guns[1].SetActive(false);
			guns[2].SetActive(false);
			guns[3].SetActive(true);
			guns[4].SetActive(false);
			
			sl1.value = 80f;
			sl2.value = 80f;
			sl3.value = 80f;
			sl4.value = 75f;
			sl5.value = 70f;
		}
		if(counter == 4)
		{
			guns[0].SetActive(false);
			guns[1].SetActive(false);
			guns[2].SetActive(false);
			guns[3].SetActive(false);
			guns[4].SetActive(true);
			
			sl1.value = 100f;
			sl2.value = 90f;
			sl3.value = 80f;
			sl4.value = 90f;
			sl5.value = 90f;
		}
		if(counter > 4)
		{
			counter = 4;
		}
		if(counter < 0)
		{
			counter = 0;
		}
	}
	/// <summary>
	/// Changes counter without bounds and leaves clamping to Update. For example, next at 4 gives
	/// 5, which is pulled back to 4 on the next frame.
	/// </summary>
	public void Buttoncontr(string s)
	{
		if(s =="next")
		{
			counter++;
		}
		if(s =="back")
		{
			counter--;
		}
	}
}
