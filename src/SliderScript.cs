/*
 * Maps the x position of a knob along a track to a whole number in range. A click or a held drag
 * on the background moves the knob to the pointer, kept within the track's ends, and recomputes
 * the value. The text shows either a translated entry of valueNames indexed by the value, or the
 * value times multiplyBy, formatted by valueFormat.
 */
using UnityEngine;

public class SliderScript : MonoBehaviour
{
    public Transform sliderBackground;
    public Transform sliderKnob;
    public TextMesh valueText;
    public Vector2 range;
    public int defaultValue;
    public int multiplyBy = 1;
    public float sliderLenght;
    public string[] valueNames;
    public string valueFormat;

    private int sliderValue;
    private string backgroundName;
    private string knobName;
    private float sliderStartPositionX;

    void Start()
    {
        setup();
    }

    public void setup()
    {
        // Keeps the default within range so the knob starts on the track.
        defaultValue = Mathf.Clamp(defaultValue, Mathf.RoundToInt(range.x), Mathf.RoundToInt(range.y));

        backgroundName = sliderBackground.gameObject.name;
        knobName = sliderKnob.gameObject.name;
        // Turns the track length into world units using the background's x scale. Running setup
        // again multiplies it by that scale again.
        sliderLenght = sliderLenght * sliderBackground.lossyScale.x;
        // The knob's position when setup runs counts as the middle of the track.
        sliderStartPositionX = sliderKnob.position.x - sliderLenght / 2;

        // Example: range (0,10), default 5, length 4, start x 1 gives a knob x of 1 + 5/10*4 = 3.
        setKnobXPosition(sliderStartPositionX + (defaultValue - range.x) / (range.y - range.x) * sliderLenght);
        setValue(sliderKnob.position.x);
    }

    void Update()
    {
        if (InputManager.clickedHoldedObject == backgroundName)
        {
            float knobPos = filterKnobXPosition(InputManager.clickedHoldedObjectPosition.x);
            setKnobXPosition(knobPos);
            setValue(knobPos);
        }

        if (InputManager.clickedButton == backgroundName)
        {
            float knobPos = filterKnobXPosition(InputManager.clickedButtonPosition.x);
            setKnobXPosition(knobPos);
            setValue(knobPos);
        }
    }

    void setValue(float knobXPosition)
    {
        // This inverts the placement. A knob x of 3 gives |3-1|/4*10+0 = 5. Both track ends round
        // to range.x and range.y.
        sliderValue = Mathf.RoundToInt(Mathf.Abs(knobXPosition - sliderStartPositionX) / sliderLenght * (range.y - range.x) + range.x);

        if (valueNames.Length > 0)
        {
            // The index is the value itself, not value minus range.x, so entries line up with
            // values from 0.
            valueText.text = TranslatorUtil.translate(valueNames[sliderValue]);
        }
        else
        {
            valueText.text = getValueString();
        }
    }

    string getValueString()
    {
        // The stored value stays in range units, and multiplyBy scales only what is shown and
        // returned.
        int value = multiplyBy * sliderValue;

        switch (valueFormat)
        {
            case "test":
                return "";

            case "money":
                return StringFormatter.formatMoney(value);

            default:
                return value.ToString();
        }
    }

    public int getValue()
    {
        return multiplyBy * sliderValue;
    }

    void setKnobXLocalPosition(float x)
    {
        sliderKnob.localPosition = new Vector3(x, sliderKnob.localPosition.y, sliderKnob.localPosition.z);
    }

    void setKnobXPosition(float x)
    {
        sliderKnob.position = new Vector3(x, sliderKnob.position.y, sliderKnob.position.z);
    }

    /// <summary>
    /// Holds the pointer x between the track's two ends, so values outside the range cannot occur.
    /// </summary>
    float filterKnobXPosition(float inputX)
    {
        float value = inputX;

        if (value <= sliderStartPositionX)
        {
            value = sliderStartPositionX;
        }
        else if (value >= sliderStartPositionX + sliderLenght)
        {
            value = sliderStartPositionX + sliderLenght;
        }
        return value;
    }
}
