/*
 * Reuses the base weapon animation behaviour unchanged, adding nothing.
 */
using UnityEngine;

public class SniperAnimator : WeaponAnimator {}
