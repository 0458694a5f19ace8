/*
 * Drives turn-signal blinking and headlight modes from UI button callbacks. SagClick and SolClick
 * toggle the right and left signal flags, which Update turns into blinking emission on the two
 * signal materials. FarClick advances a counter that LightSet maps, by its remainder mod 3, to
 * states for the pair of lights belonging to whichever vehicle object is active, checked in the
 * order bus, rub, then araba0 to araba3.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class Sinyaller : MonoBehaviour {

	private float bekleme;
	private bool SagSinyalKomut,SolSinyalKomut;
	public Material SagMaterial, SolMaterial,FarMaterial,GeriMaterial;
	public Light Araba0SagFar, Araba0SolFar, Araba1SagFar, Araba1SolFar, Araba2SagFar, Araba2SolFar, Araba3SagFar, Araba3SolFar, RubSagFar, RubSolFar, BusSagFar, BusSolFar;
	int b;
	Light SagFar, SolFar;
	public GameObject araba0, araba1, araba2,araba3,bus,rub;

	public void SagClick(){
		SagSinyalKomut = !SagSinyalKomut;
	}
	public void SolClick(){
		SolSinyalKomut = !SolSinyalKomut;
		
	}
	void LightSet(){
		if (bus.activeSelf) {
			SagFar = BusSagFar;
			SolFar = BusSolFar;
		} else if (rub.activeSelf) {
			SagFar = RubSagFar;
			SolFar = RubSolFar;
		} else if (araba0.activeSelf) {
			SagFar = Araba0SagFar;
			SolFar = Araba0SolFar;
		} else if (araba1.activeSelf) {
			SagFar = Araba1SagFar;
			SolFar = Araba1SolFar;
		} else if (araba2.activeSelf) {
			SagFar = Araba2SagFar;
			SolFar = Araba2SolFar;
		} else if (araba3.activeSelf) {
			SagFar = Araba3SagFar;
			SolFar = Araba3SolFar;
		}
		// Mode by b%3: 0 disables the lights and resets intensity to 1.5, 1 enables them, and 2
		// raises intensity to 2 while they stay enabled; three clicks give b=3, back to off.
		if (b%3 == 0) {
			SagFar.intensity = 1.5f;
			SolFar.intensity = 1.5f;
			SagFar.enabled = false;
			SolFar.enabled = false;
			GameObject.Find ("Far").GetComponentInChildren<Text>().text = "Far Kapalı";
			FarMaterial.DisableKeyword ("_EMISSION");
		} else if(b%3==1){
			SagFar.enabled = true;
			SolFar.enabled = true;
			GameObject.Find ("Far").GetComponentInChildren<Text>().text = "Far Açık";
			FarMaterial.EnableKeyword ("_EMISSION");
		} else if(b%3 == 2){
			SagFar.intensity = 2;
			SolFar.intensity = 2;
			GameObject.Find ("Far").GetComponentInChildren<Text>().text = "Far Uzun Açık";
			FarMaterial.EnableKeyword ("_EMISSION");
		}
	}
	public void FarClick(){
		b++;
		LightSet ();

	}
	void Update(){
		bekleme = bekleme + 10 * Time.deltaTime;
		if (SagSinyalKomut) {
			bekleme = bekleme + 10 * Time.deltaTime;
			// bekleme gains 10 per second plus 10 more per active signal, so one active signal
			// adds 20 per second and the mod-20 cycle lasts one second: lit while the remainder is
			// at most 10, dark after.
			if (bekleme % 20 <= 10) {
				SagMaterial.EnableKeyword ("_EMISSION");

			} else if (bekleme % 20 > 10) {
				SagMaterial.DisableKeyword ("_EMISSION");
			}
		} else if (!SagSinyalKomut) {
			SagMaterial.DisableKeyword ("_EMISSION");
		}

		if (SolSinyalKomut) {
			bekleme = bekleme + 10 * Time.deltaTime;
			if (bekleme % 20 <= 10) {
				SolMaterial.EnableKeyword ("_EMISSION");

			} else if (bekleme % 20 > 10) {
				SolMaterial.DisableKeyword ("_EMISSION");
			}
		} else if (!SolSinyalKomut) {
			SolMaterial.DisableKeyword ("_EMISSION");
		}
	}

}
