/*
 * Holds an amount, a text descriptor and a tint colour on a display node; the tint defaults to
 * white.
 */
using UnityEngine;

public class PopMod : FNode {

	public float amount;
	public string descriptor = "";
	public Color color = Color.white;
}
