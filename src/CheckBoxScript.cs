/*
 * Shows a two-state check box and flips it whenever InputManager reports a click whose name
 * matches the background object. The mark's visibility and the text follow the stored value, and
 * other code reads the value through getValue.
 */
using UnityEngine;

public class CheckBoxScript : MonoBehaviour
{
    public Transform checkBoxBackground;
    public GameObject checkBoxMark;
    public TextMesh valueText;
    public bool defaultValue;
    public string trueValue;
    public string falseValue;

    private bool checkBoxValue;
    private string backgroundName;
    private string markName;
    private Vector3 startPosition;

    void Start()
    {
        backgroundName = checkBoxBackground.gameObject.name;
        markName = checkBoxMark.gameObject.name;
    }

    /// <summary>
    /// Applies defaultValue to the mark and text. Start does not call it, so until setup runs the
    /// value stays false and the mark and text keep their scene state.
    /// </summary>
    public void setup()
    {
        setValue(defaultValue);
    }

    void Update()
    {
        // A match is by object name only, so any clicked object with the same name also toggles
        // this box, once per frame the match holds.
        if (InputManager.clickedButton == backgroundName)
        {
            setValue(!checkBoxValue);
        }
    }

    void setValue(bool value)
    {
        checkBoxValue = value;

        if (value)
        {
            checkBoxMark.SetActive(true);
            valueText.text = trueValue;
        }
        else
        {
            checkBoxMark.SetActive(false);
            valueText.text = falseValue;
        }
    }

    public bool getValue()
    {
        return checkBoxValue;
    }
}
