/*
 * Holds the body material on which the tests check the race car's paint.
 */
using UnityEngine;

public class ScrollCarEnv : MonoBehaviour {

	public Material CarBody ;
}
