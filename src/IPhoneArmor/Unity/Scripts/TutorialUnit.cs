/*
 * A target that destroys its object once Damage takes hp, 1 by default, to zero or below.
 */
using UnityEngine;

public class TutorialUnit : MonoBehaviour
{
    public float hp = 1;

    public void Damage(float damage)
    {
        hp -= damage;
        if (hp <= 0)
        {
            Destroy(gameObject);
        }
    }
}
