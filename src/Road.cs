/*
 * Scrolls with the scene and destroys itself once its x drops below -30.
 */
using UnityEngine;

public class Road : SceneItem
{
    protected override void Update()
    {
        if (this.transform.position.x < -30f)
        {
            Destroy(this.gameObject);
        }


        base.Update();
    } 
}
