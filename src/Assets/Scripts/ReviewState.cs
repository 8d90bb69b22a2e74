/*
 * Enum with two values, Off or On; Off is the default zero value.
 */
using UnityEngine;

public enum ReviewState
{
	Off,
	On
}
