/*
 * Slides the renderer's main texture offset linearly with elapsed game time, at a separate speed
 * per axis, so the texture scrolls without end.
 */
using System;
using UnityEngine;

[Serializable]
public class ScrollUV : MonoBehaviour
{
    public float scrollSpeed_X = 0.5f;

    public float scrollSpeed_Y = 0.5f;

    public virtual void Update()
    {
        var offset_X = Time.time * scrollSpeed_X;
        var offset_Y = Time.time * scrollSpeed_Y;
        this.renderer.material.mainTextureOffset = new Vector2(offset_X, offset_Y);
    }
}
