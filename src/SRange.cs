/*
 * Declares an empty component with no fields or behaviour.
 */
using DG.Tweening;
using UnityEngine;

public class SRange : MonoBehaviour
{
}
