using UnityEngine;

public enum AttackType {LightAttack, MediumAttack, HeavyAttack, Stomp, Defend, Counter, Jump, None}
 
public enum FadeState {FadingIn, FadingOut, FadedIn, FadedOut, None}
