/*
 * Empty MonoBehaviour: attached, it adds no behaviour of its own.
 */
using UnityEngine;

public class Coroutine_Runner : MonoBehaviour
{

}
