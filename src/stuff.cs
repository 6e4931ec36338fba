using System;
using UnityEngine;

//Default Touch Control Guestures
[Serializable]
public enum ControlState { WaitingForFirstTouch, WaitingForSecondTouch, MovingCharacter, WaitingForMovement, ZoomingCamera, RotatingCamera, WaitingForNoFingers }
//Axis
[Serializable]
public enum ConstraintAxis {X, Y, Z}
