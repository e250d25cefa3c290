// Stand-in for the car camera asset: only the distance and height the game sets.
using UnityEngine;

public class RccCamera : MonoBehaviour {

	public float	distance	=	6;
	public float	height		=	2;

}
