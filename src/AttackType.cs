/*
 * Lists attack and action kinds, with None meaning no attack.
 */
using UnityEngine;

public enum AttackType {LightAttack, MediumAttack, HeavyAttack, Stomp, Defend, Counter, Jump, None}
