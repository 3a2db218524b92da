/*
 * Holds a Font reference set in the Inspector and has no behaviour of its own.
 */
using UnityEngine;

public class ResetFont : MonoBehaviour {

	public Font m_Font;
}
