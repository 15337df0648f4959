/*
 * Calls OnTriggerEnter again for a collider that stays inside the trigger, about every half
 * second, by adding frame time to etime.
 */
using UnityEngine;

class EffectCollision : MonoBehaviour
{
    float etime = 0;

    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {

    }

    void OnTriggerExit(Collider other)
    {

    }

    void OnTriggerStay(Collider other)
    {
        if (etime > 0.5f)
        {
            etime = 0;
            OnTriggerEnter(other);
        }
        else
        {
            etime += Time.deltaTime;
        }

    }
}
