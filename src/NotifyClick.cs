/*
 * Declares an empty component that holds no data and does nothing.
 */
using UnityEngine;

public class NotifyClick : MonoBehaviour
{

}
