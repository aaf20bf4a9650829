/*
 * Applies damage and kill messages to objects that stay inside this trigger collider, choosing by
 * each object's tag. Objects whose tag is in damageTags get a "fluidDamageMessage" carrying
 * damage, throttled by one TimerUtil that every object in the trigger shares. Objects whose tag is
 * in deathTags get the same message with 100, sent to their parent, unless the tag is in
 * deathIgnoredTags.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(Collider))]
public class FluidSurfaceScript : MonoBehaviour
{
    /// <summary>
    /// Amount sent with each throttled "fluidDamageMessage"; with the default 0, receivers get a
    /// zero-damage message.
    /// </summary>
    public float damage = 0;
    /// <summary>
    /// Passed to timer.startTimer to pace damage messages.
    /// </summary>
    public float damageFrequency = 3;


    public List<string> damageTags;
    public List<string> deathTags;

    private TimerUtil timer = new TimerUtil();

    /// <summary>
    /// Tags that skip the death check; the damage check runs before it, so these tags can still
    /// take throttled damage.
    /// </summary>
    private List<string> deathIgnoredTags = new List<string>();

    /// <summary> 
    /// Initialize tags that are ignored for death
    /// </summary>

	void Start ()
    {
        deathIgnoredTags.Add("Player");
        
	}


    void OnTriggerStay(Collider obj)
    {
        doTriggerAction(obj);
    }

    void OnTriggerStart(Collider obj)
    {
        doTriggerAction(obj);
    }

    void doTriggerAction(Collider obj)
    {
        string tag = obj.gameObject.tag;

        // One timer serves every object with a damage tag, so objects in the fluid together share
        // a single pace rather than each having its own.
        if (damageTags.Contains(tag))
        {
            if (timer.startTimer(damageFrequency))
            {
                obj.gameObject.SendMessage("fluidDamageMessage", damage);
            }

            // Resetting once the period has run out lets the next startTimer call begin a new
            // period.
            if (timer.isTimeFinished())
            {
                timer.reset();
            }
        }

        if (deathIgnoredTags.Contains(tag))
        {
            return;
        }

        if (deathTags.Contains(tag))
        {
            // The kill message goes to the parent, so a death-tagged collider with no parent is
            // left alone.
            if (obj.transform.parent != null)
            {
                obj.transform.parent.gameObject.SendMessage("fluidDamageMessage", 100);
            }            
        }
    }
}
