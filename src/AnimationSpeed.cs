/*
 * An empty component; attaching it adds no behaviour to a GameObject.
 */
using UnityEngine;

public class AnimationSpeed : MonoBehaviour {
		
}
