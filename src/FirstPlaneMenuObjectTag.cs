/*
 * Tag component that marks first-plane menu objects for DravonexTagManager.
 */
using UnityEngine;

public class FirstPlaneMenuObjectTag : DravonexTag
{
}
