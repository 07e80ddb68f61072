// Stand-in for the touch gesture plug-in's Gesture, which it hands to On_SwipeEnd and On_TouchStart.
using UnityEngine;

public class Gesture {
	public SwipeDirection swipe;
	public GameObject pickObject;
}

public enum SwipeDirection { Left, Right }
