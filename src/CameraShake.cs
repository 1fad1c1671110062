/*
 * Shakes a camera briefly when a moving player leaves this object's trigger. Start records the
 * camera's local position as its rest point. While shake is set, Update pulls the camera toward a
 * random offset, and otherwise snaps it back to the rest point. ShakeOnOut keeps shake set for 0.2
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraShake : MonoBehaviour 
{
    
    public Transform camTransform;
    public bool shake;
    Vector3 originalPos;
    public float shakeAmount = 0.7f;
    
    void Awake()
    {
        if (camTransform == null)
        {
            camTransform = Camera.main.GetComponent<Transform>();
        }
    }
 
    void Start()
    {
        originalPos = camTransform.localPosition;
    }
 
    void Update()
    {
        if (shake)
        {
            // With shakeAmount 0.7 the target lies up to 0.7 units from the rest point, and the
            // 0.5 lerp closes half the gap each frame.
            Vector3 newCamPosition = originalPos + Random.insideUnitSphere * shakeAmount;
            // we are going to do a smooth transition of the camera's position
            camTransform.localPosition = Vector3.Lerp(camTransform.localPosition, newCamPosition, 0.5f);
            Debug.Log("ShakeNow");

        }
        else {
            camTransform.localPosition = originalPos;
        }
    }

    void OnTriggerExit2D(Collider2D other) {
        if(other.gameObject.CompareTag("Player"))
        {
            PlayerController PC = other.transform.GetComponent<PlayerController>();
            if(PC.moving)
            {
                StartCoroutine(ShakeOnOut());
            }
        }
    }

    IEnumerator ShakeOnOut()
    {
        shake=true;
        yield return new WaitForSeconds(0.2f);
        shake = false;
    }
}
