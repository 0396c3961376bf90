/*
 * Spins this object about its vertical axis at CloudsSpeed degrees per second, and after every
 * Update puts it on the Player's x and z while easing its height toward the player's height plus
 * an offset.
 */
using System;
using UnityEngine;

[Serializable]
public class SCS : MonoBehaviour
{
    public Transform Player;

    public float CloudsSpeed;

    private float distance = 10f;

    private int height;

    private int heightDamping;

    private int rotationDamping;

    public virtual void Update()
    {
        transform.Rotate(0f, Time.deltaTime * CloudsSpeed, 0f);
    }

    public virtual void LateUpdate()
    {
        if (!Player)
            return;
        var wantedHeight = Player.position.y + height;
        float currentHeight = transform.position.y;
        // Mathf.Lerp clamps its factor to 0..1, so each frame covers that fraction of the
        // remaining height gap.
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
        transform.position = Player.position;
        var newPosition = transform.position;
        newPosition.y = currentHeight;
        transform.position = newPosition;
    }
}
