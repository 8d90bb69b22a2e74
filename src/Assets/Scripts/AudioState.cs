/*
 * Enum with two values, turning audio off or on; turnOff is the default zero value.
 */
using UnityEngine;

public enum AudioState
{

	turnOff,
	turnOn
}
