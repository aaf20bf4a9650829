/*
 * Scrolls a strip of slides so the chosen one sits at the start position, and enlarges it along
 * with its neighbours. setCurretnPosition sets the target x and rescales, and FixedUpdate eases
 * the strip toward the target.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponSliderScript : MonoBehaviour {

    private Vector3 targetPosition;
    private int currentSlide = 3;
    private int firstSlide = 3;

    public Vector3 ordinaryScale;
    public Vector3 currentScale;
    public Vector3 nearScale;

    public List<GameObject> slideList;

    private float stepLength = 0.07f;

    // Use this for initialization
    void Start()
    {
        targetPosition = transform.localPosition;
        setSlide(currentSlide);
    }

    void FixedUpdate ()
    {
        // Runs until the position equals the target exactly, which the snap in setPosition brings
        // about.
        if (Vector3.Distance(targetPosition, transform.localPosition) > 0)
        {
            setPosition();
        }
    }

    private void setPosition()
    {
        // A fixed factor of sin(0.05), about 0.05, moves 5% of the gap per physics step.
        transform.localPosition = Vector3.Lerp(transform.localPosition, targetPosition, Mathf.Sin(0.05f));

        if (Vector3.Distance(transform.localPosition, targetPosition) < 0.0005f)
        {
            transform.localPosition = targetPosition;
        }
    }

    private void scaleLerp ( int index, Vector3 size )
    {
        if ( index < 0 || index >= slideList.Count )
        {
            return;
        }
        // sin(1.5) is about 0.997, so one call nearly reaches the target scale. Indexes outside
        // the list are skipped.
        slideList[index].transform.localScale = Vector3.Lerp(slideList[index].transform.localScale, size, Mathf.Sin(1.5f));
    }

    private void unsetSlide ( int index )
    {
        scaleLerp( index - 1 , ordinaryScale );
        scaleLerp( index , ordinaryScale );
        scaleLerp( index + 1 , ordinaryScale );
    }
    
    private void setSlide(int index )
    {
        scaleLerp( index - 1 , nearScale );
        scaleLerp( index , currentScale );
        scaleLerp( index + 1 , nearScale );
    }

    public void setCurretnPosition(int slideId)
    {
        // Example: slide 5 gives x = (3 - 5) * 0.07 = -0.14.
        targetPosition = new Vector3((firstSlide - slideId) * stepLength, transform.localPosition.y, transform.localPosition.z);
        // The old neighbours are reset before the new ones are set, so where they overlap the new
        // scales win.
        unsetSlide(currentSlide);
        currentSlide = slideId;
        setSlide(currentSlide);
    }
}
