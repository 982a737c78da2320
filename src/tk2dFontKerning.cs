/*
 * Serializable kerning entry holding the amount for the character pair c0 and c1.
 */
using UnityEngine;

[System.Serializable]
public class tk2dFontKerning
{
	public int c0, c1;
	public float amount;
}
