// Stand-in for NGUI's UILabel: only the alpha that the project fades; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public float alpha;
}
