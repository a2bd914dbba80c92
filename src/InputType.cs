/*
 * Lists three input kinds, MOUSE, GYRO and TOUCH, chosen as one value.
 */
using UnityEngine;

public enum InputType
{
    MOUSE,
    GYRO,
    TOUCH
}
