/*
 * Slides a row of child objects when nextSlideIndex changes. Start fills slideList with the child
 * named by each entry of Weapons.instance.getOrder(), in that order, and logs names that aren't
 * found. A change runs the state machine in slideMoveStatus. Step 1 moves out to one side. Step 2
 * jumps to the other side, shows the new slide and heads back to defaultPosition. Step 3 stops and
 * returns to 0.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class SliderViewerScript : MonoBehaviour
{

    public Vector3 defaultPosition;
    public float unsetpos;

    [HideInInspector]
    public List<GameObject> slideList;
    private Dictionary<int, string> weaponsOrder;

    [HideInInspector]
    public int nextSlideIndex = -1;
    [HideInInspector]
    public int currentSlideIndex = -1;
    [HideInInspector]
    public int previousSlideIndex = -1;
    private int slideMoveStatus;
    private bool isLerp;
    public float slideMoveSpeed = 0.5f;
    public float animationRadius = 0.2f;
    private Vector3 endPosition;
    private Transform thisTransform;

    // Use this for initialization
    void Start () 
	{
        thisTransform = transform;
        endPosition = defaultPosition;
        weaponsOrder = Weapons.instance.getOrder();

        setOrder();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// A new index is picked up only when no move is running, so a change made mid-animation
		// waits until the move ends.
		if ( currentSlideIndex != nextSlideIndex && !isLerp ) 
		{
			lerpPosition();
			previousSlideIndex = currentSlideIndex;
			currentSlideIndex = nextSlideIndex;
			slideMoveStatus = 1;
			setWeaponNavigation();
		}
		if ( isLerp ) 
		{
			lerpPosition();
		}
		
		if ( slideMoveStatus == 1 && Vector3.Distance( thisTransform.localPosition, endPosition ) < unsetpos) 
		{
			// ElementAtOrDefault returns null for an index outside the list, such as -1 before the
			// first move, so nothing is hidden then.
			if ( slideList.ElementAtOrDefault(previousSlideIndex) != null ) 
			{
				slideList[previousSlideIndex].SetActive(false);
			}
		}
	}

	public void enableCurrentWeapon ( )
	{
		Debug.Log("enableCurrentWeapon");
		slideList[currentSlideIndex].SetActive(true);
	}

    private void setWeaponNavigation()
    {
        currentSlideIndex = Mathf.Clamp(currentSlideIndex, 0, slideList.Count-1);
		
		bool weaponToRight = currentSlideIndex > previousSlideIndex;
		
		// Example: defaultPosition.x 0 and animationRadius 0.2 give -0.2 and 0.2. Moving to a
		// higher index slides out to -0.2, reappears at 0.2 and returns to 0.
		Vector3 leftPosition = new Vector3( defaultPosition.x - animationRadius, defaultPosition.y, defaultPosition.z);
		Vector3 rightPosition = new Vector3( defaultPosition.x + animationRadius, defaultPosition.y, defaultPosition.z);
		switch ( slideMoveStatus )
		{
		case 0:
			return;
		case 1:
			isLerp = true;
			endPosition = weaponToRight ? leftPosition :rightPosition;
			break;
		case 2:
			thisTransform.localPosition = weaponToRight ? rightPosition : leftPosition;
			slideList[currentSlideIndex].SetActive(true);
			endPosition = defaultPosition;
			break;
		case 3:
			isLerp = false;
			slideMoveStatus = 0;
			break;
		default:
			break;
		}
    }
	
	private void lerpPosition () 
	{
		
		if ( Vector3.Distance( thisTransform.localPosition, endPosition ) < 0.005f ) 
		{
			thisTransform.localPosition = endPosition;
			slideMoveStatus++;
			setWeaponNavigation();
		} 
		else 
		{
			// Uses unscaled time, so the slide still runs when Time.timeScale is 0. At speed 0.5
			// and 60 frames a second, each frame covers about 0.8% of the remaining distance.
			thisTransform.localPosition = Vector3.Lerp( thisTransform.localPosition, endPosition, Mathf.Sin( slideMoveSpeed * Time.unscaledDeltaTime ) );
		}
		
	}

    private void setOrder()
    {
        foreach (KeyValuePair<int, string> slide in weaponsOrder)
        {
			Transform slideFound = thisTransform.Find(slide.Value);
            if ( slideFound ) 
			{
            	slideList.Add ( slideFound.gameObject );
            } 
			else
			{
				Debug.Log ( "Slide missing:" + slide.Value );
			}
        }
    }
}
