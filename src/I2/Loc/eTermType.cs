/*
 * Lists the kinds of asset an I2.Loc term can hold, starting with Text.
 */
using System;
using UnityEngine;

namespace I2.Loc
{
	public enum eTermType { Text, Font, Texture, AudioClip, GameObject, Sprite, Material, TextMeshPFont, Object }
}
