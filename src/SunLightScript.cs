/*
 * Every 3 seconds drives the sun from the day-time parameter. A value folded around 0.5 sets
 * intensity, pitch and flare, and the raw value sets yaw and picks the skybox material.
 */
using UnityEngine;

public class SunLightScript : MonoBehaviour {

	public Light sun;
	private float sunMaxIntensity;
	private Flare defaultFlare;
	public Material[] skyBoxeMaterials;
	private Transform thisTransform;

	void Awake () {
		thisTransform = transform;
		sunMaxIntensity = sun.intensity;
		defaultFlare = sun.flare;
	}

	void Start () {
		InvokeRepeating("updateSun", 0.0f, 3.0f);
	}

	void updateSun () {
		float dayTimeParam = DayTimeModel.instance.getDayTimeParameter (HuntSeasonManager.instance.getHuntSeason ());
		float tDayTimeParam = dayTimeParam;
		
		if (tDayTimeParam > .5f) {
			// Folding makes morning and evening mirror each other: 0.75 becomes 0.25, giving half
			// the maximum intensity and a pitch of 30 degrees.
			tDayTimeParam = 1.0f - tDayTimeParam;	
		}
		
		sun.intensity = tDayTimeParam * 2.0f * sunMaxIntensity / 1.0f;
		
		Vector3 euler = new Vector3 (tDayTimeParam * 2.0f * 20.0f + 20.0f, (dayTimeParam - 0.5f) * 360.0f, 0.0f);
		thisTransform.rotation = Quaternion.Euler (euler);
		if (tDayTimeParam < 0.27f) {
			sun.flare = null;
		} else {
			sun.flare = defaultFlare;	
		}
		RenderSettings.skybox = skyBoxeMaterials[Mathf.FloorToInt(dayTimeParam*skyBoxeMaterials.Length)];
	}
}
