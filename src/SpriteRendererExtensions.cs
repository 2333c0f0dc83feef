/*
 * Reads a sprite renderer's width as the x size of its bounds.
 */
using UnityEngine;

public static class SpriteRendererExtensions {
    public static float GetWidth(this SpriteRenderer renderer) => renderer.bounds.size.x;
}
