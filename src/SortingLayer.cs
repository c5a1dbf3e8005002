/*
 * Orders renderers by height, so objects with lower Y draw on top.
 */
using UnityEngine;

public static class SortingLayer
{
    /// <summary>
    /// Y座標で表示順を変える
    /// </summary>
    /// <param name="_pos">座標</param>
    /// <param name="_sprite">SpriteRenderer</param>
    public static void SortingLayerY(
        Vector3 _pos,
        Renderer _sprite,
        int _offset = 0
        )
    {
        // The cast truncates toward zero, so y = 2.7 gives -2 and y = -0.4 gives 0.
        _sprite.sortingOrder = (int)(-_pos.y) + _offset;
    }
}
