/*
 * Drives a weapon's legacy Animation component through idle, shoot and reload clips that are named
 * in the inspector. Awake caches the component and makes it animate even when off screen, so every
 * other method depends on Awake having run first. Reloading cross-fades into its clip and starts a
 * coroutine that calls the caller's callback after the configured reload time, whatever the clip's
 * real length.
 */
using UnityEngine;
using System.Collections;

public class WeaponAnimator : MonoBehaviour {
    public Animations animations;
    public TimeSettings timeSettings;
    protected Animation animationComponent;

    private void Awake() {
        animationComponent = GetComponent<Animation>();
        animationComponent.cullingType = AnimationCullingType.AlwaysAnimate;
    }

    protected IEnumerator waitForReload(float waitTime, System.Action callback) {
        // Wait for reload animation
        yield return new WaitForSeconds(waitTime);
        
        callback();
    }

    // Play animation
    public void play() {
        animationComponent.Play();
    }

    // Idle pose
    public virtual void doIdleAnimation() {
        animationComponent.CrossFade(animations.idlePose);
    }

    // Shooting
    public virtual void doShootAnimation() {
        // Stopping first rewinds the shoot clip, so a shot fired while the clip is still playing
        // restarts it from the beginning.
        animationComponent.Stop();
        animationComponent.Play(animations.shootPose, PlayMode.StopAll);
    }

    // Reloading
    public virtual void doReloadAnimation(System.Action callback) {
        // Making the reload clip the default means a later play() call replays the reload clip.
        animationComponent.clip = animationComponent[animations.reloadPose].clip;
        animationComponent.CrossFade(animations.reloadPose, 0.5f, PlayMode.StopAll);

        StartCoroutine(waitForReload(timeSettings.reloadTime, callback));
    }

    // Struct containing animation settings
    [System.Serializable]
    public struct Animations {
        public string idlePose;
        public string shootPose;
        public string reloadPose;
    }

    // Struct containing time settings
    [System.Serializable]
    public struct TimeSettings {
        public float reloadTime;
    }
}
