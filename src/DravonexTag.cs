/*
 * Empty base component whose subclasses mark GameObjects for lookup by type.
 */
using UnityEngine;

public abstract class DravonexTag : MonoBehaviour
{
}
