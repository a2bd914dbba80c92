/*
 * Contract for input sources giving an aim delta and a trigger-down state.
 */
using UnityEngine;

public interface IInputSource
{
    Vector2 GetInputDelta();
    bool GetTriggerDown();
}
