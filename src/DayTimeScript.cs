/*
 * Every 0.2 seconds reads the day-time parameter and formats it as the full info string or just
 * the time, depending on showFullDayInfo. The same text goes to both the main and shadow text
 * meshes.
 */
using UnityEngine;

public class DayTimeScript : MonoBehaviour {

	public bool showFullDayInfo;
	public TextMesh timeText;
	public TextMesh shadowText;
	private float dayTimeParam;
	private string fullTime = string.Empty;

	void Start () {
		InvokeRepeating("invokedUpdate", 0.0f, 0.2f);
	}
	
	private void invokedUpdate () {
		dayTimeParam = DayTimeModel.instance.getDayTimeParameter(null);
		if(showFullDayInfo){
			fullTime = DayTimeModel.instance.getFullInfoString(dayTimeParam);
		} else {
			fullTime = DayTimeModel.instance.getTimeString (dayTimeParam);
		}
		timeText.text = fullTime;
		shadowText.text = fullTime;
	}
}
