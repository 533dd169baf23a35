/*
 * Rotates a firearm to face the player every frame, then runs the base firearm update.
 */
using UnityEngine;

public class AimingFireArm : FireArm
{
    public float lerpSpeed = 1f;

    protected override void Update()
    {
        Aim();
        base.Update();
    }

    protected void Aim()
    {
        if (!playerTransform) return;
        Vector3 relative = Vector3.Normalize(playerTransform.position - transform.position);
        // The angle is measured from the x axis, so a player straight above gives 90 degrees about
        // z.
        float angle = Mathf.Atan2(relative.y, relative.x) * Mathf.Rad2Deg;

        Quaternion desiredRot = Quaternion.AngleAxis(angle, Vector3.forward);
        transform.localRotation = Quaternion.Slerp(transform.localRotation, desiredRot, lerpSpeed * Time.deltaTime);
    }
}
